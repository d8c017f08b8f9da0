/*
 * Builds the colour-by-size entry grid for one product in one warehouse and offers three ajax
 * calls around it. Initialize reads the page parameters and loads the product's colours, sizes,
 * actual stock and virtual stock, along with the bill's existing colour-size quantities. It folds
 * all of these into one row per colour, with prefixed columns for each size, and publishes the
 * rows, sizes, prefixes and display flags through Context. The lstSize and lstData fields are
 * filled only in Initialize. Each web method opens its own DbHelper: one fetches a pack's detail,
 * one runs the stock distribution procedure, and one records the operator's chosen stock group.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    /// <summary>
    /// 设置颜色尺码服务
    /// </summary>
    public class SetColorSizeService : PageService
    {
        /// <summary>
        /// Sizes of the product in display order; each size yields a set of per-size columns on
        /// every colour row.
        /// </summary>
        private IHashObjectList lstSize;
        /// <summary>
        /// One row per product colour; Initialize adds the sum, pack and per-size columns to these
        /// rows and hands them to the page as CSdata.
        /// </summary>
        private IHashObjectList lstData;

        /// <summary>
        /// Column prefix for bill quantities: size 3 gives the key S_3 on a colour row.
        /// </summary>
        private string _SizePre = "S_";

        /// <summary>
        /// Prefixes for actual and virtual stock columns, built the same way as K_3 and V_3; all
        /// three prefixes are also put in Context for the page.
        /// </summary>
        private string _StockSizePre = "K_";
        private string _VirtualStockSizePre = "V_";

        /// <summary>
        /// Set from the useallotcode page parameter; when true, pack fields from packList are
        /// copied onto matching colour rows.
        /// </summary>
        private bool _UseAllotCode = false;

        public override void Initialize()
        {
            base.Initialize();

            AppUtils.GetDigits(Context);

            ///取消前台颜色尺码按行提示清除
            IHashObject hashObj = new HashObject();
            hashObj.Add(new string[] { "IsVisibleDis" }, new string[] { "1" });
            Context["IsVisibleDis"] = hashObj;

            string vchtype = PageParams.GetValue<string>("vchtype");
            string ktypeid = PageParams.GetValue<string>("ktypeid");
            string kfullname = PageParams.GetValue<string>("kfullname");
            string ptypeid = PageParams.GetValue<string>("ptypeid");
            string pfullname = PageParams.GetValue<string>("pfullname");
            int checkStockQty = PageParams.GetValue<int>("checkstockqty");
            int showQtyType = PageParams.GetValue<int>("showqtytype");
            int sizeid = PageParams.GetValue<int>("sizeid");
            int colorid = PageParams.GetValue<int>("colorid");

            /// cs: 颜色尺码数据集
            IList<object> cs = new List<object>();
            // When cs is absent or null, the empty list stays, so every S_ column remains null and
            // sum_color stays 0.
            if (PageParams.ContainsKey("cs") && PageParams["cs"] != null)
            {
                cs = (IList<object>)PageParams["cs"];
            }
            ///整箱核算
            _UseAllotCode = PageParams.GetValue<bool>("useallotcode", false);
            IList packList = null;
            // packList is read only when whole-pack accounting is on; otherwise it stays null and
            // the pack step in the colour loop is skipped.
            if (_UseAllotCode)
                packList = PageParams.GetValue<IList>("packList");

            // One helper serves all queries in this method and is disposed in the finally block,
            // even if a query throws.
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                string sqlColor = string.Empty;

                #region 构建颜色尺码前台表格结构
                /// 取颜色信息 */
                sqlColor = ""
                    + "Select a.colorid,a.[name] as colorname From Color a, PtypeColor b"
                    + " Where b.ptypeid=@ptypeid"
                    + " And a.colorid=b.colorid order by a.[order]";

                dbHelper.AddParameter("ptypeid", ptypeid);
                // Colours are sorted by the Color table's order column, which fixes the row order
                // of the grid.
                lstData = dbHelper.Select(sqlColor);

                string sqlSize = string.Empty;
                /// 取尺码信息 */
                sqlSize = ""
                    + "Select a.sizeid,a.[name] as sizename From Size a, PtypeSize b"
                    + " Where b.ptypeid=@ptypeid"
                    + " And a.sizeid=b.sizeid order by a.[order]";

                dbHelper.AddParameter("ptypeid", ptypeid);
                // Sizes are sorted by the Size table's order column, which fixes the column order
                // of every row.
                lstSize = dbHelper.Select(sqlSize);
                #endregion 构建颜色尺码前台表格结构

                #region 查找实际库存数据列表


                IHashObjectList stockQty = new HashObjectList();
                // The rows returned here are read below by colorid, sizeid and qty, for the given
                // warehouse and product.
                stockQty = VchServiceUtils_BaseInfo.GetStockQty_KP(dbHelper,
                                                                new HashObject(new string[] { "ktypeid", "ptypeid" },
                                                                              new object[] { ktypeid, ptypeid })
                                                                );


                #endregion 

                #region 查找虚拟库存数据列表

                IHashObjectList virtualStockQty = new HashObjectList();

                // Same lookup keys as the actual stock, but the quantity is read from virtualqty.
                virtualStockQty = VchServiceUtils_BaseInfo.GetVirtualStockQty(dbHelper,
                                                                             new HashObject(new string[] { "ktypeid", "ptypeid" },
                                                                             new object[] { ktypeid, ptypeid })
                                                                          );


                #endregion 

                #region 创建颜色尺码前台表格数据

                foreach (IHashObject csItem in lstData)
                {
                    // Totals start at 0 on each row and are then increased by the bill, stock and
                    // virtual stock loops.
                    csItem["sum_color"] = 0;
                    csItem["sum_color_k"] = 0;                   
                    csItem["sum_color_v"] = 0;
                    if (_UseAllotCode && packList != null)
                    {
                        // Every matching pack entry overwrites the previous one, so when several
                        // entries share a colour the last one wins.
                        foreach (IHashObject packObj in packList)
                        {
                            if (csItem.GetValue<int>("colorid") == packObj.GetValue<int>("colorid"))
                            {
                                csItem["packid"] = packObj.GetValue<string>("packid");
                                csItem["packusercode"] = packObj.GetValue<string>("packusercode");
                                csItem["packname"] = packObj.GetValue<string>("packname");
                                csItem["packqty"] = packObj.GetValue<string>("packqty");
                            }
                        }
                    }
                    // Each size adds S_, K_ and V_ columns to the colour row, keyed by the sizeid
                    // as text.
                    foreach (IHashObject sizeItem in lstSize)
                    {
                        // 将数据赋值到相应内容中
                        csItem[_SizePre + sizeItem.GetValue<string>("sizeid")] = null;
                        // 单据数据
                        foreach (IHashObject csItemdb in cs)
                        {
                            // Bill rows for the same colour and size add up: two rows with qty 2
                            // and 5 for size 3 give S_3 = 7 and add 7 to sum_color. The 0m default
                            // lets the first addition start from the null set just above.
                            if (csItemdb.GetValue<int>("colorid") == csItem.GetValue<int>("colorid")
                                && csItemdb.GetValue<int>("sizeid") == sizeItem.GetValue<int>("sizeid"))
                            {
                                csItem[_SizePre + sizeItem.GetValue<string>("sizeid")] =
                                    csItem.GetValue<decimal>(_SizePre + sizeItem.GetValue<string>("sizeid"), 0m)
                                        + csItemdb.GetValue<decimal>("qty");
                                csItem["sum_color"] = csItem.GetValue<decimal>("sum_color") + csItemdb.GetValue<decimal>("qty");
                            }//if
                        }//for cs
                        // 库存数据
                        csItem[_StockSizePre + sizeItem.GetValue<string>("sizeid")] = null;
                        foreach (IHashObject csItemdb in stockQty)
                        {
                            var item = csItemdb as IHashObject;
                            if (item.GetValue<int>("colorid") == csItem.GetValue<int>("colorid")
                                && item.GetValue<int>("sizeid") == sizeItem.GetValue<int>("sizeid"))
                            {
                                // The stock column is assigned, not added, so a second matching
                                // row replaces K_ while sum_color_k still adds both quantities.
                                csItem[_StockSizePre + sizeItem.GetValue<string>("sizeid")] = item.GetValue<decimal>("qty");
                                csItem["sum_color_k"] = csItem.GetValue<decimal>("sum_color_k") + item.GetValue<decimal>("qty");

                            }
                        }

                        // 虚拟库存数据
                        foreach (var item in virtualStockQty)
                        {
                            var item_ = item as IHashObject;
                            // V_ is not preset to null as S_ and K_ are, so a size with no virtual
                            // stock row has no V_ key on that colour row.
                            if (item_.GetValue<int>("colorid") == csItem.GetValue<int>("colorid")
                                && item_.GetValue<int>("sizeid") == sizeItem.GetValue<int>("sizeid"))
                            {
                                csItem[_VirtualStockSizePre + sizeItem.GetValue<string>("sizeid")] = item_.GetValue<decimal>("virtualqty");
                                csItem["sum_color_v"] = csItem.GetValue<decimal>("sum_color_v") + item_.GetValue<decimal>("virtualqty");
                            }
                        }
                    }//for size
                }//for colors

                #endregion 创建颜色尺码前台表格数据
                /// 将数据赋值到相应上下文参数中
                Context["VchType"] = vchtype;
                Context["SizeList"] = lstSize;
                Context["CSdata"] = lstData;
                // A showqtytype of 0 shows bill quantities; a value of 1 selects the stock title
                // set below.
                Context["ShowBillQty"] = showQtyType == 0;      // 是否显示单据数据
                Context["IsReadOnly"] = PageParams.GetValue<bool>("readonly");  // 是否只读
                Context["GridHeight"] = 200;
                Context["_SizePre"] = _SizePre;
                Context["_StockSizePre"] = _StockSizePre;
                Context["_VirtualStockSizePre"] = _VirtualStockSizePre;
                Context["CheckStockQty"] = checkStockQty;
                Context["ShowQtyType"] = showQtyType;
                Context["Titel"] = showQtyType == 1 ? "库存商品明细" : "单据商品明细";
                Context["KName"] = string.Format("仓库〖{0}〗", kfullname);
                Context["PName"] = string.Format("商品〖{0}〗", pfullname);
                Context["PTypeId"] = ptypeid;
                Context["UseAllotCode"] = _UseAllotCode;

                // The taller 400 height is used only in Master mode with DisplayInput true; every
                // other case gets 200.
                if (PageParams["DressDisplayMode"].ToString() == "Master" && PageParams.GetValue<bool>("DisplayInput", false))
                    Context["Gridheightex"] = 400;
                else
                    Context["Gridheightex"] = 200;

                /// 非标准布局门店录入单据之前未选择商品不显示库存分布
                if (PageParams["DressDisplayMode"].ToString() == "Standard" && sizeid == 0)
                {
                    // In Standard mode with sizeid 0, the detail and both stock buttons are
                    // hidden; any other mode, or a nonzero sizeid, shows all three.
                    Context["showdetail"] = false;
                    Context["IsVsbbtnStockDis"] = false;
                    Context["IsVsbbtnStockGroup"] = false;
                }
                else
                {
                    Context["showdetail"] = true;
                    Context["IsVsbbtnStockDis"] = true;
                    Context["IsVsbbtnStockGroup"] = true;
                }

                // Defaults for the unit section; they hold unless the dual-unit branch below finds
                // a product with the singleunit flag.
                Context["stockdistribution"] = null;
                Context["phUnitVisible"] = false;
                Context["UnitItems"] = "";
                Context["UnitItemText"] = "";
                Context["UnitRate"] = 1;

                /// 是否使用双单位
                if (PageParams.GetValue<bool>("useDBUnit") && showQtyType == 0)
                {
                    // Dual units are considered only when useDBUnit is set and bill quantities are
                    // shown; this loads the product's base record for its unit names and rate.
                    var prices = new BaseInfoUtils("ptype");        /// 商品表

                    IHashObject ptypeObj = prices.GetBaseInfoObject(ptypeid);
                    if (ptypeObj.GetValue<bool>("singleunit"))      /// 商品单辅计量标志
                    {
                        Context["phUnitVisible"] = true;
                        // UnitRate becomes a string with six decimals, replacing the integer
                        // default 1: a rate of 12 gives 12.000000.
                        Context["UnitRate"] = ptypeObj.GetValue<decimal>("unitrate1").ToString("F6");
                        Context["UnitItems"] = string.Format("0={0}(基本单位),1={1}(辅助单位)",
                            ptypeObj.GetValue<string>("unit1"),
                            ptypeObj.GetValue<string>("unit2"));
                        // For the display text, trailing zeros and then the point are cut:
                        // 12.000000 becomes 12 and 2.500000 becomes 2.5, giving for example 1
                        // unit1 × 12 = 1 unit2.
                        Context["UnitItemText"] = string.Format("1{0} × {1} = 1{2}",
                            ptypeObj.GetValue<string>("unit1"),
                            ptypeObj.GetValue<decimal>("unitrate1").ToString("F6").TrimEnd('0').Trim('.'),
                            ptypeObj.GetValue<string>("unit2"));
                        Context["ptypeObj"] = ptypeObj;
                    }
                }

            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }
        }

        /// <summary>
        /// 根据整箱编码取明细
        /// </summary>
        /// <param name="packid"></param>
        [WebMethod]
        [NeedSyncProxy]
        public IList GetPackDetailByPackID(string packid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The helper's result is cast to IList; the using block disposes the helper after
                // the value is returned.
                return (IList)VchServiceUtils_BaseInfo.GetPackDetailByPackID(dbHelper, packid); ;
            }
        }

        /// <summary>
        /// 刷新库存分布
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <param name="businesstype"></param>
        /// <returns> 库存分布数据表 </returns>
        [WebMethod]
        [NeedSyncProxy]
        public DataTable refreshStockDistribution(int colorid, int sizeid, string ptypeid, string businesstype)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // All inputs go in as named parameters before the call, and the procedure's table
                // is returned unchanged. The operator comes from the current user, not from the
                // caller.
                dbHelper.AddParameter("oprid", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("ptypeid", ptypeid);
                dbHelper.AddParameter("sizeid", sizeid);
                dbHelper.AddParameter("colorid", colorid);
                dbHelper.AddParameter("businesstype", businesstype);
                DataTable dt = dbHelper.ExecuteProcedure("FN_GetStockDistribution");
                return dt;
            }
        }

        /// <summary>
        /// 保存当前操作员所选的库存组
        /// </summary>
        /// <param name="groupid"></param>
        /// <param name="businesstype"></param>
        [WebMethod]
        [NeedSyncProxy]
        public void SetStockGroupTrack(int groupid, string businesstype)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("etypeid", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("groupid", groupid);
                dbHelper.AddParameter("flag", businesstype);
                // One batch deletes the operator's rows for this flag and then inserts one row, so
                // the new group replaces whatever was stored before for that operator and business
                // type.
                string sql = "DELETE FROM [StockGroupTrack] WHERE [EtypeId] =@etypeid AND Flag =@flag ";
                sql += "  INSERT INTO StockGroupTrack(EtypeId,GroupId,Flag) VALUES(@etypeid,@groupid,@flag)";
                dbHelper.ExecuteNonQuerySQL(sql);
            }

        }

        

        /// <summary>
        /// 组分布数据集
        /// </summary>
        IHashObject stockDistribution = new HashObject();
    }
}
