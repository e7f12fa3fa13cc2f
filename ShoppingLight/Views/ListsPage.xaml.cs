/*
 * Code-behind that makes a ListsViewModel its binding context, lets it prompt the user through
 * page dialogs, forwards page appearance to it, and shows an alert when deleting a swiped list
 * fails.
 */
using ShoppingLight.Models;
using ShoppingLight.ViewModels;
using ShoppingLight.Views;
using System;
using Xamarin.Forms;

namespace ShoppingLight.Views
{
    public partial class ListsPage : ContentPage
    {
        ListsViewModel _viewModel;

        public ListsPage()
        {
            InitializeComponent();

            BindingContext = _viewModel = new ListsViewModel();
            // Gives the view model a text prompt without it referencing the page.
            _viewModel.AskTextFromUser = async (string title, string message, string accept, string cancel) => await DisplayPromptAsync(title, message, accept, cancel);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }

        public async void OnListSwiped(object sender, EventArgs e)
        {
            IsBusy = true;

            // The swipe item inherits its row's ShoppingList as binding context.
            var list = (sender as SwipeItem).BindingContext as ShoppingList;

            if (!(await _viewModel.OnListDeleting(list)))
            {
                await DisplayAlert("ERROR", "There was an error in the removing process. Removing was FAILED!", "OK");
            }

            // IsBusy stays set until any error alert is dismissed.
            IsBusy = false;
        }
    }
}
