/*
 * Shows a price picker for one product. Initialize loads the user's price permission data, then
 * InitPrice fills the product grid with one row per visible price type, and also fills the stock
 * grid when a ktypeid page parameter is given. Each row comes from the PriceType list in
 * ServerContext, takes its price from PtypePrice or KtypePrice, and custom price types are
 * appended last. When the form loads, LocateRow preselects the row matching the prtypeid
 * parameter. Confirming or double-clicking stores the chosen row's formatted price in ReturnPrice
 * and closes the form through DoOk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using GraspControls;
using CarpaServer.Other.Proxy;
using System.Windows.Controls;

namespace CarpaClient.Other
{
    public class BillPtypePriceAction : PageAction<BillPtypePriceForm, BillPtypePriceServiceProxy>
    {
        /// <summary>
        /// Set only by DoOK or a grid double-click, from the selected row's price passed through
        /// FormatPrice; it keeps its previous value when no row is chosen.
        /// </summary>
        public decimal ReturnPrice { get; set; }
        /// <summary>
        /// Mode read from the cmode page parameter, 0 when absent. A value of 1 or 2 adds the 0013
        /// row, and 2 also admits the 0101 and 0014 rows without read limit 403.
        /// </summary>
        private int cmode
        {
            get
            {
                return PageParams.GetValue<int>("cmode", 0);
            }
        }
        /// <summary>
        /// Permission rows fetched once for the current user. Every GetUserPriceLimit check in
        /// InitPrice and SetNotIsSystemPriceType reads them, so they must be loaded before
        /// InitPrice runs.
        /// </summary>
        private IList F_UserPriceData;
        private bool F_SysConUserPrice;

        public override void Initialize()
        {
            base.Initialize();

            // Both permission fields are filled before the first InitPrice call, which needs them
            // for every price row.
            F_SysConUserPrice = CarpaClient.SysCon.SysConUserPrice;
            F_UserPriceData = Service.GetUserPriceLimitData(CarpaClient.UserInfo.UserID);
            InitPrice(Form.ptypeGrid);

            // Without a ktypeid the stock grid is never filled and the Ktype section is hidden;
            // otherwise both grids list prices.
            if (CustomString.Empty(PageParams.GetValue<string>("ktypeid", string.Empty)))
            {
                Form.Ktype.IsVisible = false;
            }
            else
            {
                InitPrice(Form.stockGrid);
            }

            // Both price columns get the configured number of price decimal places, including the
            // stock grid even when it was left unfilled.
            GraspExpressionTextColumn column = Form.ptypeGrid.Columns["price"] as GraspExpressionTextColumn;
            column.DecimalScale = (int)CarpaClient.DitDefInfo.DitPrice;
            GraspExpressionTextColumn column2 = Form.stockGrid.Columns["price"] as GraspExpressionTextColumn;
            column2.DecimalScale = (int)CarpaClient.DitDefInfo.DitPrice;
            // Row selection waits for Loaded, by which time the product grid already has its data
            // source.
            Form.Loaded += new EventHandler(LocateRow);
        }

        /// <summary>
        /// Selects the first ptypeGrid row whose prtypeid equals the prtypeid page parameter. An
        /// empty parameter or no match leaves the selection unchanged, and the stock grid is never
        /// searched.
        /// </summary>
        private void LocateRow(object sender, EventArgs e)
        {
            string prtypeid = PageParams.GetValue<string>("prtypeid", "");
            if (prtypeid == "")
            {
                return;
            }

            IList list = Form.ptypeGrid.DataSource;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject item = (IHashObject)list[i];
                if (item.GetValue<string>("prtypeid", "") == prtypeid)
                {
                    Form.ptypeGrid.SelectedRowIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// 初始化价格列表
        /// </summary>
        private void InitPrice(XWGrid grid)
        {
            // This switch always acts on ptypeGrid, whichever grid is being filled, hiding its
            // price column and widening the name column so only price type names show.
            if (PageParams.GetValue<bool>("onlytypecolumn", false))
            {
                Form.ptypeGrid.Columns["price"].IsVisible = false;
                Form.ptypeGrid.Columns["prdisname"].Width = new DataGridLength(200);
            }

            IHashObject priceType = ServerContext["PriceType"] as IHashObject;
            IHashObject rowData = new HashObject();
            // The product and stock grids take their price values from different ServerContext
            // entries, chosen by grid name.
            if (grid.Name == "ptypeGrid")
            {
                rowData = ServerContext["PtypePrice"] as IHashObject;
            }
            else
            {
                rowData = ServerContext["KtypePrice"] as IHashObject;
            }

            HashObjectList priceList = new HashObjectList();

            #region 单价
            // Each standard price type is added only when GetUserPriceLimit allows it for the
            // current user, and the rows appear in the order 0002, 0003, 0004, 0001.
            if (FunAppc.GetUserPriceLimit(F_UserPriceData, CarpaClient.UserInfo.UserID, "0002", F_SysConUserPrice))
            {
                priceList.Add(GetPrDisName(grid, rowData, "0002"));
            }
            #endregion

            #region 批发价
            if (FunAppc.GetUserPriceLimit(F_UserPriceData, CarpaClient.UserInfo.UserID, "0003", F_SysConUserPrice))
            {
                priceList.Add(GetPrDisName(grid, rowData, "0003"));

            }
            #endregion

            #region 零售价
            if (FunAppc.GetUserPriceLimit(F_UserPriceData, CarpaClient.UserInfo.UserID, "0004", F_SysConUserPrice))
            {
                priceList.Add(GetPrDisName(grid, rowData, "0004"));

            }
            #endregion

            #region 会员价
            if (FunAppc.GetUserPriceLimit(F_UserPriceData, CarpaClient.UserInfo.UserID, "0001", F_SysConUserPrice))
            {
                priceList.Add(GetPrDisName(grid, rowData, "0001"));

            }
            #endregion

            #region 配件的价格
            // The recent price and stock average rows need read limit 403 or cmode 2, and they
            // appear only in the product grid.
            if (CarpaClient.Common.LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.ReadLimit, 0) || cmode == 2)
            {
                if (grid.Name == "ptypeGrid")
                {

                    #region 最近价
                    if (FunAppc.GetUserPriceLimit(F_UserPriceData, CarpaClient.UserInfo.UserID, "0101", F_SysConUserPrice))
                    {
                        priceList.Add(GetPrDisName(grid, rowData, "0101"));

                    }
                    #endregion

                    #region 库存均价
                    if (PageParams.GetValue<int>("ptypetype", 0) != 1)//仅原材料类型不显示
                    {
                        if (FunAppc.GetUserPriceLimit(F_UserPriceData, CarpaClient.UserInfo.UserID, "0014", F_SysConUserPrice))
                        {
                            // The stock average row is built here with a fixed display name,
                            // because GetPrDisName has no case for 0014. With unit 0 the
                            // ServerContext value is used unchanged; otherwise it is scaled by
                            // urate and formatted, so an average of 10 with urate 12 gives 120.
                            priceList.Add(new HashObject(
                                        new string[] { "prdisname", "price", "prtypeid" },
                                        new object[] { "库存均价", 
                    (PageParams.GetValue<int>("unit", 0) == 0 ? 
                    ServerContext["stockAveragePrice"] : 
                    CarpaClient.FormatData.FormatPrice(Convert.ToDecimal(ServerContext["stockAveragePrice"]) * PageParams.GetValue<decimal>("urate"))), "0014" }));
                        }
                    }
                    #endregion
                }
            }
            #endregion

            #region 入库成本价(只有库存价格显示入库成本价)

            // This check depends only on cmode and permission, not on which grid is being filled.
            if (cmode == 1 || cmode == 2)//进销存表中调用的方法
            {
                if (FunAppc.GetUserPriceLimit(F_UserPriceData, CarpaClient.UserInfo.UserID, "0013", F_SysConUserPrice))
                {
                    priceList.Add(GetPrDisName(grid, rowData, "0013"));
                }
            }

            #endregion


            //这里要加入上面没维护的价格类型
            SetNotIsSystemPriceType(priceList, grid.Name);
            // Custom price types are appended after all standard rows, before the list becomes the
            // grid's source.
            grid.DataSource = priceList;
        }

        /// <summary>
        /// 得到显示的价格类型名称
        /// </summary>
        /// <param name="priceData"></param>
        /// <returns></returns>
        private IHashObject GetPrDisName(XWGrid grid, IHashObject priceData, string prTypeid)
        {
            // If no PriceType entry has this prTypeid, this empty HashObject is returned, and
            // InitPrice still adds it to the grid.
            IHashObject ret = new HashObject();
            //取价格显示名称
            
            IList PriceTypeDT = ServerContext["PriceType"] as IList;

            for (int i = 0; i < PriceTypeDT.Count; i++)
            {
                // The price is written to what Clone returns instead of to the list entry itself.
                IHashObject pr = (PriceTypeDT[i] as IHashObject).Clone() as IHashObject;

                if (pr.GetValue<string>("prtypeid", string.Empty) == prTypeid)
                {
                    //设置价格值
                    switch (prTypeid)
                    {
                        #region 单价
                        // Each code reads its own field of the row data as a string, defaulting to
                        // "0", and converts it with StringToPrice: 0002 reads preprice1, 0003
                        // reads preprice2, 0004 reads preprice3 and 0001 reads preprice4.
                        case "0002":
                            pr["price"] = CarpaClient.FormatData.StringToPrice(priceData.GetValue<string>("preprice1", "0"));
                            break;
                        #endregion

                        #region 批发价
                        case "0003":
                            pr["price"] = CarpaClient.FormatData.StringToPrice(priceData.GetValue<string>("preprice2", "0"));
                            break;
                        #endregion

                        #region 零售价
                        case "0004":
                            pr["price"] = CarpaClient.FormatData.StringToPrice(priceData.GetValue<string>("preprice3", "0"));
                            break;
                        #endregion

                        #region 会员价
                        case "0001":
                            pr["price"] = CarpaClient.FormatData.StringToPrice(priceData.GetValue<string>("preprice4", "0"));
                            break;
                        #endregion

                        #region 最近价
                        case "0101":
                            // The recent price is filled only under read limit 403. When the row
                            // was admitted by cmode 2 alone, it keeps whatever price the PriceType
                            // entry carried.
                            if (CarpaClient.Common.LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.ReadLimit, 0))
                            {
                                pr["price"] = CarpaClient.FormatData.StringToPrice(priceData.GetValue<string>("recprice1", "0"));
                            }
                            break;
                        #endregion

                        #region 入库成本价
                        case "0013":
                            pr["price"] = CarpaClient.FormatData.StringToPrice(priceData.GetValue<string>("psprice", "0"));
                            break;
                        #endregion
                    }

                    // The first matching entry wins. A code without a case in the switch returns
                    // the entry without a price set here.
                    ret = pr;
                    break;
                }
            }
            return ret;
        }


        /// <summary>
        /// 将不在表示在这个里面的价格类型数据存起来
        /// </summary>
        /// <param name="rowList"></param>
        private void SetNotIsSystemPriceType(IHashObjectList rowList, string gridName)
        {
            // Appends every PriceType entry with issystem 0 that the user may see, taking its
            // price from PtypePriceCustom for the product grid or KPtypePriceCustom otherwise.
            IList PriceType = ServerContext["PriceType"] as IList;
            IList PreType = new HashObjectList();//克隆出来的自定义列
            foreach (IHashObject row in PriceType)
            {
                // Entries are copied into new HashObjects with CopyTo, so setting price below
                // writes to the copies.
                IHashObject clone = new HashObject();
                row.CopyTo(clone);
                PreType.Add(clone);
            }

            IList customRows = ServerContext[
                gridName == "ptypeGrid" ? "PtypePriceCustom" : "KPtypePriceCustom"] as IList;

            // j walks every price type while i advances only when a row is added, so custom price
            // rows are matched by position. For example, with two visible custom types the first
            // takes customRows[0] and the second takes customRows[1].
            for (int i = 0, j = 0; j < PreType.Count; j++)
            {
                IHashObject row = PreType[j] as IHashObject;
                if (row.GetValue<int>("issystem") == 0
                    && FunAppc.GetUserPriceLimit(F_UserPriceData, CarpaClient.UserInfo.UserID, row.GetValue<string>("prtypeid"), F_SysConUserPrice))//若有
                {
                    row["price"] = (customRows[i] as IHashObject)["price"];
                    rowList.Add(row);
                    i++;
                }
            }
        }
        

        /// <summary>
        /// 确定按键事件
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            // Tab 0 reads the product grid and tab 1 reads the stock grid. Any other tab index
            // closes the form with ReturnPrice unchanged.
            if (Form.tabPage.SelectedTabIndex == 0)//商品
            {
                IHashObject row = Form.ptypeGrid.SelectedRowData;
                //空值检查
                if (row == null || row.Count == 0)
                {
                    return;
                }

                ReturnPrice = CarpaClient.FormatData.FormatPrice(row.GetValue<decimal>("price"));
            }
            else if (Form.tabPage.SelectedTabIndex == 1)
            {
                IHashObject row = Form.stockGrid.SelectedRowData;
                //空值检查
                if (row == null || row.Count == 0)
                {
                    return;
                }

                ReturnPrice = CarpaClient.FormatData.FormatPrice(row.GetValue<decimal>("price"));
            }
            Form.DoOk();
        }


        /// <summary>
        /// 双击选择价格
        /// </summary>
        internal void doGirdDoubleClick(object sender, EventArgs e)
        {
            // As in DoOK, an empty selection returns without closing the form.
            XWGrid grid = sender as XWGrid;
            // The sender decides which grid is read, so this one handler serves both grids.
            IHashObject row = grid.SelectedRowData;
            if (row == null || row.Count == 0)
            {
                return;
            }
            // The formatting matches DoOK, so both paths return the same value for the same row.
            ReturnPrice = CarpaClient.FormatData.FormatPrice(row.GetValue<decimal>("price"));

            Form.DoOk();
        }
    }
}
