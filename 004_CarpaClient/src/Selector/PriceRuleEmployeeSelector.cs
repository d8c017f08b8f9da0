/*
 * Employee selector for a grid column. A button click, or an Enter whose lookup finds nothing,
 * opens PriceRuleEmployeeSelectColumn.gaml with a filter page parameter. A dialog selection takes
 * the selectedData list from PriceRuleEmployeeSelectColumnAction and passes each item to
 * modifySingledata. That method checks douserid against the grid's saved rows, may append a row,
 * and writes the row into the selected grid row. Enter with changed text queries
 * GetGridSourceLike. A match not already in the grid is written into the selected row and focus
 * moves on.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using System.Collections;
using CarpaServer.Vch.Proxy;
using CarpaClient.Vch;
namespace CarpaClient.Selector
{
    public class PriceRuleEmployeeSelector : BaseTypeSelector
    {
        public PriceRuleEmployeeSelector()
            : base()
        {


        }

        public void Init(Object sender, EventArgs e)
        {
            XWSelectorEdit edit = this.OwningEdit;
            XWGrid grid = this.OwningGrid;
            string filter = String.Empty;
            // The typed text becomes the filter only when the dialog was opened by Enter after the
            // text changed.
            if (edit.IsEnterPressed && edit.IsTextChanged == true)
            {
                filter = edit.Text;
            }
            else
            {
                filter = "";
            }

            (edit.SelectorPageParams as IDictionary<string, object>)["filter"] = filter;
            edit.SelectorPage = RequirePageName();
        }
        #region

        /// <summary>
        /// 需要查询的page页面路径
        /// </summary>
        /// <returns>查询的page页面路径</returns>
        public virtual String RequirePageName()
        {
            return "~/Vch/PriceRuleEmployeeSelectColumn.gaml";
        }

        /// <summary>
        /// 当点击查询事件时发生
        /// </summary>
        protected override void DoButtonClick()
        {
            Init(null, null);
        }

        /// <summary>
        /// 当查询数据选取成功时发生
        /// </summary>
        /// <param name="e">查询数据的对象事件数据,不能为空值</param>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            XWSelectorEdit edit = this.OwningEdit;
            action = e.Form.Action;
            // e.Form.Action must be a PriceRuleEmployeeSelectColumnAction whose selectedData holds
            // IHashObject items.
            IList SelectedData = (action as PriceRuleEmployeeSelectColumnAction).selectedData;
            foreach (IHashObject item in SelectedData)
            {
                modifySingledata(item);
            }

            // Returns null because the rows are already written into the grid directly.
            return null;


        }
        /// <summary>
        /// Compares the new row's "douserid" with every grid row. When no row matches, the new row
        /// is appended once if the grid can still take one.
        /// </summary>
        public void modifySingledata(IHashObject rowdata)
        {
            IHashObject row = rowdata;
            IList listDate = this.OwningGrid.SaveData();
            bool exists = false;
            foreach (var li in listDate)
            {

                // Both rows must have a douserid. Values are compared as strings.
                if ((li as IHashObject)["douserid"].ToString() == row["douserid"].ToString())
                {

                    UIUtils.CheckAlert(true, "该选项已经存在！");
                    exists = true;
                    break;
                }
            }
            // An append is attempted only when the grid already holds rows, so in an empty grid
            // the row goes only into the selected row.
            if (!exists && listDate.Count > 0)
            {
                bool canAppend = true;
                try
                {

                    // CheckCanAppend signals a refusal by throwing.
                    this.OwningGrid.CheckCanAppend();

                }
                catch (Exception)
                {
                    // When the grid refuses another row, the row is skipped without an alert.
                    canAppend = false;
                }

                if (canAppend)
                {
                    this.OwningGrid.AppendRowData(rowdata);
                }
            }

            // Runs on every path, including after a duplicate alert and after an append.
            this.OwningGrid.ModifySelectedRowData(row);
        }
        /// <summary>
        ///  当回车按下事件发生时发生
        /// </summary>
        /// <param name="e">查找框事件数据，不能为空</param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWGrid grid = this.OwningGrid;
            XWSelectorEdit edit = this.OwningEdit;



            // Non-empty, unchanged text keeps the current value and stops the Enter.
            if (edit.Text != "" && edit.IsTextChanged == false)
            {

                e.Cancel = true;
                return;
            }
            if (edit.Text != "")
            {
                IHashObject param = new HashObject();
                param["filter"] = edit.Text;
                IHashObject row = new PriceRuleEmployeeSelectColumnServiceProxy().GetGridSourceLike(param);

                // With no match, the dialog is opened with the typed text as its filter.
                if (row == null)
                {
                    Init(null, null);
                }
                else
                {
                    IList listDate = this.OwningGrid.SaveData();
                    foreach (var li in listDate)
                    {

                        if ((li as IHashObject)["douserid"].ToString() == row["douserid"].ToString())
                        {
                            UIUtils.CheckAlert(true, "该选项已经存在！");
                            // On a duplicate, the alert shows and the method returns without
                            // setting Cancel.
                            return;
                        }
                    }
                    this.OwningGrid.ModifySelectedRowData(row);
                    e.Cancel = true;
                    // After a match is written, focus moves to the next cell.
                    e.FocusNext = true;
                } 
            }
            else
            {
                 // For empty text, Cancel and FocusNext are taken from a
                 // MockSelectorEnterPressEventArgs built on e and bound to this edit.
                 MockSelectorEnterPressEventArgs r = new MockSelectorEnterPressEventArgs(e);
                 r.Edit = this.OwningEdit;
                e.Cancel = r.Cancel;
                e.FocusNext = r.FocusNext;
            }
        }
        #endregion
    }
}
