/*
 * Tests for shopping lists, driven through the app's pages. Each test adds lists with AddList and
 * then checks two things: the names shown on screen and the text of the stored CSV files. Calling
 * Start again reads those same files back, which is how the tests check that lists survive a
 * restart.
 */
using System.Linq;
using ShoppingLight.Models;
using ShoppingLight.Views;
using Xamarin.Forms;
using Xunit;

namespace ShoppingLight.Tests
{
    public class ListsTests : AppTest
    {
        /// <summary>
        /// Projects the shown lists to their names so that Assert.Equal compares plain string
        /// sequences.
        /// </summary>
        private static string[] ShownLists() => ShownRecords<ShoppingList>().Select(list => list.Name).ToArray();

        [Fact]
        public void AddedListIsShownStoredAndBackAfterARestart()
        {
            Start();
            AddList("Tej és kenyér");
            // The list with an empty name is expected to be rejected, so only one name is shown.
            AddList("");
            Assert.Equal(new[] { "Tej és kenyér" }, ShownLists());

            Start();
            Assert.Equal(new[] { "Tej és kenyér" }, ShownLists());
            AddList("Piac");
            // Ids are expected to continue from the stored records, so the new list gets 2 rather
            // than starting again at 1.
            Assert.Equal(new int?[] { 1, 2 }, ShownRecords<ShoppingList>().Select(list => list.Id));
        }

        [Fact]
        public void TappedListOpensItsItemsAndASwipeDeletesItWithItsItems()
        {
            Start();
            AddList("Piac");
            AddList("Pék");
            var market = ShownRecords<ShoppingList>()[0];
            Open(market);
            Assert.IsType<ItemsPage>(Shown);
            Assert.Equal("Piac", Shown.Title);
            AddItem("Alma");
            Assert.Contains("Alma", StoredFile("items.csv"));
            Shell.Current.Navigation.PopAsync();

            Swipe(Row(Shown, market));
            Assert.Equal(new[] { "Pék" }, ShownLists());
            Assert.DoesNotContain("Piac", StoredFile("lists.csv"));
            // Deleting the list is expected to delete its items too, which leaves items.csv empty.
            Assert.Equal("", StoredFile("items.csv"));
        }
    }
}
