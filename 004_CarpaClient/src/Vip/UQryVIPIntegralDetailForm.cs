/*
 * Links the VIP integral detail form's grid and btnShow to UQryVIPIntegralDetailAction, with
 * btnShow calling doShowBill.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Common;
using CarpaClient.Common;

namespace CarpaClient.Vip
{
    public class UQryVIPIntegralDetailForm : Form
    {
        internal XWGrid grid;
        /// <summary>
        /// Kept as a field rather than a local, unlike the numbered buttons of other forms, so
        /// btnShow stays reachable after initialization.
        /// </summary>
        internal Button btnShow;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            btnShow = GetControl<Button>("btnShow");
            UQryVIPIntegralDetailAction action = (UQryVIPIntegralDetailAction)Action;
            btnShow.Click += new EventHandler(action.doShowBill);
        }
    }
}
