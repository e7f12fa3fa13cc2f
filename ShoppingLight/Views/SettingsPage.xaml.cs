/*
 * The settings screen's code-behind. It binds a SettingsViewModel and passes each OnAppearing on
 * to it.
 */
using ShoppingLight.ViewModels;
using Xamarin.Forms;

namespace ShoppingLight.Views
{
    public partial class SettingsPage : ContentPage
    {
        private readonly SettingsViewModel _viewModel;

        public SettingsPage()
        {
            InitializeComponent();

            // The same instance is kept for OnAppearing.
            BindingContext = _viewModel = new SettingsViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
        }
    }
}
