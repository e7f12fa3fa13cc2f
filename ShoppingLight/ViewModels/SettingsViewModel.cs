/*
 * Connects the settings page to the app settings: a language choice and a three-state toggle. The
 * constructor loads the current values from App.Settings and then listens to its own
 * PropertyChanged. A language change is written back and saved, and it refreshes the shell and
 * this page's texts. A toggle change is saved and resets struck-through shopping items to neutral.
 * OnAppearing rebuilds the localized title, the flag image and the label from the current
 * language.
 */
using ShoppingLight.Models;
using ShoppingLight.Services;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ShoppingLight.ViewModels
{
	public class SettingsViewModel : BaseViewModel
	{
		private string _selectedLanguage;
		private string _flagSource;
		private string _useThreeStateLabel;
		private bool _useThreeState;

		public string[] Languages { get; }

		public string SelectedLanguage
		{
			get => _selectedLanguage;
			set => SetProperty(ref _selectedLanguage, value);
		}

		public string FlagSource
		{
			get => _flagSource;
			set => SetProperty(ref _flagSource, value);
		}

		public string UseThreeStateLabel
		{
			get => _useThreeStateLabel;
			set => SetProperty(ref _useThreeStateLabel, value);
		}

		public bool UseThreeState
		{
			get => _useThreeState;
			set => SetProperty(ref _useThreeState, value);
		}

		/// <summary>
		/// Values are assigned before subscribing to PropertyChanged, so loading them does not
		/// write settings back or reset items.
		/// </summary>
		public SettingsViewModel()
		{
			SelectedLanguage = Translate.Association(App.Settings.Language);
			Languages = new[] { Translate.Association(ELanguage.HUN), Translate.Association(ELanguage.ENG) };

			UseThreeState = App.Settings.UseThreeState;

			PropertyChanged += OnPropertyChanged;
		}

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(SelectedLanguage))
			{
				// A null selection is ignored and leaves the settings untouched.
				if (SelectedLanguage == null) return;

				App.Settings.Language = Translate.LanguageFromString(SelectedLanguage);

				SettingsDataStore.SaveSettings();

				(Shell.Current as AppShell).Refresh();
				OnAppearing(); //need to refresh it manually, because user stay on the current page.
			}
			else if (e.PropertyName == nameof(UseThreeState))
			{
				App.Settings.UseThreeState = UseThreeState;
				SettingsDataStore.SaveSettings();

				HandleUseThreeStateChanges();
			}
		}

		private async Task HandleUseThreeStateChanges()
		{
			// Runs on every change of the toggle, whichever way it moves, and fetches every item
			// whose State is StrikeThrough.
			var items = await App.ShoppingListItemStore.GetItemsWhere(item => ((ShoppingListItem)item).State == Views.CustomUI.CheckState.StrikeThrough);

			foreach (var item in items)
				(item as ShoppingListItem).State = Views.CustomUI.CheckState.Neutral;

			await App.ShoppingListItemStore.UpdateItems(items); //better update all at ones, instead of one-by-one in a foreach loop
		}

		public void OnAppearing()
		{
			Title = Translate.AsSettings(EObject.Shell_Settings);

			// Only HUN and ENG set a flag, so any other language keeps the previous FlagSource.
			switch (App.Settings.Language)
			{
				case ELanguage.HUN:
					FlagSource = "Flag_hungary.png"; break;
				case ELanguage.ENG:
					FlagSource = "Flag_english.png"; break;
			}

			UseThreeStateLabel = Translate.AsSettings(EObject.Settings_UseThreeState);
		}
	}
}
