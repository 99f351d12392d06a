namespace Share.ExecuteRequestResults.Results
{
    /// <summary>
    /// Error codes carried by ResultBase.ErrorCode.
    /// </summary>
    public class ResultErrorCode
    {
        public const int Success = 0;
    }
}
