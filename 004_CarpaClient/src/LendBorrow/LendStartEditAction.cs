/*
 * Edit page for an opening lend/borrow record of one product, business unit and warehouse, with
 * borrowed-in and lent-out quantities. Initialize copies the ids and mode from page parameters and
 * takes a snapshot of the form data once the form has loaded. doOk validates the entries and saves
 * through the service unless the warehouse is reported as already opened. When the floatnum
 * setting is on, CalcNqty and SetNqty derive float quantities from a per-product rate, and
 * SetSerial opens a serial-number dialog with the snapshot and sets a quantity to the number of
 * serials picked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Service;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using System.Linq;
using System.Windows;
using CarpaClient.Utils;
using CarpaServer.LendBorrow.Proxy;
namespace CarpaClient.LendBorrow
{
    public class LendStartEditAction : PageAction<LendStartEditForm, LendStartEditServiceProxy>
    {
        /// <summary>
        /// Set in the Loaded handler; SetSerial does nothing while it is still null.
        /// </summary>
        IHashObject oldData;
        public override void Initialize()
        {
            base.Initialize();

            Form.Loaded +=(sender,e)=>
            {
                oldData = Form.DataSource.Clone();
            };
            Form.srcPtypeid.Value = PageParams["ptypeid"].ToString();
            Form.srcBtypeid.Value = PageParams["btypeid"].ToString();
            Form.srcKtypeid.Value = PageParams["ktypeid"].ToString();
            Form.mode.Value = PageParams["mode"].ToString();
        }
        public void doOk(object sender, EventArgs e)
        {
            // The form data is read before validation, and the display names are added to it
            // further down.
            IHashObject m_data = Form.SaveData();
            if (Form.btypeid.Text == "")
                UIUtils.CheckError(true, "请选择往来单位！");
            if (Form.ktypeid.Text == "")
                UIUtils.CheckError(true, "请选择仓库！");
            if (Form.ptypeid.Text == "")
                UIUtils.CheckError(true, "请选择借欠商品！");
            // Convert.ToDecimal turns null into 0, so an empty quantity field passes both checks.
            UIUtils.CheckError((Convert.ToDecimal(Form.borrow.Value) < 0), "借进数量不能为负数");
            UIUtils.CheckError((Convert.ToDecimal(Form.lend.Value) < 0), "借出数量不能为负数");
            // Example: borrow 0 with borrownqty 2 is rejected; borrow 0 with borrownqty 0 passes.
            if (Convert.ToBoolean(ServerContext["floatnum"]))
            {
                UIUtils.CheckError(Convert.ToDecimal(Form.borrow.Value) == 0 && Convert.ToDecimal(Form.borrownqty.Value) > 0, "借进数量为零但借进浮动数量不为零");
                UIUtils.CheckError(Convert.ToDecimal(Form.lend.Value) == 0 && Convert.ToDecimal(Form.lendnqty.Value) > 0, "借出数量为零但借出浮动数量不为零");
            }
            m_data["pfullname"] = Form.ptypeid.Text;
            m_data["bfullname"] = Form.btypeid.Text;
            m_data["kfullname"] = Form.ktypeid.Text;
            // LendStartSave is called only when GetIniKflag returns false for the chosen
            // warehouse; otherwise the alert text depends on whether branches are in use.
            if (!Service.GetIniKflag(m_data.GetValue<string>("ktypeid")))
                Service.LendStartSave(m_data, result =>
                 {
                     // A result code "re" of 0 shows the message with Form.DoOk as its callback;
                     // any other code shows the message as an alert.
                     if (result.GetValue<int>("re") == 0)
                         Galbenia.Windows.Common.MessageBox.Show(result["msg"].ToString(), () => { Form.DoOk(); });
                     else
                         UIUtils.CheckAlert(true, result["msg"].ToString());
                 });
            else
            {
                string str = SysData.IfSType ? "该分支机构已经开账!" : "该系统已经开账！";
                UIUtils.CheckAlert(true, str);
            }
        }
        public void CalcNqty(object sender, EventArgs e)
        {
            if (Convert.ToBoolean(ServerContext["floatnum"]))
            {
                // The quantity is read before the asynchronous rate call, and the rate is looked
                // up by the ptypeid page parameter rather than the current product field.
                decimal d = Convert.ToDecimal((sender as Galbenia.Windows.Controls.NumberEdit).Value);
                Service.NqtyRate(PageParams["ptypeid"].ToString(), v =>
                 {
                     // A sender bound to "borrow" fills borrownqty, any other fills lendnqty; for
                     // example 5 times a rate of 12 gives 60, passed through ToQty.
                     if ((sender as Galbenia.Windows.Controls.NumberEdit).DataField == "borrow")
                         Form.borrownqty.Value = (d * v).ToQty();
                     else
                         Form.lendnqty.Value = (d * v).ToQty();
                 });
            }
        }
        internal void SetSerial(object sender, EventArgs e)
        {
            
            if (oldData != null)
            {
                string btnName = (sender as Galbenia.Windows.Controls.Button).Name;
                PageAction action = ObjectFactory.Create<PageAction>(typeof(LendSerialStartAction), new object[0]);
                // The key is cleared on the snapshot itself, so later calls see it empty too.
                oldData["querySerial"] = "";
                oldData.CopyTo(action.PageParams);
                // The dialog takes its product id from the snapshot's typeid value.
                action.PageParams["ptypeid"] = oldData["typeid"];
                // ifborrow is 1 for BorrowSerialBtn and 0 for any other button.
                action.PageParams["ifborrow"] = (btnName == "BorrowSerialBtn" ? 1 : 0);
                action.ExecuteModal();
                // Each call builds a new dialog action, so this Closed handler is attached once
                // per dialog.
                action.Form.Closed += (sender1, e1) =>
                {
                    IHashObject result = action.Form.SaveData();
                    IList serialdetail = result.GetValue<IList>("serialdetail", null);
                    // Closing the dialog with no serials picked leaves both quantities unchanged.
                    if (serialdetail == null || serialdetail.Count == 0) return;
                    decimal jKQty = new decimal(0); //原有的借进数量
                    decimal jJQty = new decimal(0);
                    if (Form.borrow.Value != null)//原有的借进数量
                        jKQty = decimal.Parse(Form.borrow.Value.ToString());
                    if (Form.lend.Value != null)//原有的借出数量
                        jJQty = decimal.Parse(Form.lend.Value.ToString());
                    if (btnName == "BorrowSerialBtn")
                    {
                        // The quantity is replaced, not added to: picking 3 serials sets borrow to
                        // 3 whatever it held before.
                        Form.borrow.Value = serialdetail.Count.ToString();
                        SetNqty(serialdetail.Count , btnName);
                    }
                    else
                    {
                        Form.lend.Value = serialdetail.Count.ToString();
                        SetNqty(serialdetail.Count, btnName);
                    }
                };
            }
        }
        public void SetNqty(decimal Qty, string btnName)
        {
            // Same derivation as CalcNqty, but with the quantity and target chosen by the caller:
            // BorrowSerialBtn fills borrownqty, anything else lendnqty.
            if (Convert.ToBoolean(ServerContext["floatnum"]))
            {
                Service.NqtyRate(PageParams["ptypeid"].ToString(), v =>
                {
                    if (btnName.Equals("BorrowSerialBtn"))
                        Form.borrownqty.Value = (Qty * v).ToQty();
                    else
                        Form.lendnqty.Value = (Qty * v).ToQty();
                });
            }
        }

        public LendStartEditAction(LendStartEditForm form) : base(form) { }
        public LendStartEditAction() { }
        protected override LendStartEditForm CreateForm()
        {
            return GamlReader.LoadForm<LendStartEditForm>("LendBorrow/LendStartEdit.gaml");
        }
    }
}
