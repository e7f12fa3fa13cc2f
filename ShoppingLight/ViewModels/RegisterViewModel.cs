using ShoppingLight.Models;
using ShoppingLight.Services;
using System.Linq;
using Xamarin.Forms;

namespace ShoppingLight.ViewModels
{
	public class RegisterViewModel : UserViewModel
	{
		public Command RegisterCommand { get; }

		public RegisterViewModel()
		{
			Title = Translate.AsSettings(EObject.User_Register);
			RegisterCommand = new Command(OnRegister);
		}

		/// <summary>
		/// Stores the new user, unless an answer is empty or the name is taken.
		/// </summary>
		private async void OnRegister()
		{
			User newUser = await AskUser();
			if (newUser == null)
			{
				await ShowInputError(EObject.ShoppingListItem_ErrorNoInput);
				return;
			}

			if ((await App.UserStore.GetItemsWhere(user => ((User)user).Name == newUser.Name)).Any())
			{
				await ShowInputError(EObject.User_ErrorNameTaken);
				return;
			}

			await App.UserStore.AddItem(newUser);
		}
	}
}
