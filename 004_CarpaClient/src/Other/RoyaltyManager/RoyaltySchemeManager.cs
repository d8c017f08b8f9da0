/*
 * Builds a report page that lists commission schemes in a paged grid and lets the user filter,
 * query, add, modify and delete them through RoyaltySchemeManagerServiceProxy. InitPage creates
 * the filter dropdown and the buttons and hooks up their handlers. The row handlers read the
 * selected grid row and open RoyaltySchemeManagerEditAction as a modal dialog. When that dialog
 * closes, they reload the page they remembered and reselect the row. PageParams holds the shared
 * query state: the filter writes pickupmode into it, the query dialog replaces it, and every grid
 * refresh passes it back to the pager.
 */
using CarpaServer.Other.RoyaltyManager.Proxy;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using GraspControls;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;

using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Other.RoyaltyManager
{
    /// <summary>
    /// Report page typed on the scheme service proxy, which the handlers reach as Service; the base
    /// class supplies MainForm, PageParams and the paged grid.
    /// </summary>
    public class RoyaltySchemeManager : ReportPage<RoyaltySchemeManagerServiceProxy>
    {

        #region 配置
        /// <summary>
        /// 菜单id
        /// </summary>
        public override int Limit()
        {
            // Menu id 430 is passed back into LimitUtils.Limit by every button handler, so all
            // permission checks on this page refer to this one menu entry.
            return 430;
        }

        /// <summary>
        /// 菜单权限类型
        /// </summary>
        public override OperatorLimit LimitType()
        {
            // Browse is the page-level right; the add and maintenance rights are checked
            // separately inside each action handler.
            return OperatorLimit.Browse;
        }

        /// <summary>
        /// Columns are returned in display order, and each DataField names a key read from the row
        /// objects the grid shows.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // Sets the grid configuration id 466 before the column list is built.
            MainForm.Grid.ConfigID = 466;
            IList<Column> columns = new List<Column>();


           
            // Maker column keyed by etypeid; the code and full-name fields are paired with their
            // captions in the same comma-separated order.
            XWBaseInfoColumn dealPeopleColumn = (XWBaseInfoColumn)HHColumn.EtypeColumn("eusercode,efullname", "制定人编号,制定人全名", "etypeid", true, true);
            dealPeopleColumn.AllowBaseInfoFilter = true;
            columns.Add(dealPeopleColumn);
            columns.Add(HHColumn.TextColumn("编号", "number", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("提成名称", "planname", true, true, HorizontalAlignment.Left, 0));


            // Shows the integer pickupmode as a caption: 0 quantity, 1 goods sales amount, 2 staff
            // sales amount, 3 staff collection, 4 gross profit.
            DropDownColumn DownColumn = new DropDownColumn();
            DownColumn.DataField = "pickupmode";
            DownColumn.Caption = "提成类型";

            DownColumn.Items.Add(new ListItem() { Text = "按商品销售数量提成", Value = 0});
            DownColumn.Items.Add(new ListItem() { Text = "按商品销售金额提成", Value = 1 });
            DownColumn.Items.Add(new ListItem() { Text = "按职员销售金额提成", Value = 2 });
            DownColumn.Items.Add(new ListItem() { Text = "按职员销售回款提成", Value = 3 });
            DownColumn.Items.Add(new ListItem() { Text = "按商品销售毛利提成", Value = 4 });
            columns.Add(DownColumn);
            columns.Add(HHColumn.DateColumn("开始日期", "begindate", true, true));
            columns.Add(HHColumn.DateColumn("结束日期", "enddate", true, true));
            columns.Add(HHColumn.DateColumn("最后修改日期", "changedate", true, true));
            columns.Add(HHColumn.TextColumn("最后修改人", "cfullname", true, true, HorizontalAlignment.Left, 0));

            columns.Add(HHColumn.MemoColumn("摘要", "summary", true, true));
            columns.Add(HHColumn.MemoColumn("备注", "comment", true, true));



            return columns;
        }


        #endregion

        protected override void InitPage()
        {
            MainForm.Title = "提成方案管理";
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.Grid.SummaryText = "";


            // Filter dropdown limited to its list items; serchEditChange finds it again by the
            // name "fifter", so the name here and the lookup there must match.
            DropDownEdit fifter = new DropDownEdit();
            fifter.Label = "过滤";
            fifter.DropDownStyle = DropDownStyle.DropDownList;
            fifter.SelectedIndex = 0;
            fifter.Name = "fifter";

            ListItem AllTyep = new ListItem();
            AllTyep.Text = "全部类型";
            // "0" is the all-types entry, and the types follow as strings "1" to "5" in list
            // order; for example, picking gross profit sends "5".
            AllTyep.Value = "0";
            fifter.Items.Add(AllTyep);


            ListItem QuantityTyep = new ListItem();
            QuantityTyep.Text = "按商品销售数量提成";
            QuantityTyep.Value = "1";
            fifter.Items.Add(QuantityTyep);


            ListItem goodsMoneyTyep = new ListItem();
            goodsMoneyTyep.Text = "按商品销售金额提成";
            goodsMoneyTyep.Value = "2";
            fifter.Items.Add(goodsMoneyTyep);


            ListItem staffMoneyTyep = new ListItem();
            staffMoneyTyep.Text = "按职员销售金额提成";
            staffMoneyTyep.Value = "3";
            fifter.Items.Add(staffMoneyTyep);


            ListItem staffPaymentTyep = new ListItem();
            staffPaymentTyep.Text = "按职员销售回款提成";
            staffPaymentTyep.Value = "4";
            fifter.Items.Add(staffPaymentTyep);


            ListItem profitTyep = new ListItem();
            profitTyep.Text = "按商品销售毛利提成";
            profitTyep.Value = "5";
            fifter.Items.Add(profitTyep);

            fifter.Change += serchEditChange;

            // Each control goes into both MainForm.Controls and a toolbar item list; the buttons
            // below follow the same two-step pattern into BottomLeft.
            MainForm.Controls.Add(fifter);
            MainForm.SecongRight.Items.Add(fifter);


            GraspButton btnserach = new GraspButton();
            btnserach.Text = "查询条件";
            btnserach.Click += DoSerachButtonClick;
            MainForm.Controls.Add(btnserach);
            MainForm.BottomLeft.Items.Add(btnserach);

            GraspButton btnNew = new GraspButton();
            btnNew.Text = "新增";
            btnNew.Click += DoNewButtonClick;
            MainForm.Controls.Add(btnNew);
            MainForm.BottomLeft.Items.Add(btnNew);

            GraspButton btnModify = new GraspButton();
            btnModify.Text = "修改";
            btnModify.Click += DoModifyButtonClick;
            MainForm.Controls.Add(btnModify);
            MainForm.BottomLeft.Items.Add(btnModify);

            GraspButton btnDel = new GraspButton();
            btnDel.Text = "删除";
            btnDel.Click += DoDelButtonClick;
            MainForm.Controls.Add(btnDel);
            MainForm.BottomLeft.Items.Add(btnDel);

            MainForm.Grid.AllowExpression = false;
            // A double-click opens the same edit dialog as Modify, but the editing status depends
            // on the maintenance permission.
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;

          

        }
        /// <summary>
        /// Sets status to Enabled when the maintenance check returns true and to Normal otherwise,
        /// so a user without that right gets the dialog in the other status.
        /// </summary>
        private void DoRowDoubleClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();

            IHashObject ih = MainForm.Grid.SelectedRowData;
            if (ih == null)
            {
                return;
            }

            // Row and page are captured before the dialog opens so the refresh can come back to
            // them, e.g. row 3 of page 2.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;

            RoyaltySchemeManagerEditAction action = new RoyaltySchemeManagerEditAction();
            // The selected row object itself becomes the dialog's PageParams, and the status keys
            // are written into it.
            action.PageParams = ih;
            (action.PageParams)["status"] = (LimitUtils.Limit(Limit(), OperatorLimit.Maintenance ,0))?NormaleStatus.Enabled :NormaleStatus.Normal;
            (action.PageParams)["schemestatus"] = RoyaltySchemeStatus.NewSchemeAboutBasedata;

            action.ExecuteModal();
            // The refresh uses this page's own PageParams, so the current filter or query still
            // applies after editing.
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    MainForm.Grid.SelectedRowIndex = rowindex;
                });

            };
        }

        /// <summary>
        /// Uses Pager.Refresh with the updated PageParams instead of RefreshPage with a stored page
        /// index.
        /// </summary>
        private void serchEditChange(object sender, EventArgs e)
        {
            PageParams["pickupmode"] = MainForm.FindControl<DropDownEdit>("fifter").Value;
            MainForm.Grid.Pager.Refresh(PageParams);
        }
        
        private void DoDelButtonClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();

            LimitUtils.Limit(Limit(), OperatorLimit.Maintenance, 1 );
            
            var data = MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }

            // Looks up pickupvchcode, using "0" when it is absent, and passes the service result
            // to UIUtils.CheckError with the "scheme no longer exists" message.
            bool exist = Service.IsPickUpPlanDeleted(data.GetValue<string>("pickupvchcode","0"));
            UIUtils.CheckError(exist, "方案不存在，可能已经被删除！");

            // Goes on only when the maintenance permission check returns true.
            if (!LimitUtils.Limit(Limit(), OperatorLimit.Maintenance, 1))
            {
                return;
            }
            // Here the default is "", so a row without a voucher code ends the handler before any
            // confirmation is shown.
            String vchCode = data.GetValue<string>("pickupvchcode", "");
            if (String.IsNullOrEmpty(vchCode)) return;

            GraspMessageBox.ConfirmOk("是否确定删除所选的提成方案?", () =>
            {
                // Row index, row count and page index are saved before the asynchronous calls so
                // DelectToRefreshGrid can reposition the grid after the row is gone.
                var refreshdata = new HashObject();
                refreshdata["rowindex"] = MainForm.Grid.SelectedRowIndex;
                refreshdata["rowcount"] = MainForm.Grid.RowCount;
                refreshdata["pageindex"] = MainForm.Grid.Pager.PageIndex;

                // A positive count from CheckDelete means base info uses the scheme, so a second
                // confirmation warns that commission statistics will stop working; zero or less
                // deletes at once. Both paths refresh with the same saved data.
                Service.CheckDelete(vchCode,result=>
                {
                    if (result > 0)
                    {
                        string msg = "该提成方案已经被基本信息使用,删除方案后将无法进行提成统计,是否确定删除?";
                        GraspMessageBox.ConfirmOk(msg, () =>
                        {
                            this.Service.DeleteData(vchCode, () =>
                            {
                                BusinessComm.DelectToRefreshGrid(this.MainForm.Grid, this.PageParams, refreshdata);
                            });
                        });
                    }
                    else
                    {
                        Service.DeleteData(vchCode, () =>
                        {
                            BusinessComm.DelectToRefreshGrid(this.MainForm.Grid, this.PageParams, refreshdata);
                        });
                    }
                });
            });
        }

        /// <summary>
        /// Runs the same existence check as delete, but always opens the dialog with Enabled
        /// status, whatever the permission result.
        /// </summary>
        private void DoModifyButtonClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();

            LimitUtils.Limit(Limit(), OperatorLimit.Maintenance, 1);

            var data = MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            bool exist = Service.IsPickUpPlanDeleted(data.GetValue<string>("pickupvchcode", "0"));
            UIUtils.CheckError(exist, "方案不存在，可能已经被删除！");

            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;

            #region 弹出编辑页面
            RoyaltySchemeManagerEditAction action = new RoyaltySchemeManagerEditAction();
            action.PageParams = data;
            (action.PageParams)["status"] = NormaleStatus.Enabled;
            (action.PageParams)["schemestatus"] = RoyaltySchemeStatus.NewSchemeAboutBasedata;

            action.ExecuteModal();

            // 编辑后刷新
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    // ReportCommon.SelectOldIndex restores the row here, where the double-click
                    // handler sets SelectedRowIndex directly.
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };
            #endregion
        }

        /// <summary>
        /// Requires the Add right; no row data is given to the dialog, so it starts without a
        /// selected scheme.
        /// </summary>
        private void DoNewButtonClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            LimitUtils.Limit(Limit(), OperatorLimit.Add, 1);


            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;

            #region 弹出编辑页面
            RoyaltySchemeManagerEditAction action = new RoyaltySchemeManagerEditAction();
            action.ExecuteModal();
            // The log entry is written right after ExecuteModal returns, before the Closed handler
            // is attached.
            BusinessComm.WriteLog("提成方案管理", "新增", "", 0);
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
               
            };
            #endregion
        }

        /// <summary>
        /// Sets up the query dialog with a date unit, append data mode, a session label,
        /// "UpManagement" as Other and the Etype mode name "enoaddnoremember".
        /// </summary>
        private void DoSerachButtonClick(object sender, EventArgs e)
        {
            CarpaClientScheme.Input.InputBasePageAction inputaction = new CarpaClientScheme.Input.InputBasePageAction();
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode();
            mode.Units.Add(InputUnit.Date);
            mode.DataMode = InputDataMode.Append;
            mode.Lable.Add(InputUnit.Session);
            mode.Other = "UpManagement";
            inputaction.PageParams["mode"] = mode;
            mode.ModeName["Etype"] = "enoaddnoremember";
            inputaction.ExecuteModal();
            inputaction.Form.Ok +=
                (sender1, e1) =>
                {
                    MainAction.UpdateLable(inputaction.result);
                    // On Ok, the dialog result replaces PageParams completely, so later filter
                    // changes and edit refreshes build on it, and an earlier pickupmode value
                    // stays only if the result carries it.
                    this.PageParams = inputaction.result;
                    MainForm.Grid.Pager.Refresh(inputaction.result);
                };
        }

        #region 构造函数
        /// <summary>
        /// Empty constructor; all setup happens in InitPage.
        /// </summary>
        public RoyaltySchemeManager()
        {
        }

        #endregion
    }
}
