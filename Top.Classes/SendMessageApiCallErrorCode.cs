namespace Top.Classes
{
    /// <summary>
    /// Only two outcomes exist, so any non-success result is reported as Failed.
    /// </summary>
    public enum SendMessageApiCallErrorCode
    {
        Success = 0,

        Failed = 1,
    } // end SendMessageApiCallErrorCode enum
}
