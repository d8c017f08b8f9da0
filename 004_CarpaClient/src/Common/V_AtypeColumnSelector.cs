/*
 * Selects an account type for a grid row, sending that row's verifyid as stypeid. The button opens
 * a popup page with node selection enabled. Enter queries the service with the typed text and also
 * stores the query as the edit's selector parameters. Results from both paths reach TakeData,
 * which turns the result's key/value entries into the edit's data and display fields of the
 * selected row, creating a record if no row is selected, then writes it back with
 * ModifySelectedRowData.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;
using CarpaServer.Base.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Common
{
    public class V_AtypeColumnSelector : XWSelector
    {
        public virtual string RequirePageName()
        {
            return "~/Base/AcTypeSelector.gaml";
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

            // Needs an owning DataGrid with a selected row; stypeid comes from that row's
            // verifyid, or is empty when the key is missing.
            IHashObject commandSelectedItem = (this.OwningGrid as DataGrid).SelectedRowData;
            IHashObject curPageParams = new HashObject();
            curPageParams["stypeid"] = commandSelectedItem.ContainsKey("verifyid") ? commandSelectedItem["verifyid"] : "";
            curPageParams["isnodeselect"] = true;

            curPageParams["chvoperatorid"] = UserInfo.UserID;
            curPageParams["delete"] = 0;
            curPageParams["assistcheckitems"] = "";
            curPageParams["assistcheckitemcount"] = "";

            edit.SelectorPageParams = curPageParams;
            edit.SelectorPage = RequirePageName();
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            if (this.OwningEdit.Text != "")
            {
                XWSelectorEdit edit = this.OwningEdit;

                IHashObject commandSelectedItem = (this.OwningGrid as DataGrid).SelectedRowData;
                IHashObject rd = new HashObject();
                rd["stypeid"] = commandSelectedItem.ContainsKey("verifyid") ? commandSelectedItem["verifyid"] : "";
                rd["query"] = this.OwningEdit.Text;
                rd["isnodeselect"] = true;
                rd["chvoperatorid"] = UserInfo.UserID;
                rd["delete"] = 0;
                rd["assistcheckitems"] = "";
                rd["assistcheckitemcount"] = "";

                // The Enter query is also stored as the edit's selector parameters, so a popup
                // opened afterwards starts from the same values.
                edit.SelectorPageParams = rd;
                IHashObject data = new AcTypeSelectorServiceProxy().GetSearchDataIdenty(rd);

                // Only a non-null, non-empty result is written to the row, and only then is Cancel
                // set.
                if (data != null && data.Count != 0)
                {
                    TakeData(OwningGrid, data);
                    e.Cancel = true;
                }
            }
            else e.Cancel = false;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            // The chosen record is read from the popup page's action object.
            IHashObject rowData = ((e.Form.Action) as CarpaClient.Base.AcTypeSelectorAction).RetrunSelect;

            TakeData(OwningGrid, rowData);
            return rowData;
        }

        protected void TakeData(DataGrid grid, IHashObject data)
        {
            IHashObject rowData = grid.SelectedRowData;
            
            if (data != null)
            {
                try
                {
                    // If CheckCanAppend throws, the exception propagates and the row is not
                    // modified.
                    grid.CheckCanAppend();
                }
                catch (Exception ex)
                {
                    throw;
                }
                // A grid with no selected row gets a fresh record, which ModifySelectedRowData
                // then receives.
                if (rowData == null) rowData = new HashObject();
                // The loop below overwrites these fields, so each entry's key ends up as the data
                // value and its value as the display text. For example, a result {"1001": "Cash"}
                // gives a data field of 1001 and a display field of Cash; with several entries,
                // the last one enumerated wins.
                rowData[this.OwningEdit.DataField] = data.Keys;
                rowData[this.OwningEdit.DisplayField] = data.Values;

                foreach (KeyValuePair<string,object> key  in data)
                {
                    
                    rowData[this.OwningEdit.DataField] = key.Key;
                    rowData[this.OwningEdit.DisplayField] = key.Value;
                }
                (this.OwningGrid as DataGrid).ModifySelectedRowData(rowData);
            }
            return ; 
        }

    }
}
