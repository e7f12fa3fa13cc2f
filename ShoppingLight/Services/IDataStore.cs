using System.Collections.Generic;
using System.Threading.Tasks;
using ShoppingLight.Models;

namespace ShoppingLight.Services
{
    /// <summary>
    /// The base DataStore intended to be used.
    /// </summary>
    public interface IDataStore<T> where T : Record
    {
        /// <summary>
        /// Add an item asynchronously
        /// </summary>
        Task<bool> AddItem(T item);
        /// <summary>
        /// Update an item asynchronously
        /// </summary>
        Task<bool> UpdateItem(T item);
        /// <summary>
        /// Delete an item asynchronously
        /// </summary>
        Task<bool> DeleteItem(int id);
        /// <summary>
        /// Fetch an item asynchronously
        /// </summary>
        Task<T> GetItem(int id);
        /// <summary>
        /// Returns a list of items asynchronously
        /// </summary>
        Task<IEnumerable<T>> GetItems(bool forceRefresh = false);
    }
}
