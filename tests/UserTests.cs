/*
 * Tests for registering, logging in and logging out through RegisterPage, LoginPage and menu item
 * 0. The login state shows in App.CurrentUser and in the title of the first menu item. New records
 * are expected to carry the user's name in CreatedBy and a fresh CreatedAt. users.csv holds the
 * registered names.
 */
using System.Linq;
using ShoppingLight.Models;
using ShoppingLight.Views;
using Xamarin.Forms;
using Xunit;

namespace ShoppingLight.Tests
{
    public class UserTests : AppTest
    {
        /// <summary>
        /// Single throws unless the page's TableView holds exactly one section with one cell, and
        /// Execute(null) runs that TextCell's command the way a tap would.
        /// </summary>
        private static void TapCell<TView>() where TView : TableView => ((TextCell)Find<TView>(Shown).Root.Single().Single()).Command.Execute(null);

        private void Register(string name, string password)
        {
            Answer(name, password);
            TapCell<RegisterPage>();
        }

        private void LogIn(string name, string password)
        {
            Answer(name, password);
            TapCell<LoginPage>();
        }

        [Fact]
        public void RegisteredUserLogsInStampsNewRecordsAndLogsOutFromTheMenu()
        {
            Start();
            TapMenu(0);
            Register("Anna", "titok");
            // Restarting between registering and logging in shows that the user was stored, not
            // only kept in memory.
            var shell = Start();
            TapMenu(0);
            LogIn("Anna", "titok");
            Assert.Equal("Anna", App.CurrentUser.Name);
            Assert.Equal("Kijelentkezés", shell.Items[0].Title);

            Shell.Current.Navigation.PopAsync();
            AddList("Piac");
            Open(ShownRecords<ShoppingList>()[0]);
            AddItem("Alma");
            // While a user is logged in, menu item 0 logs out instead of opening the login page.
            TapMenu(0);
            Assert.Null(App.CurrentUser);
            Assert.Equal("Bejelentkezés", shell.Items[0].Title);

            Start();
            var list = ShownRecords<ShoppingList>()[0];
            Assert.Equal(new[] { "Anna", "Anna" }, new ShoppingLight.Models.Record[] { list, list.Items[0] }.Select(record => record.CreatedBy));
            // The creation time must fall within the last minute, which shows it was stamped when
            // the list was added.
            Assert.True(list.CreatedAt > System.DateTime.Now.AddMinutes(-1));
        }

        [Fact]
        public void WrongAnswersGiveAnAlertAndChangeNothing()
        {
            Start();
            TapMenu(0);
            Register("Anna", "titok");
            Register("Anna", "más");
            Register("Béla", "");
            LogIn("Anna", "más");
            LogIn("Cili", "titok");

            // The expected alerts, in order: the taken name, the empty password, the wrong
            // password and the unknown user.
            Assert.Equal(new[] { "Ez a felhasználónév már foglalt.", "Nem adtál meg semmit.", "Hibás felhasználónév vagy jelszó.", "Hibás felhasználónév vagy jelszó." }, Alerts.Select(alert => alert.Message));
            Assert.Null(App.CurrentUser);
            // Only the first registration is expected to reach users.csv.
            Assert.Single(StoredFile("users.csv").Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
