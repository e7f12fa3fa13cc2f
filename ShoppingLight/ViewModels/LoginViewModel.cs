using ShoppingLight.Models;
using ShoppingLight.Services;
using System.Linq;
using Xamarin.Forms;

namespace ShoppingLight.ViewModels
{
	public class LoginViewModel : UserViewModel
	{
		public Command LoginCommand { get; }

		public LoginViewModel()
		{
			Title = Translate.AsSettings(EObject.Shell_LogIn);
			LoginCommand = new Command(OnLogin);
		}

		/// <summary>
		/// A registered name and password log the user in, and the shell's entry turns to log out.
		/// </summary>
		private async void OnLogin()
		{
			User given = await AskUser();
			var matches = await App.UserStore.GetItemsWhere(user => given != null && ((User)user).Name == given.Name && ((User)user).Password == given.Password);

			if (!matches.Any())
			{
				await ShowInputError(EObject.User_ErrorWrongLogin);
				return;
			}

			App.CurrentUser = (User)matches.First();
			(Shell.Current as AppShell).Refresh();
		}
	}
}
