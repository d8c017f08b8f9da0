/*
 * Queries other stock-in and stock-out bills by date and branch. Initialize gives the sBtype
 * selector a list of parentcontrolid-to-selecttype pairs. ShowData checks the dates and requires a
 * branch, moving focus to the first field at fault. It labels the total column by the voucher
 * catalog and reloads the grid with the saved form data. Two small handlers switch the grid's
 * total row and its display mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Controls;

namespace CarpaClient.Stock
{
    public class OtherStockInOutQueryDetailAction : PageAction<OtherStockInOutQueryDetailForm, CarpaServer.Stock.Proxy.OtherStockInOutQueryDetailServiceProxy>
    {
        public OtherStockInOutQueryDetailAction(OtherStockInOutQueryDetailForm form)
            : base(form)
        {
        }

        public OtherStockInOutQueryDetailAction()
        {
        }

        protected override OtherStockInOutQueryDetailForm CreateForm()
        {
            return GamlReader.LoadForm<OtherStockInOutQueryDetailForm>("Stock/OtherStockInOutQueryDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Each entry pairs a parentcontrolid with a selecttype, for example parent "00004"
            // with "32". ChangeSetByParentControlId applies the whole list to sBtype.
            IList list = new List<IHashObject>();
            list.Add(new HashObject(
                        new[] { "parentcontrolid", "selecttype" },
                        new object[] { "00004", "32"}));
            list.Add(new HashObject(
                        new[] { "parentcontrolid", "selecttype" },
                        new object[] { "00001", "31"}));
            CarpaClient.Selector.SelectorUtils.ChangeSetByParentControlId(Form.sBtype, list);

        }

        internal void ShowData(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                // Focus goes back to the field at fault so it can be corrected at once.
                Form.startdate.Focus();
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                Form.enddate.Focus();
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                Form.startdate.Focus();
                return;
            }
            // An empty text or a missing or empty value all count as no branch.
            if (Form.Branch.Text == "" || Form.Branch.Value == null || Form.Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Form.Branch.Focus();
                return;
            }
            IHashObject PageParams = Form.SaveData();
            // A vchCatelog of "251" labels the total column with the server's stockOut text. Any
            // other value, including an empty one, uses stockIn.
            Form.grid.Columns["total"].ReplaceText = Form.vchCatelog.Value.ToString() == "251" ? ServerContext["stockOut"].ToString() : ServerContext["stockIn"].ToString();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(PageParams);
        }

		internal void DoDressGridShowTotal(object sender, EventArgs e)
		{
            // The total row follows the checkbox and is shown only while the box is checked.
            Form.grid.ShowTotal = Form.DressGridShowTotal.IsChecked;
		}

		internal void DoChangeDisplayMode(object sender, EventArgs e)
		{
            // The cast unboxes, so the list's value must be a boxed DressDisplayMode or its
            // underlying integer.
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
		}


	}
}
