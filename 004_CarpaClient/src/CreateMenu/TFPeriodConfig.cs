using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls.XiWa;
using CarpaClient.SysTask.CreateMenu;
using CarpaServer.Finance.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClientScheme;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Screen;
using System.Json;
using System.Windows.Browser;
using Carpa.Types;
using Carpa.Data;
using CarpaServerScheme.Common;
using Carpa.Grasp;
using Carpa.Globalization;
using Carpa.DataSources;
using Galbenia.Web;
using GraspControls;
using Carpa.Server.DataSources;
using Carpa.Linq;
using Carpa.Linq.Core;
using Carpa.BaseServerCommon;

using CarpaServerScheme.Input;
using System.Windows.Threading;
using Galbenia.Windows.Controls.Extensions;
using CarpaClientCommon.UI;
using Carpa.Json;
using Carpa.Types.Input;
using Galbenia.Web.Service;
using DataTransfer;

using GProgressBar;
using ZXing;
using Newtonsoft.Json;
using Carpa.Resources;
using CarpaServerScheme.Limit;
using CarpaClient.Finance;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    public class TFPeriodConfig:BaseMenu
    {
        /// <summary>
        /// Opens the period configuration as a modal dialog. No right check is made here, and
        /// nothing is refreshed after the dialog closes.
        /// </summary>
        internal override void ExecuteCreatPage()
        {
            CarpaClient.Finance.FPeriodConfigAction fPeriodAction = new CarpaClient.Finance.FPeriodConfigAction();
            fPeriodAction.ExecuteModal();
        }
    }

}
