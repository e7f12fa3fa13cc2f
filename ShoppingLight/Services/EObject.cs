/*
 * Keys for text entries, each name prefixed by a group such as Shell, Settings, Common or User,
 * with values assigned implicitly from 0 in declaration order.
 */
namespace ShoppingLight.Services
{
    /// <summary>
    /// Universal string objects.
    /// </summary>
    public enum EObject : int
    { 
        /// <summary>
        /// Shell_ShoppingList is 0 and User_ErrorWrongLogin is 23, so inserting or reordering
        /// members shifts every later value.
        /// </summary>
        Shell_ShoppingList,
        Shell_LogIn,
        Shell_LogOut,
        Shell_Settings,
        ShoppingList_NameOfNewList,
        ShoppingListItem_NameOfNewItem,
        ShoppingListItem_ErrorNoInput,
        ShoppingListItemDetails_Name,
        ShoppingListItemDetails_Quantity,
        ShoppingListItemDetails_QuantityUnit,
        ShoppingListItemDetails_Price,
        ShoppingListItemDetails_Currency,
        Settings_Language,
        Settings_UseThreeState,
        Settings_AreYouSure,
        Common_Cancel,
        Common_Accept,
        Common_Question,
        Common_InputError,
        User_Register,
        User_Name,
        User_Password,
        User_ErrorNameTaken,
        User_ErrorWrongLogin
    }
}
