/*
 * Drives the promotional price edit form: lookup fields resolve typed text through the service,
 * the product lookup fills the unit list, and confirm checks and submits everything. Entering a
 * product calls getunits, which rebuilds unittypeid from the service. Changing the selected unit
 * stores its name and id in PageParams, and Initialize copies a stored unit name back into the
 * field. doConfirm swaps blank customer, warehouse and employee ids for fixed codes, checks price,
 * dates and unit, then saves asynchronously. It then either clears the form for another entry
 * (mode "a") or calls DoOk.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceProtect.Proxy;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using CarpaClient.Utils;


namespace CarpaClient.PriceProtect {
    /// <summary> 
    /// 商保促销编辑 
    /// </summary> 
    public class RemotePriceEditAction : PageAction<RemotePriceEditForm, RemotePriceEditServiceProxy> {

        public override void Initialize() {
            base.Initialize();
            // A unit name left in PageParams by onUnitsChange is shown again when the form
            // initializes; an empty or missing name leaves the field as loaded.
            if(this.PageParams.GetValue<string>("unitname", "") != "")
                this.Form.unittypeid.Text = this.PageParams.GetValue<string>("unitname", "");
        }

        public void doConfirm(object sender, EventArgs e) {
            #region 校验
            string strbtypeFullName = "";
            string strktypeFullName = "";
            string stretypeFullName = "";
            // A blank lookup is sent as a fixed code rather than an empty string; for btype the
            // code depends on intBtypeall, e.g. intBtypeall "0" gives "00001" and any other value
            // gives "00000".
            if (this.Form.btypeFullName.Value.ToString() == "") {
                if (this.Form.intBtypeall.Value.ToString() == "0")
                    strbtypeFullName = "00001";
                else
                    strbtypeFullName = "00000";
            }
            else {
                strbtypeFullName = this.Form.btypeFullName.Value.ToString();
            }
            if (this.Form.ktypeFullName.Value.ToString() == "") {
                strktypeFullName = "00000";
            }
            else {
                strktypeFullName = this.Form.ktypeFullName.Value.ToString();
            }
            if (this.Form.etypeFullName.Value.ToString() == "") {
                stretypeFullName = "00000";
            }
            else {
                stretypeFullName = this.Form.etypeFullName.Value.ToString();
            }

            // The || short-circuits, so a null price never reaches Convert.ToDecimal; a price of 0
            // or -5 is rejected, while 0.01 passes.
            if (this.Form.price.Value == null || Convert.ToDecimal(this.Form.price.Value) <= 0)
                UIUtils.CheckError(true, "促销价格必须为大于0的数字！");
            if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value))
                UIUtils.CheckError(true, "截止日期必须在开始日期之后！");
            // The unit needs both a selected value and visible text; either one empty triggers the
            // error.
            if (this.Form.unittypeid.Value.ToString() == "" || this.Form.unittypeid.Text=="")
                UIUtils.CheckError(true, "计量单位不能为空！");
            #endregion
            // SaveData gathers the form fields; the dates are then rewritten as strings through
            // DateUtils, and the resolved ids replace whatever the lookup fields held.
            IHashObject dataset = this.Form.SaveData();
            dataset["startdate"] = DateUtils.DateToStr(dataset["startdate"]);
            dataset["enddate"] = DateUtils.DateToStr(dataset["enddate"]);
            dataset["mode"] = this.Form.mode.Value;
            dataset["btypeid"] = strbtypeFullName;
            dataset["ktypeid"] = strktypeFullName;
            dataset["etypeid"] = stretypeFullName;
            
            this.Service.ShowWaiting(this.Form, "请稍候...");
            // The callback receives the service's result code: -1 means the product already has a
            // promotion with overlapping dates for the same unit, -2 means the save failed, and
            // any other value counts as success.
            this.Service.SaveData(dataset, delegate(int r) {
                if (r == -1)
                    UIUtils.CheckError(true, "同一个商品相同计量单位的促销日期不能有交叉，请确认！");
                else
                    if (r == -2)
                        UIUtils.CheckError(true, "商品的促销日期保存失败，请确认！");
                    else {
                        // In mode "a" the form stays open: once the message is dismissed, product
                        // and price are cleared and focus returns to the product field for the
                        // next entry.
                        if (this.Form.mode.Value.ToString() == "a") {
                            string msg = "数据保存成功！";
                            MessageBox.Show(msg, delegate() {
                                this.Form.ptypeFullName.Value = "";
                                this.Form.price.Value = "";
                                this.Form.ptypeFullName.Focus();
                            });
                        }
                        else {
                            this.Form.DoOk();
                        }
                        
                    }
            });
        }
        /// <summary>
        /// Non-empty text the user has not changed cancels the Enter without searching again.
        /// Otherwise the text is searched as kind "P". A hit with a non-empty typeid sets the id,
        /// the full name and the bound data field, cancels the event and reloads the unit list.
        /// Empty text or no match leaves the event uncancelled.
        /// </summary>
        public void doPTypeEnterPress(object sender, EnterPressEventArgs e) {
            SelectorEdit se = (SelectorEdit)sender;
            if (se.Text != "" && !se.IsTextChanged) {
                e.Cancel = true;
                return;
            }
            string text = se.Text;
            if (text != "") {
                IHashObject item = this.Service.Search(text, "P");
                if (item != null && item["typeid"].ToString() != "") {
                    se.Value = item["typeid"].ToString();
                    se.Text = item["fullname"].ToString();
                    this.Form.DataController.SetValue(se.DataField, item["typeid"]);
                    e.Cancel = true;

                    //得到计量单位
                    this.getunits();
                }
            }
        }
        /// <summary>
        /// Works like doPTypeEnterPress but searches kind "B" and leaves the unit list alone.
        /// </summary>
        public void doBTypeEnterPress(object sender, EnterPressEventArgs e) {
            SelectorEdit se = (SelectorEdit)sender;
            if (se.Text != "" && !se.IsTextChanged) {
                e.Cancel = true;
                return;
            }
            string text = se.Text;
            if (text != "") {
                IHashObject item = this.Service.Search(text, "B");
                if (item != null && item["typeid"].ToString() != "") {
                    se.Value = item["typeid"].ToString();
                    se.Text = item["fullname"].ToString();
                    this.Form.DataController.SetValue(se.DataField, item["typeid"]);
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Same lookup pattern for kind "K".
        /// </summary>
        public void doKTypeEnterPress(object sender, EnterPressEventArgs e) {
            SelectorEdit se = (SelectorEdit)sender;
            if (se.Text != "" && !se.IsTextChanged) {
                e.Cancel = true;
                return;
            }
            string text = se.Text;
            if (text != "") {
                IHashObject item = this.Service.Search(text, "K");
                if (item != null && item["typeid"].ToString() != "") {
                    se.Value = item["typeid"].ToString();
                    se.Text = item["fullname"].ToString();
                    this.Form.DataController.SetValue(se.DataField, item["typeid"]);
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Same lookup pattern for kind "E".
        /// </summary>
        public void doETypeEnterPress(object sender, EnterPressEventArgs e) {
            SelectorEdit se = (SelectorEdit)sender;
            if (se.Text != "" && !se.IsTextChanged) {
                e.Cancel = true;
                return;
            }
            string text = se.Text;
            if (text != "") {
                IHashObject item = this.Service.Search(text, "E");
                if (item != null && item["typeid"].ToString() != "") {
                    se.Value = item["typeid"].ToString();
                    se.Text = item["fullname"].ToString();
                    this.Form.DataController.SetValue(se.DataField, item["typeid"]);
                    e.Cancel = true;
                }
            }
        }

        public void doCanel(object sender, EventArgs e) {
            this.Form.DoOk();
        }

        /// <summary>
        /// Resolves the selected unit name to its id through the service and keeps both in
        /// PageParams; Initialize reads the stored name back.
        /// </summary>
        internal void onUnitsChange(object sender, EventArgs e) {
            IHashObject units = this.Service.GetUnitIdByfullname(this.Form.unittypeid.SelectedText.ToString());
            this.PageParams["unitname"] = this.Form.unittypeid.SelectedText.ToString();
            this.PageParams["unitsid"] = units["unitsid"];

        }
        internal void getUnitsName(object sender, SelectorSelectedEventArgs e) {
            this.getunits();
        }
        /// <summary>
        /// Rebuilds the unit list for the product held in ptypeFullName. The service returns
        /// comma-separated value=text pairs, so "1=box,2=piece" yields items box (value 1) and
        /// piece (value 2), and the first item is then selected. A null or empty answer leaves the
        /// list empty with nothing selected.
        /// </summary>
        public void getunits() {
            ListItem li = new ListItem();
            this.Form.unittypeid.Items.Clear();
            this.Form.unittypeid.SelectedText = "";
            this.Form.unittypeid.SelectedIndex = -1;
            string unitsname = this.Service.getUnitsName(this.Form.ptypeFullName.Value.ToString());
            if (!string.IsNullOrEmpty(unitsname)) {
                string[] arrays = unitsname.Split(',');
                for (int i = 0; i < arrays.Length; i++) {
                    li.Value = arrays[i].Split('=')[0].ToString();
                    li.Text = arrays[i].Split('=')[1].ToString();
                    this.Form.unittypeid.Items.Add(new ListItem());
                    this.Form.unittypeid.Items[i].Text = li.Text;
                    this.Form.unittypeid.Items[i].Value = li.Value;
                }
                this.Form.unittypeid.SelectedIndex = 0;
            }

        }

        #region 构造函数

        public RemotePriceEditAction(RemotePriceEditForm form)
            : base(form) {
        }

        public RemotePriceEditAction()
            : base() {
        }

        #endregion
        #region CreateForm
        /// <summary>
        /// The form layout is read from the GAML file at this path.
        /// </summary>
        protected override RemotePriceEditForm CreateForm() {
            return GamlReader.LoadForm<RemotePriceEditForm>("PriceProtect/RemotePriceEdit.gaml");
        }
        #endregion
    }
}
