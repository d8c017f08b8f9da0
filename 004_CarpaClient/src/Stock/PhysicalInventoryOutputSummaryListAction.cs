/*
 * Drives the stocktaking summary report, with PageParams as the shared state that every refresh
 * uses. doFilter replaces PageParams from the input dialog, while doFilterPtype adds only product
 * fields to them. onChangeSelected stores the unit in PageParams, and doShowDetail copies filters
 * from them into the detail report. An integer flag of 2 controls whether the product-filter,
 * previous and next buttons are visible, both at start and after a re-filter. doConfig and the
 * Limit overrides handle column configuration and the export and print permissions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 盘点汇总表
    /// </summary>
    public class PhysicalInventoryOutputSummaryListAction : ReportBasePager<PhysicalInventoryOutputSummaryListForm, PhysicalInventoryOutputSummaryListServiceProxy>
    {
        #region Initialize
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // flag is read as an int; the three buttons appear only when it equals 2.
            Form.btnFilterPtype.IsVisible = PageParams.GetValue<int>("flag") == 2;
            Form.btnPre.IsVisible = PageParams.GetValue<int>("flag") == 2;
            Form.btnNext.IsVisible = PageParams.GetValue<int>("flag") == 2;
            // Only the button's enabled state depends on the permission; doShowDetail checks the
            // same permission again itself.
            Form.btnDetails.IsEnabled = Limit.LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYDETAILS_QUERY;
        }

        #endregion

        #region Limit

        #region ExportLimit
        /// <summary>
        /// 是否允许导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYSHEET_EXPORT;
        }

        #endregion ExportLimit

        #region PrintLimit
        /// <summary>
        /// 是否允许打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYSHEET_PRINT;
        }

        #endregion PrintLimit

        #endregion Limit

        #region doRowMouseEnter
        /// <summary>
        /// 显示行辅助线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Draws the guide line for the row under the mouse.
            new SetTipLineTraveler().Set(sender, e);
        }
        #endregion

        #region doFilter
        internal void doFilter(object sender, EventArgs e)
        {
            IHashObject tempParams = new HashObject();
            // notre = 1 is the only parameter handed to the input dialog.
            tempParams["notre"] = 1;
            var action = ObjectFactory.Create<PageAction>(typeof(PhysicalInventoryOutputSummaryInputAction));
            action.PageParams = tempParams;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject tempData = action.Form.SaveData(false, true);
                // These lines expect ptypeid, ktypeid, startdate, enddate and etypeid to be
                // present and non-null in the dialog data; an empty id shows the matching "all"
                // text instead of a name.
                Form.txtPFullnName.Text = (tempData["ptypeid"].ToString() == "" ? "全部商品" : tempData["ptypefullname"].ToString());
                Form.txtKFullnName.Text = (tempData["ktypeid"].ToString() == "" ? "全部仓库" : tempData["kfullname"].ToString());
                Form.txtStartDate.Text = tempData["startdate"].ToString();
                Form.txtEndDate.Text = tempData["enddate"].ToString();
                Form.txtEFullName.Text = (tempData["etypeid"].ToString() == "" ? "全部经手人" : tempData["efullname"].ToString());
                // The unit selector and unitsid are both set to 3 so the control and the query
                // agree.
                Form.txtUnits.SelectedIndex = 3;
                tempData["unitsid"] = 3;
                // Product sub-filter fields from an earlier doFilterPtype are cleared and parid is
                // reset, so the new query starts without that narrowing.
                tempData["pusercode"] = "";
                tempData["pfullname"] = "";
                tempData["pstandard"] = "";
                tempData["ptype"] = "";
                tempData["pentrycode"] = "";
                tempData["parid"] = "00000";
                Form.btnFilterPtype.IsVisible = tempData.GetValue<int>("flag") == 2;
                Form.btnPre.IsVisible = tempData.GetValue<int>("flag") == 2;
                Form.btnNext.IsVisible = tempData.GetValue<int>("flag") == 2;
                // PageParams is replaced as a whole, so later handlers read these values.
                PageParams = tempData;
                Form.grid.ClearLayer();
                Form.grid.Pager.Refresh(tempData);                
            };
        }
        #endregion doFilter

        #region doFilterPtype
        internal void doFilterPtype(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(PhysicalInventoryBaseFilterAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject tempData = action.Form.SaveData(false, true);
                // PageParams gets the product fields and is used for the refresh, so the other
                // filters are kept; flag is stored there as the string "1".
                tempData["flag"] = 1;
                PageParams["pusercode"] = tempData["pusercode"];
                PageParams["pfullname"] = tempData["pfullname"];
                PageParams["pstandard"] = tempData["pstandard"];
                PageParams["ptype"] = tempData["ptype"];
                PageParams["pentrycode"] = tempData["pentrycode"];
                // parid is reset along with the new product fields.
                PageParams["parid"] = "00000";
                PageParams["flag"] = "1";

                // Cached layers are cleared before the refresh, the same order used by the other
                // handlers.
                Form.grid.ClearLayer();

                Form.grid.Pager.Refresh(PageParams);
            };
        }
        #endregion doFilterPtype

        #region doConfig
        internal void doConfig(object sender, EventArgs e)
        {
            // Configuration is refused with a message unless the grid is in its Normal state, that
            // is, not grouped or merged.
            if (Form.grid.XWGridState != XWGridState.Normal)
            {
                MessageBox.Show("分组与合并状态下，不能进行表格配置！");
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PhysicalInventoryConfigAction));
            action.ExecuteModal();

            // After the dialog is confirmed, layers are cleared and the form is refreshed to pick
            // up the new column settings.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                Form.grid.ClearLayer();
                Form.Refresh();
            };
        }
        #endregion doConfig

        #region doShowDetail
        internal void doShowDetail(object sender, EventArgs e)
        {
            if (!Limit.LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYDETAILS_QUERY) return;
            IHashObject tempData = Form.grid.SelectedRowData;
            // Nothing opens for a null or empty selection or for a row with child rows; only rows
            // whose sonnum is 0 open details.
            if (tempData == null || tempData.Count < 1 || tempData.GetValue<int>("sonnum") != 0) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PhysicalInventoryOutputSummaryDetailsListAction));
            // Date, stype, storage and handler filters come from the report's PageParams with ""
            // as default; the product id and name come from the selected row.
            action.PageParams["startdate"] = PageParams.GetValue<string>("startdate", "");
            action.PageParams["enddate"] = PageParams.GetValue<string>("enddate", "");
            action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", "");
            action.PageParams["ptypeid"] = tempData["typeid"];
            // The category is read from the ptypecategoryid key without a default.
            action.PageParams["pcategoryid"] = PageParams["ptypecategoryid"];
            action.PageParams["pfullname"] = tempData["fullname"];
            action.PageParams["ktypeid"] = PageParams.GetValue<string>("ktypeid", "");
            action.PageParams["kfullname"] = PageParams.GetValue<string>("kfullname", "");
            action.PageParams["etypeid"] = PageParams.GetValue<string>("etypeid", "");
            action.PageParams["efullname"] = PageParams.GetValue<string>("efullname", "");
            action.ExecuteMDI();
        }

        #endregion doShowDetail
        #region 切换数量
        internal void onChangeSelected(object sender, EventArgs e)
        {
            // The unit is stored in PageParams, so later refreshes keep it until doFilter sets it
            // back to 3.
            PageParams["unitsid"] = Form.txtUnits.Value;
            Form.grid.Pager.Refresh(PageParams);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">窗体</param>
        public PhysicalInventoryOutputSummaryListAction(PhysicalInventoryOutputSummaryListForm form) : base(form) { }
        /// <summary>
        /// 构造函数
        /// </summary>
        public PhysicalInventoryOutputSummaryListAction() { }
        #endregion

        #region CreateForm
        /// <summary>
        /// CreateForm
        /// </summary>
        /// <returns></returns>
        protected override PhysicalInventoryOutputSummaryListForm CreateForm()
        {
            return GamlReader.LoadForm<PhysicalInventoryOutputSummaryListForm>("Stock/PhysicalInventoryOutputSummaryList.gaml");
        }
        #endregion
    }
}
