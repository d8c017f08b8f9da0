/*
 * Shows and edits one product's per-kwtype rows of quantity, price and total in KWTypeGrid, and
 * returns the result to the opening page. Initialize builds the columns and then loads rows in one
 * of two ways: from the service, or by parsing the "szkwstr" parameter. Rows whose sltypeid does
 * not match the page's go into kwTypeOtherList instead of the grid. While rows are edited,
 * DoChange keeps total, price and mixqty consistent, and the selector callbacks fill rows while
 * rejecting kwtype duplicates. DoOK runs CheckData, sums the rows into the Return fields, rebuilds
 * ReturnKwIDQtys in the same semicolon/comma layout SplitKWStr reads, and only then calls
 * Form.DoOk.
 */
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using CarpaClient.Tc;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using GraspControls.Tc;
using GraspControls;
using CarpaServer.Other.Proxy;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
using System.Windows;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Other
{
    /// <summary>
    /// Page action for KwTypeDetailForm backed by KwTypeDetailServiceProxy; DoOK fills the public
    /// Return fields just before it closes the form.
    /// </summary>
    public class KwTypeDetailAction : PageAction<KwTypeDetailForm, KwTypeDetailServiceProxy>
    {
        /// <summary>
        /// Holds rows whose sltypeid differs from the page's "sltypeid" parameter. They never reach
        /// the grid, but they are added back into the totals and into ReturnKwIDQtys for some cmode
        /// values.
        /// </summary>
        private IList kwTypeOtherList = new HashObjectList();
        public KwTypeDetailAction(KwTypeDetailForm form)
            : base(form)
        {
        }

        public KwTypeDetailAction()
        {
        }

        protected override KwTypeDetailForm CreateForm()
        {
            // The form layout comes from the gaml resource at this relative path.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<KwTypeDetailForm>("Other/KwTypeDetail.gaml");
        }
        /// <summary>
        /// Set by DoOK to the sum of the rounded qty of the grid rows, plus kwTypeOtherList rows
        /// when cmode is S, IS or IP or isordermode is true.
        /// </summary>
        public decimal ReturnQty = 0;
        public decimal ReturnOldQty = 0;
        /// <summary>
        /// Set by DoOK to the sum of the rounded totals, with the same cmode rule as ReturnQty.
        /// </summary>
        public decimal ReturnTotal = 0;
        public IList ReturnData;
        /// <summary>
        /// Static, so every instance of this action shares it. kwSelectorInit fills it with a
        /// comma-separated snapshot of the grid's kwtypeids, and kwTcSelectorSelected checks new
        /// picks against it.
        /// </summary>
        private static string KWIds = string.Empty;
        /// <summary>
        /// Entries have the form "kwtypeid,qty,total,sltypeid" and are joined by ';', for example
        /// "K1,2,10,S1;K2,1,5,S1". This is the same layout SplitKWStr parses from szkwstr.
        /// </summary>
        public string ReturnKwIDQtys = string.Empty;
        /// <summary>
        /// Static and shared by all instances; Initialize recomputes it from the "writeState"
        /// parameter each time.
        /// </summary>
        private static bool CanEdit = false;
        /// <summary>
        /// Bound to KWTypeGrid at the end of Initialize. A caller may set it beforehand; Initialize
        /// only creates a new list when it is null, and sets it to null in ADD mode without
        /// szkwstr.
        /// </summary>
        public IList KwTypeDetailSource { get; set; }

        /// <summary>
        /// 初始化选择器
        /// </summary>
        private void InitControl()
        {
            string ptypeID = base.PageParams.GetValue<string>("ptypeid");
            // Assumes both columns already exist and are GraspXWSelectorColumn. Each gets the
            // selector registered for its TypeName/ModeName, with the "ptypeid" parameter set so
            // lookups stay limited to this product.
            GraspXWSelectorColumn kwusercode = Form.KWTypeGrid.FindColumn("kwusercode") as GraspXWSelectorColumn;
            kwusercode.Mode = GraspSelectorManager.FindSelector(kwusercode.TypeName, kwusercode.ModeName);
            kwusercode.Mode.Param["ptypeid"] = ptypeID;
            GraspXWSelectorColumn kwfullname = Form.KWTypeGrid.FindColumn("kwfullname") as GraspXWSelectorColumn;
            kwfullname.Mode = GraspSelectorManager.FindSelector(kwfullname.TypeName, kwfullname.ModeName);
            kwfullname.Mode.Param["ptypeid"] = ptypeID;

        }

        public override void Initialize()
        {
            base.Initialize();
            // A list preset by the caller is kept, and loaded rows are appended to it.
            if (KwTypeDetailSource == null)
            {
                KwTypeDetailSource = new HashObjectList();
            }
            Form.Title = Form.PageTitle.Text = SysData.KwTypeName+ "明细情况";
            string writestate = base.PageParams.GetValue<string>("writeState");
            // Only the exact value "R" makes the page read-only; any other value, including a
            // missing one, leaves it editable. Read-only hides the OK and auxiliary-quantity
            // buttons and locks the grid.
            CanEdit = writestate == "R" ? false : true; //不可编辑 仓库明细
            if (!CanEdit)
            {
                Form.BtnOK.IsVisible = false;
                Form.BtnAuxiliaryQty.IsVisible = false;
                Form.KWTypeGrid.IsReadOnly = true;
            }
            // The columns are added before DataSource is assigned further down, so the bound rows
            // can show in them.
            InitKwColumns();
            Form.KWTypeGrid.AllowSort = true;
            string ptypeid = base.PageParams.GetValue<string>("ptypeid");
            int costModel =Convert.ToInt32(AppUtilsClient.GetCostModel(ptypeid));
            string szkwstr = base.PageParams.GetValue<string>("szkwstr", string.Empty);
            IList detailList;
            // Rows come from the server when the page is read-only, or when the cost model is 0
            // and no szkwstr was passed. Otherwise they are rebuilt from szkwstr by SplitKWStr.
            if (writestate == "R" || (costModel == 0 && szkwstr == string.Empty))
            {
                detailList = Service.GetKWTypeDetail(base.PageParams);
                string sltypeid = base.PageParams.GetValue<string>("sltypeid", string.Empty);
                foreach (IHashObject detail in detailList)
                {
                    // A row goes to the grid when its sltypeid matches the page's, or when the
                    // page's sltypeid is empty or the literal "00000". For example, with page
                    // sltypeid "S1", a row carrying "S2" goes to kwTypeOtherList.
                    if (sltypeid == detail.GetValue<string>("sltypeid", string.Empty) || string.IsNullOrEmpty(sltypeid) || sltypeid == "00000")
                    {
                        KwTypeDetailSource.Add(detail);
                    }
                    else
                    {
                        kwTypeOtherList.Add(detail);
                    }
                }

            }
            else
            {
                //编辑保存的情况
                SplitKWStr();
            }
            // In ADD mode with no szkwstr the grid starts empty, even if the server returned rows.
            // kwTypeOtherList still keeps whatever was split off.
            if (base.PageParams.GetValue<string>("szMode", string.Empty) == "ADD"
                 && szkwstr == string.Empty)
            {
                KwTypeDetailSource = null;
            }

            Form.KWTypeGrid.DataSource = KwTypeDetailSource;
            // Computed here so that ReturnKwIDQtys already describes the starting grid before the
            // user presses OK.
            ReturnKwIDQtys = GetKWIdQtys();
            NumberColumn detailNumberColumn = (Form.KWTypeGrid.FindColumn("qty") as NumberColumn);
            // The qty column shows as many decimals as DitDefInfo.DitQty sets.
            detailNumberColumn.DecimalScale = DitDefInfo.DitQty;
        }
        /// <summary>
        /// 初始化列
        /// </summary>
        private void InitKwColumns()
        {
            // Works on a Clone() of the registered "kwtypereturn" mode and removes the Department
            // unit from it. Both kw columns below share this one mode instance.
            SelectorMode kwTypeSelectorMode = GraspSelectorManager.FindSelector("kwtype", "kwtypereturn").Clone();
            kwTypeSelectorMode.Units.Remove(SelectorUnit.Department);
            Column col;
            GraspXWSelectorColumn  kwusercode = new GraspXWSelectorColumn
            {
                TypeName = "kwtype",
				ModeName = "",
                Caption = SysData.KwTypeName+ "编号",
                DataField = "kwusercode",
                Width =new DataGridLength(120),
                Mode = kwTypeSelectorMode
            };

            (kwusercode.Selector as GraspSelector).bindDataSelf += new GraspSelector.BindDataSelf(DoBindDataSelf);
            (kwusercode.Selector as GraspSelector).selectorCollForTc += delegate(bool isEnterPrice)
            {
                UpdateTcMode(kwusercode, isEnterPrice);
            }; 
                
            Form.KWTypeGrid.Columns.Add(kwusercode);
                
            GraspXWSelectorColumn kwfullname = new GraspXWSelectorColumn
            {
                TypeName = "kwtype",
				ModeName = "",
                Caption = SysData.KwTypeName+ "全名",
                DataField = "kwfullname",
                Width = new DataGridLength(150),
                Mode = kwTypeSelectorMode
            };
            (kwfullname.Selector as GraspSelector).bindDataSelf += new GraspSelector.BindDataSelf(DoBindDataSelf);
            (kwfullname.Selector as GraspSelector).selectorCollForTc += delegate(bool isEnterPrice)
            {
                UpdateTcMode(kwfullname, isEnterPrice);
            }; 
            Form.KWTypeGrid.Columns.Add(kwfullname);

            // The location name column appears only when stock locations are switched on
            // system-wide and the page parameter IsKtypeUseSL is 1.
            if (SysCon.UseStockLocation == true && PageParams.GetValue<int>("IsKtypeUseSL", 0) == 1)
            {
                col = HHColumn.TextColumn("货位全名", "slfullname", true, true, System.Windows.HorizontalAlignment.Left, 0);
                Form.KWTypeGrid.Columns.Add(col);
            }

            // The quantity column shows a sum in the footer, and each edit goes through DoChange.
            Column col13 = HHColumn.GraspQtyColumn("数量", "qty", true, false);
            col13.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
            col13.SummaryKind = ColumnSummaryKind.Sum;

            Form.KWTypeGrid.Columns.Add(col13);

            Column col131 = HHColumn.TextColumn("辅助数量", "mixqty", true, true, System.Windows.HorizontalAlignment.Left, 0);
            col131.AllowSort = false;
            Form.KWTypeGrid.Columns.Add(col131);
            // In "PY" mode the method returns before the price and total columns are added, so the
            // grid has only quantity columns. DoBeforDataBind also skips masking in this mode.
            if (PageParams.GetValue<string>("pdmode", string.Empty) == "PY")
            {

                return;
            }
            Column col15 = HHColumn.PriceColumn("单价", "price", true, false);
            col15.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
            Form.KWTypeGrid.Columns.Add(col15);

            Column col16 = HHColumn.TotalColumn("金额", "total", true, false);
            col16.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
            col16.SummaryKind = ColumnSummaryKind.Sum;
            Form.KWTypeGrid.Columns.Add(col16);
            
        }
        /// <summary>
        /// Recomputes the selected row after an edit to qty, price or total. Example: price 2.5 and
        /// qty changed to 4 gives total 10 and price 10/4 = 2.5. Typing total 12 with qty 4 keeps
        /// 12 and sets price to 3. Rows without a kwtypeid are left untouched.
        /// </summary>
        internal void DoChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.KWTypeGrid.SelectedRowData;
            if (row == null || row.Count == 0) return;
            string kwtypeid = row.GetValue<string>("kwtypeid", string.Empty);
            if (Galbenia.Windows.Common.CustomString.Empty(kwtypeid))
            {
                return;
            }
            decimal qty = FormatData.GetHashObject<decimal>(row, "qty", 0);
            decimal price = FormatData.GetHashObject<decimal>(row, "price", 0);
            decimal total = FormatData.GetHashObject<decimal>(row, "total", 0);
            // Editing qty or price makes total follow qty * price; only an edit of total keeps the
            // typed total and derives price from it.
            if (((Column)sender).DataField != "total")
            {
                total = qty * price;
            }
            // A zero quantity clears both price and total, which also avoids dividing by zero.
            if (qty != 0)
            {
                price = total / qty;
            }
            else
            {
                price = 0;
                total = 0;
            }
            row["qty"] = qty;
            row["price"] = price;
            row["total"] = total;
            // mixqty is refreshed from the new qty before the row is written back at the event's
            // row index.
            GetMixQtyByQty(row);
            Form.KWTypeGrid.ModifyRowData(e.RowIndex, row);
        }
        /// <summary>
        /// Parses szkwstr entries of the form "kwtypeid,qty,total,sltypeid" separated by ';'. For
        /// example, "K1,2,10,S1" gives qty 2, total 10 and price 10/2 = 5. Every entry with a
        /// non-empty first field needs at least four comma fields, because indexes 1 to 3 are read
        /// directly.
        /// </summary>
        private void SplitKWStr()
        {
            string kwstr = base.PageParams.GetValue<string>("szkwstr");
            IHashObjectList newDetail = new HashObjectList();
            string[] kwData = kwstr.Split(';');
            foreach (string kwStr in kwData)
            {
                string[] oneKWData = kwStr.Split(',');
                string kwtypeid = oneKWData[0];
                // Empty entries are skipped, for example the one left by a trailing ';' or by an
                // empty szkwstr.
                if (kwtypeid != string.Empty)
                {
                    IHashObject oneRowData = new HashObject();
                    oneRowData["ptypeid"] = base.PageParams.GetValue<string>("ptypeid");
                    oneRowData["kwtypeid"] = kwtypeid;
                    // The code and name are not part of the string; they come from the cached base
                    // info for the kwtype.
                    oneRowData["kwusercode"] = AppUtilsClient.GetBaseInfoCacheKeyValue(
                        "kwtype", kwtypeid,
                        "kwusercode").ToString();
                    oneRowData["kwfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue(
                        "kwtype", kwtypeid,
                        "kwfullname").ToString();
                    decimal qty = FormatData.FormatQty(FormatData.ObjToDecimal(oneKWData[1]));
                    decimal total = FormatData.FormatTotal(FormatData.ObjToDecimal(oneKWData[2]));
                    decimal price = 0;
                    if (qty != 0)
                    {
                        price = FormatData.FormatPrice(total / qty);
                    }
                    oneRowData["qty"] = qty;
                    oneRowData["price"] = price;
                    oneRowData["total"] = total;
                    string sltype=FormatData.ObjToString(oneKWData[3]);
                    oneRowData["sltypeid"] = sltype;
                    // Unlike the server branch in Initialize, only an exact sltypeid match goes to
                    // the grid. An empty page sltypeid matches only entries whose fourth field is
                    // empty.
                    if (sltype == base.PageParams.GetValue<string>("sltypeid", string.Empty))
                    {
                        newDetail.Add(oneRowData);
                    }
                    else
                    {
                        kwTypeOtherList.Add(oneRowData);
                    }
                }
            }
            // Replaces any list a caller preset, so rows rebuilt from the string become the whole
            // grid source.
            KwTypeDetailSource = newDetail;
        }
        /// <summary>
        /// 检查是否可保存
        /// </summary>
        /// <returns>可保存</returns>
        private bool CheckData()
        {
            // Validates before saving. First it checks that the page's location still exists, then
            // it walks every grid row. The first row problem moves focus to the offending cell and
            // returns false.
            GetBasicInformationProxy proxy = new GetBasicInformationProxy();
            string sltype = base.PageParams.GetValue<string>("sltypeid",string.Empty);
            if (!string.IsNullOrEmpty(sltype)&& proxy.CheckBaseDelete("SL".ToUpper(), sltype))
            {
                IHashObject baseinfo = AppUtilsClient.GetbaseInfoCach("sltype", sltype);
                UIUtils.CheckError(true, string.Format("货位：{0} 已不存在，请重新选择！", baseinfo.GetValue<string>("slfullname", string.Empty)));
            }
           
            // SaveData is expected to give each row an "__rowIndex" that matches its position in
            // the list, because the duplicate scan below indexes detail by it.
            IList detail = Form.KWTypeGrid.SaveData();
            foreach (IHashObject row in detail)
            {
                
                int rowIndex = row.GetValue<int>("__rowIndex");
                string kwtypeid = row.GetValue<string>("kwtypeid");
                // A kwtype deleted on the server since the row was chosen blocks saving; the error
                // text uses 1-based row numbers.
                bool isDel = proxy.CheckBaseDelete("KW".ToUpper(), kwtypeid);
                if (isDel)
                {
                    UIUtils.CheckError(true, "第" + (rowIndex + 1) + "行中的" +SysData.KwTypeName+ "信息已经被删除,请重新选择!");
                    Form.KWTypeGrid.Focus();
                    Form.KWTypeGrid.SetSelectedRowIndex(rowIndex, false);
                    Form.KWTypeGrid.FocusSelectedRowColumn("kwusercode");
                    return false;
                }
                // Each row is compared only with the rows after it, so each pair is checked once.
                // For example, rows 0 and 2 with the same kwtypeid are reported as row 1 repeating
                // row 3.
                for (int j = rowIndex+1; j <detail.Count;j++) 
                {
                    string kwtypeid1 = (detail[j] as IHashObject).GetValue<string>("kwtypeid");
                    if (kwtypeid == kwtypeid1)
                    {
                        UIUtils.CheckError(true,"第"+ (rowIndex + 1) +"行中的" +SysData.KwTypeName+"信息与第"
                            +(j+1)+"行中的" +SysData.KwTypeName+ "信息重复,请重新选择!");
                        Form.KWTypeGrid.Focus();
                        Form.KWTypeGrid.SetSelectedRowIndex(rowIndex, false);
                        Form.KWTypeGrid.FocusSelectedRowColumn("kwusercode");
                        return false;
                    }
                }
                string szquantity1_Text = row.GetValue<string>("qty", "0");
                // Empty qty text counts as 0, so a blank quantity is rejected the same way as zero
                // or a negative value.
                decimal szquantity1 = string.IsNullOrEmpty(szquantity1_Text) ? 0 : System.Convert.ToDecimal(szquantity1_Text);
                if (szquantity1 <= 0)
                {
                    UIUtils.CheckAlert(true, "第" + (rowIndex + 1) + "行" +SysData.KwTypeName+ "信息数量不能为零或负数,请输入！");
                    Form.KWTypeGrid.Focus();
                    Form.KWTypeGrid.SetSelectedRowIndex(rowIndex, false);
                    Form.KWTypeGrid.FocusSelectedRowColumn("qty");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoOK(object sender, EventArgs e)
        {
            if (!CheckData())
            {
                return;
            }
           string mode = base.PageParams.GetValue<string>("mode", "");
           // The grid's current data replaces the source, so the sums below use exactly what is on
           // screen.
           KwTypeDetailSource = Form.KWTypeGrid.SaveData() as IList;
            decimal retQty = 0;
            decimal retTotal = 0;
            foreach (IHashObject o in KwTypeDetailSource)
            {
                // Each row is rounded with FormatQty/FormatTotal before it is added, so the result
                // is a sum of rounded values.
                retQty += FormatData.FormatQty(o.GetValue<decimal>("qty", 0));
                retTotal += FormatData.FormatTotal(o.GetValue<decimal>("total", 0));
            }
            string cmode = PageParams.GetValue<string>("cmode");
            bool isordermode = PageParams.GetValue<bool>("isordermode", false);
            // Rows from other locations are added to the totals only for cmode S, IS and IP or in
            // order mode. GetKWIdQtys also includes them for cmode "P".
            if (cmode == "S" || cmode == "IS" ||
                cmode == "IP" || isordermode)
            {
                foreach (IHashObject o in kwTypeOtherList)
                {
                    retQty += FormatData.FormatQty(o.GetValue<decimal>("qty", 0));
                    retTotal += FormatData.FormatTotal(o.GetValue<decimal>("total", 0));
                }
            }
            ReturnQty = retQty;
            ReturnTotal = retTotal;
            ReturnKwIDQtys = GetKWIdQtys();
            // Called last, so the Return fields are already set when the form closes.
            Form.DoOk();
        }
        /// <summary>
        /// Returns an item of the first comma list that also appears in the second, or an empty
        /// string if there is none. For example, "A,B" against "C,B" gives "B".
        /// </summary>
        private string IsContainsString(string sBarCode1, string sBarCode2)
        {
            string returnValue = string.Empty;
            string[] arr1 = sBarCode1.Split(',');
            string[] arr2 = sBarCode2.Split(',');
            foreach (string a in arr1)
            {
                foreach (string b in arr2)
                {
                    if (a == b)
                    {
                        returnValue = a;
                        break;
                    }
                }
            }
            return returnValue; 
        }
        /// <summary>
        /// 多选仓库（types树 select事件) 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void kwTcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The chosen rows come from the action of the selector form that raised the event.
            IHashObjectList chooseDatas = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            if (chooseDatas.Count == 0) return;
            // Duplicates are checked against the snapshot taken in kwSelectorInit, not against
            // picks made earlier in this same batch.
            string kwIds = KWIds;
            for (int j = 0; j < chooseDatas.Count; j++)
            {
                IHashObject data = chooseDatas[j];
                string strKwTypeId = data.GetValue<string>("kwtypeid").ToString();
                string strKwUserCode = data.GetValue<string>("kwusercode").ToString();
                string strKwFullName = data.GetValue<string>("kwfullname").ToString();
                string storeid = IsContainsString(strKwTypeId, kwIds);
                if (storeid == string.Empty)
                {
                    int selectRowIndex = Form.KWTypeGrid.SelectedRowIndex;
                    IHashObject temp = new HashObject();
                    temp["kwusercode"] = strKwUserCode;
                    temp["kwfullname"] = strKwFullName;
                    temp["kwtypeid"] = strKwTypeId;
                    // Makes sure the rows from the selected row onward can hold every pick. For
                    // example, selected row 3, four picks and 5 grid rows gives 3 + 4 - 5 = 2
                    // blank rows inserted before the last row. Later passes see the larger
                    // RowCount and insert nothing more.
                    int count = selectRowIndex + chooseDatas.Count - Form.KWTypeGrid.RowCount;
                    if (count > 0)
                    {
                        for (int k = 0; k < count; k++)
                        {
                            Form.KWTypeGrid.InsertRowData(Form.KWTypeGrid.RowCount - 1 + k, new HashObject());
                        }
                    }
                    // Pick j is written into row selectRowIndex + j, so the picks fill consecutive
                    // rows starting at the selection.
                    Form.KWTypeGrid.ModifyRowData(selectRowIndex + j, temp);
                }
                else
                {
                    string error = string.Format("{0}【{1}】与{0}【{1}】重复，选择失败，请重新选择！",
                                                 SysData.KwTypeName,
                                                 strKwFullName);
                    UIUtils.CheckError(true, error);
                }
            }
        }
        /// <summary>
        /// 打开多选仓库浏览器初始化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void kwSelectorInit(object sender, EventArgs e)
        {
            // Taken when the multi-select browser opens, so kwTcSelectorSelected compares against
            // the grid as it was at that moment.
            KWIds = GetKWIds();
        }
        /// <summary>
        /// 获取明细里所有行的kwId，以逗号分隔
        /// </summary>
        /// <returns></returns>
        private string GetKWIds()
        {
            // Rows with an empty kwtypeid are skipped, and the trailing comma is trimmed. Two
            // filled rows give, for example, "A,B".
            IList grid = Form.KWTypeGrid.SaveData() as IList;
            string strKWIds = string.Empty;
            foreach (IHashObject row in grid)
            {
                if (row.GetValue<string>("kwtypeid") != string.Empty)
                {
                    strKWIds = strKWIds + row.GetValue<string>("kwtypeid") + ",";
                }
            }
            if (strKWIds != string.Empty)
            {
                strKWIds = strKWIds.Substring(0, strKWIds.Length - 1);
            }
            return strKWIds;
        }

        /// <summary>
        /// Grid rows carry the page's sltypeid, while kwTypeOtherList rows keep their own. The
        /// trailing ';' is trimmed, so an empty grid with no other rows gives an empty string.
        /// </summary>
        private string GetKWIdQtys()
        {
            IList grid = Form.KWTypeGrid.SaveData() as IList;
            string strKWIdQtys = string.Empty;
            foreach (IHashObject row in grid)
            {
                decimal qty = FormatData.GetHashObject<decimal>(row, "qty", 0);
                decimal total = FormatData.GetHashObject<decimal>(row, "total", 0m);
                if (row.GetValue<string>("kwtypeid") != string.Empty)
                {
                    strKWIdQtys = strKWIdQtys + row.GetValue<string>("kwtypeid") + "," +
                                  qty.toString() + "," + total.toString() + "," +
                                  base.PageParams.GetValue<string>("sltypeid", string.Empty) + ";";
                }
            }
            string cmode = PageParams.GetValue<string>("cmode");
            bool isordermode = PageParams.GetValue<bool>("isordermode", false);
            // This condition also includes cmode "P", unlike the totals rule in DoOK.
            if (cmode == "S" || cmode == "IS" ||
                cmode == "IP" || cmode == "P" ||
                isordermode)
            {
                foreach (IHashObject row in kwTypeOtherList)
                {
                    decimal qty = FormatData.GetHashObject<decimal>(row, "qty", 0);
                    decimal total = FormatData.GetHashObject<decimal>(row, "total", 0m);
                    if (row.GetValue<string>("kwtypeid") != string.Empty)
                    {
                        strKWIdQtys = strKWIdQtys + row.GetValue<string>("kwtypeid") + "," +
                                      qty.toString() + "," + total.toString() + "," +
                                      row.GetValue<string>("sltypeid", string.Empty) + ";";
                    }
                }
            }
            if (strKWIdQtys != string.Empty)
            {
                strKWIdQtys = strKWIdQtys.Substring(0, strKWIdQtys.Length - 1);
            }
            return strKWIdQtys;
        }

        /// <summary>
        /// Clears the selected row when either its code or its name is empty, so a half-filled
        /// kwtype does not stay in the grid.
        /// </summary>
        internal void DoKWTypeSelectionBeforeChanged(object sender, EventArgs e)
        {
            IHashObject row = Form.KWTypeGrid.SelectedRowData;
            if (row == null || row.Count==0) return;
            string kwUserCode  =row.GetValue<string>("kwusercode");
            string kwFullName=row.GetValue<string>("kwfullname");
            if (string.IsNullOrEmpty(kwUserCode) || string.IsNullOrEmpty(kwFullName))
                Form.KWTypeGrid.ClearSelectedRowData();
        }

        /// <summary>
        /// 注册Mode事件，为依据模式进行管理数据做准备
        /// </summary>
        private void RegisterModeEvent()
        {

            // Hooks the same selector handlers as InitKwColumns onto whichever of the kw and sl
            // selector columns already exist in the grid.
            if (ClientBillUtils.GridColumnIsExist(Form.KWTypeGrid, "kwusercode"))
            {
                GraspXWSelectorColumn kwtcusercode = Form.KWTypeGrid.Columns["kwusercode"] as GraspXWSelectorColumn;
                (kwtcusercode.Selector as GraspSelector).bindDataSelf += new GraspSelector.BindDataSelf(DoBindDataSelf);
                (kwtcusercode.Selector as GraspSelector).selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(kwtcusercode, isEnterPrice);
                }; 
            }
            if (ClientBillUtils.GridColumnIsExist(Form.KWTypeGrid, "kwfullname"))
            {
                GraspXWSelectorColumn kwtcfullname = Form.KWTypeGrid.Columns["kwfullname"] as GraspXWSelectorColumn;
                (kwtcfullname.Selector as GraspSelector).bindDataSelf += new GraspSelector.BindDataSelf(DoBindDataSelf);
                (kwtcfullname.Selector as GraspSelector).selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(kwtcfullname, isEnterPrice);
                }; 
            }
            if (ClientBillUtils.GridColumnIsExist(Form.KWTypeGrid, "slusercode"))
            {
                GraspXWSelectorColumn kwtcusercode = Form.KWTypeGrid.Columns["slusercode"] as GraspXWSelectorColumn;
                (kwtcusercode.Selector as GraspSelector).bindDataSelf += new GraspSelector.BindDataSelf(DoBindDataSelf);
                (kwtcusercode.Selector as GraspSelector).selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(kwtcusercode, isEnterPrice);
                }; 
            }
            if (ClientBillUtils.GridColumnIsExist(Form.KWTypeGrid, "slfullname"))
            {
                GraspXWSelectorColumn kwtcfullname = Form.KWTypeGrid.Columns["slfullname"] as GraspXWSelectorColumn;
                (kwtcfullname.Selector as GraspSelector).bindDataSelf += new GraspSelector.BindDataSelf(DoBindDataSelf);
                (kwtcfullname.Selector as GraspSelector).selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(kwtcfullname, isEnterPrice);
                }; 
            }
        }


        /// <summary>
        /// Acts only on the kwfullname and kwusercode columns of KWTypeGrid. It installs a freshly
        /// cloned "kwtypereturn" mode without the Department unit, limited to this page's ptypeid,
        /// and resets SearchType to 0.
        /// </summary>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            if (column.OwningGrid.Name == "KWTypeGrid")
            {
                bool isAllNull = ClientBillUtils.GetRowIsNull(column, "kwfullname", "kwusercode");
                if (column.DataField == "kwfullname" || column.DataField == "kwusercode")
                {
                    column.Mode =GraspSelectorManager.FindSelector("kwtype", "kwtypereturn").Clone();
                    column.Mode.Units.Remove(SelectorUnit.Department);
                    column.Mode.Param["ptypeid"] = base.PageParams.GetValue<string>("ptypeid");
                    column.SearchType = 0;
                }
                
            }
        }

        #region 多选的情况 

        /// <summary>
        /// 选框强行绑定数据
        /// </summary>
        /// <param name="edit">触发事件的选择器</param>
        /// <param name="data">待绑定数据</param>
        /// <param name="isSelected">是否选择关闭</param>
        public void DoBindDataSelf(GraspXWSelectorEdit edit, IHashObjectList data, bool isSelected)
        {
            // Every picked row has its qty reset to 0. A pick is dropped when a grid row other
            // than the selected one already has the same name and code. Kept picks are bound from
            // the selected row onward.
            if ((data == null) || (data.Count == 0))
            {
                return;
            }
            HashObjectList cachData = new HashObjectList();
            //判断数据是否重复
            List<string> rtnList = new List<string>();
            int selectRowIndex = Form.KWTypeGrid.SelectedRowIndex;
            //原始grid里的数据不受影响
            IList originalList = Form.KWTypeGrid.SaveData() as IList;
            foreach (IHashObject row in data)
            {
                bool isCony = false;
                row["qty"] = 0;
                foreach (IHashObject omData in originalList)
                {
                    if ((row.GetValue<string>("kwfullname", string.Empty) == omData.GetValue<string>("kwfullname", string.Empty))
                        && (row.GetValue<string>("kwusercode", string.Empty) == omData.GetValue<string>("kwusercode", string.Empty))
                        && (omData.GetValue<int>("__rowIndex", 0) != Form.KWTypeGrid.SelectedRowIndex))
                    {
                        // On a duplicate, focus later moves to the existing row that holds that
                        // kwtype instead of the selected row.
                        selectRowIndex = omData.GetValue<int>("__rowIndex", 0);
                        string error = string.Format("{0}【{1}】与{0}【{1}】重复，选择失败，请重新选择！",
                                                     SysData.KwTypeName,
                                                     row.GetValue<string>("kwfullname", string.Empty));
                        rtnList.Add(error);
                        isCony = true;
                        break;
                    }
                }
                if (!isCony)
                {
                    cachData.Add(row);
                }
            }
            BindRowData(Form.KWTypeGrid, cachData);
            // Deferred through the dispatcher so the selection and focus on the qty cell happen
            // after the grid has processed the binding.
            Form.KWTypeGrid.Dispatcher.BeginInvoke(new Action(delegate()
            {
                Form.KWTypeGrid.SetSelectedRowIndex(selectRowIndex, false);
                Form.KWTypeGrid.FocusSelectedRowColumn("qty");
            }));
        }

        /// <summary>
        /// Shows errorList[rowCount], and closing that box shows the next one. The messages
        /// therefore appear one at a time until the index passes the end of the list.
        /// </summary>
        private void ShowError(IList<string> errorList, int rowCount)
        {
            MessageBoxShowClosedHandler messageboxClosed = null;
            if ((errorList.Count - 1) >= rowCount)
            {
                string error = errorList[rowCount];
                if (messageboxClosed == null)
                {
                    messageboxClosed = delegate()
                    {
                        ShowError(errorList, rowCount + 1);
                    };
                    Galbenia.Windows.Common.MessageBox.Show(error, messageboxClosed);
                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show(error, messageboxClosed);
                }

            }
        }
        /// <summary>
        /// Writes each row whose sonnum is 0 or less into consecutive grid rows, starting at the
        /// selected row. Rows with sonnum above 0 are skipped and do not use up a grid row. Writing
        /// stops once the index reaches RowCount.
        /// </summary>
        public void BindRowData(XWGrid grid, IHashObjectList list)
        {
            if (list.Count == 0)
            {
                return;
            }
            // The form stays temporarily disabled while rows are written. It is re-enabled before
            // a failure from CheckCanAppend is rethrown, so the form is not left locked.
            Form.IsTemporaryDisabled = true;
            int currentRowIndex = grid.SelectedRowIndex;
            foreach (IHashObject row in list)
            {
                if (row.GetValue<int>("sonnum", 0) <= 0)
                {
                    try
                    {
                        grid.CheckCanAppend();
                    }
                    catch (Exception)
                    {
                        Form.IsTemporaryDisabled = false;
                        throw;
                    }
                    if (currentRowIndex >= grid.RowCount)
                    {
                        break;
                    }
                    if ((currentRowIndex < 500) && (currentRowIndex < (grid.RowCount - 1)))
                    {
                        grid.ModifyRowData(currentRowIndex, row);
                    }
                    else if ((currentRowIndex == 499) && (currentRowIndex == (grid.RowCount - 1)))
                    {
                        grid.ModifyRowData(currentRowIndex, row);
                    }
                    else
                    {
                        grid.ModifyRowData(currentRowIndex, row);
                    }
                    currentRowIndex++;
                }
            }
            Form.IsTemporaryDisabled = false;
        }
        #endregion
        /// <summary>
        /// Opens the product quantity dialog modally with the row's current qty (0 if empty). On Ok
        /// it sets qty, total = qty * price and mixqty on the row captured at open time, at index
        /// i.
        /// </summary>
        internal void DoAuxiliaryQty(object sender, EventArgs e)
        {
            IHashObject data = Form.KWTypeGrid.SelectedRowData;
            if (data == null) return ;
            int i = Form.KWTypeGrid.SelectedRowIndex;
            BillPtypeQtyAction action = new BillPtypeQtyAction();
            action.PageParams["ptypeid"] = base.PageParams.GetValue<string>("ptypeid", string.Empty);
            action.PageParams["qty"] = string.IsNullOrEmpty(data.GetValue<string>("qty")) ? 0 : data.GetValue<decimal>("qty", 0);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                decimal qty = FormatData.FormatQty(action.ReturnQty);
                data["qty"] = qty;
                data["total"] = qty * data.GetValue<decimal>("price", 0);
                GetMixQtyByQty(data);
                Form.KWTypeGrid.ModifyRowData(i, data);
            };
        }
        /// <summary>
        /// Adds a unit-quantity column mixqty derived from qty. Outside "PY" mode, when
        /// LimitUtils.Limit(403, OperatorLimit.QtyOption, 0) returns false, ReplaceMack is applied
        /// to the total and price columns.
        /// </summary>
        internal void DoBeforDataBind(object sender, EventArgs e)
        {
            CarpaClient.Common.ReportCommon.AddUnitQtyColumn(sender, "mixqty", "qty", -1, 1);
            if (PageParams.GetValue<string>("pdmode", string.Empty) != "PY" &&
                 !CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.QtyOption, 0))
            {
                IList<string> defaultLimitColumns = new List<string>();
                CarpaClient.Common.ReportCommon.ReplaceMack(Form.KWTypeGrid, defaultLimitColumns, "total", "price");
            }
        }
        /// <summary>
        /// 选择完数量后，考虑按多单位中的售价转换将数量区分，大单位数量，小单位数量
        /// </summary> 
        /// <param name="data"></param>
        private void GetMixQtyByQty(IHashObject data)
        {
            // Sends only the product id and quantity to CalculateHandler.ToQtyMix, which fills
            // gridrow.mixqty; that text is stored on the row's "mixqty" field.
            IHashObject param = new HashObject();
            param["ptypeid"] = base.PageParams.GetValue<string>("ptypeid", string.Empty);
            param["qty"] = data.GetValue<decimal>("qty", 0);
            CalculateHandler.GridRowData gridrow = new CalculateHandler.GridRowData();
            gridrow.FromHash(param);
            CalculateHandler.ToQtyMix(gridrow);
            data["mixqty"] = gridrow.mixqty;
        }
    }
}
