/*
 * Names two languages and pins each to a fixed integer value.
 */
namespace ShoppingLight.Services
{
    public enum ELanguage : int
    {
        HUN = 0,
        ENG = 1
    }
}
