/*
 * Empty internal class with no members, usable only inside its assembly.
 */
namespace Share.ExecuteRequestResults
{
    internal class BaseRequest
    {
    }
}
