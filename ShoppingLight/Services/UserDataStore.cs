/*
 * The store of user accounts in users.csv. After the base load runs, it turns each stored line
 * into a User.
 */
using System.Threading.Tasks;
using ShoppingLight.Models;

namespace ShoppingLight.Services
{
    public class UserDataStore : BaseDataStore
    {
        public UserDataStore() : base("users.csv")
        {
        }

        protected override async Task LoadItems()
        {
            await base.LoadItems();
            foreach (var fields in ReadStoredRecords())
                records.Add(new User(fields));
        }
    }
}
