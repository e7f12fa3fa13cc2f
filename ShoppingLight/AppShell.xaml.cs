/*
 * Builds the app's Shell navigation and labels its flyout items and log-in menu item with
 * translated text, chosen by whether a user is signed in. Labels are set in the constructor and
 * again on appearing or on Refresh, so they follow language and log-in changes. The menu item
 * either signs out or pushes a page stacking the log-in and register views.
 */
using ShoppingLight.Services;
using ShoppingLight.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ShoppingLight
{
    public partial class AppShell : Xamarin.Forms.Shell
    {
        public AppShell()
        {
            InitializeComponent();

            // Lets Shell navigation open ItemDetailPage by this route name.
            Routing.RegisterRoute("ItemDetailPage", typeof(ItemDetailPage));

            FI_Lists.Title = Translate.AsSettings(EObject.Shell_ShoppingList);
            FI_Settings.Title = Translate.AsSettings(EObject.Shell_Settings);
            MI_LogIn.Text = Translate.AsSettings(App.CurrentUser == null ? EObject.Shell_LogIn : EObject.Shell_LogOut);
        }

        public void Refresh()
        {
            // Reuses the appearing logic so labels can be updated on demand.
            OnAppearing();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            FI_Lists.Title = Translate.AsSettings(EObject.Shell_ShoppingList);
            FI_Settings.Title = Translate.AsSettings(EObject.Shell_Settings);
            MI_LogIn.Text = Translate.AsSettings(App.CurrentUser == null ? EObject.Shell_LogIn : EObject.Shell_LogOut);
        }

        /// <summary>
        /// Logs out while someone is logged in; else opens the log-in and register views.
        /// </summary>
        private async void MI_LogIn_Clicked(object sender, System.EventArgs e)
        {
            if (App.CurrentUser != null)
            {
                App.CurrentUser = null;
                // Without this the menu item would still read log-out after signing out.
                Refresh();
                return;
            }

            await Navigation.PushAsync(new ContentPage
            {
                Title = Translate.AsSettings(EObject.Shell_LogIn),
                Content = new StackLayout { Children = { new LoginPage(), new RegisterPage() } }
            });
        }
    }
}
