/*
 * Modal picker over a layered product grid. Filter text re-queries the pager. Double-clicking or
 * pressing Select on a row with children clicks btnNext to go one layer down. On a leaf row it
 * stores the row in ReturnRowData and closes the form through DoOk, so the caller reads
 * ReturnRowData once Ok fires.
 */
namespace CarpaClient.Common
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using CarpaClient.Utils;
    using CarpaServer.Common.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;

    public class PromoPtypeSelectorAction : PageAction<PromoPtypeSelectorForm, PromoPtypeSelectorServiceProxy>
    {
        /// <summary>
        /// Holds the chosen leaf row; it stays null until a leaf is picked.
        /// </summary>
        private IHashObject hub;

        public IHashObject ReturnRowData
        {
            get { return hub; }
            set { hub = value; }
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doFilter(object sender, System.EventArgs e)
        {
            // The filter is added onto a copy of the current query parameters, so the other
            // parameters in force are kept.
            string text = Convert.ToString(Form.filter.Value);
            var queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["filter"] = text;
            Form.grid.Pager.Refresh(queryParams);
        }

        internal void doBtnSelectClick(object sender, System.EventArgs e)
        {
            doRowDbl_Click(sender, e);
        }

        internal void doRowDbl_Click(object sender, System.EventArgs e)
        {
            var row = Form.grid.SelectedRowData; if (row == null) return;
            // sonnum is compared as text; any value other than "0", such as "2", moves down a
            // layer.
            if (row["sonnum"].ToString() != "0")
            {
                Form.btnNext.DoClick();
                return;
            }
            else
            {
                doRowDbClick(sender, e);
            }
        }

        internal void doRowDbClick(object sender, System.EventArgs e)
        {

            // doRowDbl_Click reaches this method only for rows whose sonnum is "0", but this
            // method checks again because it can also be called on its own.
            var row = Form.grid.SelectedRowData; if (row == null) return;
            if (row["sonnum"].ToString() == "0")
            {

                var row1 = Form.grid.SelectedRowData; if (row1 == null) return;
                // The row is stored before DoOk so the caller sees the selection when Ok is
                // raised.
                ReturnRowData = row1;
                Form.DoOk();
            }
            else
            {
                Form.btnNext.DoClick();
            }
        }


        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The hint says a double-click opens the sub-layer when sonnum > 0, and that it
            // selects the row otherwise.
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                new SetTipCustomerTraveler("鼠标双击即可进入子层").SetTipCustomer(sender, e);
            else
                new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
        }

        public PromoPtypeSelectorAction(PromoPtypeSelectorForm form) : base(form) { }
        public PromoPtypeSelectorAction() { }

        protected override PromoPtypeSelectorForm CreateForm()
        {
            // Loads the picker's layout from its GAML file.
            return GamlReader.LoadForm<PromoPtypeSelectorForm>("Common/PromoPtypeSelector.gaml");
        }

    }
}
