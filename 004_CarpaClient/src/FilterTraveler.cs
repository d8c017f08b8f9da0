/*
 * Each public method opens a base-data range picker through CommonHelper, keyed by the dbname
 * given to the constructor, and passes a callback that filters a DataGrid. When the picker calls
 * back, the callback clones the grid pager's current QueryParams, writes the picked code and name
 * into that copy under fixed or caller-supplied keys, and calls Pager.Refresh with it. Three
 * helper variants are used: one passes three strings including entrycode, one passes an
 * IHashObject, and the Ptype variant passes only code and name. The only shared state is dbname,
 * which is read inside the callbacks to decide whether entrycode is forwarded.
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

namespace CarpaClient {
    /// <summary>
    /// 遍历过滤条件（弹出单选页面）
    /// </summary>
    public class FilterTraveler {
        /// <summary>
        /// Set once by the constructor and passed to every helper call. The callbacks compare it to
        /// "ptype" or "ptypebyparname" to decide whether entrycode is copied.
        /// </summary>
        private string dbname = string.Empty;
        public FilterTraveler(string dbname) {
            this.dbname = dbname;
        }

        /// <summary>
        /// 计量单位、供应商、收货单位的过滤器
        /// </summary>
        /// <param name="grid"></param>
        public void Filter(DataGrid grid) {
            // The grid is not refreshed here. Refresh happens only inside the callback, which runs
            // when the helper invokes it with the picked usercode, fullname and entrycode.
            CarpaClient.Common.CommonHelper.GetBaseFilterRange(dbname,
                delegate(string usercode, string fullname, string entrycode) {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    QueryParams["usercode"] = usercode;
                    QueryParams["fullname"] = fullname;
                    // The comparison is exact and case-sensitive, so "PType" does not forward
                    // entrycode. For any other dbname, entrycode keeps whatever value the cloned
                    // parameters already held.
                    if (dbname == "ptype") QueryParams["entrycode"] = entrycode;
                    grid.Pager.Refresh(QueryParams);
                });
        }

        public void FilterLoginuser(DataGrid grid) {
            // This uses the helper variant whose callback receives one IHashObject instead of
            // separate strings.
            CarpaClient.Common.CommonHelper.GetBaseFilterIhasRange(dbname, delegate(IHashObject data) {
                IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                QueryParams["usercode"] = data["usercode"];
                QueryParams["fullname"] = data["fullname"];
                // An empty or missing optype falls back to optypevalue. For example, optype "" and
                // optypevalue "2" give "2". When both are missing, the result is "".
                QueryParams["optype"] = data.GetValue<string>("optype", "") == "" ? data.GetValue<string>("optypevalue", "") : data.GetValue<string>("optype", "");
              
                grid.Pager.Refresh(QueryParams);
            });
        }
      
        /// <summary>
        /// 计量单位、供应商、收货单位的过滤器(将过滤条件赋值到DelParams属性中，便于删除时使用该条件，如导出）
        /// </summary>
        /// <param name="grid"></param>
        public void Filter(DataGrid grid, HiddenField DelParams) {
            CarpaClient.Common.CommonHelper.GetBaseFilterRange(dbname,
                delegate(string usercode, string fullname, string entrycode) {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    QueryParams["usercode"] = usercode;
                    QueryParams["fullname"] = fullname;
                    if (dbname == "ptype") QueryParams["entrycode"] = entrycode;
                    // The exact parameter object used for the refresh is stored in DelParams
                    // before refreshing. This lets a later delete or export reuse the same filter
                    // conditions.
                    DelParams.Value = QueryParams;
                    grid.Pager.Refresh(QueryParams);
                });
        }

        /// <summary>
        /// 部门和客户要加上父名称过滤
        /// </summary>
        /// <param name="grid"></param>
        public void FilterAddParenName(DataGrid grid) {
            // This is the IHashObject overload of GetBaseFilterRange. Unlike Filter, parentname is
            // always copied so results can be narrowed by parent name.
            CarpaClient.Common.CommonHelper.GetBaseFilterRange(dbname, delegate(IHashObject obj) {
                IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                QueryParams["usercode"] = obj["usercode"];
                QueryParams["fullname"] = obj["fullname"];
                // Here entrycode depends on the name "ptypebyparname", not "ptype". A dbname of
                // "ptype" does not forward entrycode in this method.
                if (dbname == "ptypebyparname") QueryParams["entrycode"] = obj["entrycode"];
                QueryParams["parentname"] = obj["parentname"];
                grid.Pager.Refresh(QueryParams);
            });
        }

        /// <summary>
        /// 部门和客户要加上父名称过滤(将过滤条件赋值到DelParams属性中，便于删除时使用该条件，如导出）
        /// </summary>
        /// <param name="grid"></param>
        public void FilterAddParenName(DataGrid grid,HiddenField DelParams) {
            CarpaClient.Common.CommonHelper.GetBaseFilterRange(dbname, delegate(IHashObject obj) {
                IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                QueryParams["usercode"] = obj["usercode"];
                QueryParams["fullname"] = obj["fullname"];
                if (dbname == "ptypebyparname") QueryParams["entrycode"] = obj["entrycode"];
                QueryParams["parentname"] = obj["parentname"];
                // This is the same idea as the Filter overload with DelParams. The stored object
                // also carries parentname.
                DelParams.Value = QueryParams;
                grid.Pager.Refresh(QueryParams);
            });
        }
      
        /// <summary>
        /// 计量单位、供应商、收货单位的过滤器(带替换字段）
        /// </summary>
        /// <param name="grid"></param>
        public void FilterReplaceField(DataGrid grid, string fieldcode, string fieldname) {
            CarpaClient.Common.CommonHelper.GetBaseFilterRange(dbname,
                delegate(string usercode, string fullname, string entrycode) {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    // The caller chooses which keys receive the code and name. The usercode and
                    // fullname keys are left as cloned, and entrycode is never written, even when
                    // dbname is "ptype".
                    QueryParams[fieldcode] = usercode;
                    QueryParams[fieldname] = fullname;
                    grid.Pager.Refresh(QueryParams);
                });
        }

        /// <summary>
        /// 计量单位、供应商、收货单位的过滤器(指定替换field值）
        /// </summary>
        /// <param name="grid"></param>
        public void FilterReplace(DataGrid grid, string field, string value) {
            CarpaClient.Common.CommonHelper.GetBaseFilterRange(dbname,
                delegate(string usercode, string fullname, string entrycode) {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    // The fixed field is written before usercode and fullname. So if field is
                    // "usercode", the picked code overwrites value. For example, field "usercode"
                    // with value "A" and a picked code "B" ends as "B".
                    QueryParams[field] = value;
                    QueryParams["usercode"] = usercode;
                    QueryParams["fullname"] = fullname;
                    if (dbname == "ptype") QueryParams["entrycode"] = entrycode;
                    grid.Pager.Refresh(QueryParams);
                });
        }

        /// <summary>
        /// 当type为"能源" "耗能工质"的物料时组件将隐藏 入库类别Code  替换此列过滤器
        /// </summary>
        /// <param name="grid"></param>
        public void PtypeNoEntryCodeFilter(DataGrid grid) {
            // The Ptype helper's callback has no entrycode argument, so these filters never set an
            // entrycode key.
            CarpaClient.Common.CommonHelper.GetBasePtypeFilterRange(dbname,
                delegate(string usercode, string fullname)
                {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    QueryParams["usercode"] = usercode;
                    QueryParams["fullname"] = fullname;
                    grid.Pager.Refresh(QueryParams);
                });
        }

        /// <summary>
        /// 当type为"能源" "耗能工质"的物料时组件将隐藏 入库类别Code  替换此列过滤器
        /// </summary>
        /// <param name="grid"></param>
        public void PtypeNoEntryCodeFilterReplace(DataGrid grid, string fieldcode, string fieldname) {
            CarpaClient.Common.CommonHelper.GetBasePtypeFilterRange(dbname,
                delegate(string usercode, string fullname){
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    // As in FilterReplaceField, the key names come from the caller, and the
                    // usercode and fullname keys stay as cloned.
                    QueryParams[fieldcode] = usercode;
                    QueryParams[fieldname] = fullname;
                    grid.Pager.Refresh(QueryParams);
                });
        }

        /// <summary>
        /// 当type为"能源" "耗能工质"的物料时组件将隐藏 入库类别Code 替换此列过滤器(指定替换field值）
        /// </summary>
        /// <param name="grid"></param>
        public void PtypeReplaceNoEntryCodeFilter(DataGrid grid, string field, string value) {
            CarpaClient.Common.CommonHelper.GetBasePtypeFilterRange(dbname,
                delegate(string usercode, string fullname) {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    // This has the same overwrite order as FilterReplace: a field named "usercode"
                    // or "fullname" is replaced by the picked value.
                    QueryParams[field] = value;
                    QueryParams["usercode"] = usercode;
                    QueryParams["fullname"] = fullname;
                    grid.Pager.Refresh(QueryParams);
                });
        }

        /// <summary>
        /// 员工过滤器)
        /// </summary>
        /// <param name="grid"></param>
        public void FilterGather(DataGrid grid) {
            CarpaClient.Common.CommonHelper.GetBasePtypeFilterRange(dbname,
                delegate(string usercode, string fullname) {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    // The picked values go to checkCode and checkName rather than usercode and
                    // fullname.
                    QueryParams["checkCode"] = usercode;
                    QueryParams["checkName"] = fullname;
                    grid.Pager.Refresh(QueryParams);
                });
        }

        /// <summary>
        /// 员工过滤器(扁平型)
        /// </summary>
        /// <param name="grid"></param>
        public void FilterChecke(DataGrid grid) {
            // This uses the three-string helper, but the entrycode argument is ignored whatever
            // dbname is.
            CarpaClient.Common.CommonHelper.GetBaseFilterRange(dbname,
                delegate(string usercode, string fullname, string entrycode) {
                    IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                    // 只传编号和名称，过滤条件由服务端的数据源生成
                    QueryParams["checkCode"] = usercode;
                    QueryParams["checkName"] = fullname;
                    grid.Pager.Refresh(QueryParams);
                });
        }
    }
}
