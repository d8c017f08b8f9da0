/*
 * Holds two static fields shared by all callers, a marker enum valued 1 to 3, and the
 * ReplaceCaptionHandler delegate.
 */
using Carpa.Collections;
using System.Windows.Controls;

namespace CarpaClient.Controls
{
    public static class FilterUtils
    {
        public static IHashObject MenuSource;
        public static AutoCompleteBox acb;
    }

    public enum MarkerType
    {
        Up = 1,
        Down = 2,
        Wound = 3
    }

    public delegate void ReplaceCaptionHandler(object obj, RepaceGridEventArgs e);
}
