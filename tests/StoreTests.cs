/*
 * Tests for the CSV store. Names that contain the store's own separators must read back intact,
 * and each change or deletion must touch only its own record. The second test writes the files
 * into AppDataDirectory before calling Start, so the app loads records that were prepared by hand.
 */
using System.IO;
using System.Linq;
using ShoppingLight.Models;
using ShoppingLight.Views.CustomUI;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace ShoppingLight.Tests
{
    public class StoreTests : AppTest
    {
        [Fact]
        public void NamesReadBackUnchangedAndChangesTouchOnlyTheirOwnLine()
        {
            // The name copies the store's Id= and semicolon syntax and also holds a comma, so
            // splitting on any of these when reloading would break it.
            const string name = "Id=2; tej=2 liter, őszibarack";
            Start();
            AddList(name);
            AddList("Pék");
            var lists = ShownRecords<ShoppingList>();
            Open(lists[0]);
            AddItem(name);
            AddItem("Kifli");
            // One tap puts the second item, Kifli, in Tick, while the first item stays Neutral.
            Tap(Find<ThreeStateCheckBox>(Row(Shown, ShownRecords<ShoppingListItem>()[1])));
            Shell.Current.Navigation.PopAsync();
            // Swiping deletes the second list, Pék, so exactly one list is left after the restart.
            Swipe(Row(Shown, lists[1]));

            Start();
            var list = ShownRecords<ShoppingList>().Single();
            Assert.Equal(name, list.Name);
            Assert.Equal(new[] { (name, CheckState.Neutral), ("Kifli", CheckState.Tick) }, list.Items.Select(item => (item.Name, item.State)));
        }

        [Fact]
        public void ARecordIsFoundByItsWholeIdWhereverItsLineStands()
        {
            // Both items belong to list 1 and start as StrikeThrough, and turning the switch off
            // later resets them to Neutral.
            const string fields = ";CreatedBy=;CreatedAt=;List=1;Quantity=;QuantityUnit=;Price=;Currency=;State=StrikeThrough";
            void Store(string file, string text) => File.WriteAllText(Path.Combine(FileSystem.AppDataDirectory, file), text);
            Store("settings.csv", "Language=HUN;UseThreeState=True\n");
            Store("lists.csv", "Id=1;CreatedBy=;CreatedAt=;Name=Piac\n");
            // Id=12 stands first, so a lookup for Id=1 that matched only a prefix would land on
            // Kifli instead of Tej.
            Store("items.csv", $"Id=12{fields};Name=Kifli\nId=1{fields};Name=Tej\n");
            Start();
            Find<Switch>(TapMenu(2)).IsToggled = false;
            TapMenu(1);
            Open(ShownRecords<ShoppingList>()[0]);
            var milk = ShownRecords<ShoppingListItem>()[1];
            Tap(Find<ThreeStateCheckBox>(Row(Shown, milk)));
            Swipe(Row(Shown, milk));

            Start();
            Open(ShownRecords<ShoppingList>()[0]);
            // Only Kifli is left, and it is Neutral from the reset, which shows that the tap and
            // the swipe reached Tej alone.
            Assert.Equal(new[] { ("Kifli", CheckState.Neutral) }, ShownRecords<ShoppingListItem>().Select(item => (item.Name, item.State)));
        }
    }
}
