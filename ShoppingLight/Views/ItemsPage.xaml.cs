/*
 * Code-behind for a page that shows a shopping list's items. It creates an ItemsViewModel as the
 * binding context and reloads the items each time the page appears. Swipe-delete and add-button
 * taps go to the view model, while checkbox changes are written straight to the item store. The id
 * constructor also loads the list from App.ShoppingListStore and connects the view model's name
 * prompt to this page's dialog.
 */
using System;

using ShoppingLight.Models;
using ShoppingLight.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ShoppingLight.Views.CustomUI;
using ShoppingLight.Services;

namespace ShoppingLight.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemsPage : ContentPage
    {
        private readonly ItemsViewModel _viewModel;

        public ItemsPage()
        {
            InitializeComponent();

            BindingContext = _viewModel = new ItemsViewModel();
        }

        public ItemsPage(int id)
        {
            InitializeComponent();
            BindingContext = _viewModel = new ItemsViewModel();

            // The view model raises this event to ask for text; the handler shows the page's
            // prompt dialog and returns the entered text as the awaited result.
            _viewModel.AskNewItemName += async (string title, string message, string accept, string cancel) =>
                await DisplayPromptAsync(title, message, accept, cancel);

            // GetItem is waited on synchronously, so the constructor blocks until the list with
            // this id is loaded.
            _viewModel.ShoppingList = App.ShoppingListStore.GetItem(id).GetAwaiter().GetResult();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Running this on each appearance reloads the items whenever the user comes back to
            // the page.
            _viewModel.LoadItemsCommand.Execute(this);
        }

        private async void OnItemSwiped(object sender, EventArgs e)
        {
            var item = (sender as SwipeItem).BindingContext as ShoppingListItem;

            // OnItemDeleting takes the item by ref and reports whether it succeeded; a false
            // result only shows an alert.
            if (!_viewModel.OnItemDeleting(ref item))
            {
                await DisplayAlert("ERROR", "There was an error in the removing process. Removing was FAILED!", "OK");
            }
        }

        public void CheckBox_CheckedChanged(object sender, CheckStateChangedEventArgs e)
        {
            var current = sender as ThreeStateCheckBox;
            var changedItem = current.BindingContext as ShoppingListItem;

            // The checkbox's tri-state value is copied onto the bound item and saved through the
            // item store, without going through the view model.
            changedItem.State = e.CheckState;

            App.ShoppingListItemStore.UpdateItem(changedItem);
        }

        private void ImageButton_Clicked(object sender, EventArgs e)
        {
            // A null or empty name shows a localized alert and adds nothing.
            if (string.IsNullOrEmpty(InpName.Text))
            {
                DisplayAlert(Translate.AsSettings(EObject.Common_InputError), Translate.AsSettings(EObject.ShoppingListItem_ErrorNoInput), Translate.AsSettings(EObject.Common_Accept));
                return;
            }

            _viewModel.OnAddItem(InpName.Text);
            InpName.Text = string.Empty;
        }
    }
}
