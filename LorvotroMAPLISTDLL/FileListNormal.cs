namespace Lorvotro.MAP_LIST_DLL
{
    /// <summary>
    /// The file that one shown row stands for, at the same index as the row.
    /// </summary>
    public class FileListNormal
    {
        public string currentPath;
        public string frontfileName;
        public string rearfileName;
        public string fullpath;
    }
}
