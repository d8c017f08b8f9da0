/*
 * Opens the FrmInitAccount finance page as an MDI page with isass set to 0 and ftypeid "00000". It
 * makes no operator-limit check and reads nothing from the menu parameters.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;

using System.Windows.Browser;

using CarpaServer.Common.Proxy;
using Galbenia.Web;
using Carpa;
using GraspControls;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClientScheme;


using System.Windows.Threading;



using GProgressBar;

using Newtonsoft.Json;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    internal class TfrmInitAccount:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Finance.FrmInitAccount frmInitAccount = new CarpaClient.Finance.FrmInitAccount();
            frmInitAccount.PageParams["isass"] = 0;
            frmInitAccount.PageParams["ftypeid"] = "00000";
            // Unlike the other menu pages here, no operator ID is passed to this page.
            frmInitAccount.ExecuteMDI();
        }
    }
}
