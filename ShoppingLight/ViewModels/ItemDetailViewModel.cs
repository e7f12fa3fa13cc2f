/*
 * Backs the item detail screen. Assigning SelectedItem copies the item's Name, Quantity,
 * QuantityUnit, Price and Currency into editable properties. The view model also listens to its
 * own PropertyChanged, so each later edit is written straight back into SelectedItem. OnAppearing
 * fills the Label_ properties with translated captions ending in a colon. SelectedItem has to be
 * set before any value property changes, because the write-back dereferences it.
 */
using ShoppingLight.Models;
using ShoppingLight.Services;
using Xamarin.Forms;

using ApplicationTranslator = ShoppingLight.Services.Translate;
namespace ShoppingLight.ViewModels {
	public class ItemDetailViewModel : BaseViewModel {

		// Labels
		//
		private string _label_Name;
		public string Label_Name {
			get => _label_Name;
			set => SetProperty( ref _label_Name, value );
		}

		private string _label_Quantity;
		public string Label_Quantity {
			get => _label_Quantity;
			set => SetProperty( ref _label_Quantity, value );
		}

		private string _label_QuantityUnit;
		public string Label_QuantityUnit {
			get => _label_QuantityUnit;
			set => SetProperty( ref _label_QuantityUnit, value );
		}

		private string _label_Price;
		public string Label_Price {
			get => _label_Price;
			set => SetProperty( ref _label_Price, value );
		}

		private string _label_Currency;
		public string Label_Currency {
			get => _label_Currency;
			set => SetProperty( ref _label_Currency, value );
		}

		// Values
		//
		private ShoppingListItem _selectedItem;
		public ShoppingListItem SelectedItem {
			get => _selectedItem;
			// LoadItem runs only when a different item is assigned, because SetProperty skips the
			// callback for an equal value.
			set => SetProperty( ref _selectedItem, value, onChanged: LoadItem );
		}

		private string _name;
		public string Name {
			get => _name;
			set => SetProperty( ref _name, value );
		}

		private int? _quantity;
		public int? Quantity {
			get => _quantity;
			set => SetProperty( ref _quantity, value );
		}

		private string _quantityUnit;
		public string QuantityUnit {
			get => _quantityUnit;
			set => SetProperty( ref _quantityUnit, value );
		}

		private int? _price;
		public int? Price {
			get => _price;
			set => SetProperty( ref _price, value );
		}

		private string _currency;
		public string Currency {
			get => _currency;
			set => SetProperty( ref _currency, value );
		}


		//
		// Functionality
		//
		public ItemDetailViewModel() {
			// Subscribing to its own event turns each value setter into a write-through to
			// SelectedItem; label and Title changes fall to the default case.
			PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPropChanged);
		}

		private void OnPropChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			switch (e.PropertyName) {
				case nameof(Name):
					SelectedItem.Name = Name;
					break;
				case nameof(Quantity):
					SelectedItem.Quantity = Quantity;
					break;
				case nameof(QuantityUnit):
					SelectedItem.QuantityUnit = QuantityUnit;
					break;
				case nameof(Price):
					SelectedItem.Price = Price;
					break;
				case nameof(Currency):
					SelectedItem.Currency = Currency;
					break;
				default:
					break;
			}
		}

		private void LoadItem() {

			// Title is taken from the item's containing list, so ContainerList must be set on the
			// item.
			this.Title = _selectedItem.ContainerList.Name;

			// Each assignment raises PropertyChanged, and OnPropChanged writes the same value back
			// into the item it came from.
			this.Name = _selectedItem.Name;
			this.Quantity = _selectedItem.Quantity;
			this.QuantityUnit = _selectedItem.QuantityUnit;
			this.Price = _selectedItem.Price;
			this.Currency = _selectedItem.Currency;
		}

		public void OnAppearing() {

			// The captions are refreshed on every appearance, so a change of translation setting
			// shows when the page is displayed again.
			Label_Name = ApplicationTranslator.AsSettings(EObject.ShoppingListItemDetails_Name) + ":";
			Label_Quantity = ApplicationTranslator.AsSettings(EObject.ShoppingListItemDetails_Quantity) + ":";
			Label_QuantityUnit = ApplicationTranslator.AsSettings(EObject.ShoppingListItemDetails_QuantityUnit) + ":";
			Label_Price = ApplicationTranslator.AsSettings(EObject.ShoppingListItemDetails_Price) + ":";
			Label_Currency = ApplicationTranslator.AsSettings(EObject.ShoppingListItemDetails_Currency) + ":";
		}

	} // ItemDetailViewModel
} // ShoppingLight.ViewModels
