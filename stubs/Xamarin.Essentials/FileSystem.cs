// Stand-in for Xamarin.Essentials' FileSystem (the served package throws off a phone): the app's
// private data folder is a folder of this machine, under LocalApplicationData (XDG_DATA_HOME).
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        /// <summary>
        /// Created when missing, as Android gives every installed app its folder.
        /// </summary>
        public static string AppDataDirectory => Directory.CreateDirectory(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppInfo.PackageName)).FullName;
    }
}
