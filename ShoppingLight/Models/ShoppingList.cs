/*
 * A named shopping list record that holds its items in memory. Only the name is stored with the
 * list; the items are linked back when their own store loads.
 */
using System.Collections;
using System.Collections.Generic;

namespace ShoppingLight.Models
{
    /// <summary>
    /// A named list; enumerating it gives its items.
    /// </summary>
    public class ShoppingList : Record, IEnumerable<ShoppingListItem>
    {
        public string Name { get; set; }
        /// <summary>
        /// Filled by ShoppingListItem.AssignWithShoppingList, and never read from the list's own
        /// stored line.
        /// </summary>
        public List<ShoppingListItem> Items { get; } = new List<ShoppingListItem>();

        public ShoppingList()
        {
        }

        public ShoppingList(IDictionary<string, string> fields) : base(fields)
        {
            Name = fields["Name"];
        }

        protected override void AddFields(IDictionary<string, object> fields)
        {
            fields["Name"] = Name;
        }

        public IEnumerator<ShoppingListItem> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
