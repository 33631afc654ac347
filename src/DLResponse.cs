namespace Agent.DL
{
    /// <summary>
    /// The result of a DAL operation
    /// </summary>
    public class DLResponse
    {
    }
}
