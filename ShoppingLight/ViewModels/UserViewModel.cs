using ShoppingLight.Models;
using ShoppingLight.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ShoppingLight.ViewModels
{
	/// <summary>
	/// What logging in and registering share: the view asks the user and shows the alerts.
	/// </summary>
	public class UserViewModel : BaseViewModel
	{
		public Func<string, string, string, string, Keyboard, int, Task<string>> AskUserInput;
		public Func<string, string, string, Task> ShowAlert;

		/// <summary>
		/// Asks for a user name, then a password; null when either answer is empty.
		/// </summary>
		protected async Task<User> AskUser()
		{
			string accept = Translate.AsSettings(EObject.Common_Accept);

			string name = await AskUserInput(Title, Translate.AsSettings(EObject.User_Name), accept, string.Empty, Keyboard.Text, 50);
			if (string.IsNullOrEmpty(name)) return null;

			string password = await AskUserInput(Title, Translate.AsSettings(EObject.User_Password), accept, string.Empty, Keyboard.Default, 50);
			if (string.IsNullOrEmpty(password)) return null;

			return new User { Name = name, Password = password };
		}

		protected Task ShowInputError(EObject message)
		{
			return ShowAlert(Translate.AsSettings(EObject.Common_InputError), Translate.AsSettings(message), Translate.AsSettings(EObject.Common_Accept));
		}
	}
}
