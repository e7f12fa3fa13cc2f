using System.Linq;
using ShoppingLight.Models;
using ShoppingLight.Views.CustomUI;
using Xamarin.Forms;
using Xunit;

namespace ShoppingLight.Tests
{
    public class StoreTests : AppTest
    {
        [Fact]
        public void NamesReadBackUnchangedAndChangesTouchOnlyTheirOwnLine()
        {
            const string name = "Id=2; tej=2 liter, őszibarack";
            Start();
            AddList(name);
            AddList("Pék");
            var lists = ShownRecords<ShoppingList>();
            Open(lists[0]);
            AddItem(name);
            AddItem("Kifli");
            Tap(Find<ThreeStateCheckBox>(Row(Shown, ShownRecords<ShoppingListItem>()[1])));
            Shell.Current.Navigation.PopAsync();
            Swipe(Row(Shown, lists[1]));

            Start();
            var list = ShownRecords<ShoppingList>().Single();
            Assert.Equal(name, list.Name);
            Assert.Equal(new[] { (name, CheckState.Neutral), ("Kifli", CheckState.Tick) }, list.Items.Select(item => (item.Name, item.State)));
        }
    }
}
