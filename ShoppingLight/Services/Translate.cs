/*
 * Looks up the app's fixed texts by EObject and picks the column for the current language. Every
 * text array and LanguageNames list the languages in the same order, so one integer indexes them
 * all. For example, a Language value of 1 picks "Shopping lists" for Shell_ShoppingList. Adding a
 * language means adding a column to every entry, in the same position. Association and
 * LanguageFromString turn a language into its native name and back again.
 */
using System;
using System.Collections.Generic;

namespace ShoppingLight.Services
{
    /// <summary>
    /// The texts of the app in each language, in the order of ELanguage.
    /// </summary>
    public static class Translate
    {
        /// <summary>
        /// Native names, indexed by the ELanguage value in the same way as the text columns.
        /// </summary>
        private static readonly string[] LanguageNames = { "Magyar", "English" };

        /// <summary>
        /// Every EObject passed to AsSettings needs an entry here, or the dictionary lookup throws
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<EObject, string[]> Texts = new Dictionary<EObject, string[]>
        {
            [EObject.Shell_ShoppingList] = new[] { "Bevásárlólisták", "Shopping lists" },
            [EObject.Shell_LogIn] = new[] { "Bejelentkezés", "Log in" },
            [EObject.Shell_LogOut] = new[] { "Kijelentkezés", "Log out" },
            [EObject.Shell_Settings] = new[] { "Beállítások", "Settings" },
            [EObject.ShoppingList_NameOfNewList] = new[] { "Az új lista neve", "Name of the new list" },
            [EObject.ShoppingListItem_NameOfNewItem] = new[] { "Az új tétel neve", "Name of the new item" },
            [EObject.ShoppingListItem_ErrorNoInput] = new[] { "Nem adtál meg semmit.", "Nothing was entered." },
            [EObject.ShoppingListItemDetails_Name] = new[] { "Név", "Name" },
            [EObject.ShoppingListItemDetails_Quantity] = new[] { "Mennyiség", "Quantity" },
            [EObject.ShoppingListItemDetails_QuantityUnit] = new[] { "Mértékegység", "Unit" },
            [EObject.ShoppingListItemDetails_Price] = new[] { "Ár", "Price" },
            [EObject.ShoppingListItemDetails_Currency] = new[] { "Pénznem", "Currency" },
            [EObject.Settings_Language] = new[] { "Nyelv", "Language" },
            [EObject.Settings_UseThreeState] = new[] { "Háromállapotú jelölőnégyzetek", "Three-state check boxes" },
            [EObject.Settings_AreYouSure] = new[] { "Biztos vagy benne?", "Are you sure?" },
            [EObject.Common_Cancel] = new[] { "Mégse", "Cancel" },
            [EObject.Common_Accept] = new[] { "Rendben", "OK" },
            [EObject.Common_Question] = new[] { "Kérdés", "Question" },
            [EObject.Common_InputError] = new[] { "Beviteli hiba", "Input error" },
            [EObject.User_Register] = new[] { "Regisztráció", "Register" },
            [EObject.User_Name] = new[] { "Felhasználónév", "User name" },
            [EObject.User_Password] = new[] { "Jelszó", "Password" },
            [EObject.User_ErrorNameTaken] = new[] { "Ez a felhasználónév már foglalt.", "This user name is taken." },
            [EObject.User_ErrorWrongLogin] = new[] { "Hibás felhasználónév vagy jelszó.", "Wrong user name or password." },
        };

        /// <summary>
        /// The text in the language of App.Settings.
        /// </summary>
        public static string AsSettings(EObject obj) => Texts[obj][(int)App.Settings.Language];

        /// <summary>
        /// The language's own name, as the settings page lists it.
        /// </summary>
        public static string Association(ELanguage language) => LanguageNames[(int)language];

        /// <summary>
        /// A name that is not in LanguageNames gives -1 from IndexOf, cast to ELanguage. That value
        /// indexes no column of the text arrays.
        /// </summary>
        public static ELanguage LanguageFromString(string language) => (ELanguage)Array.IndexOf(LanguageNames, language);
    }
}
