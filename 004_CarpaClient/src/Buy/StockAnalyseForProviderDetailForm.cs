/*
 * Sets up a provider stock analysis detail screen around a DressGrid. InitializeAction fetches the
 * date range, the Branch, Ktype, Btype, Employee, Ptype, Ctype and Wtype selectors, the
 * DisplayStoped checkbox, three dropdowns and a display-mode radio list. It then hooks
 * StockAnalyseForProviderDetailAction. The total checkbox and the display-mode list react on
 * change, while data loads only through __button1.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Common;
using Galbenia.Common;

namespace CarpaClient.Buy
{
    public class StockAnalyseForProviderDetailForm : Form
    {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal CheckBox DisplayStoped;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sCtype;
        internal CheckBox DressGridShowTotal;
        internal XWSelectorEdit sWtype;
        internal DropDownEdit Filter;
        internal DropDownEdit Opid2;
        internal DropDownEdit Opid3;
        internal RadioButtonList rblDisplayMode;
        /// <summary>
        /// The grid is declared as CarpaClient.Controls.DressGrid rather than the XWGrid used by
        /// most other forms, and it is fetched with that type argument.
        /// </summary>
        internal CarpaClient.Controls.DressGrid grid;

        protected override void InitializeAction()
        {
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            Branch = GetControl<XWSelectorEdit>("Branch");
            sKtype = GetControl<XWSelectorEdit>("sKtype");
            DisplayStoped = GetControl<CheckBox>("DisplayStoped");
            sBtype = GetControl<XWSelectorEdit>("sBtype");
            Employee = GetControl<XWSelectorEdit>("Employee");
            sPtype = GetControl<XWSelectorEdit>("sPtype");
            sCtype = GetControl<XWSelectorEdit>("sCtype");
            DressGridShowTotal = GetControl<CheckBox>("DressGridShowTotal");
            sWtype = GetControl<XWSelectorEdit>("sWtype");
            Filter = GetControl<DropDownEdit>("Filter");
            Opid2 = GetControl<DropDownEdit>("Opid2");
            Opid3 = GetControl<DropDownEdit>("Opid3");
            rblDisplayMode = GetControl<RadioButtonList>("rblDisplayMode");
            Button __button1 = GetControl<Button>("__button1");
            grid = GetControl<CarpaClient.Controls.DressGrid>("grid");
            StockAnalyseForProviderDetailAction action = (StockAnalyseForProviderDetailAction)Action;
            // DoDressGridShowTotal and DoChangeDisplayMode fire on every Change of their control,
            // independently of ShowData, so they can run before __button1 has loaded any data.
            DressGridShowTotal.Change += new EventHandler(action.DoDressGridShowTotal);
            rblDisplayMode.Change += new EventHandler(action.DoChangeDisplayMode);
            __button1.Click += new EventHandler(action.ShowData);
        }
    }
}
