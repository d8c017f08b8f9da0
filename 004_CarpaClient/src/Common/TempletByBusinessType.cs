/*
 * Provides a grid cell selector for templates tied to a business type. Pressing Enter in the cell
 * calls AssetBusinessTypeListServiceProxy.doGetTemplet directly and, on a match, copies the answer
 * into the current row. The button opens the TempletByBusinessTypeSelector popup with the same
 * businesstype and stypeid keys. DoSelectorSelected then copies the popup's ReturnValue into the
 * row.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Net;

namespace CarpaClient.Common
{
    public class TempletByBusinessType : BaseTypeSelector
    {
        public TempletByBusinessType():base()
        {
             
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            IHashObject pageParams = new HashObject();
            pageParams["search"] = OwningEdit.Text;
            IHashObject seleData = OwningGrid.SelectedRowData;
            // Without a current row an empty HashObject is used. The lookup still runs, and its
            // result is written to the grid through ModifySelectedRowData.
            if (seleData == null)
                seleData = new HashObject();
            pageParams["businesstype"] = seleData.GetValue<int>("businesstype");
            pageParams["stypeid"] = seleData.GetValue<string>("stypeid");
            IHashObject retValue = new AssetBusinessTypeListServiceProxy().doGetTemplet(pageParams);
            // When there is no match, Enter is cancelled and focus stays in the cell so the text
            // can be corrected.
            if (retValue == null)
            {
                e.FocusNext = false;
                e.Cancel = true;
                return;
            }
            // An answer with an identity key returns without touching e, leaving Enter to the base
            // handling. Otherwise the fields are merged into the row and focus moves to the next
            // cell.
            if (retValue.ContainsKey("identity"))
                return;
            retValue.CopyTo(seleData);
            OwningGrid.ModifySelectedRowData(seleData);
            e.Cancel = true;
            e.FocusNext = true;
        }

        protected override void DoButtonClick()
        {
            SelectorEdit edit = OwningEdit;
            string text = string.Empty;
            // Typed text is forwarded only when Enter was pressed after the text changed;
            // otherwise the popup opens with an empty search.
            if (edit.IsEnterPressed && edit.IsTextChanged)
            {
                text = edit.Text;
            }
            else
            {
                text = "";
            }
            IHashObject rowData = OwningGrid.SelectedRowData;
            if (rowData == null)
                rowData = new HashObject();
            IHashObject pageParams = new HashObject();
            pageParams["businesstype"] = rowData.GetValue<int>("businesstype");
            pageParams["search"] = text;
            pageParams["stypeid"] = rowData.GetValue<string>("stypeid");
            // The keys are merged into the editor's existing SelectorPageParams, and then the page
            // to open is named through RequirePageName.
            pageParams.CopyTo(edit.SelectorPageParams);
            edit.SelectorPage = RequirePageName();
        }


        /// <summary>
        /// Virtual so a subclass can open a different selector page with the same parameters.
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Common/TempletByBusinessTypeSelector.gaml";
        }



        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // The popup's action is cast with as. Its ReturnValue holds atid and atfullname once
            // doConfirm has run, and those keys are merged into the current row.
            IHashObject retValue = (e.Form.Action as TempletByBusinessTypeSelectorAction).ReturnValue;
            IHashObject rowData = OwningGrid.SelectedRowData;
            if (rowData == null)
                rowData = new HashObject();
            retValue.CopyTo(rowData);
            OwningGrid.ModifySelectedRowData(rowData);
            return null;
        }

    }
}
