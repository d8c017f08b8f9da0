/*
 * Selects an asset card for a selector edit, either by picking from the assets cards page or by
 * resolving typed text directly on Enter. Both the button path and the Enter path build the same
 * parameters from the saved form and the edit: branch id, Tag-based display type defaulting to
 * "0", a typeid chosen from TypeName, and the search text. On Enter, a service search that returns
 * exactly one row fills the edit at once. Any other count leaves the event uncancelled. The Tag
 * value "2" makes both Enter and page selection show "usercode" instead of "fullname".
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using System.Collections;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Common
{
    [WebServiceProxyType(typeof(ReportTypeSeletorServiceProxy))]
    public class MultipleChoiceAssetsCards : BaseTypeSelector
    {
        public DataGrid Grid { get; set; }
        private string pageUrl
        {
            get { return "~/Common/Ac_AssetsCardsSelector.gaml"; }
        }

        private ReportTypeSeletorServiceProxy Service = new ReportTypeSeletorServiceProxy();

        public MultipleChoiceAssetsCards()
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

            IHashObject hasObj = selectorEdit.Form.SaveData(true, false);

            // When the form carries a "stypeid" key, its value must be non-empty before the page
            // opens; UIUtils.CheckError is given that check and a message. Forms without the key
            // send "".
            if (hasObj != null && hasObj.ContainsKey("stypeid"))
            {
                UIUtils.CheckError(string.IsNullOrEmpty(hasObj.GetValue<string>("stypeid")), "请选择分支机构！");
                selectorEdit.SelectorPageParams["stypeid"] = hasObj["stypeid"];
            }

            else
                selectorEdit.SelectorPageParams["stypeid"] = "";

            // A null or empty Tag is sent as "0", so the page always receives a type.
            selectorEdit.SelectorPageParams["type"] = selectorEdit.Tag != null && selectorEdit.Tag.ToString() != "" ? selectorEdit.Tag.ToString() : "0";
            // The comparison is exact and case-sensitive. TypeName "dcassetscards" yields typeid
            // 1, and any other name, including "DCAssetsCards", yields 2.
            selectorEdit.SelectorPageParams["typeid"] = selectorEdit.TypeName == "dcassetscards" ? 1 : 2;
            selectorEdit.SelectorPageParams["search"] = strText;
            selectorEdit.SelectorPage = pageUrl;
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {

            // Builds the same parameter set as DoButtonClick, but always uses the current text as
            // the search, whether or not it changed.
            IHashObject parent = new HashObject();
            XWSelectorEdit selectorEdit = this.OwningEdit;

            IHashObject hasObj = selectorEdit.Form.SaveData(true, false);

            if (hasObj != null && hasObj.ContainsKey("stypeid"))
            {
                UIUtils.CheckError(string.IsNullOrEmpty(hasObj.GetValue<string>("stypeid")), "请选择分支机构！");
                parent["stypeid"] = hasObj["stypeid"];
            }

            else
                parent["stypeid"] = "";

            // Kept as a local string because it decides below which field is shown after a unique
            // match.
            string type = selectorEdit.Tag == null ? "" : selectorEdit.Tag.ToString();
            parent["type"] = type != "" ? type : "0";
            parent["typeid"] = selectorEdit.TypeName == "dcassetscards" ? 1 : 2;
            parent["search"] = selectorEdit.Text;

            // For example, typing a code that matches one card gives Count 1. Value becomes that
            // row's "id", and the event is cancelled. Zero or several matches, or a null list,
            // leave Cancel false.
            IList IsImmediateResult = new Ac_AssetsCardsSelectorServiceProxy().GetSearch(parent);
            if (IsImmediateResult != null && IsImmediateResult.Count == 1)
            {
                IHashObject hasobj = IsImmediateResult[0] as IHashObject;
                selectorEdit.Value = hasobj["id"];

                // The same Tag rule as DoSelectorSelected, so a card shows the same text whether
                // it was matched on Enter or picked from the page.
                if (type != "" && type.ToString() == "2")
                    selectorEdit.Text = hasobj.GetValue<string>("usercode");
                else
                    selectorEdit.Text = hasobj.GetValue<string>("fullname");
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
            return;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            Ac_AssetsCardsSelectorAction values = e.Form.Action as Ac_AssetsCardsSelectorAction;
            IHashObject hasObj = new HashObject();

            Object selectortype = this.OwningEdit.Tag;
            // Reads ReturnValue rather than ReturnData. A Tag of "2" shows "usercode", and
            // anything else, including null, shows "fullname".
            if (selectortype != null && selectortype.ToString() == "2")
                SetSelectorEdit(this.OwningEdit, values.ReturnValue["id"], values.ReturnValue["usercode"].ToString());
            else
                SetSelectorEdit(this.OwningEdit, values.ReturnValue["id"], values.ReturnValue["fullname"].ToString());

            return null;
        }
    }
}
