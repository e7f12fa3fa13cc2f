/*
 * A shopping list entry record with an optional quantity, unit, price and currency, and a check
 * state. It keeps a two-way link with its list: AssignWithShoppingList sets the back reference and
 * adds the item to the list's Items, and UnassignWithShoppingList undoes both. When the item is
 * stored, the link is written as the list's Id under "List", and the item store uses that Id to
 * reattach the item on load.
 */
using System;
using System.Collections.Generic;
using ShoppingLight.Views.CustomUI;

namespace ShoppingLight.Models
{
    public class ShoppingListItem : Record
    {
        public string Name { get; set; }
        public int? Quantity { get; set; }
        public string QuantityUnit { get; set; }
        public int? Price { get; set; }
        public string Currency { get; set; }
        public CheckState State { get; set; }
        public ShoppingList ContainerList { get; private set; }

        /// <summary>
        /// The quantity with its unit, e.g. "2 kg".
        /// </summary>
        public string FullQuantity => $"{Quantity} {QuantityUnit}".Trim();

        public ShoppingListItem()
        {
        }

        /// <summary>
        /// The list is not read here: its store gives the item to it.
        /// </summary>
        public ShoppingListItem(IDictionary<string, string> fields) : base(fields)
        {
            Name = fields["Name"];
            Quantity = fields["Quantity"] == null ? (int?)null : int.Parse(fields["Quantity"]);
            QuantityUnit = fields["QuantityUnit"];
            Price = fields["Price"] == null ? (int?)null : int.Parse(fields["Price"]);
            Currency = fields["Currency"];
            // State is stored by its enum name, because Convert.ToString on an enum gives the
            // name, and Enum.Parse reads it back.
            State = (CheckState)Enum.Parse(typeof(CheckState), fields["State"]);
        }

        public void AssignWithShoppingList(ShoppingList list)
        {
            ContainerList = list;
            list.Items.Add(this);
        }

        public void UnassignWithShoppingList()
        {
            // Call this only on an assigned item, since ContainerList must be set here.
            ContainerList.Items.Remove(this);
            ContainerList = null;
        }

        protected override void AddFields(IDictionary<string, object> fields)
        {
            fields["List"] = ContainerList?.Id;
            fields["Name"] = Name;
            fields["Quantity"] = Quantity;
            fields["QuantityUnit"] = QuantityUnit;
            fields["Price"] = Price;
            fields["Currency"] = Currency;
            fields["State"] = State;
        }
    }
}
