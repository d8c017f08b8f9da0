/*
 * Opens line query pages for the selected grid row. Every method passes dbname and the row's
 * fieldtypeid value to CommonHelper.GetLineCondition and does its work in the callback, where
 * IsSelectAll swaps the row's id for defaulttypeid. ShowLine and ArapShowLine run a
 * caller-supplied action. The two stock methods create their own pair of actions and choose
 * between them by the showitem flag, asking for confirmation before opening a list with the item
 * path shown.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient
{
    /// <summary>
    /// 实现线性查询的类
    /// </summary>
    public class LineTraveler
    {
        /// <summary>
        /// dbname is only forwarded to GetLineCondition; defaulttypeid is the id sent when the
        /// dialog reports IsSelectAll.
        /// </summary>
        string dbname = string.Empty;
        string fieldtypeid = string.Empty;
        string defaulttypeid = string.Empty;

        public LineTraveler(string dbname, string fieldtypeid, string defaulttypeid)
        {
            this.dbname = dbname;
            this.fieldtypeid = fieldtypeid;
            this.defaulttypeid = defaulttypeid;   
        }



        /// <summary>
        /// 显示线性
        /// </summary>
        /// <param name="grid">线性查询线性的表</param>
        public void ShowLine(DataGrid grid, PageAction LineAction)
        {
            IHashObject row = grid.SelectedRowData;
            if (null == row) return;

            // row[fieldtypeid] must not be null here, since calling ToString on it would throw
            // before any dialog appears.
            CommonHelper.GetLineCondition(dbname, row[fieldtypeid].ToString(), delegate(bool IsSelectAll, string typeid)
            {
                IHashObject queryParams = grid.Pager.QueryParams.Clone();
                // The id comes from the row or, when IsSelectAll is true, from defaulttypeid: a
                // row with id 15 sends 15, while select-all sends defaulttypeid.
                queryParams[fieldtypeid] = IsSelectAll ? defaulttypeid : row[fieldtypeid];

                queryParams.CopyTo(LineAction.PageParams);
                LineAction.ExecuteMDI();
            });
        }


        /// <summary>
        ///存货进销存表打开线性
        /// </summary>
        /// <param name="grid">从中取pagerList</param>
        public void stockShowLine(DataGrid grid)
        {
            IHashObject row = grid.SelectedRowData;
            if (null == row) return;
            // Both actions are created before the dialog opens; which one runs depends on showitem
            // in the callback, and the other is never executed.
            PageAction LineAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.StockStatusLineAction));
            PageAction LineAction1 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.NewStockStatusLineAction));
            CommonHelper.GetLineCondition(dbname, row[fieldtypeid].ToString(), delegate(bool IsSelectAll, string typeid, bool showitem, bool vpathVisible, string intItypeId)
            {
                MessageBoxConfirm.MessageBoxConfirmOkHandler method = null;
                IHashObject queryParams = grid.Pager.QueryParams.Clone();

                queryParams[fieldtypeid] = IsSelectAll ? defaulttypeid : row[fieldtypeid];
                // intItypeId from the dialog goes into both targets, but vpathVisible is set only
                // on LineAction, the page used when showitem is false.
                queryParams["intItypeId"] = intItypeId;
                
                if (showitem)
                {
                    queryParams.CopyTo(LineAction1.PageParams);

                    LineAction1.ExecuteMDI();
                }
                else
                {
                    if (vpathVisible)
                    {
                        string message = "您勾选了显示商品路径，会影响打开线性列表的速度，确认勾选吗？";
                        // Copying the parameters and executing are deferred into the handler given
                        // to ConfirmOk, so the slower path-showing list opens only through that
                        // confirmation.
                        if (null == method) method = delegate
                        {
                            queryParams.CopyTo(LineAction.PageParams);
                            LineAction.PageParams["vpathVisible"] = vpathVisible;

                            LineAction.ExecuteMDI();
                        };
                        MessageBoxConfirm.ConfirmOk(message, method);
                    }
                    else
                    {
                        // Without the item path no confirmation is needed; vpathVisible is still
                        // written, as false, after CopyTo, so it overrides any value copied from
                        // the grid.
                        queryParams.CopyTo(LineAction.PageParams);
                        LineAction.PageParams["vpathVisible"] = vpathVisible;

                        LineAction.ExecuteMDI();
                    }
                }
            });
        }
        /// <summary>
        /// 调用存货进销存线性
        /// </summary>
        /// <param name="grid"></param>
        public void factStockShowLine(DataGrid grid)
        {
            IHashObject row = grid.SelectedRowData;
            if (null == row) return;
            // Mirrors stockShowLine, except that the non-showitem path opens FactStocksLineAction;
            // the showitem path uses the same NewStockStatusLineAction.
            PageAction LineAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.FactStocksLineAction));
            PageAction LineAction1 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.NewStockStatusLineAction));
            CommonHelper.GetLineCondition(dbname, row[fieldtypeid].ToString(), delegate(bool IsSelectAll, string typeid, bool showitem, bool vpathVisible, string intItypeId)
            {
                MessageBoxConfirm.MessageBoxConfirmOkHandler method = null;
                IHashObject queryParams = grid.Pager.QueryParams.Clone();

                queryParams[fieldtypeid] = IsSelectAll ? defaulttypeid : row[fieldtypeid];
                queryParams["intItypeId"] = intItypeId;

                if (showitem)
                {
                    queryParams.CopyTo(LineAction1.PageParams);
                   
                    LineAction1.ExecuteMDI();
                }
                else
                {
                    if (vpathVisible)
                    {
                        string message = "您勾选了显示商品路径，会影响打开线性列表的速度，确认勾选吗？";
                        if (null == method) method = delegate
                        {
                            queryParams.CopyTo(LineAction.PageParams);
                            LineAction.PageParams["vpathVisible"] = vpathVisible;

                            LineAction.ExecuteMDI();
                        };
                        MessageBoxConfirm.ConfirmOk(message, method);
                    }
                    else
                    {
                        queryParams.CopyTo(LineAction.PageParams);
                        LineAction.PageParams["vpathVisible"] = vpathVisible;

                        LineAction.ExecuteMDI();
                    }
                }
            });
        }

        #region 应收应付往来明细账打开线性
        /// <summary>
        /// 应收应付往来明细账打开线性
        /// </summary>
        /// <param name="action">打开线性的action</param>
        /// <param name="grid">datagrid</param>
        public  void ArapShowLine(PageAction action, DataGrid grid)
        {
            IHashObject row = grid.SelectedRowData;
            if (null == row) return;

            CommonHelper.GetLineCondition(dbname, row[fieldtypeid].ToString(), delegate(bool IsSelectAll, string typeids)
            {
                // The grid's query is only read here, not cloned. Just flag, ntype, startdate and
                // enddate are forwarded, each read with ValueOrNull, so the target gets only these
                // plus the fixed keys below.
                IHashObject queryParams = grid.Pager.QueryParams;

                action.PageParams["flag"] = queryParams.ValueOrNull("flag");
                action.PageParams["ntype"] = queryParams.ValueOrNull("ntype");
                action.PageParams["startdate"] = queryParams.ValueOrNull("startdate");
                action.PageParams["enddate"] = queryParams.ValueOrNull("enddate");
                // usercode and fullname are reset to empty strings, so values left on a reused
                // action are not carried into the new query.
                action.PageParams["usercode"] = "";
                action.PageParams["fullname"] = "";
                // Unlike ShowLine, the id here is the typeids value handed back by the dialog, or
                // defaulttypeid when IsSelectAll is true.
                action.PageParams["typeid"] = IsSelectAll ? defaulttypeid : typeids;
                action.ExecuteMDI();
            });
        }
        #endregion
    }
}
