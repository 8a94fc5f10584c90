/*
 * Declares checking whether a named file exists and getting that file's path.
 */
namespace CommonUI.Interface
{
    public interface IFileAccess
    {
        bool FileExist(string FileName);
        string GetFilePath(string FileName);
    }
}
