/*
 * Looks up a grid and four buttons by name on this form and subscribes them to handlers of
 * DepYfCxLineAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;
using CarpaServer.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class DepYfCxLineForm : Form
    {
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            Button btnConfig = base.GetControl<Button>("__button1");
            Button btnFilter = base.GetControl<Button>("__button2");
            Button btnWlDetail = base.GetControl<Button>("__button3");
            Button btnZyDetail = base.GetControl<Button>("__button4");

            DepYfCxLineAction action = (DepYfCxLineAction)this.Action;
            // doShowDwDetail is attached twice: once to the grid's row double-click and once to
            // btnWlDetail. Either gesture ends in the same handler.
            this.grid.RowDoubleClick += action.doShowDwDetail;
            this.grid.RowMouseEnter += action.doRowMouseEnter;
            btnConfig.Click += action.doConfig;
            btnFilter.Click += action.doFilter;
            btnWlDetail.Click += action.doShowDwDetail;
            btnZyDetail.Click += action.doShowZyDetail;
        }
    }
}
