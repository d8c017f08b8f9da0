/*
 * Backs the branch expense cash bill detail page. doStat checks the date range and reloads the
 * grid from the form values, and doShowBill opens the voucher behind the selected row. Row
 * colouring is handed to the shared row-rendering helper.
 */
using System;
using System.Windows;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.vch;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.Account
{
	//分支机构费用出纳账单明细 Action
	public class BranchFeeRptBillDetailAction : PageAction<BranchFeeRptBillDetailForm, BranchFeeRptBillDetailServiceProxy>
	{
		//初始化
        public override void Initialize()
        {
            base.Initialize();
        }
        //统计
        internal void doStat(object sender, EventArgs e)
        {
            // A missing date, or a start after the end, only shows a message: focus is not moved
            // and the grid keeps its old rows.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else
            {
                IHashObject data = Form.SaveData ();
                // Sorting is switched on just before each refresh.
                Form.grid.AllowSort = true;
                Form.grid.Pager.Refresh(data);
            }
        }
		//查看账单
		internal void doShowBill (object sender, EventArgs e)
		{
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            // vchtype names the voucher kind passed to ShowBill, and vchcode must be stored as a
            // boxed int, since the unboxing cast fails for any other type.
            var vchName = row["vchtype"].ToString();
            int vchcode = (int)row["vchcode"];
            VchUtils_OperateBill.ShowBill(vchName, vchcode);
		}

        //行渲染处理事件
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            (new ShowRowRenderingTraveler()).ShowRowRendering(sender, e);
        }

        public BranchFeeRptBillDetailAction (BranchFeeRptBillDetailForm form) : base(form)
		{ 
		}

		public BranchFeeRptBillDetailAction ()
		{
		}

		//加载Form用的gaml文件
		protected override BranchFeeRptBillDetailForm CreateForm ()
		{
			return GamlReader.LoadForm<BranchFeeRptBillDetailForm> ("Account/BranchFeeRptBillDetail.gaml");
		}
	}
}
