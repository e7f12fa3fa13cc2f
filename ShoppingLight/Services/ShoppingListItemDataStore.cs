using System.Threading.Tasks;
using ShoppingLight.Models;

namespace ShoppingLight.Services
{
    public class ShoppingListItemDataStore : BaseDataStore
    {
        public ShoppingListItemDataStore() : base("items.csv")
        {
        }

        /// <summary>
        /// Each item goes back to its list, so App.ShoppingListStore must be loaded first.
        /// </summary>
        protected override async Task LoadItems()
        {
            await base.LoadItems();
            foreach (var fields in ReadStoredRecords())
            {
                var item = new ShoppingListItem(fields);
                item.AssignWithShoppingList(await App.ShoppingListStore.GetItem(int.Parse(fields["List"])));
                records.Add(item);
            }
        }
    }
}
