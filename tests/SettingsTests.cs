/*
 * Tests for the settings page, which TapMenu(2) opens and TapMenu(1) leaves for the lists page.
 * The tests cover the language picker and the three-state switch, and each check covers both the
 * screen and the stored text of settings.csv or items.csv. Calling Start again shows that the
 * values were kept.
 */
using System.Linq;
using ShoppingLight.Models;
using ShoppingLight.Views.CustomUI;
using Xamarin.Forms;
using Xunit;

namespace ShoppingLight.Tests
{
    public class SettingsTests : AppTest
    {
        [Fact]
        public void PickedLanguageSwitchesTheTextsAndIsKeptAfterARestart()
        {
            var shell = Start();
            // The Hungarian title shows that Hungarian is the default language before anything is
            // picked.
            var page = TapMenu(2);
            Assert.Equal("Beállítások", page.Title);

            // Setting SelectedItem is all it takes: the menu and page titles, the flag image and
            // the stored language are all expected to follow.
            Find<Picker>(page).SelectedItem = "English";

            Assert.Equal(new[] { "Log in", "Shopping lists", "Settings" }, shell.Items.Select(item => item.Title));
            Assert.Equal("Settings", page.Title);
            Assert.Equal("Flag_english.png", ((FileImageSource)Find<Image>(page).Source).File);
            Assert.Contains("Language=ENG", StoredFile("settings.csv"));

            Start();
            Assert.Equal("Shopping lists", Shown.Title);
        }

        [Fact]
        public void TappedCheckBoxStepsItsStateAndStoresIt()
        {
            Start();
            Find<Switch>(TapMenu(2)).IsToggled = true;
            TapMenu(1);
            AddList("Piac");
            Open(ShownRecords<ShoppingList>()[0]);
            AddItem("Alma");
            var checkBox = Find<ThreeStateCheckBox>(Row(Shown, ShownRecords<ShoppingListItem>()[0]));

            // Select is lazy, so the three taps happen only when the assertion below enumerates
            // states, and each value is read right after its tap.
            var states = Enumerable.Range(0, 3).Select(_ => { Tap(checkBox); return checkBox.CheckState; });

            Assert.Equal(new[] { CheckState.Tick, CheckState.StrikeThrough, CheckState.Neutral }, states);
            // A fourth tap goes from Neutral back to Tick, which is the state expected after the
            // restart.
            Tap(checkBox);
            Start();
            Open(ShownRecords<ShoppingList>()[0]);
            Assert.Equal(CheckState.Tick, ShownRecords<ShoppingListItem>()[0].State);
        }

        [Fact]
        public void TwoStateCheckBoxSkipsStrikeThroughAndTurningThreeStatesOffResetsStruckItems()
        {
            Start();
            var toggle = Find<Switch>(TapMenu(2));
            toggle.IsToggled = true;
            TapMenu(1);
            AddList("Piac");
            Open(ShownRecords<ShoppingList>()[0]);
            AddItem("Alma");
            AddItem("Körte");
            var items = ShownRecords<ShoppingListItem>();
            var rows = items.Select(item => Find<ThreeStateCheckBox>(Row(Shown, item))).ToArray();
            // Two taps move the first row from Neutral to Tick and then to StrikeThrough, and one
            // tap moves the second row to Tick.
            Tap(rows[0]);
            Tap(rows[0]);
            Tap(rows[1]);

            TapMenu(2);
            // Turning three states off is expected to reset the struck item to Neutral, keep Tick
            // as it is, and store both.
            toggle.IsToggled = false;

            Assert.Equal(new[] { CheckState.Neutral, CheckState.Tick }, items.Select(item => item.State));
            Assert.Contains("State=Neutral", StoredFile("items.csv"));
            Assert.DoesNotContain("StrikeThrough", StoredFile("items.csv"));
            Assert.Contains("UseThreeState=False", StoredFile("settings.csv"));
            // With two states, a tap on Tick goes straight to Neutral and skips StrikeThrough.
            Tap(rows[1]);
            Assert.Equal(CheckState.Neutral, rows[1].CheckState);
        }
    }
}
