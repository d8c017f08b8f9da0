/*
 * Carries a filter choice over to another page instead of refreshing the current grid. Each method
 * passes the constructor's dbname and a callback to a CommonHelper filter helper. When the helper
 * calls back with the user's selection, the callback clones the grid pager's current query
 * parameters and adds the selected values. It then copies the result into the PageAction's
 * PageParams before calling ExecuteMDI, so the action runs with the filter already in place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.IO.IsolatedStorage;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaServer.Proxy;
using CarpaClient;
using CarpaClient.Common;
using Carpa.Silverlight.Framework;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient
{
    /// <summary>
    /// 带上查询条件进入到单据界面
    /// </summary>
    public class FilterTravelerToAnother
    {
        /// <summary>
        /// Set once by the constructor. Besides choosing the helper's prompt, it is compared with
        /// "ptype", "ptypebyparname" and "CombList" to add or clear extra keys.
        /// </summary>
        private string dbname = string.Empty;
        public FilterTravelerToAnother(string dbname)
        {
            this.dbname = dbname;
        }

        /// <summary>
        /// 计量单位、供应商、收货单位的过滤器
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="LineAction"></param>
        public void Filter(DataGrid grid, PageAction LineAction)
        {
            // The grid is read here only for its current query parameters; this class never
            // refreshes it.
            CarpaClient.Common.CommonHelper.GetBaseFilterRange(dbname,
                delegate(string usercode, string fullname, string entrycode)
                {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    QueryParams["usercode"] = usercode;
                    QueryParams["fullname"] = fullname;
                    if (dbname == "ptype") QueryParams["entrycode"] = entrycode;
                    // For "CombList", typeid is cleared to an empty string, so a type already
                    // filtered on the grid is not carried into the target page.
                    if (dbname == "CombList")   QueryParams["typeid"] = "";                
                    QueryParams.CopyTo(LineAction.PageParams);
                    LineAction.ExecuteMDI();
                });
        }


        /// <summary>
        /// 部门和客户要加上父名称过滤
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="LineAction"></param>
        public void FilterAddParenName(DataGrid grid, PageAction LineAction) {
            // The hash-object overload also supplies parentname, which is always forwarded.
            // Entrycode is forwarded only for "ptypebyparname".
            CarpaClient.Common.CommonHelper.GetBaseFilterRange(dbname, delegate(IHashObject obj) {
                IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                QueryParams["usercode"] = obj["usercode"];
                QueryParams["fullname"] = obj["fullname"];
                if (dbname == "ptypebyparname") QueryParams["entrycode"] = obj["entrycode"];
                if (dbname == "CombList")   QueryParams["typeid"] = "";
                QueryParams["parentname"] = obj["parentname"];
                QueryParams.CopyTo(LineAction.PageParams);
                LineAction.ExecuteMDI();
            });
        }

        /// <summary>
        /// 物料单据明细模版的过滤器
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="LineAction"></param>
        public void PtypeFilterAddParenName(DataGrid grid, PageAction LineAction)
        {
            // A separate material helper returns a wider selection. Besides code, name and parent
            // name, this method forwards standard, type, name and pycode, plus the three flagged
            // fields below.
            CarpaClient.Common.CommonHelper.PtypeGetBaseFilterRange(dbname, delegate(IHashObject obj)
            {
                IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                QueryParams["usercode"] = obj["usercode"];
                QueryParams["fullname"] = obj["fullname"];
                QueryParams["standard"] = obj["standard"];
                QueryParams["type"] = obj["type"];
                QueryParams["name"] = obj["name"];
                QueryParams["pycode"] = obj["pycode"];
                if (dbname == "ptypebyparname") QueryParams["entrycode"] = obj["entrycode"];
                if (dbname == "CombList") QueryParams["typeid"] = "";
                QueryParams["parentname"] = obj["parentname"];

                QueryParams["area"] = obj["area"]; //产地
                QueryParams["stopbuy"] = obj["stopbuy"]; //停购
                QueryParams["stopuse"] = obj["stopuse"]; //停用

                QueryParams.CopyTo(LineAction.PageParams);
                LineAction.ExecuteMDI();
            });
        }

        /// <summary>
        /// 质检报检过滤(跳转时带入参数)
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="LineAction"></param>
        public void QP_Filter(DataGrid grid, PageAction LineAction)
        {
            // The inspection helper's callback returns a hash object read with GetValue<string>.
            // Unlike the other methods here, it sends entrycode for every dbname.
            CarpaClient.Common.CommonHelper.QP_GetBaseFilterRange(dbname,
                delegate(IHashObject ReturnValues)
                {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    QueryParams["usercode"] = ReturnValues.GetValue<string>("usercode");
                    QueryParams["fullname"] = ReturnValues.GetValue<string>("fullname");
                    QueryParams["entrycode"] = ReturnValues.GetValue<string>("entrycode");
                    QueryParams.CopyTo(LineAction.PageParams);
                    LineAction.ExecuteMDI();
                });
        }

        /// <summary>
        /// 计量单位、供应商、收货单位的过滤器(指定替换field值）
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="LineAction"></param>
        public void FilterReplace(DataGrid grid, string field, string value, PageAction LineAction)
        {
            CarpaClient.Common.CommonHelper.GetBaseFilterRange(dbname,
                delegate(string usercode, string fullname, string entrycode)
                {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    // value is written before the selection, so a field named "usercode" or
                    // "fullname" ends up holding the chosen code or name instead.
                    QueryParams[field] = value;
                    QueryParams["usercode"] = usercode;
                    QueryParams["fullname"] = fullname;
                    if (dbname == "ptype") QueryParams["entrycode"] = entrycode;
                    QueryParams.CopyTo(LineAction.PageParams);
                    LineAction.ExecuteMDI();
                });
        }

        /// <summary>
        /// 计量单位、供应商、收货单位的过滤器(指定替换field值）
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="LineAction"></param>
        public void FilterReplace_1(DataGrid grid, string field, string value, PageAction LineAction, int unitIndex)
        {
            // Behaves like FilterReplace but also forwards the caller's unitIndex as an int,
            // unaffected by what the user selects.
            CarpaClient.Common.CommonHelper.GetBaseFilterRange(dbname,
                delegate(string usercode, string fullname, string entrycode)
                {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    QueryParams[field] = value;
                    QueryParams["usercode"] = usercode;
                    QueryParams["fullname"] = fullname;
                    QueryParams["unitIndex"] = unitIndex;
                    if (dbname == "ptype") QueryParams["entrycode"] = entrycode;
                    QueryParams.CopyTo(LineAction.PageParams);
                    LineAction.ExecuteMDI();
                });
        }

        /// <summary>
        /// 当type为"能源" "耗能工质"的物料时组件将隐藏 入库类别Code  替换此列过滤器
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="LineAction"></param>
        public void PtypeNoEntryCodeFilter(DataGrid grid, PageAction LineAction)
        {
            // The Ptype helper hands back only a code and a name, so neither entrycode nor the
            // CombList typeid reset applies in the last two methods.
            CarpaClient.Common.CommonHelper.GetBasePtypeFilterRange(dbname,
                delegate(string usercode, string fullname)
                {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    QueryParams["usercode"] = usercode;
                    QueryParams["fullname"] = fullname;
                    QueryParams.CopyTo(LineAction.PageParams);
                    LineAction.ExecuteMDI();
                });
        }

        /// <summary>
        /// 当type为"能源" "耗能工质"的物料时组件将隐藏 入库类别Code 替换此列过滤器(指定替换field值）
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="LineAction"></param>
        public void PtypeReplaceNoEntryCodeFilter(DataGrid grid, string field, string value, PageAction LineAction)
        {
            CarpaClient.Common.CommonHelper.GetBasePtypeFilterRange(dbname,
                delegate(string usercode, string fullname)
                {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    QueryParams[field] = value;
                    QueryParams["usercode"] = usercode;
                    QueryParams["fullname"] = fullname;
                    QueryParams.CopyTo(LineAction.PageParams);
                    LineAction.ExecuteMDI();
                });
        }
    }
}
