/*
 * Edits the price set of one item in a form loaded from a GAML layout. Initialize decides which
 * panels show, relabels price edits from a caption list in ServerContext, and selects the unit
 * from the unittype value. Changing the unit writes the new unit id into PageParams and asks the
 * service for the prices of that unit, then fills every price edit from the first returned row.
 * Typing into a price edit clears its replacement text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Carpa.Collections;
using Carpa.Silverlight;

using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

using CarpaServer.PriceInfo.Proxy;

namespace CarpaClient.PriceInfo
{
    public class PmPriceInfoModifyAction : PageAction<PmPriceInfoModifyForm, PmPriceInfoModifyServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            Form.stype.IsVisible = SysData.IfSType;
            // The net rule is that stype shows only when SysData.IfSType is true and editprice
            // equals "1"; a missing editprice defaults to "0" and so hides it.
            if (PageParams.GetValue<string>("editprice","0") != "1") Form.stype.IsVisible = false;

            // The recommended-price panel shows exactly when the IfSType flag is off, regardless
            // of editprice.
            Form.RecpricePanel.IsVisible = !SysData.IfSType;

            ReplacePriceText();

            // unittype's Value is used as an index, for example a Value of "2" selects the third
            // item; a non-numeric value makes Convert.ToInt32 throw.
            Form.unittype.SelectedIndex = Convert.ToInt32(Form.unittype.Value);
        }

        public void onUnitsChange(object sender, EventArgs e)
        {
             // The unit id is stored in PageParams so the service call receives it with the other
             // page parameters, and it stays there for later calls.
             PageParams["unitid"] = Form.unittype.Value;
             var prelist = Service.ChangeUnits(PageParams);
             // Only the first row of the result is used, so an empty list throws here.
             var data = (HashObject)prelist[0];
             // A null entry shows "0"; otherwise the value is read as a string with "0" as its
             // default, and the same rule applies to all 21 price edits below.
             Form.edprebuyprice1.Text = data["prebuyprice1"] == null ? "0" : data.GetValue<string>("prebuyprice1","0");
             Form.edprebuyprice2.Text = data["prebuyprice2"] == null ? "0" : data.GetValue<string>("prebuyprice2","0");
             Form.edprebuyprice3.Text = data["prebuyprice3"] == null ? "0" : data.GetValue<string>("prebuyprice3","0");
             Form.edprebuyprice4.Text = data["prebuyprice4"] == null ? "0" : data.GetValue<string>("prebuyprice4","0");
             Form.edprebuyprice5.Text = data["prebuyprice5"] == null ? "0" : data.GetValue<string>("prebuyprice5","0");
             Form.edtopbuyprice.Text = data["topbuyprice"] == null ? "0" : data.GetValue<string>("topbuyprice","0");
             Form.edpresaleprice1.Text = data["presaleprice1"] == null ? "0" : data.GetValue<string>("presaleprice1","0");
             Form.edpresaleprice2.Text = data["presaleprice2"] == null ? "0" : data.GetValue<string>("presaleprice2","0");
             Form.edpresaleprice3.Text = data["presaleprice3"] == null ? "0" : data.GetValue<string>("presaleprice3","0");
             Form.edpresaleprice4.Text = data["presaleprice4"] == null ? "0" : data.GetValue<string>("presaleprice4","0");
             Form.edpresaleprice5.Text = data["presaleprice5"] == null ? "0" : data.GetValue<string>("presaleprice5","0");
             Form.edpresaleprice6.Text = data["presaleprice6"] == null ? "0" : data.GetValue<string>("presaleprice6","0");
             Form.edpresaleprice7.Text = data["presaleprice7"] == null ? "0" : data.GetValue<string>("presaleprice7","0");
             Form.edpresaleprice8.Text = data["presaleprice8"] == null ? "0" : data.GetValue<string>("presaleprice8","0");
             Form.edpresaleprice9.Text = data["presaleprice9"] == null ? "0" : data.GetValue<string>("presaleprice9","0");
             Form.edpresaleprice10.Text = data["presaleprice10"] == null ? "0" : data.GetValue<string>("presaleprice10","0");
             Form.edretailprice.Text = data["retailprice"] == null ? "0" : data.GetValue<string>("retailprice","0");
             Form.edtopsaleprice.Text = data["topsaleprice"] == null ? "0" : data.GetValue<string>("topsaleprice","0");
             Form.edrecprice.Text = data["recprice"] == null ? "0" : data.GetValue<string>("recprice","0");
             Form.edlowsaleprice.Text = data["lowsaleprice"] == null ? "0" : data.GetValue<string>("lowsaleprice","0");
             Form.edreferprice.Text = data["referprice"] == null ? "0" : data.GetValue<string>("referprice","0");
             // Only the exact string "否" hides showrefer, any other value shows it, and a null
             // isdefaultunit makes ToString throw.
             if (data["isdefaultunit"].ToString() == "否") Form.showrefer.IsVisible = false;
             else Form.showrefer.IsVisible = true;
        }

        // 替换价格显示名称
        private void ReplacePriceText()
        {
            // When ReplaceCaption is absent or not an IList, the method returns at once and the
            // captions from the layout stay as they are.
            var caption = ServerContext["ReplaceCaption"] as IList;
            if (null == caption) return;
            for (int i = 0; i < caption.Count;i++)
            {
                var index = caption[i] as IHashObject;
                // The key is read as spelled, FiledName, and lower-cased behind an "ed" prefix, so
                // "PreSalePrice1" becomes "edpresaleprice1", the name of an edit filled in
                // onUnitsChange.
                var fieldName = string.Format("{0}{1}", "ed", index.GetValue<string>("FiledName", "").ToLower());
                var editObject = Form.FindControl<NumberEdit>(fieldName);
                // Entries with no matching NumberEdit or with a blank SetName are skipped.
                if (editObject != null && !string.IsNullOrWhiteSpace(index.GetValue<string>("SetName", "")))
                {
                    // SetName becomes the edit's ReportField and, when the edit sits directly in
                    // an HPanel, that panel's label too.
                    var panelObject = editObject.Parent as HPanel;
                    editObject.ReportField = index.GetValue<string>("SetName", "");
                    if (null != panelObject) panelObject.Label = index.GetValue<string>("SetName", "");
                }
            }
        }

        public void doTextChanged(object sender, EventArgs e)
        {
            var currentEdit = sender as NumberEdit;
            // The handler expects sender to be a NumberEdit, since any other sender leaves
            // currentEdit null and the assignment throws.
            currentEdit.ReplaceText = null;
        }

        public PmPriceInfoModifyAction(PmPriceInfoModifyForm form)
            : base(form)
        {
        }

        public PmPriceInfoModifyAction()
        {
        }

        #region 创建窗体
        protected override PmPriceInfoModifyForm CreateForm()
        {
            return GamlReader.LoadForm<PmPriceInfoModifyForm>("PriceInfo/PmPriceInfoModify.gaml");
        }
        #endregion
    }
}
