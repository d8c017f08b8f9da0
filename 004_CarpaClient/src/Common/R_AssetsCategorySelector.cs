/*
 * Opens the assets category picker page for a selector edit and writes the chosen category back. A
 * button click takes the branch id and name from the form's saved data, the edit's Tag, the search
 * text and a fixed "confrom" marker into SelectorPageParams before SelectorPage is set. Enter does
 * no inline lookup. DoSelectorSelected takes the result from the page's
 * AssetsCategorySelectorAction.
 */
using System;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Common
{
    public class R_AssetsCategorySelector : BaseTypeSelector
    {
        public DataGrid Grid { get; set; }
        private string pageUrl
        {
            get { return "~/Common/AssetsCategorySelector.gaml"; }
        }

        public R_AssetsCategorySelector()
            : base()
        {
        }

        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void DoButtonClick()
        {
            XWSelectorEdit selectorEdit = this.OwningEdit;
            string strText = string.Empty;
            if (!(selectorEdit.IsEnterPressed && selectorEdit.IsTextChanged))
                strText = "";
            else
                strText = selectorEdit.Text;

            IHashObject hasObj = selectorEdit.Form.SaveData(true, true);

            // Present but empty branch ids are passed to UIUtils.CheckError with a message before
            // any parameter is set.
            if (hasObj != null && hasObj.ContainsKey("stypeid"))
            {
                UIUtils.CheckError(string.IsNullOrEmpty(hasObj.GetValue<string>("stypeid")), "请选择分支机构！");
                selectorEdit.SelectorPageParams["stypeid"] = hasObj["stypeid"];
            }

            else
                selectorEdit.SelectorPageParams["stypeid"] = "";

            // This assignment decides the "stypeid" the page finally receives: the non-empty saved
            // value, or "".
            selectorEdit.SelectorPageParams["stypeid"] = hasObj != null && hasObj.ContainsKey("stypeid") && hasObj.GetValue<string>("stypeid") != "" ? hasObj.GetValue<string>("stypeid") : "";
            // The branch name travels alongside its id under the same rule, defaulting to "".
            selectorEdit.SelectorPageParams["sfullname"] = hasObj != null && hasObj.ContainsKey("sfullname") && hasObj.GetValue<string>("sfullname") != "" ? hasObj.GetValue<string>("sfullname") : "";
            // Tag is sent as a string, with "0" when it is null or empty.
            selectorEdit.SelectorPageParams["type"] = selectorEdit.Tag != null && selectorEdit.Tag.ToString() != "" ? selectorEdit.Tag.ToString() : "0";
            selectorEdit.SelectorPageParams["search"] = strText;
            // The fixed "r" marker is sent with every request from this selector.
            selectorEdit.SelectorPageParams["confrom"] = "r";
            selectorEdit.SelectorPage = pageUrl;
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            e.Cancel = false;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            AssetsCategorySelectorAction values = e.Form.Action as AssetsCategorySelectorAction;
            IHashObject hasObj = new HashObject();

            // The chosen row's "id" and "fullname" are read from ReturnData and written through
            // SetSelectorEdit.
            SetSelectorEdit(this.OwningEdit, values.ReturnData["id"], values.ReturnData["fullname"].ToString());

            return null;
        }
    }
}
