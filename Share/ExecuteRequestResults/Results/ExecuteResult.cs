/*
 * Adds no members to ResultBase and inherits its error and data properties.
 */
using System.Text.Json.Serialization;

namespace Share.ExecuteRequestResults.Results
{
    public class ExecuteResult : ResultBase
    {
    }
}
