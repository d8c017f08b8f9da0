/*
 * Two field kinds with implicit values 0 and 1, so CUSTOM_HEADER is the default.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Other
{
    public enum CustomFieldType
    {
        CUSTOM_HEADER, //自定义的表头
        DISPLAY_HEADER //表头显示方案
    }
}
