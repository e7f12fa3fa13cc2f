/*
 * Tests the platform CSV helper. Its data folder must sit under external storage at
 * Android/data/<package>. Creating a file must write an empty one only when the file is missing,
 * and must never overwrite stored content.
 */
using System.IO;
using ShoppingLight.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace ShoppingLight.Tests
{
    public class CsvTests : AppTest
    {
        [Fact]
        public void CsvMakesTheAppFolderOnExternalStorageAndCreatesOnlyMissingFiles()
        {
            Start();
            var csv = DependencyService.Get<ICsv>();
            var folder = csv.LocalDataDirectory();
            var file = Path.Combine(folder, "lists.csv");
            Assert.Equal(Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "Android/data", AppInfo.PackageName), folder);

            csv.CreateDirectoryIfNotExists();
            csv.CreateIfNotExists("lists.csv");
            Assert.Equal("", File.ReadAllText(file));
            // Writing content first shows that the second call leaves an existing file alone.
            File.WriteAllText(file, "Id=1;Name=Piac\n");
            csv.CreateIfNotExists("lists.csv");

            Assert.Equal("Id=1;Name=Piac\n", File.ReadAllText(file));
        }
    }
}
