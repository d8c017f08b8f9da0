/*
 * Drives the depreciation bill form and locks or unlocks the branch (Subsite) selector as rows are
 * added, a draft is bound, or a saved bill is loaded. On start it may fill the grid from detail
 * rows passed in PageParams. Edit rules tie depreciation and worktime to the row's
 * depreciationmean, and for mode 5 a change to either field recomputes the other. DoWithdrawing
 * loads the current period's planned depreciation for the chosen branch and department, capped at
 * 500 rows. Saving runs CheckHeader and then CheckDetail, each stopping at the first failing field
 * and moving focus to it.
 */
using Carpa.Collections;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;
using Carpa.Net;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CarpaClient.Vch{

	/// <summary>
	/// 折旧类单据Action基类
	/// </summary>
	public class DepBillAction : MoneyBillAction<DepBillForm, DepBillServiceProxy>  {

		#region 初始化界面

		public override void Initialize() {
			base.Initialize();
			// The asset code and asset name selector columns share AfterAssetCardSelector, which
			// locks branch, currency and exchange rate once an asset card is picked.
			doImport();
            ((this.Form.Grid.FindColumn("usercode") as XWSelectorColumn).Selector as AssetCardSelectorColumnSelector).afterselected = new AssetCardSelectorColumnSelector.AfterSelected(AfterAssetCardSelector);
            ((this.Form.Grid.FindColumn("fullname") as XWSelectorColumn).Selector as AssetCardSelectorColumnSelector).afterselected = new AssetCardSelectorColumnSelector.AfterSelected(AfterAssetCardSelector);
		}

		/// <summary>
		/// 通过数据刷新窗体里的界面。在界面加载后才调用，在读入新最后，引用旧时进行界面刷新。
		/// </summary>
		public override void _refreshUI() {
			DepBillForm form = Form;
			string readOnly = form.hdnGridReadOnly.Value.ToString();
			// Only the string "1" in hdnGridReadOnly makes the form read-only; any other value
			// leaves editing on.
			bool isEnableEdit = readOnly != "1";

			BatchEnabled(new IControl[] {
				form.BillDate,
				form.BillCode,
				form.Employee,
				form.Subsite,
                form.Department,
                form.Explain,
                form.Comment,
				form.ShowHeadDetail,
				form.UserCodeOrFullName,
				form.QueryFilter,
				form.QueryPtype,
				form.Atype,
				form.TotalInmoney,
				form.btnSendMessage,
				form.LoadAuditBill,
				form.LoadDraft,
				form.VaildataDraft,
				form.VaildataSave,
                form.withdrawing
			}, isEnableEdit);
			form.Grid.IsReadOnly = ! isEnableEdit;

            // The close button and the audit item work the other way: they are enabled or visible
            // only in read-only mode.
            form.btnClose.IsEnabled  = !isEnableEdit;
            form.auditBill.IsVisible = !isEnableEdit;
		}

		/// <summary>
		/// 每次New或Load时刷新窗体。
		/// </summary>
		public override void _doRefresh() {
			// Each New or Load unlocks the branch; the handlers below lock it again when rows, a
			// draft or a saved bill are present.
			Form.Subsite.IsEnabled = true;
			Form.Subsite.IsReadOnly = false;
		}
		#endregion

		#region 各单据用的事件处理
        public override void SetCurrencyIsEnable() {
            Form.Currency.IsReadOnly = true;
            Form.Currency.IsEnabled = false;
        }
        protected override void BindDraftBillComplete(IHashObject billInfo) {
            base.BindDraftBillComplete(billInfo);
            // After a draft has been bound, the branch can no longer be changed.
            this.Pack.Subsite.IsEnabled = false;
        }
        private void AfterAssetCardSelector(ref System.Collections.IList resultlist)
        {
            this.Form.Subsite.IsEnabled = false;
            this.Form.Currency.IsEnabled = false;
            this.Form.ExchangeRate.IsEnabled = false;
        }
        public void doGridDataChange(object sender, EventArgs e) {
            this.doDataChange(sender, e);            
            // The branch stays editable only while no row has a typeid, and a null row counts as
            // empty. For example, one row with a typeid disables it.
            int length = (sender as XWGrid).RecordCount;
            bool test = true;
            for (int i = 0; i < length; i++)
            {
                IHashObject data = (sender as XWGrid).GetRowData(i);
                if (data == null)
                {
                    data = new HashObject();
                }

                if (!string.IsNullOrEmpty(data.GetValue<string>("typeid")))
                {
                    test = false;
                    break;
                }
            }
            this.Form.Subsite.IsEnabled = test;
        }
        public void DoUpFile(object sender, EventArgs e) {
            // Returns without doing anything unless the upload button is visible and enabled and
            // the bill assistant is visible.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible) return;
            IHashObject data = new HashObject();
            data["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            data["billtype"] = Form.BillType.Value;
            data["billindextype"] = 0;
            data["billnumberid"] = Form.BillNumberId.Value;
            data["guid"] = Pack.BillGuid;
            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            data.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // The Ok handler is attached after the ExecuteModal call. On Ok it clears the
            // attachment popup, and when count is above 0 it marks the form changed and rebuilds
            // the popup in Draft state.
            upAction.Form.Ok += delegate(object s1, System.ComponentModel.CancelEventArgs e1) {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject upData = upAction.GetUpData;
                if (upData.GetValue<int>("count", 0) > 0) {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Draft);
                }
            };
        }

        public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            string atvColumnName = e.Column.DataField;
            // An empty row can only be started from the usercode or fullname column.
            if (atvColumnName != "usercode" && atvColumnName != "fullname" && e.RowData == null) e.Cancel = true;
            if ((atvColumnName == "depreciation") && (e.RowData != null))
            {
                // Depreciation is locked for modes 2, 3 and 4; a missing mode defaults to 8 here,
                // so the field stays editable.
                int i = ((HashObject)e.RowData).GetValue<int>("depreciationmean", 8);
                if (i == 2 || i == 3 || i == 4) e.Cancel = true;
            }
            else if ((atvColumnName == "worktime") && (e.RowData != null))
            {
                // Worktime is editable only in mode 5; a missing mode defaults to 1 here, so the
                // field is locked.
                if (((HashObject)e.RowData).GetValue<int>("depreciationmean", 1) != 5) e.Cancel = true;
            }
        }

        public void DoWithdrawing(object sender, EventArgs e) {
            UIUtils.CheckError(this.Form.Subsite.Text == "", "请选择分支机构");
            this.Service.GetFperiodPlanDeprecition((this.Form.Subsite.Value).ToString(), (this.Form.Department.Value).ToString(), delegate(IList result) {
                if (result == null || result.Count == 0)
                    UIUtils.CheckAlert(true, "无计提当期折旧数据");
                else
                {
                    // Rows are removed from the end, so of 503 rows the indices 502, 501 and 500
                    // go and the first 500 are kept.
                    if (result.Count > 500)
                    {
                        UIUtils.CheckAlert(true, "当期折旧数据超过500条，只计提500条，如需计提全部，请再次点击计提按钮");
                        for (int i = result.Count; i > 500; i--)
                        {
                            result.RemoveAt(i - 1);
                        }
                    }
                    Form.Grid.Refresh(result);
                    Form.Subsite.IsEnabled = false;
                }
            });
        }

        #region 转入,目前只有计提当期折旧需要使用
        public void doImport() {
            // The import runs only when PageParams carries a detail list.
            IList detail = PageParams.GetValue<IList>("detail", null);
            string stypeid = PageParams.GetValue<string>("stypeid", null);
            string sfullname = PageParams.GetValue<string>("sfullname", null);
            if (detail != null) {
                Form.Subsite.Value = stypeid;
                Form.Subsite.Text = sfullname;
                Form.DataController.SetValue(Form.Subsite.DataField, stypeid);
                Form.DataController.SetValue(Form.Subsite.DisplayField, sfullname);
                Form.Grid.Refresh(detail);
                // IsTriggerOtherFunction is true only for the duration of the doStypeChange call.
                Pack.IsTriggerOtherFunction = true;
                doStypeChange(Pack.Subsite, new EventArgs());
                Pack.IsTriggerOtherFunction = false;
            }
        }
        #endregion
        #region 保存相关
        /// <summary>
        /// 检查数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override bool doSaveCheck(Bill data) {

            // The && means CheckDetail runs only after CheckHeader has confirmed that details is
            // non-null and non-empty, which it needs because it reads details.Count.
            return CheckHeader(data) && CheckDetail(data);
        }

        /// <summary>
        /// 检查表头录入
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckHeader(Bill data) {
            // The checks run in order; the first failing one returns the result of CheckControl
            // for its control.
            if (UIUtils.CheckAlert(Form.BillCode != null && string.IsNullOrEmpty(data.billcode), "单据编号不能为空！")) {
                return CursorControl.CheckControl(Form.BillCode);
            } else if (UIUtils.CheckAlert(Form.BillDate != null && data.billdate == DateTime.MinValue, "单据日期不能为空！")) {
                return CursorControl.CheckControl(Form.BillDate);
            } else if (UIUtils.CheckAlert(Form.Employee != null && string.IsNullOrEmpty(data.etypeid), "经手人不能为空！")) {
                return CursorControl.CheckControl(Form.Employee);
            } else if (UIUtils.CheckAlert(Form.Subsite != null && string.IsNullOrEmpty(data.stypeid), "分支机构不能为空！")) {
                return CursorControl.CheckControl(Form.Subsite);
            } else if (UIUtils.CheckAlert(Form.Department != null && Pack.UserConfigHash.GetValue<string>("billneeddepartment") == "1" && string.IsNullOrEmpty(data.dtypeid), "部门不能为空！")) {
                return CursorControl.CheckControl(Form.Department);
            } else if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "没有填写单据明细！")) {
                // With no details, focus goes to row 0, in the column named by GridIsEmpty when it
                // names one.
                Form.Grid.Focus();
                Form.Grid.SelectedRowIndex = 0;
                string columnName = CursorControl.GridIsEmpty(Pack);
                if(!string.IsNullOrEmpty(columnName)){
                    Form.Grid.FocusSelectedRowColumn(columnName);
                }
                return false;
            } else {
                return true;
            }
        }

        /// <summary>
        /// 检查明细录入
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckDetail(Bill data) {
            int length = data.details.Count;
            // Messages count rows from 1, while focus uses the row's own __rowIndex.
            for (int i = 0; i < length; i++) {
                string errorMessage = string.Format("第{0}行明细没有填写", i + 1);
                BillDetail detail = data.details[i];

                if (UIUtils.CheckAlert(string.IsNullOrEmpty(detail.usercode),
                    errorMessage + "资产编号！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.UserCode, detail.__rowIndex);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(detail.fullname),
                    errorMessage + "资产名称！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, detail.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.depreciation),
                    errorMessage + "本期折旧额！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Total, detail.__rowIndex);
                // A depreciation equal to the net value is accepted; only a larger one is
                // rejected.
                if (UIUtils.CheckAlert((detail.depreciation > detail.netvalue),
                    string.Format("第{0}行明细折旧额大于净值！",i+1))) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Total, detail.__rowIndex);
            }
            return true;
        }
        #endregion

        public void doFormLoad(object sender, EventArgs e) {
            // A missing BillNumberId becomes "-1", so only a bill with a positive id, that is a
            // saved one, locks the branch.
            if (Convert.ToDecimal((Form.BillNumberId.Value ?? "-1").ToString()) > 0) {
                this.Form.Subsite.IsEnabled = false;
            }
        }
       
        internal void DoDepreciationChange(object sender, ColumnChangeEventArgs e) {
            IHashObject selectRow = Form.Grid.SelectedRowData;
            if (selectRow != null) {
                // Mode 5 with a positive depreciation derives the worktime; other modes or a
                // non-positive depreciation clear it.
                if ( selectRow.GetValue<int>("depreciationmean", 1) == 5 && selectRow.GetValue<decimal>("depreciation") > 0) {
                    try {
                        // Example: net value 1000, salvage 0, expectwork 100, finishwork 0 give 10
                        // per unit, so a depreciation of 50 gives a worktime of 5. A zero divisor
                        // throws, and the catch sets 0.
                        selectRow["worktime"] = (selectRow.GetValue<decimal>("depreciation") / ((selectRow.GetValue<decimal>("netvalue") - selectRow.GetValue<decimal>("netsalvage")) / (selectRow.GetValue<decimal>("expectwork") - selectRow.GetValue<decimal>("finishwork")))).ToTotal();
                        
                    } catch {
                        selectRow["worktime"] = 0;
                    }finally{
                        // The finally block writes the row back to the grid whether or not the
                        // calculation threw.
                        Form.Grid.ModifyRowData(Form.Grid.SelectedRowIndex, selectRow, true);
                    }
                } else {
                    selectRow["worktime"] = null;
                    Form.Grid.ModifyRowData(Form.Grid.SelectedRowIndex, selectRow, true);
                }
            }
        }

        internal void DoWorktimeChange(object sender, ColumnChangeEventArgs e) {
            IHashObject selectRow = Form.Grid.SelectedRowData;
            if (selectRow != null) {
                // Only mode 5 recomputes depreciation; in other modes a worktime change leaves it
                // as it was.
                if (selectRow.GetValue<int>("depreciationmean", 1) == 5) {
                    // The reverse of the hour calculation: with a rate of 10 per hour, 5 hours
                    // give 50. A zero hour span gives 0, as the hour calculation does.
                    decimal workSpan = selectRow.GetValue<decimal>("expectwork") - selectRow.GetValue<decimal>("finishwork");
                    selectRow["depreciation"] = workSpan == 0 ? 0m : (selectRow.GetValue<decimal>("netvalue") - selectRow.GetValue<decimal>("netsalvage")) / workSpan * selectRow.GetValue<decimal>("worktime");
                    Form.Grid.ModifyRowData(Form.Grid.SelectedRowIndex, selectRow, true);
                }
            }
        }
        #endregion
        protected override void InitlizeDataGrid(DataGrid[] dataGrids) {
            // The passed array is ignored; only Form.Grid is initialised.
            base.InitlizeDataGrid(new DataGrid[] { this.Form.Grid });
            XWSelectorColumn[] colSelec = GetXWSelector(this.Form.Grid);
            if (colSelec == null)
            {

            }
            else
            {
                foreach (var item in colSelec)
                {
                    AssetCardSelectorColumnSelector info = (item as XWSelectorColumn).Selector as AssetCardSelectorColumnSelector;
                    if (info != null)
                    {
                        // Each asset-card selector receives the Pack; selector columns of other
                        // types are skipped.
                        info.Pack = this.Pack;
                    }
                }
            }       
        }
		public DepBillAction(DepBillForm form) : base(form) {
		}
		public DepBillAction() : base() {
		}

		protected override DepBillForm CreateForm(){
			// The form layout comes from the Vch/DepBill.gaml resource.
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<DepBillForm>("Vch/DepBill.gaml");
		}
	}
}
