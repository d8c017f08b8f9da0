/*
 * Paged query page for OM bill details. Export and print are gated by permission flags.
 * DoCreateBill checks the selected grid rows, joins their ids and opens a sales bill page with
 * them, then refreshes the grid when that page closes. doGridPagerRefresh reopens the query input
 * page modally and reruns the grid query with what it saves, and DoCheckAttach shows the
 * attachments for the selected row's billnumberid.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Common;


namespace CarpaClient.Sale
{
    /// <summary>
    /// class OMBillQueryAction
    /// </summary>
    public class OMBillQueryAction : ReportBasePager<OMBillQueryForm, CarpaServer.Sale.Proxy.OMBillQueryServiceProxy>
    {

        /// <summary>
        /// Initialize
        /// </summary>
        public override void Initialize()
        {
            // All setup is left to the paged report base.
            base.Initialize();
        }

        /// <summary>
        /// 授权权限 导出判断
        /// </summary>
        /// <returns>授权是否成功</returns>
        public override bool ExportLimit()
        {
            // The export permission is read from a static flag, with no server call here.
            return Limit.LIMIT_OMBILL_QUERY_EXPORT;
        }

        /// <summary>
        /// 授权权限 打印判断
        /// </summary>
        /// <returns>授权是否成功</returns>
        public override bool PrintLimit()
        {
            // The print permission is read the same way as the export one.
            return Limit.LIMIT_OMBILL_QUERY_PRINT;
        }

        /// <summary>
        /// doRowMouseEnter
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new helper is built for each mouse enter and does the tooltip work.
            SetTipDetailTraveler set = new SetTipDetailTraveler();
            set.Set(sender, e);
        }
		/// <summary>
        /// 单据生成
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void DoCreateBill(object sender, EventArgs e)
        {
            // SelectedItems holds the selected row objects, each read below as an IHashObject.
            IList selectedRows = Form.grid.SelectedItems;
            //信息检查
            #region 生成单据编辑器，验证
            UIUtils.CheckError(selectedRows.Count == 0, "请选择需要生成销售出库单的OM单据明细！");
            // This sets the allowed selection range: at least 1 row and at most 500.
            UIUtils.CheckError(selectedRows.Count > 500, "选择的OM单据明细不能大于500行！");

            // The first selected row sets the business unit that every other row must match.
            string btypeid = ((IHashObject)selectedRows[0])["btypeid"].ToString();
            string selectedids = "";
            IHashObject rows;
            foreach (var item in selectedRows)
            {
                rows = item as IHashObject;
                UIUtils.CheckError(rows["btypeid"].ToString() != btypeid, "只能选择同一往来单位的OM单据明细生成销售出库单！");
                // Status "4" and "5" rows are rejected, as the message says.
                UIUtils.CheckError(rows["status"].ToString() == "4" || rows["status"].ToString() == "5", "状态为‘完成’和‘中止’的明细不能生成销售出库单！");
                // Each id is followed by a comma, so ids 3 and 7 give "3,7,".
                selectedids += rows["id"].ToString() + ",";
            }
            // The target bill page's url is read from the "url" entry of the returned map.
            var billurl = CommonUtils.doReturnVchUrl(11);
            IHashObject pageparams = new HashObject();
            // Both key pairs get the same unit id and name, for the opened bill page to read.
            pageparams["dealbtypeid"] = pageparams["btypeid"] = btypeid;
            pageparams["dealbname"] = pageparams["bfullname"] = ((IHashObject)selectedRows[0])["btypeid_fullname"].ToString();
            pageparams["idlist"] = selectedids;
            pageparams["type"] = "OM";
            //单据跳转
            var vch = PageManager.ShowPage(billurl["url"].ToString(), pageparams);
            // ifClose is set on the opened page's own FormParams after it is shown.
            vch.FormParams["ifClose"] = true;
            vch.Closed += (sender1, e1) =>
            {
                // Closing the bill page refreshes the current grid page, so rows whose status
                // changed are reloaded.
                Form.grid.Pager.RefreshPage();
            };
            #endregion
        }

        /// <summary>
        /// 点击行单个复选框时触发
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {

        }
        /// <summary>
        /// 浏览界面刷新
        /// </summary>
        /// <param name="sender">事件发起对象</param>
        /// <param name="e">回调事件对象</param>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {

            // Reopening the query input page passes notre = 1 as its only page parameter.
            IHashObject data = new HashObject();
            data["notre"] = 1;
            var action = ObjectFactory.Create<PageAction>(typeof(OMBillQueryInputAction));
            action.PageParams = data;
            action.ExecuteModal();
            // The Ok handler is attached after the ExecuteModal call.
            action.Form.Ok += (sender1, e1) =>
            {
                // The input form's saved data becomes the new query conditions for the grid.
                IHashObject newdata = action.Form.SaveData();
                GridPagerRefresh.doGridPagerRefresh(newdata, null, null, Form.grid);
            };

        }

        /// <summary>
        /// 单据附件浏览
        /// </summary>
        internal void DoCheckAttach(object sender, EventArgs e)
        {
            IHashObject grid = Form.grid.SelectedRowData;
            // With no selected row, nothing opens.
            if (grid == null || grid.Count == 0) return;
            // A missing billnumberid gives 0.
            decimal basebillid = grid.GetValue<decimal>("billnumberid", 0);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.OMAttachQueryAction));
            action.PageParams["billnumberid"] = basebillid;
            action.ExecuteModal();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">form</param>
        public OMBillQueryAction(OMBillQueryForm form) : base(form) { }


        /// <summary>
        /// 无参数构造函数
        /// </summary>
        public OMBillQueryAction() { }

        /// <summary>
        /// 创建Form
        /// </summary>
        /// <returns>form</returns>
        protected override OMBillQueryForm CreateForm()
        {
            // The form layout is loaded from the Sale/OMBillQuery.gaml resource.
            return GamlReader.LoadForm<OMBillQueryForm>("Sale/OMBillQuery.gaml");
        }
    }

}
