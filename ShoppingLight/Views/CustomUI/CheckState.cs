/*
 * Three check states, with implicit values 0 to 2 in declaration order.
 */
namespace ShoppingLight.Views.CustomUI
{
    public enum CheckState
    { 
        Neutral, 
        Tick, 
        StrikeThrough 
    }
}
