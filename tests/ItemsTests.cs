/*
 * End-to-end tests of shopping list items, driven through AppTest's UI helpers on a fresh data
 * folder. They check four things. Added items persist under their own list across a restart. An
 * empty name raises the Hungarian input error. Swiping removes an item from the page, from its
 * list and from items.csv. Editing the detail fields saves the item when each field is left.
 */
using System.Linq;
using ShoppingLight.Models;
using ShoppingLight.Views;
using Xamarin.Forms;
using Xunit;

namespace ShoppingLight.Tests
{
    public class ItemsTests : AppTest
    {
        private static string[] ShownItems() => ShownRecords<ShoppingListItem>().Select(item => item.Name).ToArray();

        private static void OpenList(int index) => Open(ShownRecords<ShoppingList>()[index]);

        [Fact]
        public void AddedItemsAreStoredWithTheirListsAndBackAfterARestart()
        {
            Start();
            AddList("Reggeli");
            AddList("Vacsora");
            OpenList(0);
            AddItem("Kenyér");
            // This name holds a ';', which the record format must escape and then restore.
            AddItem("Tej; 2%");
            // An empty name adds nothing and gives the only alert.
            AddItem("");
            Assert.Equal(new[] { "Kenyér", "Tej; 2%" }, ShownItems());
            Assert.Equal(("Beviteli hiba", "Nem adtál meg semmit."), (Alerts.Single().Title, Alerts.Single().Message));
            // Go back to the lists page before opening the second list.
            Shell.Current.Navigation.PopAsync();
            OpenList(1);
            AddItem("Hal");

            // Restart on the same folder: the items must come back from items.csv and reattach to
            // the right list.
            Start();
            OpenList(0);
            Assert.Equal(new[] { "Kenyér", "Tej; 2%" }, ShownItems());
            Shell.Current.Navigation.PopAsync();
            OpenList(1);
            Assert.Equal(new[] { "Hal" }, ShownItems());
        }

        [Fact]
        public void SwipedItemLeavesThePageItsListAndTheFile()
        {
            Start();
            AddList("Reggeli");
            OpenList(0);
            AddItem("Kenyér");
            AddItem("Vaj");
            var bread = ShownRecords<ShoppingListItem>()[0];
            var list = bread.ContainerList;

            Swipe(Row(Shown, bread));

            Assert.Equal(new[] { "Vaj" }, ShownItems());
            Assert.Equal(new[] { "Vaj" }, list.Items.Select(item => item.Name));
            Assert.DoesNotContain("Kenyér", StoredFile("items.csv"));
            Assert.Contains("Vaj", StoredFile("items.csv"));
        }

        [Fact]
        public void LeavingADetailFieldSavesTheItem()
        {
            Start();
            AddList("Piac");
            OpenList(0);
            AddItem("Krumpli");
            Open(ShownRecords<ShoppingListItem>()[0]);
            Assert.IsType<ItemDetailPage>(Shown);
            Assert.Equal("Piac", Shown.Title);
            Assert.Equal(new[] { "Név:", "Mennyiség:", "Mértékegység:", "Ár:", "Pénznem:" }, Shown.Descendants().OfType<Label>().Select(label => label.Text));

            var entries = Shown.Descendants().OfType<Entry>().ToArray();
            // Entry 0 is the name. Each field is focused, typed into and then left, because
            // leaving the field triggers the save.
            TypeAndLeave(entries[1], "2");
            TypeAndLeave(entries[2], "kg");
            TypeAndLeave(entries[3], "300");
            TypeAndLeave(entries[4], "Ft");

            Start();
            OpenList(0);
            var row = Row(Shown, ShownRecords<ShoppingListItem>()[0]);
            // FullQuantity joins 2 and kg into "2 kg".
            Assert.Equal(new[] { "Krumpli", "2 kg" }, row.Descendants().OfType<Label>().Select(label => label.Text));
            Assert.Equal((300, "Ft"), (ShownRecords<ShoppingListItem>()[0].Price, ShownRecords<ShoppingListItem>()[0].Currency));
        }
    }
}
