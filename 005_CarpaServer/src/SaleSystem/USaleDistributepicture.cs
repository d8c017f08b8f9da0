/*
 * Builds a two-series chart from grid values passed in the page params. The data source refreshes
 * in its own constructor. It walks the "griddata" hash and, for each key of the form dtb<id>_qty
 * or dtb<id>_total, pulls out <id>. It then looks up the branch full name for that id and adds the
 * value to the quantity series or the amount series.
 */
using System;
using Galbenia.Web.Script;
using System.Collections.Generic;
using CarpaServer.Base;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// USaleDistributepicture页面服务对象。
    /// </summary>
    public class USaleDistributepictureService : Galbenia.Web.Ajax.PageService
    {
        /// <summary>
        /// 对象初始化方法。该方法被框架自动调用。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Context["USaleDistributepictureDataSource"] = new USaleDistributepictureDataSource(PageParams);
        }

    }

    [Serializable]
    public class USaleDistributepictureDataSource : Galbenia.Web.Script.ChartDataSource
    {
        //构造方法
        public USaleDistributepictureDataSource(IHashObject pageParams)
        {
            queryParams = pageParams;
            // DoRefresh runs here, so the series are already filled when the service places the
            // object in Context.
            DoRefresh();
        }

        protected override void DoRefresh()
        {

            // griddata must be a HashObject; any other type gives null from the as cast.
            IHashObject hObject = queryParams["griddata"] as HashObject;
            ChartItem item = base.AddItem("数量");
            ChartItem item2 = base.AddItem("金额");
            foreach (KeyValuePair<String, Object> kvPair in hObject)
            {

                // For example, the key "dtb12_qty" yields id "12", which is resolved to the branch
                // name and plotted on the quantity series.
                if (kvPair.Key.StartsWith("dtb") == true && kvPair.Key.EndsWith("_qty") == true)
                {
                    String csKtypeID1 = _GetKey(kvPair.Key.ToString());
                    String csKtypeID2 = AppUtils.GetBaseFullName("branch", csKtypeID1);
                    // A null value is plotted as 0.
                    decimal d = kvPair.Value != null ? Convert.ToDecimal(kvPair.Value) : (decimal)0;
                    // A point is added only when the branch name lookup returns a non-empty name.
                    if (csKtypeID2 != "") { item.AddCoordinate(csKtypeID2, d); }
                }
                if (kvPair.Key.StartsWith("dtb") == true && kvPair.Key.EndsWith("_total") == true)
                {
                    String csKtypeID1 = _GetKey(kvPair.Key.ToString());
                    String csKtypeID2 = AppUtils.GetBaseFullName("branch", csKtypeID1);
                    decimal d = kvPair.Value != null ? Convert.ToDecimal(kvPair.Value) : (decimal)0;
                    if (csKtypeID2 != "") { item2.AddCoordinate(csKtypeID2, d); }
                }
            }
        }
        /// <summary>
        /// 通过分析数组Key得到
        /// </summary>
        /// <param name="longKey"></param>
        /// <returns></returns>
        private String _GetKey(String longKey)
        {
            String retKey = "";
            // Example: for "dtb12_qty", Substring(3) gives "12_qty", IndexOf('_') gives 2, and the
            // result is "12". DoRefresh only passes keys ending in _qty or _total, so an
            // underscore is always found.
            if (longKey.StartsWith("dtb"))
            {
                retKey = longKey.Substring(3);
                // The id is cut at the first underscore, so an id that itself contains "_" is
                // truncated.
                retKey = retKey.Substring(0, retKey.IndexOf('_'));
            }
            else
                retKey = "";
            return retKey;
        }

    }
}
