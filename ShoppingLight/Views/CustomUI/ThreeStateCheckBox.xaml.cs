/*
 * Implements a tappable view with three check states and bindable colors for outline, inner fill
 * and mark in neutral, success and fail looks. A tap gesture set up in the constructor advances
 * CheckState through its values in turn. It skips StrikeThrough unless App.Settings.UseThreeState
 * is on, raises StateChanged and then executes the bound Command if that can run. Every bindable
 * property is created with BindingMode.TwoWay, so state and colors can flow back to a bound
 * source.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ShoppingLight.Views.CustomUI {
	public class ThreeStateCheckBox : View {

		/// <summary>
		/// The outline, success outline, fail outline and fail mark colors default to Magenta;
		/// inner colors default to Transparent, and the success mark to Green.
		/// </summary>
		public static BindableProperty OutlineColorProperty = BindableProperty.Create(
			propertyName:   "OutlineColor",
			returnType:     typeof(Color),
			declaringType:  typeof(ThreeStateCheckBox),
			defaultValue:   Color.Magenta,
			defaultBindingMode: BindingMode.TwoWay);

		public Color OutlineColor {
			get => ( Color ) GetValue( OutlineColorProperty );
			set => SetValue( OutlineColorProperty, value );
		}

		public static BindableProperty SuccessOutlineColorProperty = BindableProperty.Create(
			propertyName:   "SuccessOutlineColor",
			returnType:     typeof(Color),
			declaringType:  typeof(ThreeStateCheckBox),
			defaultValue:   Color.Magenta,
			defaultBindingMode: BindingMode.TwoWay);

		public Color SuccessOutlineColor {
			get => ( Color ) GetValue( SuccessOutlineColorProperty );
			set => SetValue( SuccessOutlineColorProperty, value );
		}

		public static BindableProperty FailOutlineColorProperty = BindableProperty.Create(
			propertyName:   "FailOutlineColor",
			returnType:     typeof(Color),
			declaringType:  typeof(ThreeStateCheckBox),
			defaultValue:   Color.Magenta,
			defaultBindingMode: BindingMode.TwoWay);

		public Color FailOutlineColor {
			get => ( Color ) GetValue( FailOutlineColorProperty );
			set => SetValue( FailOutlineColorProperty, value );
		}

		public static BindableProperty NeutralInnerColorProperty = BindableProperty.Create(
			propertyName:   "NeutralInnerColor",
			returnType:     typeof(Color),
			declaringType:  typeof(ThreeStateCheckBox),
			defaultValue:   Color.Transparent,
			defaultBindingMode: BindingMode.TwoWay);

		public Color NeutralInnerColor {
			get => ( Color ) GetValue( NeutralInnerColorProperty );
			set => SetValue( NeutralInnerColorProperty, value );
		}

		public static BindableProperty SuccessInnerColorProperty = BindableProperty.Create(
			propertyName:   "SuccessInnerColor",
			returnType:     typeof(Color),
			declaringType:  typeof(ThreeStateCheckBox),
			defaultValue:   Color.Transparent,
			defaultBindingMode: BindingMode.TwoWay);

		public Color SuccessInnerColor {
			get => ( Color ) GetValue( SuccessInnerColorProperty );
			set => SetValue( SuccessInnerColorProperty, value );
		}

		public static BindableProperty SuccessMarkColorProperty = BindableProperty.Create(
			propertyName:   "SuccessMarkColor",
			returnType:     typeof(Color),
			declaringType:  typeof(ThreeStateCheckBox),
			defaultValue:   Color.Green,
			defaultBindingMode: BindingMode.TwoWay);

		public Color SuccessMarkColor {
			get => ( Color ) GetValue( SuccessMarkColorProperty );
			set => SetValue( SuccessMarkColorProperty, value );
		}

		public static BindableProperty FailInnerColorProperty = BindableProperty.Create(
			propertyName:   "FailInnerColor",
			returnType:     typeof(Color),
			declaringType:  typeof(ThreeStateCheckBox),
			defaultValue:   Color.Transparent,
			defaultBindingMode: BindingMode.TwoWay);

		public Color FailInnerColor {
			get => ( Color ) GetValue( FailInnerColorProperty );
			set => SetValue( FailInnerColorProperty, value );
		}

		public static BindableProperty FailMarkColorProperty = BindableProperty.Create(
			propertyName:   "FailMarkColor",
			returnType:     typeof(Color),
			declaringType:  typeof(ThreeStateCheckBox),
			defaultValue:   Color.Magenta,
			defaultBindingMode: BindingMode.TwoWay);

		public Color FailMarkColor {
			get => ( Color ) GetValue( FailMarkColorProperty );
			set => SetValue( FailMarkColorProperty, value );
		}

		/// <summary>
		/// Starts as Neutral; because the binding is two-way, the state a tap sets is pushed back
		/// to a bound source.
		/// </summary>
		public static BindableProperty CheckStateProperty = BindableProperty.Create(
			propertyName:   "CheckState",
			returnType:     typeof( CheckState ),
			declaringType:  typeof( ThreeStateCheckBox ),
			defaultValue:   CheckState.Neutral,
			defaultBindingMode: BindingMode.TwoWay);

		public CheckState CheckState {
			get => ( CheckState ) GetValue( CheckStateProperty );
			set => SetValue( CheckStateProperty, value );
		}

		/// <summary>
		/// Command and CommandParameter are read afresh on every tap, and a null Command is
		/// skipped.
		/// </summary>
		public static BindableProperty CommandProperty = BindableProperty.Create(
			propertyName: "Command",
			returnType: typeof(ICommand),
			declaringType: typeof(ThreeStateCheckBox),
			defaultValue: null,
			defaultBindingMode: BindingMode.TwoWay );

		public ICommand Command {
			get => ( ICommand ) GetValue( CommandProperty );
			set => SetValue( CommandProperty, value );
		}

		public static BindableProperty CommandParameterProperty =  BindableProperty.Create(
			propertyName:       "CommandParameter",
			returnType:         typeof( object ),
			declaringType:      typeof( ThreeStateCheckBox ),
			defaultValue:       null,
			defaultBindingMode: BindingMode.TwoWay );

		public object CommandParameter {
			get => GetValue( CommandParameterProperty );
			set => SetValue( CommandParameterProperty, value);
		}

		public ThreeStateCheckBox() {

			// The gesture's Command is the control's own tap handler, kept apart from the bindable
			// Command that OnTapped invokes afterward.
			GestureRecognizers.Add( new TapGestureRecognizer { Command = new Command( OnTapped ) } );
		}

		/// <summary>
		/// A tap steps the state, skipping StrikeThrough while three states are off, then tells
		/// StateChanged and Command.
		/// </summary>
		private void OnTapped() {

			CheckState = NextState();
			// Each assignment raises a property change, so a two-way binding briefly sees
			// StrikeThrough before the second step replaces it.
			if( CheckState == CheckState.StrikeThrough && !App.Settings.UseThreeState ) CheckState = NextState();

			// StateChanged fires once per tap with the final state, before Command executes.
			TriggerStateChanged();

			if( Command?.CanExecute( CommandParameter ) == true ) Command.Execute( CommandParameter );
		}

		protected CheckState NextState() {

			// The enum is treated as the numbers 0 to 2 and wraps: from 2 the increment gives 3,
			// and subtracting 3 gives 0; from 0 it gives 1.
			var state = ( byte ) CheckState;

			state++;
			if( state > 2 ) state -= 3;

			return ( CheckState )state;
		}

		/// <summary>
		/// Public, so code that sets CheckState directly can raise StateChanged itself, since
		/// setting the property alone does not raise it.
		/// </summary>
		public void TriggerStateChanged() {

			StateChanged?.Invoke( this, new CheckStateChangedEventArgs( CheckState ) );
		}

		public event EventHandler<CheckStateChangedEventArgs> StateChanged;

	} // ThreeStateCheckBox
} // ShoppingLight.Views.CustomUI
