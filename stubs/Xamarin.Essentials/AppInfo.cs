// Stand-in for Xamarin.Essentials' AppInfo: the package name is read from the Android manifest that
// ships beside the program, as Android reads it from the installed package.
using System;
using System.IO;
using System.Xml.Linq;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string PackageName =>
            XDocument.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml")).Root.Attribute("package").Value;
    }
}
