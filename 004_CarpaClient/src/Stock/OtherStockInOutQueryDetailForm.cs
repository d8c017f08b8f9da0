/*
 * Hooks an other stock in/out detail query screen to OtherStockInOutQueryDetailAction. Ten filter
 * inputs for dates, branch, Ktype, Ctype, Wtype, employee, Btype, Ptype and vchCatelog are fetched
 * by name, and __button1 calls ShowData for the DressGrid. The display-mode list and the
 * DressGridShowTotal checkbox each get their own Change handler.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Common;
using System.Windows;
using CarpaClient.Common;

namespace CarpaClient.Stock
{
    public class OtherStockInOutQueryDetailForm : Form
    {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sCtype;
        internal XWSelectorEdit sWtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit sPtype;
        internal DropDownEdit vchCatelog;
        internal RadioButtonList rblDisplayMode;
        internal CheckBox DressGridShowTotal;
        /// <summary>
        /// Typed as DressGrid, unlike the XWGrid of the matching list form, and fetched with that
        /// type argument.
        /// </summary>
        internal CarpaClient.Controls.DressGrid grid;

        protected override void InitializeAction()
        {
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            Branch = GetControl<XWSelectorEdit>("Branch");
            sKtype = GetControl<XWSelectorEdit>("sKtype");
            sCtype = GetControl<XWSelectorEdit>("sCtype");
            sWtype = GetControl<XWSelectorEdit>("sWtype");
            Employee = GetControl<XWSelectorEdit>("Employee");
            sBtype = GetControl<XWSelectorEdit>("sBtype");
            sPtype = GetControl<XWSelectorEdit>("sPtype");
            vchCatelog = GetControl<DropDownEdit>("vchCatelog");
            rblDisplayMode = GetControl<RadioButtonList>("rblDisplayMode");
            DressGridShowTotal = GetControl<CheckBox>("DressGridShowTotal");
            Button __button1 = GetControl<Button>("__button1");
            grid = GetControl<CarpaClient.Controls.DressGrid>("grid");
            OtherStockInOutQueryDetailAction action = (OtherStockInOutQueryDetailAction)Action;
            // Both Change handlers are attached ahead of ShowData, but they run whenever their
            // control changes, which can be before __button1 has ever been pressed.
            rblDisplayMode.Change += new EventHandler(action.DoChangeDisplayMode);
            DressGridShowTotal.Change += new EventHandler(action.DoDressGridShowTotal);
            __button1.Click += new EventHandler(action.ShowData);
        }
    }
}
