/*
 * Base selector for picking repair fault records. On a button click it takes a flag from the
 * owning edit's TypeName and options from its Params string, then passes them to the selector page
 * through SelectorPageParams together with any typed filter text. When a row is picked, the page's
 * saved data supplies faultexplain as the display text and typeid as the value. Both values are
 * written back to the owning form and to the page's form. The static IsVisible flag is shared by
 * every instance. The subclasses only return null from RequireData, and one of them also enables
 * page caching.
 */
using System;
using Carpa.Collections;
using System.Windows;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    /// <summary>
    /// 维修故障选择器基类
    /// </summary>
    public abstract class ReportFrtypeSelector : XWSelector
    {
        protected PageAction action = null;
        private static bool gly = false;

        public abstract IHashObject RequireData();

        /// <summary>
        /// 是否显示故障类型标签
        /// </summary>
        public static bool IsVisible
        {
            get
            {
                return ReportFrtypeSelector.gly;
            }
            set
            {
                ReportFrtypeSelector.gly = value;
            }

        }
        public static string SetLabel
        {
            get
            {
                return "维修故障档案：";
            }
        }
        protected override void Initialize()
        {
            base.Initialize();
            // Only "rmfrtype" edits whose label is one of the two plain fault labels are
            // relabelled with SetLabel; any other label is left as configured.
            if (OwningEdit.TypeName == "rmfrtype")
            {
                if (OwningEdit.Label == "维修故障：" || OwningEdit.Label == "维修故障")
                {
                    OwningEdit.Label = SetLabel;
                }

            }
        }
        private string strflag = "Fr";
        private string btypelx = "3";//默认
        private string durl = string.Empty;//默认
        private string filterstr = string.Empty;//默认
        private string dbilltypeflag = "0";//默认
        private string hClear = "1";
        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            // For TypeName lengths 8 to 10 the flag is the text between the first two characters
            // and the last four, so "rmfrtype" gives "FR". Any other length takes only the third
            // character, and names shorter than three characters throw.
            if (edit.TypeName.Length == 10)
                strflag = edit.TypeName.Substring(2, 4).ToUpper();
            else
                if (edit.TypeName.Length == 9)
                    strflag = edit.TypeName.Substring(2, 3).ToUpper();
                else
                    if (edit.TypeName.Length == 8)
                        strflag = edit.TypeName.Substring(2, 2).ToUpper();
                    else
                        strflag = edit.TypeName.Substring(2, 1).ToUpper();
            //编辑栏位时   filterstr=editbox.text 取editbox.text（

            //业务类型参数Params  0=不限 1=服务单 2=外采单 3=维修单（默认）
        

            IHashObject ht = XWSelectorEdit.ParseParams(edit.Params);

           

            // Typed text becomes the filter only when Enter was pressed after the text changed; a
            // plain button click sends an empty filter.
            filterstr = edit.IsEnterPressed && edit.IsTextChanged ? edit.Text : "";
            // Missing keys fall back to defaults: btypelx "3" and hClear "1". durl and
            // dbilltypeflag fall back to empty, which replaces the field initialisers on every
            // click.
            btypelx = !ht.ContainsKey("btypelx") ? "3" : ht["btypelx"].ToString();
            durl = !ht.ContainsKey("durl") ? "" : ht["durl"].ToString();
            dbilltypeflag = !ht.ContainsKey("dbilltypeflag") ? "" : ht["dbilltypeflag"].ToString(); ;
            hClear = !ht.ContainsKey("hClear") ? "1" : ht["hClear"].ToString(); ;

            edit.SelectorPageParams["strflag"] = strflag;
            edit.SelectorPageParams["btypelx"] = btypelx;
            edit.SelectorPageParams["durl"] = "00001";
            edit.SelectorPageParams["filterstr"] = filterstr;
            edit.SelectorPageParams["dbilltypeflag"] = dbilltypeflag;
            edit.SelectorPageParams["hClear"] = hClear;
            // A null Tag is sent as an empty string, so the page always receives a "tag" entry.
            edit.SelectorPageParams["tag"] = edit.Tag == null ? "" : edit.Tag;
            edit.SelectorPage = edit.TypeName.Substring(1, 1) == "m" ? "~/Common/MultFrTypeSelector.gaml" : "~/Common/MultFrTypeSelector.gaml"; //单选或多选
            // Subclasses may override RequirePageName to substitute another page; the base version
            // returns the given path unchanged.
            edit.SelectorPage = RequirePageName(edit.SelectorPage);
        }
        /// <summary>
        /// 需要加载的选择器的url
        /// </summary>
        /// <param name="url">选择器模式条件</param>
        public virtual string RequirePageName(string url)
        {
            return url;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // The saved data must contain faultexplain and typeid; a null in either throws at
            // ToString before the edit is updated.
            IHashObject form_data = e.Form.SaveData();
            XWSelectorEdit edit = OwningEdit;
            edit.Form.DataController.SetValue(edit.DisplayField, form_data["faultexplain"].ToString());
            edit.Text = (form_data)["faultexplain"].ToString();
            edit.Value = (form_data)["typeid"].ToString();
            // The same text and value are also stored in the selector page's own form, so both
            // data controllers hold matching display and data fields.
            e.Form.DataController.SetValue(edit.DisplayField, edit.Text);
            e.Form.DataController.SetValue(edit.DataField, edit.Value);
            return form_data;
        }
    }

    public class ReportFrtSelector : ReportFrtypeSelector
    {

        #region implemented abstract members of ReportFrtypeSelector

        public override IHashObject RequireData()
        {
            return null;
        }

        #endregion
    }

    public class FrTypeSelector : ReportFrtypeSelector
    {
        public FrTypeSelector()
        {
            // Keeps the loaded selector page cached between openings instead of reloading it each
            // time.
            base.DefaultCacheSelectorPage = true;
        }

        #region implemented abstract members of ReportFrtypeSelector

        public override IHashObject RequireData()
        {
            return null;
        }

        #endregion
    }


}
