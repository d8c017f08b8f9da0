/*
 * Selects an stype entry for an edit and defaults it to the current user's entry when the bound
 * value is empty. After data binding, an empty value is either cleared on a scheme panel or taken
 * from UserInfo. The button opens a multi-linear info page, Enter queries the service directly
 * with the typed text, and a pick from the page is written through SetSelectorEdit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient;

namespace CarpaClient.Common{
    public class MultipleChoiceLinearSType : BaseTypeSelector{
        private Galbenia.Windows.Controls.DataGrid hkr;
        private   string pageUrl {
            get {
                return "~/Common/StypeMultiLinearInfo.gaml";
            }
        }

        public Galbenia.Windows.Controls.DataGrid Grid {
            get => hkr;
            set => hkr = value;
        }

        /// <summary>
        /// Each selector instance creates its own service proxy, which only the Enter lookup uses.
        /// </summary>
        CarpaServer.Common.Proxy.ReportTypeSeletorServiceProxy Service = new CarpaServer.Common.Proxy.ReportTypeSeletorServiceProxy();
        public MultipleChoiceLinearSType(){
        }
        protected override void DoAfterDataBind() {
            base.DoAfterDataBind();
            // Only an empty bound value is touched, so a value already loaded is kept.
            if ((string.IsNullOrEmpty((string)this.OwningEdit.Form.DataController.GetValue(this.OwningEdit.DataField)))) {
                // Tag is compared by value with the "scheme" literal, so any string instance
                // holding "scheme" will match.
                if (OwningEdit.Form.FindControl<VPanel>("schemePanel")!=null && object.Equals(OwningEdit.Form.FindControl<VPanel>("schemePanel").Tag, "scheme")) {
                    // On a scheme panel the field stays blank instead of taking the user's
                    // default.
                    this.OwningEdit.Form.DataController.SetValue(this.OwningEdit.DataField, "");
                    this.OwningEdit.Form.DataController.SetValue(this.OwningEdit.DisplayField, "");
                    this.OwningEdit.Value = "";
                }else {
                    // Otherwise the current user's StypeID and SFullName fill both fields and the
                    // edit's value.
                    this.OwningEdit.Form.DataController.SetValue(this.OwningEdit.DataField, UserInfo.StypeID);
                    this.OwningEdit.Form.DataController.SetValue(this.OwningEdit.DisplayField, UserInfo.SFullName);
                    this.OwningEdit.Value = UserInfo.StypeID;
                }
            }
        }
        protected override void Initialize() {
            base.Initialize();
        }

        protected override void DoButtonClick() {
            Galbenia.Windows.Controls.XWSelectorEdit self = this.OwningEdit;
            string filterValue = string.Empty;
            if (self.IsEnterPressed && self.IsTextChanged) filterValue = self.Text; else filterValue = "";
            Carpa.Collections.IHashObject hashForm =self.Form.SaveData(true, false);
            // The Tag text is passed as isverify, with "0" when Tag is null.
            self.SelectorPageParams["isverify"] = self.Tag != null ? self.Tag.ToString() : "0";
            self.SelectorPageParams["filter"] = filterValue;
            self.SelectorPage = this.pageUrl;
        }

        
        protected override void DoEnterPress(EnterPressEventArgs e) {
            Galbenia.Windows.Controls.XWSelectorEdit self = this.OwningEdit;
            Carpa.Collections.IHashObject parmeter = new Carpa.Collections.HashObject();
            parmeter["operatorid"] = UserInfo.UserID;
            parmeter["filter"] = self.Text;
            parmeter["isverify"] = 1;
            // Empty text skips the service call and counts as no match.
            Carpa.Collections.IHashObject hashResult = string.IsNullOrEmpty(self.Text) ? null : this.Service.GetQueryIsVerifyStypeData(parmeter);
            if (hashResult != null) {
                // Only the display field is written to the data controller here; the id goes to
                // the edit's Value and the fullname to its Text.
                this.OwningEdit.Form.DataController.SetValue(self.DisplayField, hashResult["fullname"].ToString());
                self.Value = hashResult["typeid"].ToString();
                self.Text = hashResult["fullname"].ToString();
                // Cancel true marks Enter as handled after a match; with no match, Cancel false
                // leaves Enter to the default handling.
                e.Cancel = true;
            }
            else e.Cancel =false;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e) {
            StypeMultiLinearInfoAction acf = e.Form.Action as StypeMultiLinearInfoAction;
            // The page action's ReturnData supplies the typeid and fullname passed to
            // SetSelectorEdit.
            SetSelectorEdit(OwningEdit, acf.ReturnData["typeid"], acf.ReturnData["fullname"].ToString());
            return null;
        }
    }
}
