/*
 * Drills a paged grid down and back up through levels of types. Next reloads the grid with the
 * selected row's children, and Pre returns to the previous level and page. Two stacks, pushed and
 * popped together, record the parent id and page index of every level left, so each Pre undoes one
 * Next.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient
{
    /// <summary>
    /// 分层查询功能类
    /// </summary>
    public class LayerTraveler
    {
        private string SonnumFieldName = "sonnum";
        private string QueryParamsTypeIdFieldName = "btypeid";
        private string GridTypeIdFieldName = "typeid";
        /// <summary>
        /// Kept in step with _pageParamStack; both grow only in Next and shrink only in Pre.
        /// </summary>
        private Stack _pageIndexStack = new Stack();
        private Stack _pageParamStack = new Stack();
        private string _currentTypeId;
        public LayerTraveler(string SonnumFieldName, string QueryParamsTypeIdFieldName, string GridTypeIdFieldName)
        {
            this.SonnumFieldName = SonnumFieldName;
            this.QueryParamsTypeIdFieldName = QueryParamsTypeIdFieldName;
            this.GridTypeIdFieldName = GridTypeIdFieldName;
        }
        /// <summary>
        /// 分层查询中向上查询
        /// </summary>
        /// <param name="grid">列表</param>
        public void Pre(DataGrid grid)
        {
            // Empty stacks mean the grid is at the level it started on, so there is nothing to
            // return to.
            if (_pageParamStack.Count == 0) return;

            string typeid = (string) _pageParamStack.Pop();
            int pageindex = (int) _pageIndexStack.Pop();
            _currentTypeId = typeid;
            // Both directions query with a fresh HashObject holding only the id, so no other
            // filter is sent.
            IHashObject param = new HashObject();
            param[QueryParamsTypeIdFieldName] = typeid;
            grid.Pager.RefreshPage(param, pageindex);

        }
        /// <summary>
        /// 分层查询中向下查询(递归)
        /// </summary>
        /// <param name="grid">列表</param>
        public void Next(DataGrid grid)
        {
            IHashObject row = grid.SelectedRowData;
            if (null == row || row.GetValue<int>(SonnumFieldName) == 0) return;

            _pageIndexStack.Push(grid.Pager.PageIndex);
            // The first Next pushes null because _currentTypeId starts unset. For example, on page
            // 3 of the top level, a row with typeid 7 pushes 3 and null and queries id 7; Pre then
            // reloads page 3 with a null id.
            _pageParamStack.Push(_currentTypeId);
            _currentTypeId = row.GetValue<string>(GridTypeIdFieldName);

            IHashObject queryParams = new HashObject();
            queryParams[QueryParamsTypeIdFieldName] = row.GetValue<string>(GridTypeIdFieldName);
            grid.Pager.Refresh(queryParams);
        }
    }
}
