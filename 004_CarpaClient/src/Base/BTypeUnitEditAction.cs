/*
 * Drives an edit form that saves a record built from the btype, Sname, Scategory and BillType
 * fields, in add mode ("a") or modify mode ("m") as chosen by the optype page parameter.
 * Initialize binds Ctrl+S and, in modify mode, writes the incoming ids into the selector values.
 * doFormLoaded then fills in their display texts, the bill type and the record id. doConfirm
 * collects the form data, adds optype, unitid and id, and passes it to Service.doSave. Its
 * callback shows an alert after an add, or a message box that closes the form after a modify.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base {
    public class BTypeUnitEditAction:ReportBasePager<BTypeUnitEditForm,BTypeUnitEditServiceProxy> {
        public override void Initialize() {
            // Ctrl+S goes to KJJSave, which clicks SaveBtn, so the shortcut takes the same path as
            // clicking the button.
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, KJJSave);

            base.Initialize();

            // Only the id values are set here. The matching display texts are set later in
            // doFormLoaded.
            if (PageParams["optype"] == "m") {
                Form.btype.Value = PageParams["btypeid"];
                Form.Sname.Value = PageParams["ptypeid"];
                Form.Scategory.Value = PageParams["utypeid"];
            }
        }
        /// <summary>
        /// 提供快捷键使用
        /// </summary>
        public void KJJSave() {
            Form.SaveBtn.DoClick();
        }
        internal void doConfirm(object sender, EventArgs e) {
            var data = Form.SaveData(false, true);
            data["optype"] = PageParams.GetValue<string>("optype","");
            // The selected unit reaches the server under both ptypeunitid and unitid.
            data["unitid"] = data["ptypeunitid"];
            // When there is no id page parameter, id is sent as an empty string, so the key is
            // always present in the data.
            if (PageParams.ContainsKey("id")) {
                data["id"] = PageParams["id"];
            } else {
                data["id"] = ""; 
            }
            var sOpType = data.GetValue<string>("optype", "");
            // Any optype other than "a" takes the modify path, including a missing one, which
            // defaults to "".
            if (sOpType == "a") {
                Service.doSave(data, ()=> {
                    new ShowAlertMessage(0, "0", "往来单位和商品记录添加成功").doShowMessageDelegateOkCancel(0, Form, true, false);
                });
            } else {
                Service.doSave(data, () => UpdateSuccess());
            }
           
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            if(PageParams["optype"].ToString() == "m"){
                // billtypeid counts from 1 and SelectedIndex counts from 0, so a billtypeid of "2"
                // selects index 1. A non-numeric value makes int.Parse throw.
                Form.BillType.SelectedIndex = int.Parse(PageParams.GetValue<string>("billtypeid").ToString()) - 1;
                Form.btype.Text = PageParams["bfullname"].ToString();
                Form.Sname.Text = PageParams["pfullname"].ToString();
                Form.Scategory.Text = PageParams["ufullname"].ToString();
                Form.BillID.Value = PageParams["id"];
            }
        }

        public void doUnitSelect(object sender, EventArgs e)
        {
            // CheckError gets the message whenever Sname has no text yet.
            UIUtils.CheckError(Form.Sname.Text == "", "请先选择商品！");
        }

        void UpdateSuccess() {
            // Closing the form is passed as the message box callback, so the close does not happen
            // directly here.
            MessageBox.Show("往来单位和商品记录修改成功！",()=>Form.Close());
        }

        public BTypeUnitEditAction(BTypeUnitEditForm form)
            : base(form) {

        }
        public BTypeUnitEditAction() {

        }

        protected override BTypeUnitEditForm CreateForm() {
            return GamlReader.LoadForm<BTypeUnitEditForm>("Base/BTypeUnitEdit.gaml");
        }
    }
}
