/*
 * Looks up the scheme panel and grid, three scheme buttons, a date range, two selector editors,
 * five radio buttons and two more buttons. It then wires only btnOk, whose clicks go to
 * UnStockCheckInputAction.doConfirm.
 */
using CarpaClient.Stock;
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using SelneFen.Controls;
using Galbenia;

namespace SelneFen.Stock
{
    /// <summary>
    ///    Class Description: 库存查询条件视图类
    /// </summary>
    public class UnStockCheckInputForm : Form
    {
        /// <summary>
        /// The scheme controls get no handlers in this method. They are internal fields, so any
        /// code in the same assembly can reach them.
        /// </summary>
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit strStartDate;
        internal DateEdit strEndDate;
        internal XWSelectorEdit ptypeFullName;
        internal XWSelectorEdit ktypeFullName;
        internal RadioButton zc;
        internal RadioButton wx;
        internal RadioButton notzero;
        internal RadioButton allinout;
        internal RadioButton all;
        internal Button defaultScheme;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            // The two DateEdit fields strStartDate and strEndDate are bound here, but this method
            // sets no value and checks no order between them.
            strStartDate = GetControl<DateEdit>("strStartDate");
            strEndDate = GetControl<DateEdit>("strEndDate");
            ptypeFullName = GetControl<XWSelectorEdit>("ptypeFullName");
            ktypeFullName = GetControl<XWSelectorEdit>("ktypeFullName");
            // The five radio buttons zc, wx, notzero, allinout and all are bound one by one, and
            // this method sets none of their checked states.
            zc = GetControl<RadioButton>("zc");
            wx = GetControl<RadioButton>("wx");
            notzero = GetControl<RadioButton>("notzero");
            allinout = GetControl<RadioButton>("allinout");
            all = GetControl<RadioButton>("all");
            defaultScheme = GetControl<Button>("defaultScheme");
            btnOk = GetControl<Button>("btnOk");
            // The cast throws InvalidCastException unless the form's Action is an
            // UnStockCheckInputAction, so the single Click subscription depends on it.
            UnStockCheckInputAction action = (UnStockCheckInputAction)Action;
            btnOk.Click += action.doConfirm;
        }
    }
}
