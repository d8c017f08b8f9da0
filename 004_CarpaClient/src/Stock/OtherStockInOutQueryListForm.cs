/*
 * Binds the list form of the other stock in/out query. The date range, the branch, Ktype,
 * employee, Btype and Ptype selectors, the vchCatelog filter and an XWGrid are fetched by name.
 * Only __button1 reaches OtherStockInOutQueryListAction, by calling ShowData.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Stock
{
    public class OtherStockInOutQueryListForm : Form
    {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit sPtype;
        internal DropDownEdit vchCatelog;
        /// <summary>
        /// This is a plain XWGrid, while the matching detail form uses a DressGrid. No control here
        /// has a Change handler, so filter edits reach no action code until __button1 is clicked.
        /// </summary>
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            Branch = GetControl<XWSelectorEdit>("Branch");
            sKtype = GetControl<XWSelectorEdit>("sKtype");
            Employee = GetControl<XWSelectorEdit>("Employee");
            sBtype = GetControl<XWSelectorEdit>("sBtype");
            sPtype = GetControl<XWSelectorEdit>("sPtype");
            vchCatelog = GetControl<DropDownEdit>("vchCatelog");
            Button __button1 = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            OtherStockInOutQueryListAction action = (OtherStockInOutQueryListAction)Action;
            __button1.Click += new EventHandler(action.ShowData);
        }
    }
}
