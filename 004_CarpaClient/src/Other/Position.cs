/*
 * Relative positions Now (0), Before (1) and After (2), so Now is the default.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Other
{
    public enum Position
    {
        Now = 0,
        Before,
        After
    }
}
