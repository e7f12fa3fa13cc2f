/*
 * Drives the page that lists every shopping list. ExecuteLoadItemsCommand refills Items from
 * App.ShoppingListStore. OnAddItem asks for a name through AskTextFromUser, stores a new list and
 * reloads. Selecting a list opens its ItemsPage. OnListDeleting removes a list, its items in the
 * item store and its entry in Items, and reports whether every recorded step succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using Xamarin.Forms;

using ShoppingLight.Models;
using ShoppingLight.Views;
using ShoppingLight.Services;

using ApplicationTranslator = ShoppingLight.Services.Translate;

namespace ShoppingLight.ViewModels
{
    public class ListsViewModel : BaseViewModel
    {
        private ShoppingList _selectedItem;

        public ObservableCollection<ShoppingList> Items { get; }
        public Command LoadItemsCommand { get; }
        public Command AddItemCommand { get; }

        public Command<ShoppingList> ItemTapCommand { get; }

        /// <summary>
        /// Must be assigned before AddItemCommand runs; it is called with the prompt text, an empty
        /// initial value and the accept and cancel captions, and returns the entered text.
        /// </summary>
        public Func<string,string,string,string,Task<string>> AskTextFromUser;

        public ListsViewModel() {
            Items                  = new ObservableCollection<ShoppingList>();
            LoadItemsCommand       = new Command( ExecuteLoadItemsCommand );
            ItemTapCommand         = new Command<ShoppingList>( OnItemSelected );
            AddItemCommand         = new Command( OnAddItem );
        }

        private async void ExecuteLoadItemsCommand() {

            IsBusy = true;

            try {
                Items.Clear();

                // Each returned Record is cast to ShoppingList; if an exception occurs it is
                // dropped, and the lists added before it stay in Items.
                IEnumerable<Record> shoppingLists = await App.ShoppingListStore.GetItems( true );
                foreach( Record item in shoppingLists ) Items.Add( (ShoppingList)item );

            }catch( Exception ) {}

            IsBusy = false;
        }

        /*
         * The OnAppearing function is triggered when view appear. Therefore, its a suitable
         * spot to initialize all GUI parttitioning.
         */
        public void OnAppearing() {
            IsBusy = true;

            Title = ApplicationTranslator.AsSettings( EObject.Shell_ShoppingList  );

            // The setter forwards null to OnItemSelected, which returns at once.
            SelectedItem = null;

            IsBusy = false;
        }

        public ShoppingList SelectedItem {
            get => _selectedItem;
            set {
                SetProperty( ref _selectedItem, value );
                // Navigation runs on every set, even when SetProperty finds the value unchanged,
                // because its result is not checked.
                OnItemSelected( value );
            }
        }

        private async void OnAddItem() {

            IsBusy = true;

            string name   = ApplicationTranslator.AsSettings( EObject.ShoppingList_NameOfNewList );

            string accept = ApplicationTranslator.AsSettings( EObject.Common_Accept );
            string cancel = ApplicationTranslator.AsSettings( EObject.Common_Cancel );

            string result = await AskTextFromUser( name, string.Empty, accept, cancel );

            // A cancelled or empty answer ends the add with IsBusy cleared and nothing stored.
            if( string.IsNullOrEmpty( result ) ) { IsBusy = false; return; }

            ShoppingList newItem = new ShoppingList {
                Name = result
            };

            newItem.SetTracebilityData();

            System.Console.WriteLine( "Running of CreateIfNotExists has been started.");
            await App.ShoppingListStore.AddItem( newItem );

            IsBusy = false;

            // ExecuteLoadItemsCommand is async void, so this call returns at its first await
            // instead of waiting for the reload.
            ExecuteLoadItemsCommand();
        }

        private async void OnItemSelected( ShoppingList list ) {

            if( list == null ) return;

            // Only the list's Id is handed to the page, so Id must have a value.
            Page moveViewToItemsPage = new ItemsPage( list.Id.Value );
            await Shell.Current.Navigation.PushAsync( moveViewToItemsPage );
        }

        /*
         * Deletes the list and all of its items from the stores and removes it
         * from the displayed lists.
         */
        public async Task<bool> OnListDeleting( ShoppingList shoppingList ) {

            List<bool> success = new List<bool>();

            // The list deletion and, when the list has items, a background loop that deletes each
            // item run concurrently; results are appended under a lock because both tasks and this
            // method add to the same list.
            Task deletionOfList = App.ShoppingListStore.DeleteItem( shoppingList.Id.Value ).ContinueWith(( t ) => { lock( success ) { success.Add( t.Result ); } });
            Task deletionOfChilds = null;

            if( shoppingList.Items.Count != 0 ) {

                deletionOfChilds = Task.Run(() => {

                    foreach( ShoppingListItem item in shoppingList.Items ) {
                        lock( success ) {
                            // Each item deletion is waited on synchronously inside the loop, with
                            // the lock held for the whole call.
                            success.Add( App.ShoppingListItemStore.DeleteItem( item.Id.Value ).GetAwaiter().GetResult() );
                        }
                    }

                });
            }

            lock( success ) {
                // The Remove result counts toward success; the call after the lock finds the list
                // already gone, and its result is not recorded.
                success.Add( Items.Remove( shoppingList ) );
            }

            Items.Remove( shoppingList );

            // Both waits block until the store calls finish, so success is complete before it is
            // read.
            deletionOfList.Wait();
            deletionOfChilds?.Wait();

            shoppingList = null;

            // True only when no recorded step was false; for example, the list deleted, two items
            // deleted and Remove true give four true entries and a true result.
            return await Task.FromResult( !success.Contains( false ) );
        }

    } // ListsViewModel

    // EOF
}
