/*
 * Opens the asset business type picker page from a selector edit and writes the chosen row back. A
 * button click packs the branch id from the form's saved data, the edit's Tag and any typed search
 * text into SelectorPageParams, then sets SelectorPage. DoSelectorSelected later reads the row
 * from the page's action. Enter does no inline lookup.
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
    public class AssetBusinessTypeSelector : BaseTypeSelector
    {
        public DataGrid Grid { get; set; }
        private string pageUrl
        {
            get { return "~/Common/AssetBusinessTypeSelector.gaml"; }
        }

        public AssetBusinessTypeSelector()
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
            // Typed text becomes the search filter only when the user pressed Enter after changing
            // it. A plain button click opens the page with an empty search.
            if (!(selectorEdit.IsEnterPressed && selectorEdit.IsTextChanged))
                strText = "";
            else
                strText = selectorEdit.Text;

            IHashObject hasObj = selectorEdit.Form.SaveData(true, true);

            // An absent, null-checked or empty "stypeid" in the saved form data is sent as an
            // empty string, so the page always gets the key.
            selectorEdit.SelectorPageParams["stypeid"] = hasObj != null && hasObj.ContainsKey("stypeid") && hasObj.GetValue<string>("stypeid") != "" ? hasObj.GetValue<string>("stypeid") : "";
            // Tag is passed on as the object itself, not its string form. A missing or empty Tag
            // becomes "".
            selectorEdit.SelectorPageParams["type"] = selectorEdit.Tag != null && selectorEdit.Tag.ToString() != "" ? selectorEdit.Tag : "";
            selectorEdit.SelectorPageParams["search"] = strText;
            selectorEdit.SelectorPage = pageUrl;
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            e.Cancel = false;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            AssetBusinessTypeSelectorAction values = e.Form.Action as AssetBusinessTypeSelectorAction;
            IHashObject hasObj = new HashObject();

            // Relies on the page's action being an AssetBusinessTypeSelectorAction. Its ReturnData
            // "id" becomes the value and "fullname" the shown text.
            SetSelectorEdit(this.OwningEdit, values.ReturnData["id"], values.ReturnData["fullname"].ToString());

            return null;
        }
    }
}
