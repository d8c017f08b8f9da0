/*
 * Sets up a bank picker that opens the shared AtypeSelector page with type "bank". Button click
 * and Enter both pick one of three modes from the form: a GatherTag hidden field holding "1" or
 * "2", a PayConfigTag hidden field holding "1" or "2", or the normal case. The normal case splits
 * on whether the edit's Params carry durl "dianzhangtong". Only its non-dianzhangtong path reads
 * branch, currency and unit from the bill in Pack.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System.Windows.Controls.Primitives;
using CarpaClient.Vch;

namespace CarpaClient.Common
{
    public class BankSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        public override IHashObject RequireData()
        {
            return (action as AtypeSelectorAction).ReturnRowData;
        }

        protected override void DoButtonClick()
        {

            
            XWSelectorEdit edit = this.OwningEdit;
            // Params is parsed into a hash only to read its durl entry.
            IHashObject hash = XWSelectorEdit.ParseParams(edit.Params);

            // GatherTag wins over PayConfigTag when both are present; each check needs the hidden
            // field to exist and to hold "1" or "2".
            if (((HiddenField)edit.Form.FindControl("GatherTag")) != null
                            && (((((EditControl)((HiddenField)edit.Form.FindControl("GatherTag"))).Value).ToString() == "1"
                            || ((((EditControl)((HiddenField)edit.Form.FindControl("GatherTag"))).Value).ToString() == "2"))))
            {
                // In this mode the picker gets a fixed bill type of 11, no filter, currency "1",
                // gathertag "1", and the branch and unit from the Stypeid and Btypeid hidden
                // fields.
                edit.SelectorPageParams["billtype"] = 11;
                edit.SelectorPageParams["type"] = "bank";
                edit.SelectorPageParams["nparid"] = "";
                edit.SelectorPageParams["filter"] = "";
                edit.SelectorPageParams["dianzhangtong"] = "";
                edit.SelectorPageParams["cid"] = "1";
                edit.SelectorPageParams["stypeid"] = ((((EditControl)((HiddenField)edit.Form.FindControl("Stypeid"))).Value).ToString());
                edit.SelectorPageParams["denominated"] = ((((EditControl)((HiddenField)edit.Form.FindControl("Btypeid"))).Value).ToString());
                edit.SelectorPageParams["gathertag"] = "1";
            }
            else if (((HiddenField)edit.Form.FindControl("PayConfigTag")) != null
                            && (((((EditControl)((HiddenField)edit.Form.FindControl("PayConfigTag"))).Value).ToString() == "1"
                            || ((((EditControl)((HiddenField)edit.Form.FindControl("PayConfigTag"))).Value).ToString() == "2"))))
            {
                // Same fixed values as the GatherTag mode, except the branch is the fixed "00001"
                // and the unit is empty.
                edit.SelectorPageParams["billtype"] = 11;
                edit.SelectorPageParams["type"] = "bank";
                edit.SelectorPageParams["nparid"] = "";
                edit.SelectorPageParams["filter"] = "";
                edit.SelectorPageParams["dianzhangtong"] = "";
                edit.SelectorPageParams["cid"] = "1";
                edit.SelectorPageParams["stypeid"] = "00001";
                edit.SelectorPageParams["denominated"] = "";
                edit.SelectorPageParams["gathertag"] = "1";
            }
            else
            {
                // Outside the dianzhangtong case, UIUtils.CheckError gets the case where
                // SysData.IfSType is true and the bill's Subsite text is empty.
                if (!hash.GetValue<string>("durl", string.Empty).Equals("dianzhangtong"))
                    UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(this.Pack.Subsite.Text), "请先选择分支机构！");

               
                string text;
                // Typed text filters only when Enter was pressed on changed text.
                if (!edit.IsEnterPressed || !edit.IsTextChanged)
                    text = "";
                else
                    text = edit.Text;
                edit.SelectorPageParams["billtype"] = this.BillType;
                edit.SelectorPageParams["type"] = "bank";
                edit.SelectorPageParams["nparid"] = "";
                edit.SelectorPageParams["filter"] = text;
                // The durl value is passed on as dianzhangtong, or an empty string when Params has
                // none.
                edit.SelectorPageParams["dianzhangtong"] = !hash.ContainsKey("durl") ? "" : (hash["durl"]).ToString();
                if (!hash.GetValue<string>("durl", string.Empty).Equals("dianzhangtong"))
                {
                    edit.SelectorPageParams["stypeid"] = this.Pack.Subsite.Value;
                    // Currency comes from the form's saved data, defaulting to "1". The unit is
                    // btypeid, or dealbtypeid when btypeid is null or empty.
                    edit.SelectorPageParams["cid"] = this.Pack.Form.SaveData().GetValue<string>("cid", "1");
                    if (string.IsNullOrEmpty(this.Pack.Form.SaveData().GetValue<string>("btypeid")))
                        edit.SelectorPageParams["denominated"] = this.Pack.Form.SaveData().GetValue<string>("dealbtypeid");
                    else
                        edit.SelectorPageParams["denominated"] = this.Pack.Form.SaveData().GetValue<string>("btypeid");
                }
                else
                {
                    // In the dianzhangtong case the branch comes from the form's "stype" control
                    // instead of the bill, and currency is the number 1.
                    edit.SelectorPageParams["stypeid"] = ((((EditControl)((XWSelectorEdit)edit.Form.FindControl("stype"))).Value));
                    edit.SelectorPageParams["cid"] = 1;
                }

            }
            edit.SelectorPage = RequirePageName();

        }


        public virtual string RequirePageName()
        {
            return "~/Common/AtypeSelector.gaml";
        }
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            IHashObject hash = XWSelectorEdit.ParseParams(OwningEdit.Params);

            // Mirrors DoButtonClick's modes. GatherTag changes nothing, PayConfigTag forces branch
            // "00001", and the normal case repeats the branch check unless durl is dianzhangtong.
            // The base Enter handling runs in every mode.
            if (((HiddenField)OwningEdit.Form.FindControl("GatherTag")) != null
                            && (((((EditControl)((HiddenField)OwningEdit.Form.FindControl("GatherTag"))).Value).ToString() == "1"
                            || ((((EditControl)((HiddenField)OwningEdit.Form.FindControl("GatherTag"))).Value).ToString() == "2"))))
            {
            }
            else if (((HiddenField)OwningEdit.Form.FindControl("PayConfigTag")) != null
                            && (((((EditControl)((HiddenField)OwningEdit.Form.FindControl("PayConfigTag"))).Value).ToString() == "1"
                            || ((((EditControl)((HiddenField)OwningEdit.Form.FindControl("PayConfigTag"))).Value).ToString() == "2"))))
            {
                ((SelectorEdit)OwningEdit).SelectorPageParams["stypeid"] = "00001";
            }
            else
            {
                if (!hash.GetValue<string>("durl", string.Empty).Equals("dianzhangtong"))
                {
                    UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(this.Pack.Subsite.Text), "请先选择分支机构！");
                }
            }

            base.DoEnterPress(e);
        }

        protected override string RequireBaseInfoType()
        {
            return "9";
        }

    }
}
