/*
 * Creates the app-wide data stores and loads settings once at startup, keeping them and the
 * signed-in user in static properties, then shows the shell as the main page.
 */
using ShoppingLight.Services;
using Xamarin.Forms;
using ShoppingLight.Models;

namespace ShoppingLight
{
    public partial class App : Application
    {
        /// <summary>
        /// Starts null and has a public setter, so readers must allow for no current user.
        /// </summary>
        public static User CurrentUser { get; set; } = null;
        public static ShoppingListDataStore ShoppingListStore { get; private set; }
        public static ShoppingListItemDataStore ShoppingListItemStore { get; private set; }
        public static UserDataStore UserStore { get; private set; }

        public static Settings Settings { get; } = new Settings();

        public App()
        {
            // These run before AppShell is constructed, so its pages can already use the stores.
            ShoppingListStore = new ShoppingListDataStore();
            ShoppingListItemStore = new ShoppingListItemDataStore();
            UserStore = new UserDataStore();
            SettingsDataStore.LoadSettings();

            InitializeComponent();

            MainPage = new AppShell();
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
