/*
 * Maintains a grid of bank outstanding items for the initialization period. Initialize sets the
 * export and print rights. It enables the edit, save and delete buttons from the permissions, the
 * isinit stage, the server's iffinish flag and the account activation. doEdit unlocks the grid.
 * The cell handlers mark saved rows as edited, blank dependent fields and clear empty new rows.
 * doSave validates every row and posts the store, type and all rows together. doDelete removes
 * unsaved rows from the grid only and deletes saved rows on the server by indexid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Plug;
using CarpaClient.Service;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Silverlight;
using System.Windows;
using System.Windows.Browser;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Teller
{
    public class Te_AccountTransitAction : ReportBasePager<Te_AccountTransitForm, CarpaServer.Teller.Proxy.Te_AccountTransitServiceProxy>
    {
        /// <summary>
        /// Both change handlers set this field to 1 whenever a row is modified.
        /// </summary>
        private int IsEdit = 0;

        public Te_AccountTransitAction(Te_AccountTransitForm form) : base(form)
        {
        }

        public Te_AccountTransitAction()
            : base()
        {
        }

        protected override Te_AccountTransitForm CreateForm()
        {
            return GamlReader.LoadForm<Te_AccountTransitForm>("Teller/Te_AccountTransit.gaml");
        }

        #region 初始化
        public override void Initialize() 
        {
            base.Initialize();

            // A missing isinit means 0. A missing sorbtype defaults to 1, which makes isManageUsed
            // true.
            int isinit = PageParams.ContainsKey("isinit") ? PageParams.GetValue<int>("isinit") : 0;

            bool isManageUsed = PageParams.GetValue<int>("sorbtype", 1) == 1;

            Form.grid.AllowExport = Limit.LIMIT_TELLER_PENDING_EXPORT;

            Form.Te_AccountTransit.AllowExport = Limit.LIMIT_TELLER_PENDING_EXPORT;

            Form.Te_AccountTransit.AllowPrint = Limit.LIMIT_TELLER_PENDING_PRINT;

            // Edit and save are enabled only with add permission, an activated account, and either
            // isinit 0 or isinit 1 with iffinish false; even then they follow isManageUsed.
            // Example: isinit 1 with iffinish true gives false. ServerContext["iffinish"] is only
            // cast when isinit is 1.
            Form.btnEdit.IsEnabled = Form.btnSave.IsEnabled = !((Limit.LIMIT_TELLER_PENDING_ADD && (isinit == 1 && !(bool)ServerContext["iffinish"] || isinit == 0)) && SysData.IfValidateAccount) ? false : isManageUsed;

            // Delete uses the same stage rule without the account check.
            Form.btnDelete.IsEnabled = !(Limit.LIMIT_TELLER_PENDING_DEL && (isinit == 1 && !(bool)ServerContext["iffinish"] || isinit == 0)) ? false : isManageUsed;
        }
        #endregion

        #region 事件

        internal void doChangeAccountNumber(object sender, ColumnChangeEventArgs e)
        {
            // The "as HashObject" cast turns row data of any other type into null, which ends the
            // handler.
            IHashObject data = e.RowData as HashObject;

            if (data == null)
                return;

            // Rows with an indexid above 0 already exist, so they are flagged isedit to mark a
            // change to a saved record.
            if (data.ContainsKey("indexid") && data.GetValue<int>("indexid") > 0)
                data["isedit"] = 1;

            // Clearing the account number also clears the name, account type and currency fields
            // that depend on it.
            if (data.GetValue<string>("accountnumber") == "")
            {
                data["fullname"] = "";
                data["atypename"] = "";
                data["cid"] = "";
                data["cidid"] = "";

                //添加一条新的未达账

                if ((data.GetValue<string>("summary", "") == "" &&
                   data.GetValue<string>("etypeid", "") == "" &&
                   data.GetValue<string>("fsettleid", "") == "" &&
                   data.GetValue<string>("fsettleno", "") == "" &&
                   data.GetValue<string>("fdebit", "") == "" &&
                   data.GetValue<string>("fcredit", "") == "")&&
                   data.GetValue<string>("createdate", "")==null)
                    data = null;
            }
            else
            {
                // A filled account number stamps the row with the initialization date and copies
                // cid into cidid. doCellBeginEdit then allows the currency to be edited only when
                // cidid is "0".
                data["createdate"] = Form.initDate.Value;
                data["cidid"] = data["cid"];
            }

            this.IsEdit = 1;

            Form.grid.ModifyRowData(e.RowIndex, data, true);
        }

        internal void doEdit(object sender, EventArgs e)
        {
            // An IsUse value of "1" blocks any editing.
            UIUtils.CheckError(Form.IsUse.Value.ToString() == "1", "系统已结束初始化，不允许修改！"); 

            // These three settings unlock the grid so existing rows can be changed and new rows
            // added.
            Form.grid.IsReadOnly = false;

            Form.grid.IsModifyOnly = false;

            Form.grid.AllowAddColumn = true;
        }

        internal void doDelete(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;

            if (data == null)
                return;

            UIUtils.CheckError(Form.IsUse.Value.ToString() == "1", "系统已结束初始化，不允许删除！"); 

            // Rows with ischeck 1 cannot be deleted.
            UIUtils.CheckError(data.GetValue<int>("ischeck") == 1, "所选未达账已勾对，不允许删除!");

            // An indexid of 0 or missing means the row was never saved, so it is only removed from
            // the grid. Other rows are deleted on the server by indexid, and the grid is then
            // refreshed.
            if(data.GetValue<int>("indexid",0)==0)
            {
                MessageBoxConfirm.ConfirmOk("列表数据已发生更改，是否确定删除此未达账项记录?",
                () =>
                {
                    Form.grid.ModifySelectedRowData(null);
                });
            }
            else
            {
                MessageBoxConfirm.ConfirmOk("是否确定删除此未达账项记录?",
                () =>
                {
                    Service.doDeleted(data.GetValue<int>("indexid"), new WebServiceSucceedEventHandler(() =>
                    {
                        (new MessageBoxDelegate()).doMessageBoxRefreshGrid("删除成功！", Form.grid);                        
                    }));
                });
            }
        }

        internal void doSave(object sender, EventArgs e)
        {
            // The rows are read first and then validated one by one; null entries are skipped.
            IList data = Form.grid.SaveData();

            UIUtils.CheckError(!SysData.IfValidateAccount, "您的账套没有被激活，不允许保存，请确认后重试！"); 

            UIUtils.CheckError(Form.IsUse.Value.ToString() == "1", "系统已结束初始化，不允许修改！");

            foreach (IHashObject v in data)
            {
                if (v == null)
                    continue;

                UIUtils.CheckError(v.GetValue<string>("accountnumber", "") == "", "银行账号不能为空!");

                UIUtils.CheckError(v.GetValue<string>("createdate","") == "" || v.GetValue<string>("createdate", "") == null, "业务日期不能为空!");

                // A business date later than the initialization date is rejected; the same day
                // passes, because the check is initDate < createdate.
                UIUtils.CheckError(DateTime.Parse(Form.initDate.Value.ToString()) < v.GetValue<DateTime>("createdate"), "业务日期必须早于启用期间首日!");

                // A cid of "0" counts as no currency.
                UIUtils.CheckError(v.GetValue<string>("cid", "") == "" || v.GetValue<string>("cid", "") == "0" || v.GetValue<string>("cid", "") == null, "币种不能为空!");

                UIUtils.CheckError(v.GetValue<string>("etypeid", "") == "" || v.GetValue<string>("etypeid", "") == null, "经手人不能为空!");

                // Debit and credit are read as ints, so a row is rejected only when both are 0 or
                // missing. Example: fdebit 0 and fcredit 120 pass.
                UIUtils.CheckError(v.GetValue<int>("fdebit", 0) == 0  && v.GetValue<int>("fcredit",0)==0, "借方和贷方不能同时为空!");
            }

            IHashObject save = new HashObject();

            //主要用查询0，1，已达，未达账，0是初始化 1是本期录入
            save["stypeid"] = Form.Stype.Value;

            save["type"] = Form.Type.Value;

            save["data"] = data;

            Service.doSave(save,new WebServiceSucceedEventHandler<bool>(result =>
            {
                if(result)
                {
                    MessageBox.Show("保存成功！");

                    // After a successful save, the pager reloads so the grid shows the rows as
                    // stored.
                    Form.grid.Pager.Refresh();
                }
                else
                    MessageBox.Show("保存失败！");
            }));
        }

        /// <summary>
        /// This follows the same rules as doChangeAccountNumber but writes the result to the
        /// selected row instead of a row index.
        /// </summary>
        internal void doRowEditChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = e.RowData as HashObject;
            if (data == null)
                return;

            //编辑状态

            if (data.ContainsKey("indexid") && data.GetValue<int>("indexid") > 0)
                data["isedit"] = 1;

            //添加一条新的未达账

            if ((data.GetValue<string>("accountnumber", "") == "" &&
               data.GetValue<string>("createdate", "")==null &&
               data.GetValue<string>("summary", "") == "" &&
               data.GetValue<string>("etypeid", "") == "" &&
               data.GetValue<string>("fsettleid", "") == "" &&
               data.GetValue<string>("fsettleno", "") == "" &&
               data.GetValue<string>("fdebit", "") == "" &&
               data.GetValue<string>("fcredit", "") == "") == true)
                data = null;

            this.IsEdit = 1;

            Form.grid.ModifySelectedRowData(data);
        }

        internal void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject data = e.RowData as HashObject;

            // A row with no data yet can only be edited in its accountnumber column, so each new
            // row starts from the account number.
            if (data == null && e.Column.DataField != "accountnumber")
            {
                e.Cancel = true;
            }
            else if (data != null && e.Column.DataField == "cid" && data.GetValue<string>("cidid", "-1") != "0")
            {
                e.Cancel = true;
            }
            else
                e.Cancel = false;
        }

        internal void doFdebitEnterPress(object sender, NumberColumnEnterPressEventArgs e)
        {
            // Enter in the debit column moves to the next row's first edit column only when the
            // value is neither empty nor "0"; otherwise focus stays where it is.
            if (e.Edit.Text != "" && e.Edit.Text != "0")
            {
                Form.grid.FocusNextRowFirstEditColumn();
            }
        }

        #endregion
    }
}
