/*
 * Lets the user pick serial states through 22 checkboxes named c1 to c22 and returns the choice in
 * three fields. Initialize re-checks the boxes named in the comma list held in hstate, and hides
 * c5 and c10 for the V1 product. doSelAll checks each box whose text is not in an exclusion list
 * for that product. doConfirm gathers the checked boxes and closes the form with DoOk.
 */
using System;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaServer.Serial.Proxy;
using SelneFen.Serial;

namespace CarpaClient.Serial
{
    public class SerialDealSelStateAction : PageAction<SerialDealSelStateForm, SerialDealSelStateServiceProxy>
    {
        public SerialDealSelStateAction() { }
        public SerialDealSelStateAction(SerialDealSelStateForm form) : base(form) { }
        protected override SerialDealSelStateForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SerialDealSelStateForm>("Serial/SerialDealSelState.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            string a = this.Form.hstate.Value.ToString();
            if (!string.IsNullOrEmpty(a))
            {
                string[] h = a.Split(',');
                // At most 22 names are read. A value such as "c2,c7" checks c2 and c7, and a name
                // with no matching checkbox is skipped because GetControl returns null for it.
                for (int i = 0; i < 22; i++)
                {
                    if (i < h.Length)
                    {
                        if (this.Form.GetControl<CheckBox>(h[i]) != null)
                        {
                            this.Form.GetControl<CheckBox>(h[i]).IsChecked = true;
                        }
                    }
                }
            }
            if (AppUtilsClient.produceName == "V1")
            {
                this.Form.c5.IsVisible = false;
                this.Form.c10.IsVisible = false;
            }
        }

        public void doSelAll(object sender, EventArgs e)
        {
            // For products other than V1 and V3, splitting the empty string gives a single empty
            // entry, so only a box with empty text is excluded.
            string[] except = (AppUtilsClient.produceName == "V1") ? "维修出库,维修库存中,已取件,换机出库,送修出库,分支机构调拨出库".Split(',') : (AppUtilsClient.produceName == "V3") ? "分支机构调拨出库".Split(',') : "".Split(',');
            for (int i = 1; i <= 22; i++)
            {
                string s = this.Form.GetControl<CheckBox>("c" + i).Text;
                if (!except.Contains(s))
                {
                    this.Form.GetControl<CheckBox>("c" + i).IsChecked = true;
                }
            }
            this.Form.btnConfirm.Focus();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            string str = "";
            string strText = "";
            string strTag = "";
            // Each checked box adds its name, text and tag in the same pass, so the three lists
            // line up by position.
            for (int i = 1; i <= 22; i++)
            {
                if (this.Form.GetControl<CheckBox>("c" + i).IsChecked)
                {
                    str += ",c" + i;
                    strText += ","+this.Form.GetControl<CheckBox>("c" + i).Text;
                    strTag += "," + this.Form.GetControl<CheckBox>("c" + i).Tag;
                }
            }
            // Dropping the leading comma turns ",c1,c3" into "c1,c3". With nothing checked, all
            // three values stay empty.
            if (str != "") str = str.Substring(1);
            if (strText != "") strText = strText.Substring(1);
            if (strTag != "") strTag = strTag.Substring(1);
            this.Form.state.Value = str;
            this.Form.hint.Value = strText;
            this.Form.tag.Value = strTag;
            this.Form.DoOk();
        }
    }
}
