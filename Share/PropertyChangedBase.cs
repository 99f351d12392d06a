/*
 * Empty class with no members.
 */
namespace Share
{
    public class PropertyChangedBase
    {
    }
}
