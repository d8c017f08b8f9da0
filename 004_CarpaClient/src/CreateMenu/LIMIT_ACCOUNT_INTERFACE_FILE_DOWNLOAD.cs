/*
 * Creates a LicenceDownloadAction through ObjectFactory and opens it with ExecuteMDI at once,
 * passing no page parameters and keeping no reference to the action afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Account;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_ACCOUNT_INTERFACE_FILE_DOWNLOAD : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
             ObjectFactory.Create<PageAction>(typeof(LicenceDownloadAction)).ExecuteMDI();
        }
    }
}
