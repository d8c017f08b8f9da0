/*
 * Shows FPeriodConfigAction from the Finance namespace as a modal dialog with no parameters,
 * rather than opening an MDI page, and makes no operator-limit check first.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClientScheme;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using Galbenia.Web;
using GraspControls;

using System.Windows.Threading;

using GProgressBar;
using Newtonsoft.Json;
using CarpaClient.Finance;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    public class TFPeriodConfig:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Finance.FPeriodConfigAction fPeriodAction = new CarpaClient.Finance.FPeriodConfigAction();
            fPeriodAction.ExecuteModal();
        }
    }

}
