/*
 * Shows InitOverAction as a modal dialog. When its form closes, and the hosting form is a
 * MainForm, the main window's MainAction is asked to refresh the period status.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using Galbenia.Web;
using Carpa;
using GraspControls;
using System.Windows.Threading;
using GProgressBar;
using Newtonsoft.Json;
using CarpaClientScheme.Input;
using CarpaClient.Report;
using CarpaClientScheme;

using CarpaClient;
namespace CarpaClient.CreateMenu
{
    public class Tinitoverform : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Base.InitOverAction initpage = new CarpaClient.Base.InitOverAction();
            initpage.ExecuteModal();
            // The handler runs on each Closed event of the dialog's form and reads _Form at that
            // moment.
            initpage.Form.Closed += (send1, e1) =>
            {
                // The is test means any host other than a MainForm gets no period refresh.
                if (_Form is MainForm)
                {
                    MainForm mainForm = _Form as MainForm;
                    (mainForm.Action as MainAction).RefreshPeriodStatus();
                }
            };
        }

    }

}
