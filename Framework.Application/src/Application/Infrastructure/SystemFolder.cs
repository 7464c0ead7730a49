namespace Framework.Application.Infrastructure
{
    /// <summary>
    /// The system folders the program keeps its files in.
    /// </summary>
    public static class SystemFolder
    {
        public enum SpecialFolder
        {
            UserDocuments,
        }

        public static string GetFolderPath(SpecialFolder folder)
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
        }
    }
}
