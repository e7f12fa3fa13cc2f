using System;
using System.IO;
using System.Text;
using ShoppingLight.Models;
using Xamarin.Essentials;

namespace ShoppingLight.Services
{
    /// <summary>
    /// Keeps App.Settings in one line of a file under the app data directory, in the records' format.
    /// </summary>
    public static class SettingsDataStore
    {
        private static string FilePath => Path.Combine(FileSystem.AppDataDirectory, "settings.csv");

        /// <summary>
        /// Without a settings file, the app is in Hungarian with two-state check boxes.
        /// </summary>
        public static void LoadSettings()
        {
            var stored = File.Exists(FilePath) ? File.ReadAllText(FilePath, Encoding.UTF8).Trim() : "Language=HUN;UseThreeState=False";
            var fields = Record.ReadFields(stored);

            App.Settings.Language = (ELanguage)Enum.Parse(typeof(ELanguage), fields["Language"]);
            App.Settings.UseThreeState = bool.Parse(fields["UseThreeState"]);
        }

        public static void SaveSettings()
        {
            File.WriteAllText(FilePath, $"Language={App.Settings.Language};UseThreeState={App.Settings.UseThreeState}\n", Encoding.UTF8);
        }
    }
}
