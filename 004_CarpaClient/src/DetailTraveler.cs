/*
 * Opens detail pages from the selected row of a grid, carrying that row's type id into the target
 * PageAction and opening it in the MDI area. ShowDetail first asks CommonHelper for a date range
 * and builds the parameters inside its callback, and ShowDetailNoDateRange skips that step.
 * ArapShowDetail builds the account detail parameters directly on the action rather than from the
 * grid's query.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;

namespace CarpaClient
{
    /// <summary>
    /// 明细查询的一个类
    /// </summary>
    public class DetailTraveler
    {
        /// <summary>
        /// Name of the key read from the selected row and written into the target's parameters
        /// under the same name.
        /// </summary>
        string typeIdField = string.Empty;

        public DetailTraveler(string typeIdField)
        {
            this.typeIdField = typeIdField;
        }
        /// <summary>
        /// 显示流水分析的明细
        /// </summary>
        public void ShowDetail(DataGrid grid, PageAction DetailAction)
        {
            IHashObject row = grid.SelectedRowData;
            if (null == row) return;
            CommonHelper.GetDateRange(delegate(object startdate, object enddate)
            {
                // Starting from a clone of the grid's current query keeps every other filter the
                // list was run with; only the type id and the two dates are overwritten before
                // CopyTo.
                IHashObject queryParams = grid.Pager.QueryParams.Clone();

                queryParams[typeIdField] = row[typeIdField];
                queryParams["startdate"] = DateToStr.doDateToStr(startdate, "");
                queryParams["enddate"] = DateToStr.doDateToStr(enddate, "");
                queryParams.CopyTo(DetailAction.PageParams);
                DetailAction.ExecuteMDI();
            });
        }
        /// <summary>
        /// 显示流水分析的明细不用时间范围交互
        /// </summary>
        public void ShowDetailNoDateRange(DataGrid grid, PageAction DetailAction)
        {
            IHashObject row = grid.SelectedRowData;
            if (null == row) return;
            IHashObject queryParams = grid.Pager.QueryParams.Clone();

            queryParams[typeIdField] = row[typeIdField];
            queryParams.CopyTo(DetailAction.PageParams);
            DetailAction.ExecuteMDI();
        }
        #region 往来明细账中添加明细账
        public void ArapShowDetail(DataGrid grid, PageAction cxline)
        {
            IHashObject data = grid.SelectedRowData;
            if (null == data) return;
            if (data.GetValue<int>("sonnum") != 0)
            {
                Galbenia.Windows.Common.MessageBox.Show("明细账本不能选择某类客户！");
                return;
            }
            CommonHelper.GetDateRange(delegate(object startdate, object enddate)
            {              
                cxline.PageParams["startdate"] = DateToStr.doDateToStr(startdate, "");
                cxline.PageParams["enddate"] = DateToStr.doDateToStr(enddate, "");

                // Unlike the other methods, the type id goes into the fixed key typeid whatever
                // typeIdField is, and ntype is the only value taken from the grid's query.
                cxline.PageParams["typeid"] = data[typeIdField];
                cxline.PageParams["ntype"] = grid.Pager.QueryParams["ntype"];
                cxline.ExecuteMDI();
            });
        }
        #endregion
    }
}
