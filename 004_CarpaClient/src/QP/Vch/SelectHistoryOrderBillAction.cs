/*
 * Page for browsing history order bills of one goods item in a grid. Initialize hides the stype
 * field and column unless SysData.IfSType is set, and masks discount prices without the base unit
 * price permission. doQuery requires a goods id and reloads the pager with the form data.
 * doShowbill opens the selected bill for audit unless its billtype is 0, and doFormLoaded clears
 * the stype field when no stype id was passed in.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.IO.IsolatedStorage;
using System.Windows.Browser;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Silverlight;
using CarpaClient.Plug;
using SelneFen.QP.Vch;

namespace CarpaClient.QP.Vch
{
	//选择历史预约单界面
	public class SelectHistoryOrderBillAction:PageAction<SelectHistoryOrderBillForm, CarpaServer.QP.Vch.Proxy.SelectHistoryOrderBillServiceProxy>
	{
		/// <summary>
		///初始化
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			Form.stypeFullName.IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            // An empty replacement text leaves prices visible; "****" hides them from users
            // without the base unit price permission.
            Form.grid.Columns["discountprice"].ReplaceText = Limit.LIMIT_GOODS_BASEUNITPRICE ? "" : "****";
		}
		
		/// <summary>
		///确定函数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		public void doConfirm(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		///查询函数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		public void doQuery(object sender, EventArgs e)
		{
			IHashObject paramlist = Form.SaveData();
			// The default of "" means a missing ptypeid key fails this check just as an empty one
			// does.
			UIUtils.CheckError(paramlist.GetValue<string>("ptypeid", "") == "", "商品不能为空！");
			Form.grid.Pager.Refresh(paramlist);
		}

        public void doShowbill(object sender, EventArgs e)
        {
            IHashObject order = Form.grid.SelectedRowData;
            if (order == null)
            {
                return;
            }
            else
            {
                // Rows with billtype 0 are ignored and open nothing.
                if (order.GetValue<int>("billtype") == 0)
                {
                    return;
                }
                ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
                // The traveler receives the grid itself, not the row read above.
                traveler.ShowBill(this.Form.grid, 0);
            }
        }
		/// <summary>
		///页面打开时读进数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <returns></returns>	
		public void doFormLoaded(object sender, EventArgs e)
		{
			// When the incoming stypeid is empty, both the field's value and its text are cleared
			// so no stale selection remains.
			if (string.IsNullOrEmpty(PageParams["stypeid"].ToString())) 
			{
				Form.stypeFullName.Value = "";
				Form.stypeFullName.Text = "";
			}
		}
		
		/// <summary>
		///		设置界面
		/// </summary>
		/// <param name="form"></param>
		/// <returns></returns>
		public SelectHistoryOrderBillAction(SelectHistoryOrderBillForm form)
			: base(form)
		{
		}
		
		/// <summary>
		///		设置界面
		/// </summary>
		/// <param name="form"></param>
		public SelectHistoryOrderBillAction()
		{
		}
		
		/// <summary>
		///		创建页面
		/// </summary>
		/// <returns></returns>
		protected override SelectHistoryOrderBillForm CreateForm()
		{
			// The form layout comes from the gaml file at this path.
			return GamlReader.LoadForm<SelectHistoryOrderBillForm>("QP/Vch/SelectHistoryOrderBill.gaml");
		}
		
	}
}
