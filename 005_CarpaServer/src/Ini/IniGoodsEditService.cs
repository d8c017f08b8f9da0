/*
 * Prepares an edit page that shows one product's stored quantities as a color-by-size grid.
 * Initialize reads ptypeid, ktypeid and branchid from the page parameters, and InitData loads the
 * product row and its allowed colors and sizes into the shared PInfo, ListColor and ListSize
 * fields before anything reads them. Quantities come from the FZGetBaseDetailIni procedure, and
 * GetColorSizeTable turns them into one row per color with one SID_ cell per size, matching cells
 * by zero-padded ids. Total and average price are computed from the same procedure rows, and
 * permission flags decide the replacement text and whether the grid is editable.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Ini
{
    public class IniGoodsEditService : PageService
    {
        /// <summary>
        /// ListSize and ListColor are filled by InitSizeColorData in the database's [Order]
        /// sequence, and that sequence sets the grid's columns and rows; all three fields stay null
        /// when ptypeid is empty.
        /// </summary>
        private IHashObjectList ListSize;
        private IHashObjectList ListColor;
        private IHashObject PInfo;

        public override void Initialize()
        {
            base.Initialize();

            var ptypeid = PageParams.GetValue<string>("ptypeid", "");
            var ktypeid = PageParams.GetValue<string>("ktypeid", "");
            var branchid = PageParams.GetValue<string>("branchid", "");

            Context["pusercode"] = AppUtils.GetBaseUserCode("ptype", ptypeid);
            Context["pfullname"] = PageParams.GetValue<string>("pfullname", "");

            InitData(ptypeid, ktypeid, branchid);

            // Relies on InitData having filled ListColor, since the grid has one row per color.
            Context["rows"] = ListColor.Count;
            AppUtils.GetDigits(Context);
            // Without the KCQC_CBCK right the page receives "****" as its replacement text instead
            // of an empty string.
            Context["ReplaceText"] = UserLimit.KCQC_CBCK ? "" : "****";
            // Editing needs the KCQC_XG right and is refused whenever GetIniKflag reports true for
            // the chosen ktypeid.
            Context["enableEdit"] = UserLimit.KCQC_XG && !Service.ServiceUtils.GetIniKflag(ktypeid);
        }

        private void InitData(string ptypeid, string ktypeid, string branchid)
        {
            // When ptypeid is empty this returns before XChangeData, price, total or list are set.
            if (!InitSizeColorData(ptypeid)) return;

            //表格配置数据
            var config = new HashObject();
            config.Add("ColorList", ListColor);
            config.Add("SizeList", ListSize);
            config.Add("PInfo", PInfo);
            Context["XChangeData"] = config;

            IHashObjectList TableList = GetListSizeColor(ptypeid, ktypeid, branchid);
            // With no procedure rows, price and total are DBNull rather than zero, so the page
            // gets no value at all.
            if (TableList.Count == 0)
            {
                Context["price"] = System.DBNull.Value;
                Context["total"] = System.DBNull.Value;
            }
            else
            {
                Context["total"] = GetTotal(TableList);
                Context["price"] = GetPrice(TableList);
            }
            Context["list"] = GetColorSizeTable(ListColor, ListSize, TableList);
        }

        private IHashObjectList GetListSizeColor(string ptypeid, string ktypeid, string branchid)
        {
            using (var dbHelper = new DbHelper(AppUtils.ConnectionString))
            {
                // Lower-cased field names let later lookups use pctypeid, pstypeid, qty and total
                // whatever case the procedure returns.
                dbHelper.FieldNameToLower = true;
                return dbHelper.ProcedureSelect("FZGetBaseDetailIni", ptypeid, "GS", ktypeid, branchid, AppUtils.UserInfo.UserID);
            }
        }

        /// <summary>
        /// Reads one stored price for the warehouse and product pair; with no row the price is
        /// DBNull, otherwise it is formatted with the price setting.
        /// </summary>
        private void SetPrice(string ktypeid, string ptypeid)
        {
            decimal price = 0;
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("ktypeid", ktypeid);
                dbHelper.AddParameter("ptypeid", ptypeid);
                IHashObject obj = dbHelper.SelectFirstRow("select price from inigoodsstocks where ktypeid=@ktypeid and ptypeid=@ptypeid");
                if (obj == null) Context["price"] = System.DBNull.Value;
                else
                {
                    price = obj.GetValue<decimal>("price");
                    Context["price"] = AppUtils.FormatNumberZero(price, "price", 0);
                }
            }
        }

        /// <summary>
        /// Weighted average price from summed total over summed qty: rows (total 100, qty 10) and
        /// (total 50, qty 5) give 150 / 15 = 10. A zero qty sum gives 0 instead of dividing, and
        /// the result is formatted with the price setting and converted back to decimal.
        /// </summary>
        private decimal GetPrice(IHashObjectList list)
        {
            decimal price = 0, qty = 0, total = 0;
            foreach (IHashObject hoi in list)
            {
                total += hoi.GetValue<decimal>("total", 0);
                qty += hoi.GetValue<decimal>("qty", 0);
            }
            price = qty == 0 ? 0 : total / qty;
            return Convert.ToDecimal(AppUtils.FormatNumberZero(price, "price", 0));
        }

        /// <summary>
        /// Sums every row's total, counting a missing value as 0, then formats it with the total
        /// setting and converts it back to decimal.
        /// </summary>
        private decimal GetTotal(IHashObjectList list)
        {
            decimal total = 0;

            foreach (IHashObject hoi in list)
            {
                total += hoi.GetValue<decimal>("total", 0);
            }

            return Convert.ToDecimal(AppUtils.FormatNumberZero(total, "total", 0));
        }

        /// <summary>
        /// Returns false only for an empty ptypeid. Otherwise it loads the non-deleted product row,
        /// passes PInfo == null to CheckError with a not-found message, and loads the product's
        /// colors and sizes.
        /// </summary>
        private bool InitSizeColorData(string ptypeid)
        {
            if (string.IsNullOrEmpty(ptypeid))
            {
                return false;
            }

            using (DbHelper dbHelper = new DbHelper(AppUtils.ConnectionString))
            {
                dbHelper.AddParameter("typeid", ptypeid);
                PInfo = dbHelper.SelectFirstRow("Select * From PType Where typeid=@typeid And deleted=0");
                AppUtils.CheckError(PInfo == null, "商品不存在或已被删除");

                //商品支持的颜色组和尺码组
                String colorList = PInfo.GetValue<String>("ColorIdList");
                String sizeList = PInfo.GetValue<String>("SizeIdList");

                // ColorIdList and SizeIdList are placed as the contents of IN (...), so each must
                // be a comma-separated list of ids.
                ListSize = dbHelper.Select(@"Select Name As sizename
                                                ,SizeID As sizeid
                                                ,BarCode As sizecode
                                                From Size
                                                Where sizeid In(" + sizeList + @")
                                                Order By [Order]");
                ListColor = dbHelper.Select(@"Select Name As colorname
                                                    ,ColorID As colorid
                                                    ,BarCode As colorcode
                                                    From Color
                                                    Where ColorID In(" + colorList + @")
                                                    Order By [Order]");
            }

            return true;
        }

        /// <summary>
        /// Builds one row per color, with a SID_&lt;sizeid&gt; cell per size that holds the stored
        /// quantity, or an empty string when no procedure row matches; ColorTotal starts at 0 in
        /// every row.
        /// </summary>
        private IHashObjectList GetColorSizeTable(IHashObjectList holColor,
            IHashObjectList holSize, IHashObjectList listSizeColor)
        {
            HashObjectList resultRows = new HashObjectList();
            for (int i = 0; i < holColor.Count; i++)
            {
                IHashObject rowObj = new HashObject();
                String colorid = holColor[i].GetValue<String>("colorid");
                // Ids are left-padded to five digits before lookup, so color 12 becomes 00012,
                // because GetColorSizeQty compares them by exact string equality with pctypeid and
                // pstypeid.
                String key_colorid = colorid.PadLeft(5, '0');
                String colorname = holColor[i].GetValue<String>("colorname");
                rowObj["colorname"] = colorname;
                rowObj["colorid"] = colorid;

                for (int j = 0; j < holSize.Count; j++)
                {
                    String sizeid = holSize[j].GetValue<String>("sizeid");
                    String key_sizeid = sizeid.PadLeft(5, '0');

                    string qtyStr = GetColorSizeQty(key_colorid, key_sizeid, listSizeColor);
                    decimal qty = 0;
                    // An empty string from the lookup fails TryParse, which is how a missing cell
                    // ends up blank instead of 0.
                    if (decimal.TryParse(qtyStr, out qty))
                    {
                        rowObj["SID_" + sizeid] = qty;
                    }
                    else
                    {
                        rowObj["SID_" + sizeid] = "";
                    }
                }
                rowObj["ColorTotal"] = 0;
                resultRows.Add(rowObj);
            }
            return resultRows;
        }

        /// <summary>
        /// Scans the rows in order and returns, as text, the qty of the first row whose color and
        /// size ids both match. Null ids count as empty strings, and a null list or no match gives
        /// an empty string.
        /// </summary>
        private string GetColorSizeQty(String colorid, String sizeid, IHashObjectList listSizeColor)
        {
            string value = "";
            if (listSizeColor == null)
            {
                return value;
            }
            foreach (IHashObject ho in listSizeColor)
            {
                String ctypeid = ho.GetValue<string>("pctypeid") ?? "";
                String stypeid = ho.GetValue<string>("pstypeid") ?? "";
                if (!ctypeid.Equals(colorid))
                {
                    continue;
                }
                if (stypeid.Equals(sizeid))
                {
                    value = ho.GetValue<decimal>("qty").ToString();
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// Paged source listing the colors linked to a product through its ColorGroupID, skipping
        /// deleted colors and products; with no ptypeid it returns an empty table, and XChangeData
        /// is only stored.
        /// </summary>
        [Serializable]
        private class FzQtySelectorPagerDataSource : DbPagerDataSource
        {
            protected IHashObject XChangeData { get; set; }

            public FzQtySelectorPagerDataSource(IHashObject pageParams)
                : base(AppUtils.ConnectionString)
            {
                queryParams = pageParams;
            }
            
            public FzQtySelectorPagerDataSource(IHashObject pageParams , IHashObject xChangeData)
                : this(pageParams)
            {
                this.XChangeData = xChangeData;
            }

            protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
            {
                String ptypeid = queryParams.ContainsKey("ptypeid") ? (string)queryParams["ptypeid"] : null;
                DataTable dataTable = new DataTable();

                if (!String.IsNullOrEmpty(ptypeid))
                {
                    dbHelper.AddParameter("ptypeid", ptypeid);
                    dataTable = dbHelper.ExecuteSQL(@"Select C.ColorName As colorname
                                            ,C.ColorID As colorid
                                            ,C.ColorCode As colorcode
                                            From FZ_Color C,FZ_ColorMatching CM,Ptype P
                                            Where P.typeId=@ptypeid
	                                            And C.ColorID=CM.ColorID
	                                            And P.ColorGroupID=CM.ColorGroupID
	                                            And C.Del=0 And P.deleted=0");
                }

                return dataTable;
            }

            /// <summary>
            /// Both overrides do nothing but call the base implementation.
            /// </summary>
            public override void AddSummaryItems(SummaryItemCollection items)
            {
                base.AddSummaryItems(items);
            }

            public override Object GetItemList(int first, int count)
            {
                return base.GetItemList(first, count);
            }
        }
    }
}
