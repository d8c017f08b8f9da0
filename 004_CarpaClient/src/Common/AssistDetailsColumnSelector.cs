/*
 * Selects an assist check item detail for a grid cell or an edit, limited by the ascids of the
 * chosen assist accounting category. The ascids come from the edit's own Params when that key is
 * present; otherwise they come from the selected row of the form control named grid. An empty
 * ascids reports an error before the popup is set or the service is queried. Enter with text
 * queries the service directly and, on a match, writes the result and moves focus on; the button
 * path opens a popup whose chosen row arrives in DoSelectorSelected. Both paths end in TakeData.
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
namespace CarpaClient.Common
{
    public class AssistDetailsColumnSelector : XWSelector
    {
        /// <summary>
        /// Refreshed from the form by name before each use, so it refers to the control named grid
        /// rather than to OwningGrid.
        /// </summary>
        public XWGrid Grid;
        /// <summary>
        /// One service proxy per selector instance, reused for every Enter lookup.
        /// </summary>
        AssistItemsDetailSelectorGridServiceProxy assistService = new AssistItemsDetailSelectorGridServiceProxy();

        public DAfterSelector RowDataSelectorEvent = null;//行事件

        public virtual string RequirePageName()
        {
            return "~/Common/AssistItemsDetailSelectorGrid.gaml";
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
            Grid = OwningEdit.Form.FindControl<XWGrid>("grid");
            XWSelectorEdit edit = this.OwningEdit;
            string text = string.Empty;
            // The typed text becomes the query only when Enter was pressed after the text was
            // changed.
            if (!edit.IsEnterPressed || !edit.IsTextChanged) text = ""; else text = edit.Text;

            IHashObject curPageParams = new HashObject();
            curPageParams["query"] = text;
            // An ascids key in the edit's Params takes priority over the grid row's ascids.
            IHashObject ownPageParams = XWSelectorEdit.ParseParams(edit.Params);
            if (Grid != null)
            {
                // With no selected row, ascids falls back to an empty string, which the check
                // below reports as an error.
                curPageParams["ascids"] = !ownPageParams.ContainsKey("ascids") ? (Grid.SelectedRowData == null ? "" : (Grid.SelectedRowData)["ascids"]) : ownPageParams["ascids"];
            }
            else
            {
                curPageParams["ascids"] = !ownPageParams.ContainsKey("ascids") ? "" : ownPageParams["ascids"];
            }
            curPageParams["parid"] = "";
            curPageParams["operatorid"] =UserInfo.UserID;
            // Reports the "select the assist accounting category first" error when ascids is
            // empty; this runs before the selector page is assigned.
            UIUtils.CheckError(curPageParams.GetValue<string>("ascids") == "", "请先选择辅助核算类别！");
            edit.SelectorPageParams = curPageParams;
            edit.SelectorPage = RequirePageName();
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            Grid = OwningEdit.Form.FindControl<XWGrid>("grid");
            
            XWSelectorEdit edit = this.OwningEdit;
            string DisplayField = string.Empty;
            // The display field is taken from the owning column in grid mode and from the edit
            // otherwise.
            if (Grid != null)
            {
                DisplayField = OwningColumn.DisplayField;
            }
            else
            {
                DisplayField = this.OwningEdit.DisplayField;
            }
            string test = this.OwningEdit.Text;
            IHashObject ownPageParams = XWSelectorEdit.ParseParams(this.OwningEdit.Params);
            object ascids;
            if (Grid != null)
            {
                // Unlike DoButtonClick, this path reads the selected row of OwningGrid and fetches
                // ascids as a string.
                ascids = !ownPageParams.ContainsKey("ascids") ? (OwningGrid.SelectedRowData == null ? "" : (OwningGrid.SelectedRowData).GetValue<string>("ascids")) : ownPageParams["ascids"];
            }
            else
            {
                ascids = !ownPageParams.ContainsKey("ascids") ? "" : ownPageParams["ascids"];
            }
            // Convert.ToString turns null into an empty string, so a null ascids triggers the same
            // error as an empty one.
            UIUtils.CheckError(Convert.ToString(ascids) == "", "请先选择辅助核算类别！");
            IHashObject rd = new HashObject();
            if (test != "")
            {
                rd["query"] = test;
                rd["ascids"] = ascids;
                rd["parid"] = "";
                rd["operatorid"] = UserInfo.UserID;
                IHashObject data = assistService.GetAssistCheckItemDetails(rd);
                if (data != null && data.Count != 0)
                {
                    TakeData(data);
                    e.Cancel = true;
                    // A direct match both marks the Enter as handled and asks for focus to move to
                    // the next control.
                    e.FocusNext = true;
                    return;
                }

            }


            e.Cancel = false;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            IHashObject rowData = ((e.Form.Action) as AssistItemsDetailSelectorGridAction).ReturnRowData;

            TakeData(rowData);
            // The chosen row is written by TakeData; the caller receives null.
            return null;
        }

        protected void TakeData(IHashObject data)
        {
            Grid = OwningEdit.Form.FindControl<XWGrid>("grid");

            // emptyRow is recorded before the null is replaced: no grid gives a fresh record,
            // while a grid with no selected row means empty-row mode.
            IHashObject rowData = (Grid == null)  ? new HashObject() : Grid.SelectedRowData;
            bool emptyRow = rowData == null;
            if (emptyRow) rowData = new HashObject();
            rowData[this.OwningEdit.DataField] = data["typeid"];
            rowData[this.OwningEdit.DisplayField] = data["fullname"];
            //如果在空行模式下
            if (emptyRow)
            {
                if (this.OwningGrid != null)
                {
                    try
                    {
                        // If CheckCanAppend throws, the exception propagates and the row is not
                        // appended.
                        Grid.CheckCanAppend();
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }

                    Grid.AppendRowData(rowData);
                }
                else
                {
                    this.OwningEdit.Text = "";
                    this.OwningEdit.Value = "";
                }
            }
            else
            {
                if (Grid != null)
                {
                    // Writes the updated record back into the form grid's selected row.
                    Grid.ModifySelectedRowData(rowData);
                }
                else
                {
                    // In edit-only mode, the value, the shown text and the form's display field
                    // are all set, the last falling back to an empty string.
                    this.OwningEdit.Value = rowData[this.OwningEdit.DataField];
                    this.OwningEdit.Text = rowData.GetValue<string>(this.OwningEdit.DisplayField);
                    this.OwningEdit.Form.DataController.SetValue(this.OwningEdit.DisplayField, rowData.GetValue<string>(this.OwningEdit.DisplayField, ""));
                }
            }

        }


    }
}
