/*
 * Lets a payment-method settings form pick several POS terminals and load them into its owning
 * grid. Enter and the button build the same page parameters from the form: the filter text, a
 * branch id from the Subsite edit or "00001", paytype from PayConfigTag, the record id from the id
 * field, and operatetype. Enter then hands off to the base handler, while the button sets
 * SelectorPage itself. PosConfigMultSelectorAction returns a list of rows, which are written into
 * the grid starting at the selected row.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;


using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

/// <summary>
/// 支付方式设置多选POS选择器
/// </summary>
namespace CarpaClient.Common
{
    public class PosConfigMultSelector : BaseTypeSelector
    {

        public PosConfigMultSelector()
        {
        }
        #region Override
        /// <summary>
        /// 重写回车事件
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            SelectorEdit edit = this.OwningEdit;
            // Convert.ToString turns a null Subsite value into an empty string, so a null and an
            // empty value both report the missing-branch error.
            if (SysData.IfSType && string.IsNullOrEmpty(System.Convert.ToString(((XWSelectorEdit)edit.Form.FindControl("Subsite")).Value)))
            {
                UIUtils.CheckError(true, "请先选择分支机构再选择POS终端！");
            }
            string filter;
            // The filter is the edit's text only after an Enter that changed it; otherwise it is
            // empty.
            if (edit.IsEnterPressed && edit.IsTextChanged)//如果是回车事件且内容改变
            {
                filter = edit.Text;
            }
            else
            {
                filter = "";
            }
            edit.SelectorPageParams["filter"] = filter;
            edit.SelectorPageParams["stypeid"] = SysData.IfSType ? ((XWSelectorEdit)edit.Form.FindControl("Subsite")).Value.ToString() : "00001";
            // paytype is sent as an int parsed from the PayConfigTag text; text that is not
            // numeric makes Convert.ToInt32 throw FormatException.
            edit.SelectorPageParams["paytype"] = System.Convert.ToInt32(((HiddenField)edit.Form.FindControl("PayConfigTag")).Value.ToString());
            // A null id value sends -1; otherwise the value's text is parsed as an int.
            edit.SelectorPageParams["id"] = (((HiddenField)edit.Form.FindControl("id")).Value == null) ? -1 : System.Convert.ToInt32(((HiddenField)edit.Form.FindControl("id")).Value.ToString());
            edit.SelectorPageParams["operatetype"] = ((HiddenField)edit.Form.FindControl("operatetype")).Value.ToString();
            base.DoEnterPress(e);
        }
        /// <summary>
        /// 重写点击事件
        /// </summary>
        protected override void DoButtonClick()
        {
            SelectorEdit edit = this.OwningEdit;
            // The same branch check as on Enter runs before the parameters are built.
            if (SysData.IfSType && string.IsNullOrEmpty(System.Convert.ToString(((XWSelectorEdit)edit.Form.FindControl("Subsite")).Value)))
            {
                UIUtils.CheckError(true, "请先选择分支机构再选择POS终端！");
            }
            string filter;
            if (edit.IsEnterPressed && edit.IsTextChanged)//如果是回车事件且内容改变
            {
                filter = edit.Text;
            }
            else
            {
                filter = "";
            }

            IHashObject param = new HashObject();
            param["filter"] = filter;
            param["stypeid"] = SysData.IfSType ? ((XWSelectorEdit)edit.Form.FindControl("Subsite")).Value.ToString() : "00001";
            param["paytype"] = System.Convert.ToInt32(((HiddenField)edit.Form.FindControl("PayConfigTag")).Value.ToString());
            param["id"] = (((HiddenField)edit.Form.FindControl("id")).Value == null) ? -1 : System.Convert.ToInt32(((HiddenField)edit.Form.FindControl("id")).Value.ToString());
            param["operatetype"] = ((HiddenField)edit.Form.FindControl("operatetype")).Value.ToString();
            // The parameters are copied into SelectorPageParams before SelectorPage is assigned.
            param.CopyTo(edit.SelectorPageParams);
            edit.SelectorPage = RequirePageName();
        }
        /// <summary>
        /// -重写进入pageaction方法-
        /// 得到界面继续操作
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            PosConfigMultSelectorAction action = e.Form.Action as PosConfigMultSelectorAction;
            IHashObjectList list = action.ReturnRowData;
            // rowIndex starts at the grid's selected row and advances once per returned row when a
            // row is selected, so the results fill consecutive rows from the selection.
            int rowIndex = this.OwningGrid.SelectedRowIndex;
            IHashObject rowData = (IHashObject)this.OwningGrid.SelectedRowData;
            foreach (IHashObject data in list)
            {
                // rowData is read once before the loop, so with no selected row every returned row
                // is appended.
                if (rowData == null)
                {
                    try
                    {
                        // CheckCanAppend runs before each append; if it throws, the exception
                        // stops the loop and the remaining rows are not written.
                        this.OwningGrid.CheckCanAppend();
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    OwningGrid.AppendRowData(data);
                }
                else
                {
                    // Example: a grid of 3 rows with row 1 selected and 4 results. Results 1 and 2
                    // replace rows 1 and 2, and results 3 and 4 reach rowIndex 3 and 4, which are
                    // not below RowCount, so they take the append branch.
                    if (this.OwningGrid.RowCount > rowIndex)
                    {
                        // The returned row itself is passed to ModifyRowData rather than merged
                        // into the existing row data.
                        this.OwningGrid.ModifyRowData(rowIndex, data, true);
                    }
                    else
                    {
                        try
                        {
                            this.OwningGrid.CheckCanAppend();
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                        OwningGrid.AppendRowData(data);
                    }
                    rowIndex++;
                }
            }
            return null;
        }
        public override string RequirePageName()
        {
            return "~/Common/PosConfigMultSelector.gaml";
 
        }
        #endregion
    }
}
