/*
 * Lists stock vouchers in a paged grid and lets the user filter, view, edit, copy, delete and
 * audit them. AppendGridColumns builds the columns and asks the service whether order audit is on,
 * storing the answer in isOrderAudit. InitPage reads that field to enable the audit button, and
 * the audit-state drop-down and the owner check in DoDeleteBill follow that button. Filter
 * handlers write keys into the shared PageParams and refresh the pager at its current page, then
 * reselect the previously focused row. Edit and delete first check permission, the selected row
 * and the server-side audit state, and only then call CanDelete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CarpaClient.BillRunner;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
using System.ComponentModel;
using GraspControls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.User.Proxy;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Report
{
    /// <summary>
    /// 仓库管理
    /// </summary>
    public class StockVchtypeManager : ReportPage<StockVchtypeManagerServiceProxy>
    {
       /// <summary>
       /// Stays false until AppendGridColumns assigns it from the service, so InitPage enables the
       /// audit button only if the columns were built before it runs.
       /// </summary>
       bool isOrderAudit=false;  //是否开启单据审核（工作流）

        /// <summary>
        /// 获取页面权限码
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            // The same permission code is checked with Query rights in DoViewBill and DoAuditBill,
            // while edit and delete use their own codes.
            return (int)OperatorLimit.仓库管理;
        }

        /// <summary>
        /// 获取页面权限类型
        /// </summary>
        /// <returns></returns>
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Free;
        }

        /// <summary>
        /// 设置GIRD列
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // A new list is built on every call, so the service is asked again and isOrderAudit is
            // refreshed each time the columns are rebuilt.
            IList<Column> vColumns = new List<Column>(); 
            vColumns.Add(HHColumn.DateColumn("录单日期", "date", true, true));
            vColumns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            vColumns.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left));
            vColumns.Add(HHColumn.LXtypeColumn("lxusercode,lxfullname", "", "lxtypeid", true, true));
            vColumns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8",false));
            vColumns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
            vColumns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            vColumns.Add(HHColumn.QtyColumn("数量", "qty", true, true));

            // The sideqty column is added only when SysData.TraDevVersion is exactly 1; any other
            // value leaves it out.
            if (SysData.TraDevVersion == 1)
            {
                vColumns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", true, true));
            }

            // The print-count column gets a fixed width of 70 instead of the width the helper
            // would give it.
            Column pColumn = HHColumn.IntColumn("打印次数", "printnum", true, true);
            pColumn.Width = new DataGridLength(70);
            vColumns.Add(pColumn);
            vColumns.Add(HHColumn.TextColumn("摘要", "relasummary", true, true, HorizontalAlignment.Left));

            // This service call has a side effect that InitPage depends on: it sets isOrderAudit,
            // which InitPage later reads.
            this.isOrderAudit = this.SelfService.CheckOrderAudit();
            if (this.isOrderAudit)  //单据审核
            {
                // Both audit columns share the caption; auditstate is also the row field that
                // DoDeleteBill reads, where -1 exempts the row from the creator-only rule.
                vColumns.Add(HHColumn.TextColumn("状态", "auditstate", false, true, HorizontalAlignment.Left));
                vColumns.Add(HHColumn.TextColumn("状态", "auditstatestring", true, true, HorizontalAlignment.Left));

                // The cast assumes EtypeColumn returns an XWBaseInfoColumn and throws
                // InvalidCastException otherwise. Each of the four approver columns shows
                // efullname bound to inputno2 through inputno5, with expansion turned off.
                XWBaseInfoColumn casherInfoColumn2 = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "二级审核人", "inputno2", true, true, "*@#$%8", false);
                casherInfoColumn2.AllowExpand = false;
                vColumns.Add(casherInfoColumn2);

                XWBaseInfoColumn casherInfoColumn3 = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "三级审核人", "inputno3", true, true, "*@#$%8", false);
                casherInfoColumn3.AllowExpand = false;
                vColumns.Add(casherInfoColumn3);

                XWBaseInfoColumn casherInfoColumn4 = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "四级审核人", "inputno4", true, true, "*@#$%8", false);
                casherInfoColumn4.AllowExpand = false;
                vColumns.Add(casherInfoColumn4);

                XWBaseInfoColumn casherInfoColumn5 = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "五级审核人", "inputno5", true, true, "*@#$%8", false);
                casherInfoColumn5.AllowExpand = false;
                vColumns.Add(casherInfoColumn5);
            }

            // Called with the finished list just before it is returned, so every column added
            // above, including the optional ones, is passed in.
            ReportCommon.ReportIniGridVsfData(vColumns, false);
            return vColumns; 
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        protected override void InitPage()
        {
            // Each button is added both to MainForm.Controls and to a toolbar. The Name given here
            // is how FindControl finds it later; DoDeleteBill looks up "AuditBill" this way.
            this.MainForm.Title = "仓库单据管理";
            this.MainForm.PageTitle.Text = "仓库单据管理";

            ReportCommon.IsShowBoard(MainForm,false);
            
            GraspButton btnView = new GraspButton();
            btnView.Text = "查看单据";
            btnView.Name = "ViewBill";
            btnView.Click += new EventHandler(DoViewBill);

            MainForm.Controls.Add(btnView);
            MainForm.BottomLeft.Items.Add(btnView); 

            GraspButton btnSearch = new GraspButton();
            btnSearch.Text = "查询条件";
            btnSearch.Name = "SearchBill";
            btnSearch.Click += new EventHandler(DoSearchBill);

            MainForm.Controls.Add(btnSearch);
            MainForm.BottomLeft.Items.Add(btnSearch);

            GraspButton btnModify = new GraspButton();
            btnModify.Text = "修改";
            btnModify.Name = "ModifyBill";
            btnModify.Click += new EventHandler(DoModifyBill);

            MainForm.Controls.Add(btnModify);
            MainForm.BottomLeft.Items.Add(btnModify);

            GraspButton btnDelete = new GraspButton();
            btnDelete.Text = "删除";
            btnDelete.Name = "DeleteBill";
            btnDelete.Click += new EventHandler(DoDeleteBill);

            MainForm.Controls.Add(btnDelete);
            MainForm.BottomLeft.Items.Add(btnDelete);

            GraspButton btnCopy = new GraspButton();
            btnCopy.Text = "复制单据";
            btnCopy.Name = "CopyBill";
            btnCopy.Click += new EventHandler(DoCopyBill);

            MainForm.Controls.Add(btnCopy);
            MainForm.BottomLeft.Items.Add(btnCopy);

            GraspButton btnAudit = new GraspButton();
            btnAudit.Text = "我的审核";
            btnAudit.Name = "AuditBill";
            // isOrderAudit must already be set here; otherwise the button stays disabled and the
            // owner check in DoDeleteBill is skipped.
            btnAudit.IsEnabled = isOrderAudit;   //跟随开关是否开启
            btnAudit.Click += new EventHandler(DoAuditBill);
            MainForm.Controls.Add(btnAudit);
            MainForm.BottomLeft.Items.Add(btnAudit);

            // The drop-down shows aname and yields avalue taken from ServerContext["audits"]; a
            // change stores that value as PageParams["status"].
            DropDownEdit cbeStockAuditType = new DropDownEdit();
            cbeStockAuditType.Label = "审核状态";
            cbeStockAuditType.Name = "AuditType";
            cbeStockAuditType.SelectedIndex = 0;
            cbeStockAuditType.DataSource = (System.Collections.IEnumerable)ServerContext["audits"];
            cbeStockAuditType.DataTextField = "aname";
            cbeStockAuditType.DataValueField = "avalue";
            cbeStockAuditType.DropDownStyle = DropDownStyle.DropDownList;
            cbeStockAuditType.Change += new EventHandler(DoStatusChange);
            // Visibility is copied once, at build time, from the audit button's enabled state and
            // is not updated later.
            cbeStockAuditType.IsVisible = btnAudit.IsEnabled;
            MainForm.Controls.Add(cbeStockAuditType);
            MainForm.ThirdRight.Items.Add(cbeStockAuditType);


            // Bill-type filter fed from ServerContext["vchtypes"]; its selected vchtype value
            // becomes PageParams["v_id"] in DoVchTypeChange.
            DropDownEdit cbeStockVchType = new DropDownEdit();
            cbeStockVchType.Label = "单据类型";
            cbeStockVchType.Name = "VchType";
            cbeStockVchType.SelectedIndex = 0;
            cbeStockVchType.DataSource = (System.Collections.IEnumerable)this.ServerContext["vchtypes"];
            cbeStockVchType.DataTextField = "vname";
            cbeStockVchType.DataValueField = "vchtype";
            cbeStockVchType.DropDownStyle = DropDownStyle.DropDownList;
            cbeStockVchType.Change += new EventHandler(DoVchTypeChange);
            MainForm.Controls.Add(cbeStockVchType);
            MainForm.ThirdRight.Items.Add(cbeStockVchType);

            //双击查看
            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoViewBill);
            // Runs each time the grid raises Loaded, not only on the first load.
            this.MainForm.Grid.Loaded += (sender, e) => { ReportCommon.ReportVisbleVsfData(this.MainForm.Grid, true); };
        }

        internal void DoStatusChange(object sender, EventArgs e)
        {
            // Row and page positions are read before the refresh so the callback can reselect
            // them. Example: row 3 focused on page 2 refreshes page 2 and then selects index 3
            // again.
            PageParams["status"] = MainForm.FindControl<DropDownEdit>("AuditType").Value;
            int index = MainForm.Grid.SelectedRowIndex; //当前指向的焦点
            int pageindex = MainForm.Grid.Pager.PageIndex;

            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () => ReportCommon.SelectOldIndex(MainForm.Grid, index));
        }

        //跟随单据类型，切换列表中的数据
        internal void DoVchTypeChange(object sender, EventArgs e)
        {
            // PageParams is shared, so keys set earlier (status, vchtype, lxtype) remain when v_id
            // changes and the filters combine.
            PageParams["v_id"] = MainForm.FindControl<DropDownEdit>("VchType").Value;
            int index = MainForm.Grid.SelectedRowIndex; //当前指向的焦点
            int pageindex = MainForm.Grid.Pager.PageIndex;

            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () => ReportCommon.SelectOldIndex(MainForm.Grid, index));
        }


        /// <summary>
        /// 查询单据
        /// </summary>
        internal void DoSearchBill(object sender, EventArgs e)
        {
            // DataMode None keeps the search form from filling in default handler or warehouse
            // values, so only what the user enters reaches the result.
            InputBasePageAction action = new InputBasePageAction();
            InputMode inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.None;//关闭经手人、仓库、构建类型等默认赋值

            //仓库
            inputMode.Units.Add(InputUnit.SearchKtype);
            //经手人
            inputMode.Units.Add(InputUnit.SearchEtype);
            //往来
            inputMode.Units.Add(InputUnit.SearchRelaLxtype);
            //制单
            inputMode.BillMode = InputBillMode.SearchStockVchType;

            action.Form.Etype.Label = "经手人";
            action.Form.Ktype.Label = "仓库";

            action.PageParams["mode"] = inputMode;

            // The cast goes through object. The handler replaces single-pick behaviour with
            // TcSelectorSelected, which joins several partner ids and names with commas.
            GraspSelector selector = (GraspSelector)(object)action.Form.LXtype.Selector;
            selector.bindDataSelf += TcSelectorSelected;

            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                // All result keys are copied into PageParams first; vchtype and lxtype are then
                // written over any values the copy brought in.
                var pars = action.result;
                pars.CopyTo(this.PageParams);
                int index = this.MainForm.Grid.SelectedRowIndex; //当前指向的焦点
                int pageindex = this.MainForm.Grid.Pager.PageIndex;

                // Example: firstVchType=11, secondVchType=34 and the other two absent gives
                // "(11,34,-1,-1)", because a missing key reads as -1.
                string[] types = {"firstVchType", "secondVchType", "thirdVchType", "fourthVchType"};
                var allVchType = "(";
                for(var i=0;i<types.Length;i++)
                {
                    var typeValue = pars.GetValue<int>(types[i], -1);
                    if (i == types.Length - 1)
                    {
                        allVchType += typeValue.ToString();
                    }
                    else
                    {
                        allVchType += typeValue.ToString() + ",";
                    }
                }

                allVchType += ")";
                this.PageParams["vchtype"] = allVchType;
                // lxtypeid holds the comma-joined ids that TcSelectorSelected wrote through
                // DataField, or is empty when nothing was chosen.
                this.PageParams["lxtype"] = pars.GetValue<string>("lxtypeid", string.Empty);

                this.MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () => ReportCommon.SelectOldIndex(MainForm.Grid, index));
            });

            // The Ok handler is attached before the modal form opens, so it is in place when the
            // user confirms.
            action.ExecuteModal();
        }

        /// <summary>
        /// An empty selection list leaves the edit untouched. For each entry the id is appended,
        /// and the full name is looked up in the client cache; an uncached id adds an empty name
        /// but still adds its comma, so ids and names stay in the same positions.
        /// </summary>
        internal void TcSelectorSelected(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            if (list.Count > 0)
            {
                string value = string.Empty;
                string valueText = string.Empty;

                foreach (IHashObject obj in list)
                {
                    value += obj.GetValue<string>("lxtypeid", string.Empty) + ",";

                    var cachedValue = AppUtilsClient.GetbaseInfoCach("lxtype", obj.GetValue<string>("lxtypeid", string.Empty));
                    IHashObject cachedData;
                    if (cachedValue == null)
                    {
                        cachedData = new HashObject();
                    }
                    else
                    {
                        cachedData = cachedValue;
                    }

                    valueText += cachedData.GetValue<string>("lxfullname", string.Empty) + ",";
                }

                // The list is non-empty, so each string ends with a comma and Substring cannot go
                // out of range; only one trailing comma is removed. Example: ids A and B, where B
                // is uncached, give "A,B" and "X,".
                if (value.Substring(value.Length - 1, 1) == ",")
                    value = value.Substring(0, value.Length - 1);

                if (valueText.Substring(valueText.Length - 1, 1) == ",")
                    valueText = valueText.Substring(0, valueText.Length - 1);

                // Stops early when the joined ids equal the current value, so the text and form
                // fields are not rewritten for an unchanged selection.
                if (Convert.ToString(edit.Value) == Convert.ToString(value))
                    return;

                edit.Value = value;
                edit.Text = valueText;

                // The form data is updated only for bindings the edit actually has; a null
                // DisplayField or DataField is skipped.
                if (edit.DisplayField != null)
                {
                    edit.Form.DataController.SetValue(edit.DisplayField, valueText);
                }

                if (edit.DataField != null)
                {
                    edit.Form.DataController.SetValue(edit.DataField, value);
                }
            }
        }

        /// <summary>
        /// 浏览单据
        /// </summary>
        internal void DoViewBill(object sender, EventArgs e)
        {
            // When the permission check returns false, or no row is selected, the handler does
            // nothing.
            if (!LimitUtils.Limit((int)OperatorLimit.仓库管理, OperatorLimit.Query, 1))
            {
                return;
            }
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }

            // View mode passes null as the action, while modify and copy pass MainAction.
            ShowBillHelper.ShowBill(data, BillOpenState.OnlyView, null);

        }


        /// <summary>
        /// 修改单据
        /// </summary>
        internal void DoModifyBill(object sender, EventArgs e)
        {
            // Editing uses its own permission code rather than the page code used for viewing.
            if (!LimitUtils.Limit((int)OperatorLimit.仓库管理单据修改, OperatorLimit.Query, 1))
            {
                return;
            }
            
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }

            int vchType = data.GetValue<int>("vchtype", 0);
            int vchCode = data.GetValue<int>("vchcode");

            // The audit state is read synchronously from the server, not from the row. CheckError
            // is given the conditions for state 1 (started) and state 2 (finished).
            int auditstate = this.Service.GetAuditState(vchType, vchCode);  //判断单据是否已经开始审核
            UIUtils.CheckError(auditstate == 1, "单据已经开始审核，不能修改！");
            UIUtils.CheckError(auditstate == 2, "单据已经审核完成，不能修改！");

            // The editor opens only inside CanDelete's callback, so the same server check that
            // guards deletion also guards editing.
            Service.CanDelete(vchType, vchCode, (int r) =>
            {
                ShowBillHelper.ShowBill(data, BillOpenState.Modify, MainAction);
            });
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        internal void DoDeleteBill(object sender, EventArgs e)
        {
            // Deletion runs in this order: permission, selected row, audit state, CanDelete, user
            // confirmation, creator check, then DeleteStockBill.
            if (!LimitUtils.Limit((int)OperatorLimit.仓库管理单据删除, OperatorLimit.Query, 1))
            {
                return;
            }

            IHashObject data = this.MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }

            int vchType = data.GetValue<int>("vchtype", 0);
            int vchCode = data.GetValue<int>("vchcode");

            int auditstate = this.Service.GetAuditState(vchType, vchCode);  //判断单据是否已经开始审核
            UIUtils.CheckError(auditstate == 1, "单据已经开始审核，不能删除！");
            UIUtils.CheckError(auditstate == 2, "单据已经审核完成，不能删除！");


            Service.CanDelete(vchType, vchCode, (int r) =>
            {
                GraspMessageBox.ConfirmOk("单据删除后不能恢复，确认删除吗？", () =>
                {

                    // Checked only after the user confirms. The owner rule applies only while the
                    // audit button is enabled, the current user is not the row's "inputno", and
                    // the row's auditstate is not -1.
                    UIUtils.CheckError(this.MainForm.FindControl<GraspButton>("AuditBill").IsEnabled && UserInfo.UserID != data.GetValue<string>("inputno") && data.GetValue<int>("auditstate", 0) != -1, "单据" + data.GetValue<string>("number") + "只能由制单人删除！");

                    // A negative erroNum stops the refresh. Codes -302, -303 and -304 mark the
                    // result with cmode "D" before ShowSnError reads it, and only -1 gets the
                    // stock-shortage message.
                    Service.DeleteStockBill(vchType, vchCode, (IHashObject obj) =>
                     {
                         int erroNum = obj.GetValue<int>("erroNum", 0);
                         //当单据存在错误编码时，提示跳转到编码错误界面
                         if (erroNum < 0)
                         {
                             if (erroNum == -302 || erroNum == -303
                                 || erroNum == -304)
                             {
                                 obj["cmode"] = "D";
                                 ShowSnError(data, obj);
                                 return;
                             }

                             // The item name is looked up only when ptypeid is present; otherwise
                             // the message starts with an empty name.
                             var pTypeId = obj.GetValue<string>("ptypeid");
                             var pTypeVName = "";
                             if (!string.IsNullOrEmpty(pTypeId))
                             {
                                 pTypeVName = FormatData.ObjToString(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", pTypeId, "pfullname"));   //从缓存中读取 物品全称 
                             }

                             UIUtils.CheckError(erroNum == -1, pTypeVName + "实物库存数量不够，不能删除！");
                             return;
                         }

                         // The positions are read when the delete callback runs, so the refresh
                         // reselects whatever index is focused at that moment.
                         int index = this.MainForm.Grid.SelectedRowIndex; //当前指向的焦点
                         int pageindex = this.MainForm.Grid.Pager.PageIndex;
                         MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () => ReportCommon.SelectOldIndex(MainForm.Grid, index));
                     });
                });
            });
        }

        /// <summary>
        /// 显示验证错误
        /// </summary>
        /// <param name="data"></param>
        /// <param name="errData"></param>
        private void ShowSnError(IHashObject data, IHashObject errData)
        {
            ShowErrorAction action = new ShowErrorAction();
            // vchcode is passed as a string under tmpId. Missing values fall back to an empty
            // string or 0.
            action.PageParams["tmpId"] = data.GetValue<string>("vchcode", string.Empty);
            action.PageParams["erroNum"] = errData.GetValue<int>("erroNum", 0);
            action.PageParams["cmode"] = errData.GetValue<string>("cmode", string.Empty);
            action.ExecuteModal();
        }

        /// <summary>
        /// 复制单据
        /// </summary>
        internal void DoCopyBill(object sender, EventArgs e)
        {
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }

            // The iscopy flag is set on the row data before it is opened in Copy state. Unlike
            // view, edit and delete, this handler makes no permission check.
            data["iscopy"] = true;
            ShowBillHelper.ShowBill(data, BillOpenState.Copy, MainAction);
            return;
        }

        /// <summary>
        /// 打开自己的审核界面
        /// </summary>
        internal void DoAuditBill(object sender, EventArgs e)
        {
            // With no row selected, an empty object is used, so tempVchType becomes 0 instead of
            // the handler failing.
            IHashObject data = this.MainForm.Grid.SelectedRowData;

            if (data == null)
            {
                data = new HashObject();
            }
            int vchtype = data.GetValue<int>("vchtype", 0);  //当前选中的行的单据类型

            MyAuditAction action = new MyAuditAction();
            action.PageParams["OrderType"] = (int)OrderType.Store;  //单据类型（来自C,store）
            // vchtype is passed empty, while the selected row's bill type goes in tempVchType.
            action.PageParams["vchtype"] = string.Empty;
            action.PageParams["tempVchType"] = vchtype;//单据模板类型
            // lpower is 0 when the page permission check with a third argument of 0 passes, and 1
            // otherwise.
            action.PageParams["lpower"] = LimitUtils.Limit((int)OperatorLimit.仓库管理, OperatorLimit.Query, 0) ? 0 : 1;    //等于0可审核，大于等于1不能审核
            action.ExecuteMDI();
        }

    }
}
