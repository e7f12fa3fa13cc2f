/*
 * Declares directory and file setup operations that an implementation must provide.
 */
namespace ShoppingLight.Services
{
    public interface ICsv
    {
        void CreateDirectoryIfNotExists();
        string LocalDataDirectory();
        void CreateIfNotExists(string FileName);
    }
}
