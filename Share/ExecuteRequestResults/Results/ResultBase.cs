/*
 * Common result shape. By default it reports success with an empty message; Error and Data stay
 * null until set. Data is untyped, so readers must cast it.
 */
using System;

namespace Share.ExecuteRequestResults.Results
{
    public class ResultBase
    {
        public Exception Error { get; set; }
        public bool Success { get; set; } = true;
        public int ErrorCode { get; set; } = ResultErrorCode.Success;
        public string ErrorMessage { get; set; } = string.Empty;
        public object Data { get; set; }
    }
}
