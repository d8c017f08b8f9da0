/*
 * Opens the D_ asset business type picker page from a selector edit and writes the picked row
 * back. A button click first puts the saved form's branch id, the edit's Tag and any typed search
 * text into SelectorPageParams, then sets SelectorPage. DoSelectorSelected reads the result from
 * the page's action. Enter never triggers a direct lookup.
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
    public class D_AssetBusinessTypeSelector : BaseTypeSelector
    {
        public DataGrid Grid { get; set; }
        private string pageUrl
        {
            get { return "~/Common/D_AssetBusinessTypeSelector.gaml"; }
        }

        public D_AssetBusinessTypeSelector()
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
            // Search text is forwarded only after Enter was pressed on changed text. Otherwise the
            // page opens unfiltered with "".
            if (!(selectorEdit.IsEnterPressed && selectorEdit.IsTextChanged))
                strText = "";
            else
                strText = selectorEdit.Text;

            IHashObject hasObj = selectorEdit.Form.SaveData(true, true);

            // Falls back to "" when the form data is null, lacks "stypeid" or holds an empty one.
            selectorEdit.SelectorPageParams["stypeid"] = hasObj != null && hasObj.ContainsKey("stypeid") && hasObj.GetValue<string>("stypeid") != "" ? hasObj.GetValue<string>("stypeid") : "";
            // Unlike the string defaults in other selectors, a non-empty Tag is stored as the raw
            // object. An empty or null Tag stores "".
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
            D_AssetBusinessTypeSelectorAction values = e.Form.Action as D_AssetBusinessTypeSelectorAction;
            IHashObject hasObj = new HashObject();

            // Expects a D_AssetBusinessTypeSelectorAction on the closing page. Its ReturnData "id"
            // and "fullname" fill the edit's value and text.
            SetSelectorEdit(this.OwningEdit, values.ReturnData["id"], values.ReturnData["fullname"].ToString());

            return null;
        }
    }
}
