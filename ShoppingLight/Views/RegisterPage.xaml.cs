/*
 * Registration form built as a TableView that sets a RegisterViewModel as its binding context and
 * sends the view model's input prompts and alerts to dialogs on the app's main page.
 */
using ShoppingLight.Services;
using ShoppingLight.ViewModels;

using System.ComponentModel;

using Xamarin.Forms;

namespace ShoppingLight.Views
{
    [DesignTimeVisible(false)]
    public partial class RegisterPage : TableView
    {
        private RegisterViewModel _viewModel;

        public RegisterPage()
        {
            InitializeComponent();

            BindingContext = _viewModel = new RegisterViewModel();
            // Dialogs are shown by the current main page, because a TableView has no dialog
            // methods of its own; the awaited prompt result goes back to the view model.
            _viewModel.AskUserInput += async (string title, string message, string accept, string preinsert, Keyboard keyboard, int maxlength) => await Application.Current.MainPage.DisplayPromptAsync(title, message, accept, initialValue: preinsert, keyboard: keyboard, maxLength: maxlength);
            _viewModel.ShowAlert += async (string title, string message, string button) => await Application.Current.MainPage.DisplayAlert(title, message, button);
        }
    }
}
