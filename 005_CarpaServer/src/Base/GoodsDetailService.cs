/*
 * Builds the color-by-size quantity grid for one goods item given by ptypeid. Initialize calls
 * InitData, which first loads the PType row and its size and color lists. Only if that succeeds
 * does it publish them as XChangeData and read per color and size quantities from
 * FZGoodsQtyCSdetail. It then takes the price from the first returned row and pivots the
 * quantities into one row per color, with an SID_<sizeid> cell for each size. The private nested
 * pager source is a separate query of an item's colors through its color group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.UI;
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.Web.Ajax;
using System.Web.UI;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    // 商品明细
    public class GoodsDetailService : PageService
    {
        // 颜色尺码
        private IHashObjectList ListSize { get;set; }
        /// <summary>
        /// Both lists are filled by InitSizeColorData and stay null when ptypeid is empty, which
        /// Initialize allows for when it counts rows.
        /// </summary>
        private IHashObjectList ListColor { get; set; }
        /// <summary>
        /// PInfo holds the item's whole PType row, from which ColorIdList and SizeIdList are read.
        /// </summary>
        private IHashObject PInfo { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            string ptypeid = PageParams.GetValue<string>("ptypeid", "");
            InitData(ptypeid);
            // rows is 0 when InitData returned early, because ListColor was never set.
            Context["rows"] = ListColor == null ? 0 : ListColor.Count;
            AppUtils.GetDigits(Context);
        }

        void InitData(string ptypeid)
        {
            // An empty ptypeid stops here, so XChangeData, price and list are not put into
            // Context.
            if (!InitSizeColorData(ptypeid)) return;

            IHashObject hh = new HashObject();
            hh.Add("ColorList", ListColor);
            hh.Add("SizeList", ListSize);
            hh.Add("PInfo", PInfo);
            Context["XChangeData"] = hh;
            var listSizeColor = GetListSizeColor(ptypeid);
            // The price comes from the first quantity row only; with no rows, Context gets
            // DBNull.Value.
            if (listSizeColor.Count == 0)
            {
                Context["price"] = DBNull.Value;
            }
            else
            {
                Context["price"] = listSizeColor[0].GetValue<decimal>("Price", 0m);
            }

            Context["list"] = GetColorSizeTable(ListColor, ListSize, listSizeColor);
        }

        //取得商品的颜色，尺码详细数据集
        IHashObjectList GetListSizeColor(string ptypeid)
        {
            using (DbHelper db = new DbHelper(AppUtils.ConnectionString))
            {
                // The arguments to FZGoodsQtyCSdetail are positional; the current user id is
                // passed both fifth and last.
                var result = db.ProcedureSelect("FZGoodsQtyCSdetail", "K", "0000100001",
                    ptypeid, "", AppUtils.UserInfo.UserID, "", "", "", "", "", "", "", "", 0, AppUtils.UserInfo.UserID);
                return result;
            }
        }

        //取得颜色的数据集,通过通过指定的ptypeid
        private bool InitSizeColorData(string ptypeid)
        {
            // Returns false for a null or empty ptypeid, leaving PInfo and both lists unset.
            if (string.IsNullOrEmpty(ptypeid)) return false;
            IHashObject p = new HashObject();

            using (DbHelper db = new DbHelper(AppUtils.ConnectionString))
            {
                // Only a row with deleted=0 is read. Single quotes in ptypeid are doubled so the
                // value stays inside the SQL string literal.
                PInfo = db.SelectFirstRow($@"Select * From PType Where typeid='{ptypeid.Replace("'", "''")}' And deleted=0");
                // A missing row is passed to AppUtils.CheckError with the message that the goods
                // item was deleted.
                AppUtils.CheckError(PInfo == null, "商品已被删除");
                string colorIds = PInfo.GetValue<string>("ColorIdList");
                string sizeIds = PInfo.GetValue<string>("SizeIdList");
                // Size and color ids are bound on the same DbHelper, so their parameters use
                // different prefixes (@sizeid0…, @colorid0…) to keep the names apart.
                string sizeParams = AddIdListParameters(db, "sizeid", sizeIds);
                ListSize = db.Select($@"Select Name As sizename
                                                ,SizeID As sizeid
                                                ,BarCode As sizecode
                                                From Size
                                                Where sizeid In({sizeParams})
                                                Order By [Order]");
                string colorParams = AddIdListParameters(db, "colorid", colorIds);
                ListColor = db.Select($@"Select Name As colorname
                                                                                                ,ColorID As colorid
                                                                                                ,BarCode As colorcode
                                                                                                From Color
                                                                                                Where ColorID In({colorParams})
                                                                                                Order By [Order]");
            }
            return true;
        }

        //将逗号分隔的ID列表逐项绑定为参数，返回参数名列表
        private static string AddIdListParameters(DbHelper db, string prefix, string idList)
        {
            // Splits on commas, trims each entry and skips empty ones. It strips one pair of
            // surrounding single quotes and undoubles quotes inside. Example: "'01', '02',," binds
            // @sizeid0=01 and @sizeid1=02 and returns "@sizeid0,@sizeid1".
            var names = new List<string>();
            foreach (string item in (idList ?? "").Split(','))
            {
                string id = item.Trim();
                if (id.Length == 0) continue;
                if (id.Length >= 2 && id[0] == '\'' && id[id.Length - 1] == '\'')
                {
                    id = id.Substring(1, id.Length - 2).Replace("''", "'");
                }
                string name = "@" + prefix + names.Count;
                db.AddParameter(name, id);
                names.Add(name);
            }
            // With no ids the text becomes NULL, so In(NULL) matches no rows and the list comes
            // back empty.
            return names.Count == 0 ? "NULL" : string.Join(",", names);
        }
        //重构数据集
        IHashObjectList GetColorSizeTable(IHashObjectList holColor, IHashObjectList holSize, IHashObjectList listSizeColor)
        {
            // There is one output row per color, in ListColor order, with colorname, colorid, one
            // SID_<sizeid> cell per size, and ColorTotal.
            HashObjectList listinfo = new HashObjectList();
            for (int i = 0; i < holColor.Count; i++)
            {
                IHashObject colorinfo = new HashObject();
                string colorid = holColor[i].GetValue<string>("colorid");
                string colorname = holColor[i].GetValue<string>("colorname");
                colorinfo["colorname"] = colorname;
                colorinfo["colorid"] = colorid;

                for (int j = 0; j < holSize.Count; j++)
                {
                    string str = holSize[j].GetValue<string>("sizeid");
                    string strQty = GetColorSizeQty(colorid, str, listSizeColor);
                    decimal qty = 0;
                    // A found quantity is stored as a decimal. When GetColorSizeQty finds no match
                    // it returns "", which does not parse, so the cell is left empty rather than
                    // 0.
                    if (decimal.TryParse(strQty, out qty))
                    {
                        colorinfo["SID_" + str] = qty;
                    }
                    else
                    {
                        colorinfo["SID_" + str] = "";
                    }
                }
                colorinfo["ColorTotal"] = 0;
                listinfo.Add(colorinfo);
            }
            return listinfo;
        }

        string GetColorSizeQty(string colorid, string sizeid, IHashObjectList listSizeColor)
        {
            // Returns the first row whose colorid and sizeid both equal the requested ids by exact
            // string comparison; a null id in a row counts as "". Returns "" when listSizeColor is
            // null or nothing matches.
            string strQty = "";
            if (listSizeColor == null)
            {
                return strQty;
            }
            foreach (IHashObject hslSC in listSizeColor)
            {
                var c = (hslSC.GetValue<string>("colorid")) ?? "";
                var s = (hslSC.GetValue<string>("sizeid")) ?? "";
                if (!c.Equals(colorid)) continue;
                if (s.Equals(sizeid))
                {
                    // qty is read as a double and turned into text, which GetColorSizeTable parses
                    // back into a decimal.
                    strQty = hslSC.GetValue<double>("qty").ToString();
                    break;
                }
            }
            return strQty;
        }

        #region 类外类
        #region 颜色选择器解析json用的类
        [Serializable]
        private class FzQtySelectorPagerDataSource : DbPagerDataSource
        {
            protected IHashObject XChangeData { get; set; }
            public FzQtySelectorPagerDataSource(IHashObject pageParams)
                : base(AppUtils.ConnectionString)
            {
                queryParams = pageParams;
            }
            public FzQtySelectorPagerDataSource(IHashObject pageParams, IHashObject xChangeData)
                : this(pageParams)
            {
                XChangeData = xChangeData;
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // A missing or empty ptypeid gives an empty DataTable without running the query.
                // Otherwise colors with Del set and deleted items are left out.
                string ptypeid = queryParams.ContainsKey("ptypeid") ? (string)queryParams["ptypeid"] : null;
                DataTable dt = new DataTable();
                if (!string.IsNullOrEmpty(ptypeid))
                {
                    dt = dbHelper.ExecuteSQL($@"Select C.ColorName As colorname
                                                                                         ,C.ColorID As colorid
                                                                                         ,C.ColorCode As colorcode
                                                                                         From FZ_Color C,FZ_ColorMatching CM,Ptype P
                                                                                         Where P.typeId='{ptypeid.Replace("'", "''")}'
                                             	                                            And C.ColorID=CM.ColorID
                                             	                                            And P.ColorGroupID=CM.ColorGroupID
                                             	                                            And C.Del=0 And P.deleted=0");
                }
                return dt;
            }
            public override void AddSummaryItems(SummaryItemCollection items)
            {
                base.AddSummaryItems(items);
            }
            public override object GetItemList(int first, int count)
            {
                return base.GetItemList(first, count);
            }
        }
        #endregion
        #endregion
    }
}
