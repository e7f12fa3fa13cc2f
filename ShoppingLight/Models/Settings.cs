/*
 * The user's preferences: the display language and whether check boxes have three states.
 */
using ShoppingLight.Services;

namespace ShoppingLight.Models
{
    public class Settings
    {
        public ELanguage Language { get; set; }
        public bool UseThreeState { get; set; }
    }
}
