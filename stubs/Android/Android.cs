// Stand-in for the parts of Android that the app calls, on a machine without Android: the activity
// attribute and base class, the launch of the app's main activity, Bundle, external storage (a
// folder of this machine) and the resource id update.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity
    {
        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState)
        {
        }

        internal void PerformCreate(Android.OS.Bundle savedInstanceState) => OnCreate(savedInstanceState);
    }

    /// <summary>
    /// What Android does when the user starts the app: creates the activity that the app's package
    /// marks MainLauncher = true and calls its OnCreate.
    /// </summary>
    public static class ActivityThread
    {
        public static Activity Launch(Assembly package)
        {
            var type = package.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)Activator.CreateInstance(type);
            activity.PerformCreate(null);
            return activity;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Path.Combine(
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "sdcard"));
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// Android copies the app's resource ids into its libraries' Resource classes; this app
        /// has no library with resources, so there is nothing to copy.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path) => AbsolutePath = Path.GetFullPath(path);

        public string AbsolutePath { get; }
    }
}
