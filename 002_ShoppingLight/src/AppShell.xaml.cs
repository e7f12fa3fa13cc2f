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

            // The detail page is not in the flyout, so it needs its own route to be reachable.
            Routing.RegisterRoute("ItemDetailPage", typeof(ItemDetailPage));

            // Titles are set here too because OnAppearing runs later, and the menu can show before
            // it does.
            FI_Lists.Title = Translate.AsSettings(EObject.Shell_ShoppingList);
            FI_Settings.Title = Translate.AsSettings(EObject.Shell_Settings);

        }

        public void Refresh()
        {
            // Re-runs the appearing logic so menu titles pick up a language change while the shell
            // stays on screen.
            OnAppearing();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            FI_Lists.Title = Translate.AsSettings(EObject.Shell_ShoppingList);
            FI_Settings.Title = Translate.AsSettings(EObject.Shell_Settings);
        }
    }
}
