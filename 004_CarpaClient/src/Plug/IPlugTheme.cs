/*
 * Declares a theme provider whose members are all methods: Uri getters for the logo, background,
 * top, menu and status-bar images, a logo margin and size, and two strings.
 */
using System;
using System.Windows;

namespace CarpaClient.Plug
{
    public interface IPlugTheme
    {
        Uri LogoImageUrl();
        Thickness LogoMargin();
        Size LogoSize();
        Uri BackgrondImageUrl();
        Uri TopLeftUri();
        Uri TopCenterUri();
        Uri TopRightUri();
        Uri MenuLeftUri();
        Uri MenuCenterUri();
        Uri MenuRightUri();
        Uri DiyMenuRightUri();
        Uri StatusBarUri();
        string Title();
        string RegisterTheme();
    }
}
