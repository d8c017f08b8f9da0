/*
 * Chooses a bank account for the selected grid row. Both the button path and the Enter path take
 * stypeid from the form's data and send fixed cid and checkdestroy values of 0 along with the
 * current user id. The button opens a popup with an empty search, while Enter searches with the
 * typed text. The chosen or found record goes to TakeData, which either uses it as the row or
 * merges it into the selected row, then writes it back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;
using CarpaServer.Common.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Common
{
    public class Te_BankAccountSelector : XWSelector
    {
        public virtual string RequirePageName()
        {
            return "~/Common/TEBankAccountSelector.gaml";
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
            XWSelectorEdit edit = this.OwningEdit;
            // The form's data is read to get the stypeid, defaulting to an empty string when the
            // key is missing.
            IHashObject formValue = this.OwningEdit.Form.SaveData(true, true);
            
            IHashObject curPageParams = new HashObject();
            curPageParams["stypeid"] = formValue.ContainsKey("stypeid") ? formValue["stypeid"] : "";
            curPageParams["search"] = "";
            curPageParams["cid"] = 0;
            curPageParams["checkdestroy"] = 0;
            curPageParams["chvoperatorid"] = UserInfo.UserID;

            edit.SelectorPageParams = curPageParams;
            edit.SelectorPage = RequirePageName();
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // Empty text leaves Cancel false without contacting the service.
            if (this.OwningEdit.Text != "")
            {
                XWSelectorEdit edit = this.OwningEdit;
                IHashObject formValue = this.OwningEdit.Form.SaveData(true, true);

                IHashObject rd = new HashObject();
                rd["stypeid"] = formValue.ContainsKey("stypeid") ? formValue["stypeid"] : ""; ;
                rd["search"] = edit.Text;
                rd["cid"] = 0;
                rd["checkdestroy"] = 0;
                rd["chvoperatorid"] = UserInfo.UserID;

                // A non-null, non-empty result is written to the row and Cancel is set; otherwise
                // Cancel ends as false.
                IHashObject data = (new TEBankAccountSelectorServiceProxy().GetSearchDataIdenty(rd));

                if (data != null && data.Count != 0)
                {
                    TakeData(OwningGrid, data);
                    e.Cancel = true;
                    return;
                }
            }
            e.Cancel = false;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            IHashObject rowData = ((e.Form.Action) as TEBankAccountSelectorAction).ReturnValue;

            TakeData(OwningGrid, rowData);
            return rowData;
        }

        protected void TakeData(DataGrid grid, IHashObject data)
        {
            // Read before the append check; null means the grid has no selected row.
            IHashObject rowData = grid.SelectedRowData;
            if (data != null)
            {
                try
                {
                    // If CheckCanAppend throws, the exception propagates and nothing is written.
                    grid.CheckCanAppend();
                }
                catch (Exception ex)
                {
                    throw;
                }
                // With no selected row, the record itself becomes the row; otherwise its fields
                // overwrite the matching fields in the selected row.
                if (rowData == null) rowData = data;
                else data.CopyTo(rowData);
                (this.OwningGrid as DataGrid).ModifySelectedRowData(rowData);
            }
            return;
        }


    }
}
