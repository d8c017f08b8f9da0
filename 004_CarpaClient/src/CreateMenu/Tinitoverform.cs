using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.SysTask.CreateMenu;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls.XiWa;
using Galbenia.Windows.Screen;
using System.Json;
using System.Windows.Browser;
using Carpa.Types;
using Carpa.Data;
using Carpa.Grasp;
using CarpaServer.Finance.Proxy;
using Carpa.Globalization;
using Galbenia.Web;
using Galbenia.Web.Service;
using Carpa;
using Carpa.DataSources;
using Carpa.Linq;
using Carpa.Linq.Core;
using Carpa.Server.DataSources;
using Carpa.Resources;
using Carpa.BaseServerCommon;
using GraspControls;
using CarpaServerScheme.Input;
using CarpaServerScheme.Common;
using System.Windows.Threading;
using Galbenia.Windows.Controls.Extensions;
using DataTransfer;
using GProgressBar;
using Carpa.Types.Input;
using CarpaServerScheme.Limit;
using ZXing;
using Newtonsoft.Json;
using Carpa.Json;
using CarpaClientScheme.Input;
using CarpaClient.Report;
using CarpaClientScheme;

using CarpaClient;
namespace CarpaClient.CreateMenu
{
    public class Tinitoverform : BaseMenu
    {
        /// <summary>
        /// Opens the modal dialog that finishes opening-balance setup.
        /// </summary>
        internal override void ExecuteCreatPage()
        {
            CarpaClient.Base.InitOverAction initpage = new CarpaClient.Base.InitOverAction();
            initpage.ExecuteModal();
            // The Closed handler is attached after ExecuteModal returns. When the host is the
            // MainForm, closing the dialog refreshes the period status on the main screen.
            initpage.Form.Closed += (send1, e1) =>
            {
                // Any other host form gets no refresh.
                if (_Form is MainForm)
                {
                    MainForm mainForm = _Form as MainForm;
                    (mainForm.Action as MainAction).RefreshPeriodStatus();
                }
            };
        }

    }

}
