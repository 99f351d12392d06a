using Share.ExecuteRequestResults.Results;
using System.Collections.Generic;

namespace Share.ExecuteRequestResults
{
    /// <summary>
    /// Result holding one ExecuteResult per executed item. The list starts empty, never null.
    /// </summary>
    public class SendMessageExecuteResult : ResultBase
    {
        public List<ExecuteResult> ExecuteResults { get; set; } = new List<ExecuteResult>();
    }
}
