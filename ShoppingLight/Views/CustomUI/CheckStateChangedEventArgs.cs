/*
 * Event data carrying the check state that a custom check box has just taken.
 */
using System;

namespace ShoppingLight.Views.CustomUI
{
    public class CheckStateChangedEventArgs : EventArgs
    {
        public CheckState CheckState { get; }

        public CheckStateChangedEventArgs(CheckState checkState)
        {
            CheckState = checkState;
        }
    }
}
