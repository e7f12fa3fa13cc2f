/*
 * Login form built as a TableView, whose code-behind creates a LoginViewModel as the binding
 * context and routes its prompt and alert events to dialogs on the app's main page.
 */
using ShoppingLight.Models;
using ShoppingLight.Services;
using ShoppingLight.ViewModels;

using System;
using System.ComponentModel;

using Xamarin.Forms;

namespace ShoppingLight.Views
{
    [DesignTimeVisible(false)]
    public partial class LoginPage : TableView
    {
        private LoginViewModel _viewModel;

        public LoginPage()
        {
            InitializeComponent();

            BindingContext = _viewModel = new LoginViewModel();
            // A TableView is not a Page, so dialogs go through Application.Current.MainPage; the
            // prompt returns the typed text and uses the given initial value, keyboard and length
            // limit.
            _viewModel.AskUserInput += async (string title, string message, string accept, string preinsert, Keyboard keyboard, int maxlength) => await Application.Current.MainPage.DisplayPromptAsync(title, message, accept, initialValue: preinsert, keyboard: keyboard, maxLength: maxlength);
            _viewModel.ShowAlert += async (string title, string message, string button) => await Application.Current.MainPage.DisplayAlert(title, message, button);
        }
    }
}
