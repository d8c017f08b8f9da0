/*
 * PtypeColumnSelector variant that builds its page parameters through
 * PTypeSelectorParams.FillPTypeParamsNoneValid and handles Enter with
 * PTypeUserCodeEnterPressRunner.DoSimpleQuery.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using SelneFen.Vch;

namespace CarpaClient.Common
{
    /// <summary>
    /// 以前PtypeColumnSelector类，base中是ISelectorColumnProvider为了兼容CS并接口类，现在使用base去掉了对接口类的支持，现在PtypeColumnSelector.cs是原来的文件；
    /// </summary>
    public class PType1ColumnSelector:PtypeColumnSelector
    {
        public override void Init(object sender, EventArgs e)
        {
            SelectorEdit editPtype = OwningEdit;
            string searchstr=string.Empty;
            // The edit text becomes a search string only after Enter with changed text. The search
            // string is also stored in the inherited filterstr, and the edit's page parameters are
            // replaced as a whole, not merged.
            if (editPtype.IsEnterPressed && editPtype.IsTextChanged)
                searchstr = editPtype.Text;
            else
                searchstr = "";
            filterstr = searchstr;
            editPtype.SelectorPageParams = PTypeSelectorParams.FillPTypeParamsNoneValid(searchstr, Pack, OwningColumn.DataField, OwningColumn.OwningGrid);

            string pageName = PTypeSelectorParams.GetSelectorPage(searchstr, Pack);
            // ifMult is true exactly when GetSelectorPage chose MultPtypeSelector.gaml, and false
            // for any other page.
            if (pageName == "~/Common/MultPtypeSelector.gaml")
            {
                ifMult = true;
            }
            else
            {
                ifMult = false;
            }
            editPtype.SelectorPage = pageName;
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            SelectorEdit editPtype = OwningEdit;
            string searchstr=string.Empty;
            searchstr = editPtype.Text;
            // Every Enter runs the simple query with the current text and this selector, whether
            // or not the text changed.
            PTypeUserCodeEnterPressRunner.DoSimpleQuery(Pack, editPtype.DataField, searchstr, grid, e, this);
        }



        public PType1ColumnSelector()
        {
        }
    }
}
