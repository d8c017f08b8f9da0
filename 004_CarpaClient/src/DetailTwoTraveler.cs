/*
 * Opens a detail page for the selected grid row where the row's id column and the target's
 * parameter key differ: the value is read from rowtypeid and written under fieldtypeid. Each
 * method clones the grid's query parameters and adds that value. The ShowDetail overloads also add
 * a formatted start and end date received through a CommonHelper date callback. The parameters are
 * then copied into the detail action, which is opened in the MDI area, and the saleflag already
 * set on the detail action decides which date helper is used.
 */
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
    /// 查询明细的点明细的类
    /// </summary>
    public class DetailTwoTraveler
    {
        /// <summary>
        /// Key written into the detail parameters, while rowtypeid is the column read from the row;
        /// with fieldtypeid "ptypeid" and rowtypeid "typeid", a row holding typeid 12 sends ptypeid
        /// = 12.
        /// </summary>
        string fieldtypeid = string.Empty;
        string rowtypeid = string.Empty;

        public DetailTwoTraveler(string fieldtypeid, string rowtypeid)
        {
            this.fieldtypeid = fieldtypeid;
            this.rowtypeid = rowtypeid;
        }
        /// <summary>
        /// 显示流水分析的明细
        /// </summary>
        public void ShowDetail(DataGrid grid, PageAction DetailAction)
        {
            IHashObject row = grid.SelectedRowData;
            if (null == row) return;

            // A missing saleflag reads as an empty string and takes the GetDateRange branch; only
            // the exact string "1" uses DateRangResultSaleDay. Both branches build the same
            // parameters, so only the date prompt differs.
            if (DetailAction.PageParams.GetValue<string>("saleflag", string.Empty) == "1")
            {
                CommonHelper.DateRangResultSaleDay(delegate(object startdate, object enddate)
                {
                    IHashObject queryParams = grid.Pager.QueryParams.Clone();
                    queryParams[fieldtypeid] = row[rowtypeid];
                    queryParams["startdate"] = DateToStr.doDateToStr(startdate, "");
                    queryParams["enddate"] = DateToStr.doDateToStr(enddate, "");
                    queryParams.CopyTo(DetailAction.PageParams);
                    DetailAction.ExecuteMDI();
                });
            }
            else
            {

                CommonHelper.GetDateRange(delegate(object startdate, object enddate)
                {
                    IHashObject queryParams = grid.Pager.QueryParams.Clone();

                    queryParams[fieldtypeid] = row[rowtypeid];
                    queryParams["startdate"] = DateToStr.doDateToStr(startdate, "");
                    queryParams["enddate"] = DateToStr.doDateToStr(enddate, "");
                    queryParams.CopyTo(DetailAction.PageParams);
                    DetailAction.ExecuteMDI();
                });
            }
        }
        /// <summary>
        /// Same as the two-argument overload, except that ThisAction is passed on to whichever date
        /// helper is called.
        /// </summary>
        public void ShowDetail(DataGrid grid, PageAction DetailAction, PageAction ThisAction)
        {
            IHashObject row = grid.SelectedRowData;
            if (null == row) return;

            if (DetailAction.PageParams.GetValue<string>("saleflag", string.Empty) == "1")
            {
                CommonHelper.DateRangResultSaleDay(delegate(object startdate, object enddate)
                {
                    IHashObject queryParams = grid.Pager.QueryParams.Clone();
                    queryParams[fieldtypeid] = row[rowtypeid];
                    queryParams["startdate"] = DateToStr.doDateToStr(startdate, "");
                    queryParams["enddate"] = DateToStr.doDateToStr(enddate, "");
                    queryParams.CopyTo(DetailAction.PageParams);
                    DetailAction.ExecuteMDI();
                }, ThisAction);
            }
            else
            {

                CommonHelper.GetDateRange(delegate(object startdate, object enddate)
                {
                    IHashObject queryParams = grid.Pager.QueryParams.Clone();

                    queryParams[fieldtypeid] = row[rowtypeid];
                    queryParams["startdate"] = DateToStr.doDateToStr(startdate, "");
                    queryParams["enddate"] = DateToStr.doDateToStr(enddate, "");
                    queryParams.CopyTo(DetailAction.PageParams);
                    DetailAction.ExecuteMDI();
                }, ThisAction);
            }
        }
        /// <summary>
        /// 显示流水分析明细不用时间范围交互
        /// </summary>
        public void ShowDetailNoDateRange(DataGrid grid, PageAction DetailAction)
        {
            IHashObject row = grid.SelectedRowData;
            if (null == row) return;
            // No dates are added here, so startdate and enddate, if present, pass through
            // unchanged from the grid's current query.
            IHashObject queryParams = grid.Pager.QueryParams.Clone();

            queryParams[fieldtypeid] = row[rowtypeid];
            queryParams.CopyTo(DetailAction.PageParams);
            DetailAction.ExecuteMDI();
        }

        /// <summary>
        /// 同 ShowDetailNoDateRange，另以给定的商品类别级次（pcptypeid）进入明细
        /// </summary>
        public void ShowDetailNoDateRangeforPC(DataGrid grid, PageAction DetailAction, string pcptypeid)
        {
            IHashObject row = grid.SelectedRowData;
            if (null == row) return;
            IHashObject queryParams = grid.Pager.QueryParams.Clone();

            queryParams[fieldtypeid] = row[rowtypeid];
            // pcptypeid is set after the row value, so it also overrides any pcptypeid already in
            // the grid's query.
            queryParams["pcptypeid"] = pcptypeid;
            queryParams.CopyTo(DetailAction.PageParams);
            DetailAction.ExecuteMDI();
        }
    }
}
