/*
 * Shows one shopping list item and saves it through the app-wide item store whenever an entry
 * loses focus. The page builds its own view model, optionally seeded with the item, and forwards
 * the appearing event to it.
 */
using ShoppingLight.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ShoppingLight.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemDetailPage : ContentPage
    {
        private readonly ItemDetailViewModel _viewModel;

        public ItemDetailPage()
        {
            InitializeComponent();

            // The same instance is the binding context and the field, so XAML bindings and the
            // handlers below share state.
            BindingContext = _viewModel = new ItemDetailViewModel();
        }

        public ItemDetailPage(Models.ShoppingListItem item)
        {
            InitializeComponent();

            BindingContext = _viewModel = new ItemDetailViewModel();
            _viewModel.SelectedItem = item;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
        }

        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            var item = _viewModel.SelectedItem;
            if (item == null)
                return;

            // Blocks the calling thread until the store's update finishes, then shows an alert if
            // it reports false.
            var result = App.ShoppingListItemStore.UpdateItem(_viewModel.SelectedItem).GetAwaiter().GetResult();
            if (result == false)
            {
                DisplayAlert("ERROR", "Changinig the checkbox was failed.", "OK");
                return;
            }
        }

    }
}
