/*
 * Shows the negative stock alert report, a grid of products with their quantities. The condition
 * dialog asks for a month and a warehouse, preselecting the user's default warehouse from the
 * service. On OK it resets the filter keys, copies the dialog result into PageParams and reloads
 * the current page. The filter dialog writes those same filter keys. Generating a draft asks for
 * confirmation, checks permission and sends PageParams to the service; on success and with auto
 * numbering on, the draft's voucher number is then advanced.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using SelectorUnit = GraspControls.Tc.SelectorUnit;
using ArrayList = System.Collections.ArrayList;

namespace CarpaClient.Report
{
    /// <summary>
    /// 模块名称	: 报表	
    /// 目      的	: 负库存报警查询
    /// </summary>
    public class GoodsNegativeQuery : ReportPage<GoodsNegativeQueryServiceProxy>
    {
        /// <summary>
        /// 模块权限
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            return 256;
        }
        /// <summary>
        /// 追加列
        /// </summary>
        /// <returns></returns>
        protected override IList<Column> AppendGridColumns()
        {
            //允许树型查询
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = (int)CarpaServer.Common.Proxy.GridConfigType.GoodsNegativeQuery;
            IList<Column> columns = new List<Column>();
           // The product column takes its fields as one comma-separated list: code, full name and
           // base barcode.
           columns.Add(CarpaClient.Common.HHColumn.PtypeColumn("pusercode,pfullname,basebarcode"));
            columns.Add(CarpaClient.Common.HHColumn.QtyColumn("数量", "qty", isVisible: true));
            return columns;
        }


        /// <summary>
        /// 查询条件按钮单击
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            // The registered selector mode is cloned so adding the product-type unit changes only
            // this dialog, not the shared selector.
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector("ptype", "palltypemode").Clone();
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.PTypeType);
           
            InputMode im = new InputMode();
            im.Units.Add(InputUnit.DateMonth);
            im.Units.Add(InputUnit.Ktype);
            // The warehouse is both an input unit and shown in the condition label.
            im.Lable.Add(InputUnit.Ktype);
            action.PageParams["mode"] = im;
            HashObject artParam = new HashObject();
            artParam["operatorid"] = UserInfo.UserID;
            artParam["isstop"] = 0;
            // The default warehouse is looked up for the current user with isstop 0 and
            // preselected only when a non-empty value comes back.
            string ktype = Service.GetVchDefaultBillKtype(artParam);
            if(!string.IsNullOrEmpty(ktype))
            {
                ReportCommon.SetSelectorEditName(action.Form.Ktype,ktype,"k");
            }

           
            action.Form.Ok += (sender1, e1) =>
            {
                // The filter keys are reset before CopyTo, so a new condition query drops any
                // filter set through DoFilter unless the dialog result carries those keys itself.
                PageParams["cname"] = "";
                PageParams["cvalue"] = "";
                PageParams["isnumber"] = "0";
                PageParams["values"] = "";
                PageParams["minvalue"] = "";
                PageParams["maxvalue"] = "";
                action.result.CopyTo(PageParams);
               
                // The page and row are captured before the refresh so the same page reloads and
                // the old row position is reselected.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int index = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, index, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                MainAction.UpdateLable(PageParams);
            };
            action.ExecuteModal();
           
        }

        /// <summary>
        /// 生成草稿按钮单击
        /// </summary>
        internal void DoToDraft(object sender, EventArgs e)
        {
            // The grid must pass the row check before any confirmation is shown.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 1)) return;
            AppUtilsClient.CheckActiveThrowMessage();
            GraspMessageBox.Confirm("是否将当前数据生成进货单草稿？", (bool isOk) =>
            {
                if (!isOk) return;
                // Permission is checked only after the user confirms; a denied operator gets
                // nothing saved.
                if (!LimitUtils.Limit(34, OperatorLimit.Check, 1)) return;
                // The MAC address is written into the shared PageParams, so it stays there for
                // later queries.
                PageParams["MacAddress"] = AppUtilsClient.MacAddress; 
                // The whole PageParams goes to the service, so the draft follows the current
                // condition and filter.
                Service.SaveDraft(PageParams, (int result) =>
                {
                    // -1 means no draft was made; any other value is treated as the draft's id and
                    // passed to the number increment.
                    if (result != -1)
                    {
                        GraspMessageBox.Show("草稿单据已生成完毕，您可以到草稿\r\n中略作修改即可过账!", () =>
                        {
                            // The voucher number is advanced only after the message box closes and
                            // only when automatic bill numbering is on.
                            if (SysCon.BillAutoNumber)
                            {
                                Service.IncVchNumberDraft(result,AppUtilsClient.MacAddress, () =>
                                {
                                });
                            }
                        });
                    }
                });
            });
        }

        /// <summary>
        /// 绑定之前(用于第一次查询参数的设置)
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            CheckLimit();
        }
        private void CheckLimit()
        {
        }
        /// <summary>
        /// 数据绑定之后(用于在更改查询条件后的显示)
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {

            // The grid's own filtering is turned off; filtering here goes through DoFilter and
            // PageParams.
            MainForm.Grid.AllowFilter = false;
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowBaseInfoFilter = false;
               
        }
        /// <summary>
        /// 过滤
        /// </summary>
        internal void DoFilter(object sender, EventArgs e)
        {
            ReportPage.FilterBoxAction action = new ReportPage.FilterBoxAction();

            var tempList = new ArrayList();

            var temp = new HashObject();
            // Each entry gives a caption (cname), a field (cvalue) and isnumber, with 1 only for
            // the quantity so it can be compared as a number.
            temp["cname"] = "商品编号";
            temp["cvalue"] = "pusercode";
            temp["isnumber"] = 0;
            tempList.Add(temp);
            temp = new HashObject();
            temp["cname"] = "商品全名";
            temp["cvalue"] = "pfullname";
            temp["isnumber"] = 0;
            tempList.Add(temp);
            temp = new HashObject();
            temp["cname"] = "基本条码";
            temp["cvalue"] = "basebarcode";
            temp["isnumber"] = 0;
            tempList.Add(temp);
           
            temp = new HashObject();
            temp["cname"] = "数量";
            temp["cvalue"] = "qty";
            temp["isnumber"] = 1;
            tempList.Add(temp);

            // The dialog edits PageParams directly as its data source, so it opens showing the
            // filter currently in force.
            action.Form.ColumnName.DataSource = tempList;
            action.Form.DataSource = PageParams;
          
            action.Form.Ok += (sender1, e1) =>
            {
                // Here the filter comes from action.PageParams, not from a result object as in the
                // condition dialog.
                action.PageParams.CopyTo(PageParams);
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int index = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, index, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 初始化页面(用于设置界面上字段的Title)
        /// </summary>
        protected override void InitPage()
        {
           
            // The screening area and grid footer are hidden, so no totals row is shown.
            MainForm.Screening.IsVisible = false;
            MainForm.Grid.ShowFooter = false;
            Form.Title = "负库存报警查询";
            MainForm.PageTitle.Text = Form.Title;
       
            //设置是否显示
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            
            GraspButton btnFileCondition = new GraspButton();
            btnFileCondition.Text = "查询条件";
            btnFileCondition.Name = "ConditionQuery";
            btnFileCondition.Click += DoConditionQuery;
            MainForm.Controls.Add(btnFileCondition);
            MainForm.BottomLeft.Items.Add(btnFileCondition);

            GraspButton btnToDraft = new GraspButton();
            btnToDraft.Text = "生成草稿";
            btnToDraft.Name = "ToDraft";
            btnToDraft.Click += DoToDraft;
            MainForm.Controls.Add(btnToDraft);
            MainForm.BottomLeft.Items.Add(btnToDraft);

            GraspButton btnView = new GraspButton();
            btnView.Text = "过滤";
            btnView.Name = "Filter";
            btnView.Click += DoFilter;
            MainForm.Controls.Add(btnView);
            MainForm.BottomLeft.Items.Add(btnView);


            // BeforeDataBind and Loaded are hooked here so they run on every bind.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
  

            MainForm.Grid.Loaded += DoLoaded;
        }
    }
}
