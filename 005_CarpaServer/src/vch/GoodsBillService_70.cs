/*
 * Handles the stock-count voucher: it defines the header inputs, loads a saved count and saves an
 * edited one. LoadBillIndex reads the single index row from DlyNdxChecked. LoadBillDetail_Ex reads
 * the DlyChecked lines and folds them into a product → color → size tree. SaveBillIndex checks
 * that the warehouse has an open count, deletes any earlier lines and writes the index through
 * FZPDNdxSet. It then stores the resulting vchcode and count date in Bill, which SaveBillDetail
 * needs, so SaveBillIndex must run first. SaveBillDetail then inserts one DlyChecked row for each
 * submitted size.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.vch
{
    /// <summary>
    /// 盘点单
    /// </summary>
    public class GoodsBillService_70 : GoodsBillServiceBase
    {
        /// <summary>
        /// Passes the page service and voucher type to the base class; no other state is set up
        /// here.
        /// </summary>
        public GoodsBillService_70(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {

        }

        /// <summary>
        /// 初始化表头的域
        /// </summary>
        protected override void InitializeHead()
        {
            // Each HashObject describes one header input: the bill key it writes (datafield), the
            // key that holds its name (displayfield), a label, an option tag and mustinput ("1"
            // required, "0" optional).
            IHashObjectList lstInfoHead = new HashObjectList();
            IHashObject fld = new HashObject();
            //单据域
            //经手人
            fld["name"] = "Etype";
            fld["datafield"] = "etypeid";
            // The displayfield names match the name columns that LoadBillIndex returns (efullname,
            // dfullname, kfullname), so a loaded bill shows names without a further lookup.
            fld["displayfield"] = "efullname";
            fld["label"] = "经手\u3000人：";
            fld["tag"] = "";
            fld["mustinput"] = "1";
            lstInfoHead.Add(fld);
            //部门
            fld = new HashObject();
            fld["name"] = "Dtype";
            fld["datafield"] = "dtypeid";
            fld["displayfield"] = "dfullname";
            fld["label"] = "部\u3000\u3000门："; //\u3000 是双字符中文空格
            fld["tag"] = "";
            // Department is the only optional header input; the employee and the warehouse must be
            // given.
            fld["mustinput"] = "0";
            lstInfoHead.Add(fld);
            //仓库
            fld = new HashObject();
            fld["name"] = "Ktype";
            fld["datafield"] = "ktypeid";
            fld["displayfield"] = "kfullname";
            fld["label"] = "仓\u3000\u3000库：";
            // The tag is a pipe-separated option string; SELECTTYPE=8 is appended only when the
            // current user is flagged IsJmOperator.
            fld["tag"] = "ISONLYLIST=1" + (AppUtils.UserInfo.IsJmOperator ? "|SELECTTYPE=8" : "");
            fld["mustinput"] = "1";
            // Limits the warehouse picker to warehouses with a stockpdstate row in state '0', the
            // same condition SaveBillIndex enforces, so a warehouse without an open count cannot
            // be chosen.
            fld["sqlforwhere"] = " And ktypeid in (select ktypeid from stockpdstate where state='0') ";
            lstInfoHead.Add(fld);

            // The list is published through the shared service context under "InfoHeadField" and
            // is not kept on this object.
            _Service.Context["InfoHeadField"] = lstInfoHead;
        }

        /// <summary>
        /// 打开单据索引信息
        /// </summary>
        /// <param name="VchCode"></param>
        /// <param name="Bill"></param>
        /// <returns></returns>
        public override int LoadBillIndex(int VchCode, IHashObject Bill)
        {
            // Builds a one-row query: correlated subqueries turn the employee, department, stock,
            // branch and input operator ids into names, and BranchId is returned under the alias
            // bctypeid.
            string sql = @"Select ";
            //运算字段
            sql += @"(Select fullname From Employee Where typeid = n.etypeid) as efullname,";
            sql += @"(Select fullname From Department Where typeid = n.DtypeId) as dfullname,";
            sql += @"(Select fullname From Stock Where typeid = n.KtypeId) as kfullname,";
            sql += @"(Select fullname From branch Where branchid = n.branchid) as bcfullname,";
            //域列表
            sql += @"[Vchcode],[Number],[KtypeId],[Dtypeid],[Date],[Draft],[Over],[Mode],[InputNO],[etypeid],[Comment],[Vchcode1],[Vchcode2],[PDdate],[BranchId] as bctypeid ";
            sql += @",(Select fullname From Employee Where typeid = n.inputno) as inputnoname ";
            // VchCode is an int, so it is appended as a plain number.
            sql += @"From DlyNdxChecked n Where VchCode=" + VchCode;

            DataTable dt;
            try
            {
                dt = _dbHelper.ExecuteSQL(sql);
            }
            catch
            {
                // Any database error is reported as -1 and a missing voucher as -2; 0 means Bill
                // was filled.
                return -1;
            }
            if (dt.Rows.Count == 0)
                return -2;

            foreach (DataColumn dc in dt.Columns)
            {
                // Every column is copied into Bill under its lower-cased name, so callers read
                // keys such as "kfullname", "pddate" and "number".
                Bill[dc.ColumnName.ToLower()] = dt.Rows[0][dc];
            }
            Bill["vchtype"] = _VchType;

            //如果是新建单据且为自动生成域则
            if (string.IsNullOrEmpty(Bill.GetValue<string>("number")) && AppUtils.CheckSysCon(13, 0) == 1)
            {
                // A number is generated only when the stored number is empty and system setting 13
                // is 1; isnewnumber becomes "1" only if generation produced a non-empty number.
                Bill["number"] = VchServiceUtils_BaseInfo.GetVchNumber(Bill, _Service);
                Bill["isnewnumber"] = String.IsNullOrEmpty(Bill["number"].ToString()) ? "0" : "1";
            }

            return 0;
        }

        /// <summary>
        /// 打开单据主体数据
        /// </summary>
        /// <param name="VchCode"></param>
        /// <param name="Bill"></param>
        /// <returns></returns>
        public override int LoadBillDetail_Ex(int VchCode, IHashObject Bill, IHashObject objSetValue)
        {
            // Lines come from DlyChecked and are joined with product, color and size data before
            // being grouped per product and per color.
            string sGridTable = "DlyChecked";
            string sTotalDigits = AppUtils.ConfigNum.Pub_Total.ToString();
            string sql = "";
            sql += @"select b.* ";
            sql += @",p.typeid,p.usercode,p.fullname,p.standard,p.type,p.area,p.unit1,p.unit2,p.unitrate1,p.unitrate2,p.coloridlist,p.sizeidlist,p.sizegroupid";
            sql += @",isnull(b.costprice,0.00) as price";
            // All money columns come from costprice and are rounded to Pub_Total places. For
            // example, costprice 12.50 × checkednumber 4 gives 50.00 for discounttotal, tax_total,
            // bargaintotal and salemoney, while tax is fixed at 0 and discount at 100.
            sql += @",isnull(b.costprice,0.00) as discountprice,round(isnull(b.costprice,0.00)*b.checkednumber," + sTotalDigits + ") as discounttotal";
            sql += @",isnull(b.costprice,0.00) as taxprice,0.00 as tax, 0.00 as taxtotal, round(isnull(b.costprice,0.00)*b.checkednumber," + sTotalDigits + ") as tax_total";
            sql += @",round(isnull(b.retailprice,0.00)*b.checkednumber," + sTotalDigits + ") as retailtotal,b.retailprice";
            sql += @",round(isnull(b.costprice,0.00)*b.checkednumber," + sTotalDigits + ") as bargaintotal, 0.00 as [convert]";
            sql += @",100 as discount, 100 as vipdiscount,0.00 as marketdiscount, 0.00 as marketdiscount1, round(isnull(b.costprice,0.00)*b.checkednumber," + sTotalDigits + ") as salemoney ";
            sql += @"from " + sGridTable + " b,ptype p,color c,size s ";
            // These are inner joins, and p.deleted=0 is required, so a line whose product is
            // deleted or whose color or size row is missing does not load. Order by id keeps the
            // insertion order used by SaveBillDetail.
            sql += @"where vchcode={0} And b.ptypeid=p.typeid And b.colorid = c.colorid And b.sizeid=s.sizeid And p.deleted=0";
            sql += @" Order by id";
            sql = string.Format(sql, VchCode.ToString());

            IHashObjectList grdSrc;
            try
            {
                grdSrc = _dbHelper.Select(sql);
            }
            catch
            {
                return -1;
            }
            // -2 signals a voucher without any loadable line.
            if (grdSrc.Count == 0)
                return -2;

            // PTypeID and ColorID hold the previous row's keys; their start values "" and 0 force
            // a new product node on the first row.
            string PTypeID = "";
            int ColorID = 0;

            IHashObjectList lstGridData = new HashObjectList();

            IHashObject p = new HashObject();
            IHashObjectList colorqtyPtype = new HashObjectList();
            IHashObjectList sizeqtyPtype = new HashObjectList();
            IHashObject cqty = new HashObject();

            // Grouping only looks at the previous row, so the rows of one product and color must
            // be adjacent; if the same product appears again later, it gets a second product node.
            foreach (IHashObject Pro in grdSrc)
            {
                if (PTypeID != Pro["typeid"].ToString())
                {
                    p = new HashObject();
                    lstGridData.Add(p);

                    colorqtyPtype = new HashObjectList();
                    p[VchServiceUtils_CSDataField.DF_ColorQty] = colorqtyPtype;

                    #region 填入表头框
                    string _fieldname;
                    // Copies every grid field defined in _GridFields from the product's first row,
                    // except sizeid, because sizes live in the nested lists; a column the query
                    // lacks becomes null.
                    foreach (IHashObject fld in _GridFields)
                    {
                        _fieldname = fld.GetValue<string>("datafield");
                        if (_fieldname != "sizeid")
                            p[_fieldname] = Pro.ContainsKey(_fieldname) ? Pro[_fieldname] : null;
                    }
                    #endregion

                    p[VchServiceUtils_CSDataField.DF_ColorList] = VchServiceUtils_BaseInfo.GetColor(_dbHelper, Pro["typeid"].ToString());
                    p[VchServiceUtils_CSDataField.DF_SizeList] = VchServiceUtils_BaseInfo.GetSize(_dbHelper, Pro["typeid"].ToString());

                    // Product totals start at zero and are summed from each of the product's rows
                    // below.
                    p["qty"] = 0;
                    p["total"] = 0;
                    p["discounttotal"] = 0;
                    p["taxtotal"] = 0;
                    p["bargaintotal"] = 0;
                    p["convert"] = 0;
                    p["tax_total"] = 0;
                    p["retailtotal"] = 0;
                    p["costtotal"] = 0;
                    p["joincosttotal"] = 0;
                    p["salemoney"] = 0;
                }
                // A new color node is also started when the product changes; otherwise the same
                // colorid under the next product would be added to the previous product's color
                // list.
                if (ColorID != Convert.ToInt32(Pro["colorid"]) || PTypeID != Pro["typeid"].ToString())
                {
                    cqty = new HashObject();
                    colorqtyPtype.Add(cqty);
                    cqty["colorid"] = Pro["colorid"];
                    sizeqtyPtype = new HashObjectList();
                    cqty[VchServiceUtils_CSDataField.DF_SizeQty] = sizeqtyPtype;
                }
                // Set on every row, so the last row of the product decides the value.
                p["sizegroupid"] = Pro["sizegroupid"].ToString();

                // Product figures are the sum over all its colors and sizes. For example, sizes
                // with checkednumber 3 and 2 in one color give qty 5 on both the color node and
                // the product node.
                p["qty"] = p.GetValue<decimal>("qty") + Pro.GetValue<decimal>("checkednumber", 0);
                p["total"] = p.GetValue<decimal>("total") + Pro.GetValue<decimal>("total", 0);
                p["discounttotal"] = p.GetValue<decimal>("discounttotal") + Pro.GetValue<decimal>("discounttotal", 0);
                p["taxtotal"] = p.GetValue<decimal>("taxtotal") + Pro.GetValue<decimal>("taxtotal", 0);
                p["bargaintotal"] = p.GetValue<decimal>("bargaintotal") + Pro.GetValue<decimal>("bargaintotal", 0);
                p["convert"] = p.GetValue<decimal>("convert") + Pro.GetValue<decimal>("convert", 0);
                p["tax_total"] = p.GetValue<decimal>("tax_total") + Pro.GetValue<decimal>("tax_total", 0);
                p["retailtotal"] = p.GetValue<decimal>("retailtotal") + Pro.GetValue<decimal>("retailtotal", 0);
                p["costtotal"] = p.GetValue<decimal>("costtotal") + Pro.GetValue<decimal>("costtotal", 0);
                p["joincosttotal"] = p.GetValue<decimal>("joincosttotal") + Pro.GetValue<decimal>("joincosttotal", 0);
                p["salemoney"] = p.GetValue<decimal>("salemoney") + Pro.GetValue<decimal>("salemoney", 0);

                cqty["qty"] = cqty.GetValue<decimal>("qty") + Pro.GetValue<decimal>("checkednumber", 0);
                cqty["total"] = cqty.GetValue<decimal>("total") + Pro.GetValue<decimal>("total", 0);
                cqty["discounttotal"] = cqty.GetValue<decimal>("discounttotal") + Pro.GetValue<decimal>("discounttotal", 0);
                cqty["taxtotal"] = cqty.GetValue<decimal>("taxtotal") + Pro.GetValue<decimal>("taxtotal", 0);
                cqty["bargaintotal"] = cqty.GetValue<decimal>("bargaintotal") + Pro.GetValue<decimal>("bargaintotal", 0);
                cqty["convert"] = cqty.GetValue<decimal>("convert") + Pro.GetValue<decimal>("convert", 0);
                cqty["tax_total"] = cqty.GetValue<decimal>("tax_total") + Pro.GetValue<decimal>("tax_total", 0);
                cqty["retailtotal"] = cqty.GetValue<decimal>("retailtotal") + Pro.GetValue<decimal>("retailtotal", 0);
                cqty["costtotal"] = cqty.GetValue<decimal>("costtotal") + Pro.GetValue<decimal>("costtotal", 0);
                cqty["joincosttotal"] = cqty.GetValue<decimal>("joincosttotal") + Pro.GetValue<decimal>("joincosttotal", 0);
                cqty["salemoney"] = cqty.GetValue<decimal>("salemoney") + Pro.GetValue<decimal>("salemoney", 0);

                // Each database row becomes its own size entry without merging, so two rows with
                // the same size appear twice.
                IHashObject szqty = new HashObject();
                szqty["colorid"] = Pro.GetValue<int>("colorid", 0);
                szqty["sizeid"] = Pro.GetValue<int>("sizeid", 0);
                szqty["qty"] = Pro.GetValue<decimal>("checkednumber", 0);
                szqty["total"] = Pro.GetValue<decimal>("total", 0);
                szqty["discounttotal"] = Pro.GetValue<decimal>("discounttotal", 0);
                szqty["taxtotal"] = Pro.GetValue<decimal>("taxtotal", 0);
                szqty["bargaintotal"] = Pro.GetValue<decimal>("bargaintotal", 0);
                szqty["convert"] = Pro.GetValue<decimal>("convert", 0);
                szqty["tax_total"] = Pro.GetValue<decimal>("tax_total", 0);
                szqty["retailtotal"] = Pro.GetValue<decimal>("retailtotal", 0);
                szqty["costtotal"] = Pro.GetValue<decimal>("costtotal", 0);
                szqty["joincosttotal"] = Pro.GetValue<decimal>("joincosttotal", 0);
                szqty["salemoney"] = Pro.GetValue<decimal>("salemoney", 0);

                sizeqtyPtype.Add(szqty);

                // Remembered only after the row is processed, so the comparisons above see the
                // previous row.
                PTypeID = Pro["typeid"].ToString();
                ColorID = Pro.GetValue<int>("colorid");
            }
            // The tree is stored under the key found through "griddatafield" in objSetValue, with
            // "details" passed as the fallback; SaveBillDetail reads "details".
            Bill[this.SaveBillDetail_GetValue<string>("griddatafield", objSetValue, null, "details")] = lstGridData;
            return 0;
        }

        /// <summary>
        /// 打开单据科目信息
        /// </summary>
        /// <param name="VchCode"></param>
        /// <param name="Bill"></param>
        /// <returns></returns>
        public override int LoadBillDetail_Atype(int VchCode, IHashObject Bill)
        {
            // This voucher has no account entries, so there is nothing to load and success is
            // always returned.
            return 0;
        }

        /// <summary>
        /// 查询商品时填充行价格
        /// </summary>
        /// <param name="objPrice">从数据库中取得的价格信息</param>
        /// <param name="objResult">返回到前台的结果</param>
        public override void QueryGridBaseInfo_FillRowPrice(IHashObject objPrice, IHashObject objResult)
        {
            // The base fills the row first, then price is replaced by the cost price (0 when
            // absent), matching the load query, which shows costprice as price.
            base.QueryGridBaseInfo_FillRowPrice(objPrice, objResult);
            objResult["price"] = objPrice.GetValue<decimal>("costprice", 0);
        }

        /// <summary>
        /// 删除盘点单已生成的报损报溢单
        /// </summary>
        /// <param name="VchCode"></param>
        private void DeleteBSBY(int VchCode)
        {
            // Only a voucher whose draft is non-zero has follow-up vouchers; with draft 0 or no
            // row, nothing is deleted.
            string sql = "select * from DlyNdxChecked where draft<>0 And vchcode=" + VchCode.ToString();
            IHashObject ndx = _dbHelper.SelectFirstRow(sql);
            if (ndx == null || ndx.Count == 0)
                return;

            // Both linked voucher codes, vchcode1 and vchcode2, are passed in turn as ExpId to
            // FZDeleteBSBYD, with a parameter added before each call.
            _dbHelper.AddParameter("ExpId", ndx.GetValue<int>("vchcode1"));
            _dbHelper.ExecuteScalerProcedure("FZDeleteBSBYD");
            _dbHelper.AddParameter("ExpId", ndx.GetValue<int>("vchcode2"));
            _dbHelper.ExecuteScalerProcedure("FZDeleteBSBYD");
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string QuoteSql(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal; null stays
            // null, which string.Format writes as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 保存单据索引信息
        /// </summary>
        /// <param name="Bill"></param>
        public override void SaveBillIndex(IHashObject Bill)
        {
            int result = 0;
            string sql = "";
            string pdDate = "";
            IHashObject pdState = new HashObject();

            //检查当前盘点日期是否已经盘点结束
            pdDate = Bill.ContainsKey("pddate") && VchServiceUtils_BillCheck.CheckIsDate(Bill["pddate"]) ? AppUtils.DateToStr(Bill.GetValue<DateTime>("pddate")) : "";
            if (!string.IsNullOrEmpty(pdDate))
            {
                // In one batch, the SELECT returns the state row only if this voucher has draft 2,
                // and the UPDATE then sets that warehouse and date back to state 0 whether or not
                // a row came back. The returned row still holds the earlier state, and a state of
                // "1" rejects the save.
                sql = "Select * From StockPdState where pddate='{0}' And KTypeId='{1}' AND EXISTS(SELECT 1 FROM dbo.DlyNdxChecked WHERE Draft = 2 AND Vchcode = {2});UPDATE dbo.StockPdState SET [State] = 0 WHERE KTypeId= '{1}' AND PdDate = '{0}';";
                sql = string.Format(sql, pdDate, QuoteSql(Bill.GetValue<string>("ktypeid", "")), Bill.GetValue<int>("vchcode", 0));
                pdState = _dbHelper.SelectFirstRow(sql);
                VchServiceUtils.CheckError(pdState != null && pdState.GetValue<string>("state") == "1", "当前仓库当前日期已经盘点结束，不能盘点任何商品！");
            }

            //取得当前未完成盘点的仓库信息
            sql = "Select * From StockPdState where state='0' And KTypeId='{0}'";
            sql = string.Format(sql, QuoteSql(Bill.GetValue<string>("ktypeid", "")));
            pdState = _dbHelper.SelectFirstRow(sql);
            VchServiceUtils.CheckError(pdState == null, "未取得当前未完成仓库信息，请检查该仓库是否已盘点完成！");
            pdDate = pdState.ContainsKey("pddate") && VchServiceUtils_BillCheck.CheckIsDate(pdState["pddate"]) ? AppUtils.DateToStr(pdState.GetValue<DateTime>("pddate")) : "";
            VchServiceUtils.CheckError(string.IsNullOrEmpty(pdDate), "取得当前未完成仓库盘点准备日期错误！");

            //显示备注
            if (Bill.GetValue<string>("comment") == "" && AppUtils.CheckSysCon(33, 0) == 1)
                Bill["comment"] = VchServiceUtils.GetComment(Bill);

            //修改时，先删除原有的报损报溢单及明细
            if (Bill.GetValue<int>("vchcode", 0) > 0)
            {
                // On edit, the vouchers generated from this count and all existing DlyChecked
                // lines are removed, because SaveBillDetail inserts the full line set again.
                DeleteBSBY(Bill.GetValue<int>("vchcode"));
                sql = "delete DlyChecked Where vchcode=" + Bill.GetValue<int>("vchcode").ToString() + " ";
                _dbHelper.ExecuteScalerSQL(sql);
            }

            //增加单据
            try
            {
                // cMode is "A" for a new voucher (vchcode 0) and "M" for an edit; draft is always
                // 0 and InputNO is the current user.
                _dbHelper.AddParameter("cMode", Bill.GetValue<int>("vchcode", 0) == 0 ? "A" : "M");
                _dbHelper.AddParameter("Number", Bill.GetValue<string>("number"));
                _dbHelper.AddParameter("ktypeid", Bill.GetValue<string>("ktypeid", ""));
                _dbHelper.AddParameter("Date", Bill.GetValue<string>("date", ""));
                _dbHelper.AddParameter("draft", 0);
                _dbHelper.AddParameter("InputNO", AppUtils.UserInfo.UserID);
                _dbHelper.AddParameter("comment", Bill.GetValue<string>("comment", ""));
                _dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode", 0));
                _dbHelper.AddParameter("deptid", Bill.GetValue<string>("dtypeid", ""));
                _dbHelper.AddParameter("pdDate", pdDate);
                _dbHelper.AddParameter("ETypeId", Bill.GetValue<string>("etypeid", ""));
                // A positive return value is the voucher code, while -1 to -4 are the failure
                // codes checked below.
                result = _dbHelper.ExecuteReturnValueProcedure("FZPDNdxSet");
            }
            catch (Exception e)
            {
                VchServiceUtils.CheckSystemExceptionError(true, e, "创建单据索引失败，请确认后重试！");
            }
            VchServiceUtils.CheckError(result == -4, "当前盘点单已经结束不能修改！");
            VchServiceUtils.CheckError(result == -3, "当前盘点单已经生成草稿不能修改！");
            VchServiceUtils.CheckError(result == -2, "当前盘点单已经不存在！");
            VchServiceUtils.CheckError(result == -1, "增加盘点失败！");
            // The new code and the open count's date are written back so that SaveBillDetail
            // inserts with them.
            Bill["vchcode"] = result;
            Bill["pddate"] = pdDate;
        }

        /// <summary>
        /// 保存单据时处理单据明细数据
        /// </summary>
        /// <param name="Bill"></param>
        public override void SaveBillDetail(IHashObject Bill)
        {
            string sql = "";
            // Template with 14 placeholders: text values go inside quotes and numbers are
            // formatted in directly, so every text argument is passed through QuoteSql.
            string saveSql = @"insert Into DlyChecked(";
            saveSql += @"vchcode,KTypeID,PTypeID,CostMode,CheckedNumber,";
            saveSql += @"Tag,colorid,sizeid,StockQty,[date],";
            saveSql += @"retailprice,total,costprice,OrderId) ";
            saveSql += @"values({0},'{1}','{2}',{3},{4},";
            saveSql += @"{5},{6},{7},{8},'{9}',";
            saveSql += @"{10},{11},{12},{13}) ";
            string ptypeid = "";
            IHashObjectList colorList;
            IHashObjectList sizeList;
            IList colorQty;
            IList sizeQty;
            IHashObject sizeRow;
            decimal qty = 0;
            decimal costprice = 0;
            decimal retailprice = 0;
            int _rowIndex = 0;
            int sizeIndex = 0;
            string[] colorIndexes;
            DataTable dtPrice;

            // Rows without a typeid, such as empty grid lines, are skipped.
            foreach (HashObject Pro in (IList)Bill["details"])
            {
                ptypeid = Pro.GetValue<string>("typeid");
                if (string.IsNullOrEmpty(ptypeid))
                {
                    continue;
                }

                // Rejects a product that already has a line for the same warehouse and count date
                // in any voucher with draft > 0; note the placeholder order {0} product, {2} date,
                // {1} warehouse.
                sql = "select 1 from DlyChecked d where ptypeid='{0}' and [date]='{2}' and ktypeid='{1}' ";
                sql += " and exists(select 1 from dlyndxchecked n where isnull(draft,0)>0 and n.vchcode=d.vchcode) ";
                sql = string.Format(sql, QuoteSql(ptypeid), QuoteSql(Bill.GetValue<string>("ktypeid")), QuoteSql(Bill.GetValue<string>("pddate")));
                VchServiceUtils.CheckError(_dbHelper.SelectFirstRow(sql) != null,
                    string.Format("商品『{0}』已经存在于进行盘点处理的盘点单中，不能再次新增在盘点单中！", Pro.GetValue<string>("fullname", "")));

                // Loops over the product's current color and size lists, not the submitted ones,
                // so a submitted color or size missing from these lists is not saved.
                colorList = VchServiceUtils_BaseInfo.GetColor(_dbHelper, ptypeid);
                sizeList = VchServiceUtils_BaseInfo.GetSize(_dbHelper, ptypeid);
                colorQty = Pro.GetValue<IList>(VchServiceUtils_CSDataField.DF_ColorQty);

                foreach (IHashObject color in colorList)
                {
                    // Indexes come back as strings; null means the color was not submitted and
                    // skips it, while an empty entry ends that color's loop.
                    colorIndexes = VchServiceUtils_Data.GetListIndexList(colorQty, "colorid", color.GetValue<int>("colorid"));
                    if (colorIndexes == null)
                    {
                        continue;
                    }

                    foreach (string colorIndex in colorIndexes)
                    {
                        if (string.IsNullOrEmpty(colorIndex))
                        {
                            break;
                        }
                        sizeQty = (colorQty[int.Parse(colorIndex)] as HashObject).GetValue<IList>(VchServiceUtils_CSDataField.DF_SizeQty);

                        foreach (IHashObject size in sizeList)
                        {
                            //取得盘点备份的成本价
                            sql = "select top 1 price from GoodsstockBackup where kTypeId='{0}' and ptypeid='{1}'";
                            sql = string.Format(sql, QuoteSql(Bill.GetValue<string>("ktypeid")), QuoteSql(ptypeid));
                            dtPrice = _dbHelper.ExecuteSQL(sql);
                            costprice = dtPrice.Rows.Count > 0 ? Convert.ToDecimal(dtPrice.Rows[0][0]) : 0;

                            // A negative index means this size was not submitted, so no row is
                            // written for it.
                            sizeIndex = VchServiceUtils_Data.GetListIndex(sizeQty, "sizeid", size.GetValue<int>("sizeid"));
                            if (sizeIndex < 0)
                            {
                                continue;
                            }
                            // _rowIndex counts inserted rows across the whole bill, starting at 1,
                            // and is stored as OrderId, which the load query sorts by.
                            _rowIndex++;
                            sizeRow = sizeQty[sizeIndex] as IHashObject;
                            qty = sizeRow.GetValue<decimal>("qty");
                            retailprice = Pro.GetValue<decimal>("retailprice");

                            // Total is costprice × qty; for example, 12.50 × 4 gives 50.00.
                            // CostMode, Tag and StockQty are fixed at 0, and date is the count
                            // date.
                            sql = string.Format(saveSql,
                                Bill["vchcode"].ToString(),
                                QuoteSql(Bill.GetValue<string>("ktypeid")),
                                QuoteSql(ptypeid),
                                0,
                                qty,
                                0,
                                color.GetValue<int>("colorid"),
                                size.GetValue<int>("sizeid"),
                                0,
                                QuoteSql(Bill.GetValue<string>("pddate")),
                                retailprice,
                                costprice * qty,
                                costprice,
                                _rowIndex
                                );
                            try
                            {
                                _dbHelper.ExecuteScalerSQL(sql);
                            }
                            catch (Exception e)
                            {
                                // A failed insert is reported with the detail-insert message.
                                VchServiceUtils.CheckSystemExceptionError(true, e, "插入盘点单明细错误！");
                            }
                        }
                    }
                }
            }
        }
    }
}
