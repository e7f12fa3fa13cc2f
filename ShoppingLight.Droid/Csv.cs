/*
 * Android implementation of ICsv, registered with the Xamarin.Forms dependency service, that
 * resolves a data folder under external storage from the app's package name and creates that
 * folder, or empty files inside it, when they are missing.
 */
using System;
using System.IO;
using ShoppingLight.Services;
using ShoppingLight.Droid;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(Csv))]
namespace ShoppingLight.Droid
{
    public class Csv : ICsv
    {
        public void CreateIfNotExists(string FileName)
        {
            string FolderPath = LocalDataDirectory();

            // ファイルの存在有無判定
            string FullPath = Path.Combine(FolderPath, FileName);
            // Only a missing file is created, so an existing file's contents are kept.
            if(File.Exists(FullPath) != true)
            {
                // FileMode.Create makes an empty file, and closing it right away releases the
                // handle.
                FileStream FileStream = new FileStream(FullPath, FileMode.Create);
                FileStream.Close();

            }
        }

        public void CreateDirectoryIfNotExists()
        {
            // Directory.CreateDirectory does nothing when the folder already exists, so repeated
            // calls are harmless.
            Directory.CreateDirectory(LocalDataDirectory());
        }

        public string LocalDataDirectory()
        {
            string FolderPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            // Builds the app's data folder under external storage from the package name; the
            // folder itself is created by CreateDirectoryIfNotExists.
            string FileDirectory = System.IO.Path.Combine(FolderPath, "Android/data", AppInfo.PackageName);
            return FileDirectory;
        }
    }
}
