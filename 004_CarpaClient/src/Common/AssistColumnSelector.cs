/*
 * Picks an assist item for a grid column or an edit, either from a popup selector page or by
 * looking up the typed text directly when Enter is pressed. Both paths build the same parameters:
 * the form's stypeid and atypeid page parameters, with type set to 2. Both then pass the resulting
 * typeid/fullname record to TakeData. TakeData writes that record into the grid's selected row,
 * appends it as a new row when no row is selected, or, when there is no grid, updates the edit
 * itself.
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
using CarpaClient.Base;
using CarpaServer.Base.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
namespace CarpaClient.Common
{
    public class AssistColumnSelector : XWSelector
    {
        public DAfterSelector RowDataSelectorEvent = null;//行事件

        /// <summary>
        /// Virtual so a subclass can point the popup at another page; DoButtonClick stores the
        /// returned path as the edit's SelectorPage.
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Base/AssistantAccountingCategorySelector.gaml";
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
            base.DoButtonClick();
            XWSelectorEdit edit = this.OwningEdit;
            IHashObject curPageParams = new HashObject();
            // The typed text becomes the filter only when Enter was pressed after the text was
            // changed; otherwise the popup opens with an empty filter.
            if (!edit.IsEnterPressed || !edit.IsTextChanged) curPageParams["filter"] = ""; else curPageParams["filter"] = edit.Text;

            // A missing form parameter becomes an empty string, so the selector page always
            // receives both the stypeid and atypeid keys.
            curPageParams["stypeid"] = edit.Form.PageParams.ContainsKey("stypeid") ? edit.Form.PageParams["stypeid"]: "";
            curPageParams["atypeid"] = edit.Form.PageParams.ContainsKey("atypeid") ? edit.Form.PageParams["atypeid"] : "";
            curPageParams["type"] = 2;

            edit.SelectorPageParams = curPageParams;
            edit.SelectorPage = RequirePageName();
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            
            // Empty text skips the service lookup, and the method ends with e.Cancel set to false.
            if (this.OwningEdit.Text != "")
            {
                IHashObject rd = new HashObject();

                rd["filter"] = this.OwningEdit.Text;
                rd["stypeid"] = this.OwningEdit.Form.PageParams.ContainsKey ("stypeid") ? this.OwningEdit.Form.PageParams["stypeid"]:"";
                rd["atypeid"] = this.OwningEdit.Form.PageParams.ContainsKey("atypeid") ? this.OwningEdit.Form.PageParams["atypeid"] : ""; 
                rd["type"] = 2;

                // A non-null, non-empty result is taken as the matched item; a null or empty
                // result falls through to e.Cancel = false.
                IHashObject data = (new Ac_AccountEditServiceProxy ()).GetAssistCheckItemIdenty(rd);

                if (data != null && data.Count != 0)
                {
                    TakeData(OwningGrid, data);
                    // Cancel is set to true only after a direct match has been written into the
                    // row or edit.
                    e.Cancel = true;
                    return;
                }

            }
            e.Cancel = false;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            // The chosen row is read from the popup page's action object.
            IHashObject rowData = ((e.Form.Action) as CarpaClient.Base.AssistantAccountingCategorySelectorAction).ReturnRowData;

            TakeData(OwningGrid, rowData);
            return rowData;
        }

        protected void TakeData(DataGrid grid, IHashObject data)
        {

            // A null grid yields a fresh record, so the else branch below updates the edit
            // directly. selectedRowData is null only when a grid exists but has no selected row.
            IHashObject selectedRowData = (grid == null) ? new HashObject() : grid.SelectedRowData;
            IHashObject rowData = selectedRowData ?? new HashObject();
            // Only typeid and fullname are copied, into whichever fields the edit is bound to.
            rowData[this.OwningEdit.DataField] = data["typeid"];
            rowData[this.OwningEdit.DisplayField] = data["fullname"];
            //如果在空行模式下
            if (selectedRowData == null)
            {
                if (this.OwningGrid != null)
                {
                    try
                    {
                        // If CheckCanAppend throws, the exception propagates and no row is
                        // appended.
                        grid.CheckCanAppend();
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
                    (OwningGrid as DataGrid).AppendRowData(rowData);
                }
                else
                {
                    this.OwningEdit.Text = "";
                    this.OwningEdit.Value = "";
                }
            }
            else
            {
                if (this.OwningGrid != null)
                {
                    (this.OwningGrid as DataGrid).ModifySelectedRowData(rowData);
                }
                else
                {
                    // In edit-only mode, the value, the shown text and the form's display field
                    // are all set; the form field falls back to an empty string.
                    this.OwningEdit.Value = rowData[this.OwningEdit.DataField];
                    this.OwningEdit.Text = rowData.GetValue<string>(this.OwningEdit.DisplayField);
                    this.OwningEdit.Form.DataController.SetValue(this.OwningEdit.DisplayField, rowData.GetValue<string>(this.OwningEdit.DisplayField, ""));
                }
            }
            return;
        }



    }
}
