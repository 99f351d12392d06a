namespace Top.Classes
{
    /// <summary>
    /// Base of the API response classes.
    /// </summary>
    public class ApiResultBase
    {
    }
}
