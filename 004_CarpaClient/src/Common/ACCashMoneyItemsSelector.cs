/*
 * Lets a user pick a cash or bank item from a popup page and writes the choice back to the owning
 * editor and grid. DoButtonClick, also run on Enter, fills the popup's parameters and names its
 * page. DoSelectorSelected reads the row picked in the popup's grid, passes it through the
 * optional converter and SelectorEvent, and maps its typeid and fullname onto the editor's data
 * and display fields. The two TakeData overloads push that pair into the form's data controller
 * and into the selected grid row, appending a row when none is selected.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using System.Windows.Controls.Primitives;
using Carpa.Collections;
using CarpaClient.Vch;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Common
{
    /// <summary>
    /// 现金和银行选择器
    /// </summary>
    public class ACCashMoneyItemsSelector : XWSelector
    {
        public DAfterSelector SelectorEvent;

        public DataGrid Grid { get; set; }

        public IVoucherService Service { get; set; }

        public RowDataConverter ConverToRowData { get; set; }

        public virtual string RequirePageName()
        {
            return "~/Common/ACCashMoneyItemsSelector.gaml";
        }

        public ACCashMoneyItemsSelector()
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

        /// <summary>
        /// 弹出科目选择页面前
        /// </summary>
        protected override void DoButtonClick()
        {
            base.DoButtonClick();
            XWSelectorEdit edit = OwningEdit;
            string filter = string.Empty;
            // The typed text becomes the filter only when Enter was pressed after the text
            // changed; a plain button click opens the page with an empty filter.
            if (edit.IsEnterPressed && edit.IsTextChanged)
                filter = edit.Text;
            else
                filter = "";
            edit.SelectorPageParams["flag"] = 0;
            edit.SelectorPageParams["filter"] = filter;                                             //前端TextBox控件输入的选择条件
            edit.SelectorPageParams["datafield"] = edit.DataField;                                  //前端TextBoxk控件绑定的数据库字段名称
            edit.SelectorPageParams["stypeid"] = "00000";                                           //选中line的科目类别
            // With no filter the page gets typeid "00001"; with a filter, typeid is sent blank.
            if (filter == "")
            {
                edit.SelectorPageParams["typeid"] = "00001";                                        //弹出窗页面的过滤条件
            }
            else
            {
                edit.SelectorPageParams["typeid"] = "";
            }

            edit.SelectorPage = RequirePageName();                                             //页面的绝对路径
        }

        
        protected override void DoEnterPress(Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
            // Enter opens the same popup, and the filter rule in DoButtonClick then picks up the
            // typed text.
            DoButtonClick();
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            ACCashMoneyItemsSelectorAction _action = e.Form.Action as ACCashMoneyItemsSelectorAction;
            IHashObject rowData = _action.Form.grid.SelectedRowData;
            if (ConverToRowData != null) rowData = ConverToRowData(rowData);
            if (SelectorEvent != null) SelectorEvent(rowData);
            // Builds a two-key record in which the edit's DataField holds the picked typeid and
            // its DisplayField holds fullname, the shape both TakeData overloads read.
            IHashObject datasource = new HashObject();
            datasource[OwningEdit.DataField] = rowData["typeid"];
            datasource[OwningEdit.SelectorEdit.DisplayField] = rowData["fullname"];
            if (OwningEdit != null)
            {
                TakeData(OwningEdit, datasource);
            }
            if (OwningGrid != null)
            {
                TakeData(OwningGrid, datasource);
            }
            return null;
        }

        protected void TakeData(DataGrid grid, IHashObject data)
        {
            // With no selected row the data is appended once CheckCanAppend returns; otherwise it
            // is merged into the selected row and written back at the same index.
            int selectRowIndex = grid.SelectedRowIndex;
            IHashObject row = grid.SelectedRowData;
            if (row == null)
            {
                try
                {
                    grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    throw;
                }
                OwningGrid.AppendRowData(data);
            }
            else
            {
                data.CopyTo(row);
                OwningGrid.ModifyRowData(selectRowIndex, row, true);

            }
        }
        protected void TakeData(XWSelectorEdit edit, IHashObject data)
        {
            object key = data[edit.DataField];
            object value = data[edit.SelectorEdit.DisplayField];
            // Key and display text are written both to the form's data controller and to the
            // editor, so the bound data and the visible text agree.
            edit.Form.DataController.SetValue(edit.DataField, key);
            edit.Form.DataController.SetValue(edit.SelectorEdit.DisplayField, value);
            edit.Text = value as string;
            edit.Value = key;
        }

    }
}
