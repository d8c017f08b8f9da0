/*
 * Wires a goods edit form: a grid with one number column, a price input and the hidden XChangeData
 * field are looked up by name. IniGoodsEditAction then handles the end of each data bind, edits in
 * that column and the reload from __button1.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Ini
{
    public class IniGoodsEditForm : Form
    {
        internal HiddenField XChangeData;
        internal XWGrid grid;
        internal NumberEdit price;

        protected override void InitializeAction()
        {
            XChangeData = GetControl<HiddenField>("XChangeData");
            grid = GetControl<XWGrid>("grid");
            // The column is fetched by its composite name string exactly as given, and its Change
            // events pass ColumnChangeEventArgs to DoColumnChange.
            XWNumberColumn xWNumberColumn1 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
            price = GetControl<NumberEdit>("price");
            Button __button1 = GetControl<Button>("__button1");
            IniGoodsEditAction action = (IniGoodsEditAction)Action;
            grid.AfterDataBind += new EventHandler(action.OnAfterDataBind);
            xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.DoColumnChange);
            __button1.Click += new EventHandler(action.DoShowData);
        }
    }
}
