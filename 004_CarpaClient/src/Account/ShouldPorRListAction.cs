/*
 * Handles the receivables and payables ledger page. ShowData refreshes the grid with the form
 * data, forcing btypeid to the value held in ServerContext. CheckAccount and ShowDetail both start
 * from the selected grid row. CheckAccount opens the reconciliation page only for a unit with no
 * children. ShowDetail opens the bill-detail page with the form's data plus the row's unit.
 */
using System;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Common;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using System.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Account
{
	/// <summary>
	/// 应收应付明细账事件处理
	/// </summary>
	public class ShouldPorRListAction : PageAction<ShouldPorRListForm, CarpaServer.Account.Proxy.ShouldPorRListServiceProxy>
	{
		#region Constructors
		public ShouldPorRListAction(ShouldPorRListForm form) : base(form)
		{
		}

		public ShouldPorRListAction()
		{
		}
        #endregion

        #region Public Methods
		/// <summary>
		/// 初始化窗体
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}
		#endregion	
		
		#region Protected Methods
		/// <summary>
		/// 创建窗体
		/// </summary>
		/// <returns></returns>
		protected override ShouldPorRListForm CreateForm()
		{
			return GamlReader.LoadForm<ShouldPorRListForm>("Account/ShouldPorRList.gaml");
		}
        #endregion	
		
		#region Internal Methods
		/// <summary>
		/// 显示数据
		/// </summary>
		/// <param name="sender">组件</param>
		/// <param name="e">事件参数</param>
		internal void ShowData(object sender, EventArgs e)
		{
			IHashObject data = Form.SaveData();
            // Whatever btypeid the form holds is replaced by the server-context value before
            // querying.
            data["btypeid"] = ServerContext["btypeid"].ToString();
			Form.GetControl<DataGrid>("grid").Pager.Refresh(data);
		}

        internal void CheckAccount(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount == 0)
                return;

            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null)
                return;

            // Only units whose btypeid_bsonnum is "0" can be reconciled. A row with "2" gets the
            // warning, and no page opens.
            if (rowData["btypeid_bsonnum"].ToString() != "0")
            {
                MessageBox.Show("往来对账必须选择一个没有子集的单位！");
            }
            else
            {
                PageAction pagechkAccout = new CheckAccountAction();
                pagechkAccout.PageParams.Add("btypeid", rowData["btypeid"].ToString());
                pagechkAccout.PageParams.Add("bfullname", rowData["btypeid_bfullname"].ToString());
                pagechkAccout.ExecuteMDI();
            }
        }

        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction page = new ShouldPorRBillDetailAction();
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;

            // The whole PageParams of the detail page is replaced by this object, not merged. The
            // detail page therefore receives the form's fields with btypeid and bfullname
            // overwritten from the row.
            IHashObject inputdata = Form.SaveData();
            inputdata["btypeid"] = data["btypeid"];
            inputdata["bfullname"] = data["btypeid_bfullname"];

            page.PageParams = inputdata;
            page.ExecuteMDI();
        }
        #endregion
		
	}
}
