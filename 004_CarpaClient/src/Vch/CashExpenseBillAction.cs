/*
 * Controls a cash-expense money bill on the client. It loads its form from a GAML layout and
 * switches header controls and the grid between editable and read-only from a hidden flag. It also
 * keeps each grid row's handler and department in step with the header. The header handler and
 * department change events share shouldChangeRowDtype: a null or blank handler makes the next
 * department change, with a department set, skip rewriting rows once. Saving runs the base checks
 * and then per-row checks, and selector picks are copied into the selected row or appended as new
 * rows. The remaining handlers guard toolbar actions by button state, open an attachment dialog,
 * and import detail rows through a template-driven service.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;

using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;

using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 现金支出单操作类
    /// </summary>
    public class CashExpenseBillAction : MoneyBillAction<CashExpenseBillForm, CashExpenseBillServiceProxy>
    {
        /// <summary>
        /// 表体部门是否随表头栏目值发生变化
        /// true：会发生变化；false：不会发生变化
        /// </summary>
        private bool shouldChangeRowDtype = true;

        #region ================================= 构造函数 =================================

        /// <summary>
        /// 给父类MoneyBillAction传入界面对象及指定服务对象实例
        /// </summary>
        /// <param name="form">界面对象</param>
        public CashExpenseBillAction(CashExpenseBillForm form)
            : base(form)
        {
            
        }

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public CashExpenseBillAction()
        {
        }

        #endregion

        #region ================================= 重写引发的方法 =================================

        /// <summary>
        /// 指定界面对象 
        /// </summary>
        protected override CashExpenseBillForm CreateForm()
        {
          
            // The form is built from the GAML layout at this relative path and typed as
            // CashExpenseBillForm.
            return GamlReader.LoadForm<CashExpenseBillForm>("Vch/CashExpenseBill.gaml");

            }

        /// <summary>
        /// 负责对界面对象的初始化
        /// 根据权限决定导入按钮是否显示
        /// </summary>
        public override void Initialize()
        {
            // Base setup runs first, so the import button's visibility ends up set from the import
            // permission flag whatever the base did.
            base.Initialize();
            Form.btnImport.IsVisible = Limit.LIMIT_CASH_EXPENSE_IMPORT;
        }

        /// <summary>
        /// _refreshUI为界面栏目控件是否有效提供一个可以独立修改的函数。
        /// 当栏目控件具有编辑属性，则此函数由客户端在初始化时和每次刷新界面时调用
        /// </summary>
        public override void _refreshUI()
        {
            CashExpenseBillForm form = Form;
            // Only the exact string "1" makes the bill read-only; any other value enables editing.
            bool ifEnable = ((EditControl)form.hdnGridReadOnly).Value.ToString() != "1";

            // Every control in this array is switched on or off together by the single ifEnable
            // value.
            IControl[] ctrls ={
                              form.BillDate,
                              form.BillCode,
                              form.Employee,
                              form.Subsite,
                              form.Department,
                              form.Explain,
                              form.Comment,
                              form.ShowHeadDetail,
                              form.Atype,
                              form.UserCodeOrFullName,
                              form.QueryFilter,
                              form.QueryPtype,
                              form.btnSendMessage,
                              form.LoadAuditBill,
                              form.LoadDraft,
                              form.VaildataDraft,
                              form.VaildataSave,
                              form.Currency,
                              form.btnImport
                              };

            // BatchEnabled applies ifEnable to each control in the array.
            base.BatchEnabled(ctrls, ifEnable);

            //新增账户要保留,但是当单据的状态为不可编辑时禁用账户下拉框
            form.Atype.IsReadOnly = !ifEnable;
            // Atype is already in the batch; setting it here again, with IsReadOnly as well, fixes
            // the final state of the account dropdown.
            form.Atype.IsEnabled = ifEnable;

            //查询单据时不可编辑
            form.btnClose.IsEnabled = !ifEnable;

            // 单据体都不可编辑,此处是因为要给单据体设置不可编辑不允许右键复制
            form.Grid.IsReadOnly = !ifEnable;

            //审核单据
            form.auditBill.IsVisible = !ifEnable;

            // Rate visibility is only recalculated while the bill is editable; in read-only mode
            // the rate controls keep their current state.
            if (ifEnable)
            {
                RateVisible();
            }

        }

        /// <summary>
        /// 保存前检查
        /// </summary>
        protected override bool doSaveCheck(Bill data)
        {
            // The && short-circuits, so row-level alerts are not shown once a base check has
            // already failed.
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }

        #endregion

        #region ================================= 表体检查 =================================

        /// <summary>
        /// 检查多页签表体数据
        /// </summary>
        private bool CheckDetailsData(Bill data)
        {
            // Rows are checked in list order, and the first row missing a handler or a department
            // ends the check.
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail row = data.details[i];
                // __rowIndex is zero-based, so a row whose __rowIndex is 2 is reported to the user
                // as row 3.
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(row.etypeid), string.Format("{0}{1}{2}", "单据体第", row.__rowIndex + 1, "行经手人不能为空！")))
                {
                    // When this alert fires, the save check returns whatever FocusColumn returns
                    // after moving the cursor to that row's etypeid cell.
                    return CursorControl.FocusColumn(Form.Grid, "etypeid", row.__rowIndex);
                }
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(row.dtypeid), string.Format("{0}{1}{2}", "单据体第", row.__rowIndex + 1, "行部门不能为空！")))
                {
                    return CursorControl.FocusColumn(Form.Grid, "dtypeid", row.__rowIndex);
                }
            }
            // The money-specific detail checks run only after every row has both ids, and their
            // failure also fails the save.
            if (!CursorControl.CheckMoneyDetailsData(data, Form.Grid, Pack.BillType))
                return false;
            return true;
        }


        /// <summary>
        /// 表头人员blur事件
        /// 为表体多行默认添加对应行的人员
        /// </summary>
        public override void doEtypeChange(object sender, EventArgs e)
        {
            base.doEtypeChange(sender, e);
            // The flag is true only for a non-blank handler; a null or blank handler makes the
            // next department change that has a department set skip the row update.
            shouldChangeRowDtype = Pack.Employee.Value != null && !string.IsNullOrWhiteSpace(Pack.Employee.Value.ToString());

            // A null handler leaves the rows alone, but a non-null blank value passes this check
            // and is written into every row.
            if (Pack.Employee.Value == null)
            {
                return;
            }
            // Each row from SaveData is edited and then written back at the position given by its
            // own __rowIndex.
            IList gridDt = Pack.Grid.SaveData();
            foreach (IHashObject row in gridDt)
            {
                row["etypeid"] = Pack.Employee.Value;
                row["efullname"] = Pack.Employee.Text;
                Pack.Grid.ModifyRowData(row.GetValue<int>("__rowIndex"), row, true);
            }
        }

        /// <summary>
        /// 表头部门blur事件
        /// 给表体明细默认添加对应行的部门
        /// </summary>
        public override void OnDtypeChange(object sender, EventArgs e)
        {
            base.OnDtypeChange(sender, e);
            // A null header department returns before the flag is read, so a pending skip stays
            // pending until a department is chosen.
            if (Pack.Department.Value == null)
            {
                return;
            }
            // The skip is one-shot: the flag is reset so that the following department change
            // updates the rows again.
            if (!shouldChangeRowDtype)
            {
                shouldChangeRowDtype = true;
                return;
            }
            // Rows are written back by list position i here, not by __rowIndex as in
            // doEtypeChange.
            IList gridDt = Pack.Grid.SaveData();
            for (int i = 0; i < gridDt.Count; i++)
            {
                IDictionary<string, object> row = (IDictionary<string, object>)gridDt[i];
                row["dtypeid"] = Pack.Department.Value;
                row["dfullname"] = Pack.Department.Text;
                Pack.Grid.ModifyRowData(i, row, true);
            }
        }

        #endregion


        #region ================================= 表体账户选择器 =================================

        /// <summary>
        /// Handles rows picked in the grid's selector and fills handler and department from the
        /// header into every row before it reaches the grid. Only the single-pick path also
        /// computes alertday from the bill date and bill type.
        /// </summary>
        protected override void AfterPTypeSelector(SelectorSelectedEventArgs e, DataGrid grid, IList data, bool ifMult)
        {
            if (data == null)
            {
                return;
            }
            if (!ifMult)
            {
                // Only the first selected item is used when ifMult is false.
                Carpa.Collections.IHashObject temp = ToRowData((Carpa.Collections.IHashObject)data[0]);

                IHashObject selRow = grid.SelectedRowData;
                if (selRow == null)
                {
                    // With no selected row, the converted item is appended as a new row.
                    AppBillUtils.doGridEtypeDtypeInfo(Pack, temp);
                    temp["alertday"] = ClientBillUtils.CalcAlertDay(temp, Pack.BillDate.Value, (int)Pack.BillType);
                    grid.AppendRowData(temp);
                }
                else
                {
                    // The item's fields are copied onto the selected row, and alertday is then
                    // recalculated on the merged row before it is written back.
                    temp.CopyTo(selRow);
                    AppBillUtils.doGridEtypeDtypeInfo(Pack, selRow);
                    selRow["alertday"] = ClientBillUtils.CalcAlertDay(selRow, Pack.BillDate.Value, (int)Pack.BillType);
                    grid.ModifySelectedRowData(selRow);
                }
            }
            else
            {
                // PageParams records that a multiple pick happened before any row is changed.
                PageParams["ifMult"] = "1";
                IHashObject selData = Pack.Grid.SelectedRowData;
                for (int i = 0; i < data.Count; i++)
                {
                    IHashObject row = data[i] as IHashObject;
                    row = ToRowData(row);
                    // Example: three picked items with a row selected overwrite that row with the
                    // first item and append two rows; with no selection, all three are appended.
                    if (i == 0 && selData != null)
                    {
                        row.CopyTo(selData);
                        AppBillUtils.doGridEtypeDtypeInfo(Pack, selData);
                        grid.ModifySelectedRowData(selData);
                    }
                    else
                    {
                        grid.CheckCanAppend();
                        AppBillUtils.doGridEtypeDtypeInfo(Pack, row);
                        grid.AppendRowData(row);
                    }
                }
            }
        }
        #endregion


        #region ================================= 表体事件 =================================

        #region --------------- 表体点击空白行时将上一行的职员和部门带出 ---------------

        /// <summary>
        /// 表体点击空白行时将上一行的职员和部门带出
        /// </summary>
        public override void doSelectionBeforeChanged(object sender, EventArgs e)
        {
            // The sender is the grid, and its currently selected row is the one inspected.
            IHashObject row = (sender as DataGrid).SelectedRowData;
            if (row == null)
            {
                return;
            }
            // Rows that already have both usercode and fullname are left untouched.
            if (string.IsNullOrEmpty(row.GetValue<string>("usercode")) ||
                string.IsNullOrEmpty(row.GetValue<string>("fullname")))
            {
                // A row with neither a handler nor a department is cleared.
                if (string.IsNullOrEmpty(row.GetValue<string>("etypeid")) &&
                    string.IsNullOrEmpty(row.GetValue<string>("dtypeid")))
                {
                    (sender as DataGrid).ClearSelectedRowData();
                }
                else
                {
                    // Otherwise only the handler and department ids and names are put into the new
                    // object passed to ModifySelectedRowData.
                    IHashObject temp = new HashObject();
                    temp["dtypeid"] = row.GetValue<string>("dtypeid");
                    temp["dfullname"] = row.GetValue<string>("dfullname");
                    temp["etypeid"] = row.GetValue<string>("etypeid");
                    temp["efullname"] = row.GetValue<string>("efullname");
                    (sender as DataGrid).ModifySelectedRowData(temp);
                }
            }
        }

        #endregion


        #region ================================= 点击标头上面按钮 =================================

        /// <summary>
        /// 显示表头法定信息 触发按钮的点击事件
        /// </summary>
        public void doXxxx(object sender, System.EventArgs e)
        {
            // This wrapper and those below act only when their target button is both visible and
            // enabled, so calling them has no effect while the button is hidden or disabled.
            if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
            {
                doShowHeadDetail(sender, e);
            }
        }

        /// <summary>
        /// 改单 触发按钮的点击事件
        /// </summary>
        public void doModiBill1(object sender, EventArgs e)
        {
            if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
                doModiBill(sender, e);
        }

        /// <summary>
        /// 红冲 触发按钮的点击事件
        /// </summary>
        public void doRedWord1(object sender, EventArgs e)
        {
            if (Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
                doRedWord(sender, e);
        }

        /// <summary>
        /// 移动打印 触发按钮的点击事件
        /// </summary>
        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            if (Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled)
                dobtnPrintRecord(sender, e);
        }

        /// <summary>
        /// 日志 触发按钮的点击事件
        /// </summary>
        public void dobtnBillLog1(object sender, EventArgs e)
        {
            // The base log handler is called explicitly, behind the same visible-and-enabled
            // guard.
            if (Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
                base.dobtnBillLog(sender, e);
        }

        #region ================================= 上传附件 =================================

        /// <summary>
        /// 弹出附件上传界面
        /// </summary>
        public void DoUpFile(object sender, System.EventArgs e)
        {
            if (Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled)
            {
                IHashObject uppms = new HashObject();
                // The dialog receives the same read-only string that _refreshUI compares to "1".
                uppms["readonly"] = ((EditControl)Form.hdnGridReadOnly).Value.ToString();
                uppms["billtype"] = Form.BillType.Value;
                uppms["billindextype"] = 0;
                uppms["billnumberid"] = Form.BillNumberId.Value;
                uppms["guid"] = Pack.BillGuid;

                // Each call creates a new upload action, copies the parameters into its PageParams
                // and shows it modally.
                var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction), new object[0]);
                uppms.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
                // When the dialog's Ok fires, the attachment popup is always cleared, and it is
                // rebuilt only if the upload reports a positive count.
                upAction.Form.Ok += delegate(object s1, System.ComponentModel.CancelEventArgs e1)
                {
                    FloatingControlImplement.ClearInCludeFilePopup(Form);

                    IHashObject retPms = upAction.GetUpData;
                    // A missing count defaults to 0, in which case doFormChange is not raised and
                    // no popup is recreated.
                    if (retPms.GetValue<int>("count", 0) > 0)
                    {
                        doFormChange(Form, null);
                        FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Jine);
                    }
                };
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// 验证前将表体合计金额写入表头
        /// </summary>
        public void doVaildata(object sender, System.EventArgs e)
        {
            // A null column summary becomes 0, so an empty grid writes 0 into ntotalinmoney before
            // base validation runs.
            Form.ntotalinmoney.Value = Form.Grid.FindColumn("ntotal").SummaryValue ?? 0;
            base.doVaildata(sender, e);
        }

        #endregion


        #region ================================= 单据绑定 =================================

        /// <summary>
        /// 单据查询绑定或点击草稿简表双击或者草稿绑定的时候 TypeAction里已经封装了查询绑定的调用逻辑        
        /// </summary>
        /// <param name="billInfo">表头数据</param>
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            // Base binding runs first, then GetMultAtype is called with the billnumberid from the
            // bound header data.
            base.BindDraftBillComplete(billInfo);
            GetMultAtype(billInfo.GetValue<string>("billnumberid"));
        }

        #endregion

        /// <summary>
        /// Imports detail rows after checking the header: it clears earlier import data for the
        /// user and sends a configuration built from the template name and keys. It then fetches
        /// the imported rows and appends each one, recalculated, after the grid's existing rows.
        /// </summary>
        public void doImport(object sender, System.EventArgs e)
        {
            // The import is gated on BillAssistant being visible, not on btnImport.
            if (!Form.BillAssistant.IsVisible)
            {
                return;
            }
            IHashObject formData = Pack.Form.SaveData().Clone();
            // A branch is required only when SysData.IfSType is set, while a missing rate always
            // fails.
            UIUtils.CheckError(string.IsNullOrEmpty(formData.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(formData.GetValue<string>("rate")), "表头汇率不能为空！");
            // The registration key joins the user id, fixed separators, the bill type code and the
            // branch id, and is stored under ConfigKeyData.UserID while the plain user id goes
            // under "UserID".
            string billregguid = UserInfo.UserID + "я" + "158" + "#" + formData.GetValue<string>("stypeid");
            //删除导入数据，以防重复导入
            Service.DeleteImportInfo(UserInfo.UserID, "158");
            IHashObject ht = new HashObject();
            ht.Add(ConfigKeyData.UserID, billregguid);
            ht.Add("UserID", UserInfo.UserID);
            ht.Add("billtype", "158");
            // The branch here is read from the Subsite control, while the key above uses stypeid
            // from the saved form data.
            ht.Add("stypeid", Form.Subsite.Value);
            ht.Add("operator", UserInfo.UserID);
            ImportUtils.SendConfigData("现金费用单模板.xml", ImportUtils.Add(ht));

            IList lt = Service.ShowImportMoneyInfo(ht);
            // When the service returns no rows, the grid is left unchanged.
            if (lt.Count > 0)
            {
                // Imported rows are added after the existing rows rather than replacing them, and
                // the combined list is reassigned as DataSource.
                IList toGrid = this.Form.Grid.SaveData();
                for (int index = 0, length = lt.Count; index < length; index++)
                {
                    HashObject dataB = (HashObject)lt[index];
                    // Each imported row is recalculated before it is added to the grid's list.
                    this.GridCalcRunner.CalcNTotalSPChange(dataB);
                    toGrid.Add(dataB);
                }
                this.Form.Grid.DataSource = toGrid;
                Service.DeleteImportInfo(UserInfo.UserID, "11");
            }

        }

    }
}
