/*
 * The store of shopping lists kept in lists.csv. When it loads, it rebuilds a ShoppingList from
 * each stored line.
 */
using System.Threading.Tasks;
using ShoppingLight.Models;

namespace ShoppingLight.Services
{
    public class ShoppingListDataStore : BaseDataStore
    {
        public ShoppingListDataStore() : base("lists.csv")
        {
        }

        /// <summary>
        /// Gives the record back as the list that it is.
        /// </summary>
        public new async Task<ShoppingList> GetItem(int id)
        {
            // LoadItems adds only ShoppingList records, so the cast holds for loaded records.
            return (ShoppingList)await base.GetItem(id);
        }

        protected override async Task LoadItems()
        {
            await base.LoadItems();
            foreach (var fields in ReadStoredRecords())
                records.Add(new ShoppingList(fields));
        }
    }
}
