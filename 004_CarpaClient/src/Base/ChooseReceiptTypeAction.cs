/*
 * Lets the user pick one or more bill types from a grid and hands the choice back through the
 * form's Billtype and Billtypename fields before closing it with OK. The grid is reloaded by
 * doFilter using the text typed in the Filter box. The selected rows are joined by doYes: codes
 * with commas and names with semicolons. doAll writes the fixed value "-1" with an "all types"
 * label instead. Initialize only changes the title text, and only when the incoming "params" value
 * contains "-1".
 */
using System;
using System.Linq;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    public class ChooseReceiptTypeAction : PageAction<ChooseReceiptTypeForm, ChooseReceiptTypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //业务员业务往来表使用
            if (PageParams["params"].ToString().Contains("-1"))
            {
                // The test is a substring match on PageParams["params"], so any value that
                // contains "-1" switches the titles. The entry must exist and be non-null, or the
                // ToString call fails.
                Form.Title = "出入库类型";
                Form.titlelable.Text = "出入库类型选择";
            }


        }

        public void doFilter(object sender, EventArgs e)
        {
            string filter = Convert.ToString(Form.Filter.Value);
            IHashObject pa = new HashObject();
            pa["Filter"] = filter;
            // Only the Filter key is sent to the pager, so an empty box reloads the grid with an
            // empty filter.
            Form.grid.Pager.Refresh(pa);
        }

        public void doYes(object sender, EventArgs e)
        {
            string billtype = string.Empty;
            string billtypename = string.Empty;
            // Stops with a message when nothing is selected, so the loop below always sees at
            // least one row.
            if (Form.grid.SequenceSelectedItems == null || Form.grid.SequenceSelectedItems.Count < 1)
            {
                MessageBox.Show("单据类型不能为空！");
                return;
            }
            if (Form.grid.SequenceSelectedItems != null && Form.grid.SequenceSelectedItems.Count != 0)
            {
                // For example, rows with billtype 11 and 34 build "11," and then "11,34,". The
                // names build the same way with ";" as the separator.
                foreach (IHashObject objhash in Form.grid.SequenceSelectedItems)
                {
                    billtype += objhash["billtype"].ToString() + ",";

                    billtypename += objhash["billtypename"].ToString() + ";";
                }
            }
            if (!string.IsNullOrEmpty(billtype) && !string.IsNullOrEmpty(billtypename))
            {
                // Drops the trailing separator left by the loop, so "11,34," becomes "11,34".
                Form.Billtype.Value = billtype.Substring(0, billtype.Length - 1);
                Form.Billtypename.Value = billtypename.Substring(0, billtypename.Length - 1);
            }
            else
            {
                Form.Billtype.Value = "";
                Form.Billtypename.Value = "";
            }
            Form.DoOk();
        }

        public void doAll(object sender, EventArgs e)
        {
            // "-1" goes with the display text for all bill types. Callers can test for it instead
            // of a code list.
            Form.Billtype.Value = "-1";
            Form.Billtypename.Value = "所有单据类型";
            Form.DoOk();
        }

        public ChooseReceiptTypeAction(ChooseReceiptTypeForm form) : base(form) { }
        public ChooseReceiptTypeAction() { }

        protected override ChooseReceiptTypeForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ChooseReceiptTypeForm>("Base/ChooseReceiptType.gaml");
        }
    }
}
