namespace Agent.Utility
{
    /// <summary>
    /// Helpers shared by the DAL classes
    /// </summary>
    public static class Toolkit
    {
        /// <summary>
        /// The trimmed value; null stays null
        /// </summary>
        public static string Trim(string value)
        {
            return value?.Trim();
        }
    }
}
