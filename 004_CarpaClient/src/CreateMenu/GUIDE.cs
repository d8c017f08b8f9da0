/*
 * Opens a start page from the menu, choosing the V1 page when AppUtilsClient.produceName equals V1
 * in any letter case and the other page otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;


namespace CarpaClient.CreateMenu
{
    public class GUIDE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageManager.ShowPage(AppUtilsClient.produceName.ToUpper() == "V1" ? "~/V1StartOk.xaml" : "~/StartOk.xaml");
        }
    }
}
