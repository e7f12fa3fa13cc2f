/*
 * Holds the items of one shopping list for the items page. Setting ShoppingList retitles the view
 * and copies the list's entries into the observable Items collection; LoadItemsCommand repeats the
 * copy from ShoppingList.Items. OnAddItem and OnItemDeleting keep Items, the item's list
 * assignment and App.ShoppingListItemStore in step, and tapping an item pushes its detail page.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.ObjectModel;

using Xamarin.Forms;

using ShoppingLight.Models;
using ShoppingLight.Views;


namespace ShoppingLight.ViewModels
{
    public class ItemsViewModel : BaseViewModel
    {
        public ObservableCollection<ShoppingListItem> Items { get; set; }
        private ShoppingListItem SelectedItem { get; set; }

        public Command LoadItemsCommand { get; }
        public Command<ShoppingListItem> ItemTapCommand { get; }
        public Command RefreshCommand { get; }

        public Func<string, string, string, string, Task<string>> AskNewItemName;

        private ShoppingList _shoppingList;
        public ShoppingList ShoppingList {
            set {
                SetProperty( ref _shoppingList, value, onChanged: OnShoppingListChanged );
            }
            get {
                return _shoppingList;
            }
        }

        private void OnShoppingListChanged() {

            // Runs from SetProperty only when a different list is assigned, so reassigning the
            // same list does not rebuild Items.
            this.Title = ShoppingList.Name;

            Items.Clear();

            foreach( ShoppingListItem item in ShoppingList ) {
                Items.Add( item );
            }
        }

        public ItemsViewModel() {
            Title = "";
            Items = new ObservableCollection<ShoppingListItem>();
            LoadItemsCommand = new Command( ExecuteLoadItemsCommand );

            ItemTapCommand = new Command<ShoppingListItem>( OnItemSelected );

            RefreshCommand = new Command( OnRefresh );

        } // ItemsViewModel()

        private void OnRefresh() {
            IsBusy = false;
        }

        /*
         * OnAddItem creates a new item with the given name, assigns it to the
         * current shopping list, stores it and adds it to the displayed items.
         */
        public async Task OnAddItem( string name ) {

            ShoppingListItem newItem = new ShoppingListItem {
                Name  = name
            };

            // Assignment and SetTracebilityData both run before AddItem, so the store receives the
            // item with both already applied.
            newItem.AssignWithShoppingList( _shoppingList );
            newItem.SetTracebilityData();

            await App.ShoppingListItemStore.AddItem( newItem );

            // The item enters Items only after the store call completes; if AddItem throws, Items
            // is left unchanged.
            Items.Add( newItem );
        }

        void ExecuteLoadItemsCommand() {

            IsBusy = true;

            try {

                // Any exception is dropped, and finally clears IsBusy whether or not the copy
                // finished.
                Items.Clear();

                foreach( ShoppingListItem item in ShoppingList.Items ) {
                    Items.Add( item );
                }
            }
            catch (Exception) {
            }
            finally {
                IsBusy = false;
            }
        }

        // +------------+
        // | On<Events> |
        // +------------+

        private async void OnItemSelected( ShoppingListItem selected ) {

            await Shell.Current.Navigation.PushAsync( new ItemDetailPage( selected ) );
        }

        public bool OnItemDeleting( ref ShoppingListItem item ) {

            bool[] success       = new bool[2];

            // The store deletion starts first and its continuation writes success[0], while the
            // removal from Items and the unassignment run on this thread in the meantime.
            Task deletion = App.ShoppingListItemStore.DeleteItem( item.Id.Value ).ContinueWith(( t ) => { success[0] = t.Result; });

            success[1] = Items.Remove( item );

            item.UnassignWithShoppingList();

            // Waiting on the continuation task blocks the caller until success[0] has been
            // written.
            deletion.Wait();

            // True only when both the store deletion and the removal from Items reported true; for
            // example, store true and Remove false give false.
            return !success.Contains( false );
        }

    } // ItemsViewModel
} // ShoppingLight.ViewModels
