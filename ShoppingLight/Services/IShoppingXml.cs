/*
 * Declares adding and removing lists and the items within a list, each addressed by integer ids.
 */
namespace ShoppingLight.Services
{
    public interface IShoppingXml
    {
        void AddList(int listId, string name);
        bool RemoveList(int listId, bool forceRemove);
        bool AddItem(int listId, int itemId, string name);
        bool RemoveItem(int listId, int itemId);
    }
}
