/*
 * Binds a stock analysis input form to StockPtypeAnsiInputAction. The scheme controls and the
 * startTime and endTime date editors are kept in fields. The only event wired is __button1's
 * click, which calls doConfirm.
 */
namespace CarpaClient.QP.Stat
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;

    public class StockPtypeAnsiInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        /// <summary>
        /// startTime and endTime get no handlers here; because they are internal, other types in
        /// this assembly can reach them.
        /// </summary>
        internal DateEdit startTime;
        internal DateEdit endTime;
        internal Button defaultScheme;

        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.startTime = base.GetControl<DateEdit>("startTime");
            this.endTime = base.GetControl<DateEdit>("endTime");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            // __button1 is a local, so once this method returns the form keeps no reference to it.
            Button __button1 = base.GetControl<Button>("__button1");
            StockPtypeAnsiInputAction action = (StockPtypeAnsiInputAction)base.Action;
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
