/*
 * Supplies the change notification that the view models in this namespace build on: property
 * setters go through SetProperty, which skips equal values, stores the new one, runs an optional
 * callback and then raises PropertyChanged under the calling member's name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ShoppingLight.ViewModels {
	public class BaseViewModel : INotifyPropertyChanged {

        bool isBusy = false;
        public bool IsBusy {
			get { return isBusy; }
			set { SetProperty(ref isBusy, value); }
		}

		string title = string.Empty;
		public string Title {
			get { return title; }
			set { SetProperty(ref title, value); }
		}


		protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName]string propertyName = "", Action onChanged = null) {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
				return false;

			backingStore = value;
			// The callback runs after the field is stored but before listeners are told, so
			// anything it derives is already in place when PropertyChanged handlers run.
			onChanged?.Invoke();
			OnPropertyChanged(propertyName);
			return true;
		}

		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged([CallerMemberName] string propertyName = "") {
			var changed = PropertyChanged;
			if (changed == null)
				return;

			changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
} // ShoppingLight.ViewModels
