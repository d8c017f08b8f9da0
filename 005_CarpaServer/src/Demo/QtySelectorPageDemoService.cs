/*
 * Builds the data for a color-by-size quantity grid for one product. Initialize reads ptypeid from
 * the page parameters, InitSizeColorData loads the product row and its ordered color and size
 * lists into the three private properties, and InitData publishes them to the page Context along
 * with a matrix of quantities. GetColorSizeTable makes one row per color and one cell per size,
 * and fills each cell through GetColorSizeQty from the optional _colorSizeQty list the page passes
 * in. The properties must be filled before the table is built, which InitData ensures by returning
 * early when loading fails. A nested pager data source queries a product's colors through its
 * color group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.Demo
{
    /// <summary>
    /// 出库/录入界面计件查询Demo
    /// </summary>
    public class QtySelectorPageDemoService : PageService
    {
        /// <summary>
        /// Rows with sizename, sizeid and sizecode in the Size table's [Order]; they become the
        /// grid's columns. Empty when the product has no size IDs.
        /// </summary>
        private IHashObjectList listSize { get; set; }
        /// <summary>
        /// Rows with colorname, colorid and colorcode in the Color table's [Order]; they become the
        /// grid's rows. Empty when the product has no color IDs.
        /// </summary>
        private IHashObjectList listColor { get; set; }
        /// <summary>
        /// The whole PType row of the requested product, with all its columns, sent to the page as
        /// PInfo.
        /// </summary>
        private IHashObject pinfo { get; set; }

        public override void Initialize()
        {
            base.Initialize();

            // A missing ptypeid gives null, which InitSizeColorData rejects, so the page gets no
            // grid data.
            string ptypeid = PageParams.ContainsKey("ptypeid") ? (string)PageParams["ptypeid"] : null;
            InitData(ptypeid);
        }

        private void InitData(string ptypeid)
        {
            // On failure, neither XChangeData nor list is put into Context, so the page must cope
            // with both keys being absent.
            if (!InitSizeColorData(ptypeid))
            {
                return;
            }
            // Bundles the ordered colors, the ordered sizes and the product row so the page
            // receives them as one object under XChangeData.
            IHashObject hoMatrix = new HashObject();
            hoMatrix.Add("ColorList", listColor);
            hoMatrix.Add("SizeList", listSize);
            hoMatrix.Add("PInfo", pinfo);
            Context["XChangeData"] = hoMatrix;
            // _colorSizeQty holds earlier entered quantities. When it is absent, the null list
            // makes every cell an empty string.
            IList<object> listSizeColor = PageParams.ContainsKey("_colorSizeQty") ? (IList<object>)PageParams["_colorSizeQty"] : null;
            Context["list"] = GetColorSizeTable(listColor, listSize, listSizeColor);
        }

        /// <summary>
        /// 获取颜色和尺码
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        private bool InitSizeColorData(string ptypeid)
        {

            // Rejects a null or empty ID before any database work. The properties then keep their
            // earlier values, which are null on a fresh service.
            if (string.IsNullOrEmpty(ptypeid))
            {
                return false;
            }
            using (DbHelper db = new DbHelper(AppUtils.ConnectionString))
            {
                db.AddParameter("@typeid", ptypeid);
                // If no undeleted product matches, pinfo is null and no grid data is built.
                pinfo = db.SelectFirstRow("Select * From PType Where typeid=@typeid And deleted=0");
                if (pinfo == null)
                {
                    return false;
                }
                // Both ID lists are spliced as-is into an In(...) clause below, so each must
                // already be a comma-separated value list that SQL accepts.
                string szColorIdList = pinfo.GetValue<string>("ColorIdList");
                // An empty ID list yields an empty HashObjectList rather than a query, so the grid
                // gets no size columns or no color rows.
                string szSizeIdList = pinfo.GetValue<string>("SizeIdList");
                //取出这个商品的颜色、尺码，按照排序返回
                listSize = string.IsNullOrEmpty(szSizeIdList) ? new HashObjectList() : db.Select(@"Select Name As sizename
                                                ,SizeID As sizeid
                                                ,BarCode As sizecode
                                                From Size
                                                Where sizeid In(" + szSizeIdList + @")
                                                Order By [Order]");
                // Same pattern as the sizes. When this method returns true, both lists are
                // non-null, which GetColorSizeTable relies on.
                listColor = string.IsNullOrEmpty(szColorIdList) ? new HashObjectList() : db.Select(@"Select Name As colorname
                                                    ,ColorID As colorid
                                                    ,BarCode As colorcode
                                                    From Color
                                                    Where ColorID In(" + szColorIdList + @")
                                                    Order By [Order]");
            }
            // True means the product exists, even if it has no colors or sizes.
            return true;
        }

        /// <summary>
        /// 获得 颜色与尺码的矩阵
        /// </summary>
        /// <param name="holColor">行列表</param>
        /// <param name="holSize">列列表</param>
        /// <param name="listSizeColor">计件数据</param>
        /// <returns>
        ///                size1    size2   size3    size4 
        ///    color1      10      111     2           1
        ///    color2      11       3      20          12
        ///    color3      1        0      21          10
        /// </returns>
        private IHashObjectList GetColorSizeTable(IHashObjectList holColor, IHashObjectList holSize, IList<object> listSizeColor)
        {
            // One output row per color, in listColor order. Each row holds colorname, colorid, one
            // SID_<sizeid> cell per size and ColorTotal.
            IHashObjectList listColorSize = new HashObjectList();
            for (int i = 0; i < holColor.Count; i++)
            {
                IHashObject oColor = new HashObject();
                string strColorId = holColor[i].GetValue<string>("colorid");
                string strColorName = holColor[i].GetValue<string>("colorname");
                oColor["colorname"] = strColorName;
                oColor["colorid"] = strColorId;
                // Example: sizes with IDs 3 and 5 give the cell keys SID_3 and SID_5 on every
                // color row.
                for (int j = 0; j < holSize.Count; j++)
                {
                    string strSizeId = holSize[j].GetValue<string>("sizeid");
                    string tem = GetColorSizeQty(strColorId, strSizeId, listSizeColor);
                    decimal qty;
                    // GetColorSizeQty returns either "" or a number's text. Example: a stored qty
                    // of 10 comes back as "10" and is stored as decimal 10. A missing entry fails
                    // the parse and leaves the cell as an empty string.
                    if (decimal.TryParse(tem, out qty))
                    {
                        oColor["SID_" + strSizeId] = qty;
                    }
                    else
                    {
                        oColor["SID_" + strSizeId] = "";
                    }
                }
                // ColorTotal is always set to 0 here and is not computed from the cells.
                oColor["ColorTotal"] = 0;
                listColorSize.Add(oColor);
            }
            return listColorSize;
        }

        /// <summary>
        /// 获取颜色id,尺码id对应的数量 10    
        /// </summary>
        /// <param name="colorid">颜色id</param>
        /// <param name="sizeid">尺码id</param>
        /// <param name="listSizeColor">计件数据 如：111  2  1</param>
        /// <returns></returns>
        private string GetColorSizeQty(string colorid, string sizeid, IList<object> listSizeColor)
        {
            // "" means no quantity. The caller turns it into an empty cell.
            string result = "";
            if (listSizeColor == null)
            {
                return result;
            }
            // Each element is cast to IHashObject. The scan is linear and stops at the first entry
            // matching both IDs, so with duplicates the earliest one wins. One table costs colors
            // × sizes × entries comparisons.
            foreach (IHashObject ho in listSizeColor)
            {
                // Null IDs become "" so that Equals can be called. The string.Equals comparison is
                // exact and case-sensitive.
                string stemp = ho.GetValue<string>("colorid") == null ? "" : ho.GetValue<string>("colorid");
                string strtem = ho.GetValue<string>("sizeid") == null ? "" : ho.GetValue<string>("sizeid");
                if (!stemp.Equals(colorid))
                {
                    continue;
                }
                if (strtem.Equals(sizeid))
                {
                    // qty is read as a double and turned into text. GetColorSizeTable parses that
                    // text back into a decimal.
                    result = ho.GetValue<double>("qty").ToString();
                    break;
                }
            }
            return result;
        }
        #region Matrix PageView

        #region FzQtySelectorPagerDataSource
        
        /// <summary>
        /// 含计件录入的颜色尺码矩阵数据源
        /// </summary>
        [Serializable]
        private class FzQtySelectorPagerDataSource : DbPagerDataSource
        {
            /// <summary>
            /// 获取或设置矩阵协变数据
            /// </summary>
            protected IHashObject XChangeData { get; set; }

            /// <summary>
            /// FzQtySelectorPagerDataSource 构造函数
            /// </summary>
            /// <param name="pageParams"></param>
            public FzQtySelectorPagerDataSource(IHashObject pageParams)
                : base(AppUtils.ConnectionString)
            {
                // queryParams is the base class's field. DoQuery reads ptypeid from it.
                this.queryParams = pageParams;
            }

            /// <summary>
            /// FzQtySelectorPagerDataSource 构造函数
            /// </summary>
            /// <param name="pageParams"></param>
            /// <param name="xChangeData"></param>
            public FzQtySelectorPagerDataSource(IHashObject pageParams, IHashObject xChangeData)
                : this(pageParams)
            {
                // XChangeData is set only through this overload. With the single-argument
                // constructor it stays null.
                this.XChangeData = xChangeData;
            }

            /// <summary>
            /// Lists the colors matched to the product's ColorGroupID through FZ_ColorMatching,
            /// skipping deleted colors and deleted products.
            /// </summary>
            protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
            {
                string ptypeid = queryParams.ContainsKey("ptypeid") ? (string)queryParams["ptypeid"] : null; 
                System.Data.DataTable table = new System.Data.DataTable();
                // With no ptypeid, the method returns a new DataTable that has no columns and no
                // rows.
                if (!string.IsNullOrEmpty(ptypeid))
                {
                    dbHelper.AddParameter("@typeid", ptypeid);
                    table = dbHelper.ExecuteSQL(@"Select C.ColorName As colorname
                                            ,C.ColorID As colorid
                                            ,C.ColorCode As colorcode
                                            From FZ_Color C,FZ_ColorMatching CM,Ptype P
                                            Where P.typeId=@typeid
	                                            And C.ColorID=CM.ColorID
	                                            And P.ColorGroupID=CM.ColorGroupID
	                                            And C.Del=0 And P.deleted=0");
                }
                return table;
            }

            /// <summary>
            /// Adds no summary columns of its own beyond the base behavior.
            /// </summary>
            public override void AddSummaryItems(SummaryItemCollection items)
            {
                base.AddSummaryItems(items);
            }

            /// <summary>
            /// 取表格显示的记录
            /// </summary>
            /// <param name="first">起始记录</param>
            /// <param name="count">记录数</param>
            /// <returns></returns>
            public override object GetItemList(int first, int count)
            {
                // Paging is left entirely to the base class.
                return base.GetItemList(first, count);
            }
        }
        #endregion

        #endregion
    }
}
