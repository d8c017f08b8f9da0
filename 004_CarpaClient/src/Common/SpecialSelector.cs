/*
 * Provides a picker edit whose target page and page parameters come from the edit's own type name
 * and Params string. DoButtonClick reads those parameters into fields, copies them into
 * SelectorPageParams and sets SelectorPage last. After data binding, edits of type "rmstype",
 * "rsstype" or "rtstype" get an empty bound field defaulted from UserInfo, and are hidden when
 * SysData.IfSType is false. Enter with text does an exact-match lookup through the service, and a
 * choice made on the selector page is written back into both forms.
 */
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using System;
using Carpa.Net;
using CarpaClient.Common;
using Carpa.Collections;

namespace CarpaClient.Common
{
    [WebServiceProxyType(typeof(ReportTypeSeletorServiceProxy))]
    public abstract class SpecialSelector : XWSelector
    {
        /// <summary>
        /// Only DoEnterPress uses this proxy, for the exact-match lookup.
        /// </summary>
        private ReportTypeSeletorServiceProxy Service = new ReportTypeSeletorServiceProxy();
        protected PageAction action;
        private string strflag = string.Empty;
        private string filterstr = string.Empty;
        private string btypelx = string.Empty;
        private string durl = string.Empty;
        private string dbilltypeflag = string.Empty;
        private string hClear = string.Empty;
        /// <summary>
        /// Static, so one value is shared by every selector instance.
        /// </summary>
        private static bool _isVisible;

        public static bool IsVisible
        {
            get { return SpecialSelector._isVisible; }
            set { SpecialSelector._isVisible = value; }
        }

        public abstract IHashObject RequireData();

        protected override void Initialize()
        {
            base.Initialize();
        }
        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();
            // Only these three type names get the defaulting and hiding below; every other edit
            // stops after the base binding.
            if (OwningEdit.TypeName != "rmstype" && OwningEdit.TypeName != "rsstype" && OwningEdit.TypeName != "rtstype")
                return;
            if (this.OwningEdit.DataField == null)
                return;
            // The bound value is cast to string, so it must be a string or null. Null or empty
            // makes the field, the display field and the edit's Value all take the user's defaults
            // together.
            if (string.IsNullOrEmpty((string)this.OwningEdit.Form.DataController.GetValue(this.OwningEdit.DataField)))
            {
                this.OwningEdit.Form.DataController.SetValue(this.OwningEdit.DataField, UserInfo.StypeID);
                this.OwningEdit.Form.DataController.SetValue(this.OwningEdit.DisplayField, UserInfo.SFullName);
                this.OwningEdit.Value = UserInfo.StypeID;
            }
            // The visibility check runs even when a value was just defaulted, so the field can be
            // filled yet hidden.
            if(SysData.IfSType == false)
            {
                OwningEdit.IsVisible = false;
            }
        }

        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = base.OwningEdit;
            // Drops the first two characters and upper-cases the rest, so a TypeName of
            // "abtransport" gives "TRANSPORT". RequirePageName lower-cases it again before
            // matching. A type name shorter than two characters throws.
            strflag = edit.TypeName.Substring(2).ToUpper();

            IHashObject pageParams = XWSelectorEdit.ParseParams(edit.Params);
            // Typed text is passed as a filter only when Enter was pressed after the text changed;
            // otherwise the page gets an empty filter.
            filterstr = (edit.IsEnterPressed && edit.IsTextChanged) ? edit.Text : "";
            // "btypelx" defaults to "3" when Params does not set it.
            btypelx = !pageParams.ContainsKey("btypelx")
                ? "3"
                : pageParams["btypelx"].ToString();
            durl = !pageParams.ContainsKey("durl")
                ? ""
                : pageParams["durl"].ToString();
            dbilltypeflag = !pageParams.ContainsKey("dbilltypeflag")
                ? ""
                : pageParams["dbilltypeflag"].ToString();

            #region 管理方式

            // "hClear" defaults to "1" when absent.
            hClear = !pageParams.ContainsKey("hClear")
                ? "1"
            : pageParams["hClear"].ToString();

            #endregion
            // Every key is written on every click, so values left over from an earlier click are
            // overwritten. A null Tag is sent as "".
            edit.SelectorPageParams["strflag"] = strflag;
            edit.SelectorPageParams["btypelx"] = btypelx;
            edit.SelectorPageParams["durl"] = durl;
            edit.SelectorPageParams["filterstr"] = filterstr;
            edit.SelectorPageParams["dbilltypeflag"] = dbilltypeflag;
            edit.SelectorPageParams["hClear"] = hClear;
            edit.SelectorPageParams["tag"] = edit.Tag ?? "";

            // The page is set after the parameters. It is an empty string when strflag matches
            // none of the four cases.
            edit.SelectorPage = RequirePageName();
        }
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // The selector page's saved data must hold "fullname" and "id"; a null in either makes
            // ToString throw.
            IHashObject HT = e.Form.SaveData();
            XWSelectorEdit XO = base.OwningEdit;
            XO.Form.DataController.SetValue(XO.DisplayField, HT["fullname"].ToString());
            XO.Text = HT["fullname"].ToString();
            XO.Value = HT["id"].ToString();
            // The same field names are also written into the selector page's own data controller,
            // and the saved data is returned to the caller.
            e.Form.DataController.SetValue(XO.DisplayField, XO.Text);
            e.Form.DataController.SetValue(XO.DataField, XO.Value);
            return HT;
        }
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            base.DoEnterPress(e);
            XWSelectorEdit XO = base.OwningEdit;
            string str = ExactMatch.substringMethod(XO.TypeName.ToString().ToLower());
            // The lookup key comes from the lower-cased type name. When it is not in the
            // dictionary returned by initialDic, "99999999" is sent as the type code instead.
            string value = ExactMatch.initialDic().ContainsKey(str) ? ExactMatch.dic[str].ToString() : "99999999";
            // Empty text skips the service call, and HT stays null.
            IHashObject HT = string.IsNullOrEmpty(XO.Text) ? null : Service.QueryBaseInfo(value, XO.Text);
            if (HT != null)
            {
                XO.Form.DataController.SetValue(XO.DisplayField, HT["fullname"].ToString());
                XO.Value = HT["id"].ToString();
                XO.Text = HT["fullname"].ToString();
                // Cancel is set only when a match is found; otherwise the event is left as the
                // base handler set it.
                e.Cancel = true;
            }
        }

        private string RequirePageName()
        {
            string str = string.Empty;
            // Matches the lower-cased flag against four names and returns an empty string for
            // anything else.
            switch (strflag.ToLower())
            {
                case "transport":
                    str = "~/Common/TransPortModal.gaml";
                    break;
                case "ratype":
                    str = "~/CarMgr/CarSelector.gaml";
                    break;
                case "vcitype":
                    str = "~/QP/Nvip/VipSelector.gaml";
                    break;
                case "viptype":
                    str = "~/Common/VipCardSelector.gaml";
                    break;
            }
            return str;
        }
    }
    /// <summary>
    /// Concrete selector whose RequireData returns null, so it adds nothing to the base behaviour.
    /// </summary>
    public class SpecialTypeSelector : SpecialSelector
    {
        public override IHashObject RequireData()
        {
            return null;
        }
    }
}
