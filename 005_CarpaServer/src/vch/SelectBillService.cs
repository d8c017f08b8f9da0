/*
 * Builds the page that pulls existing orders or documents into a new one. Initialize collects
 * filters from PageParams into objOrderSel, sets visibility, label and cost-permission flags in
 * Context, then fills BillDS through DoQuery and ColorDS through QueryColor. The page can call
 * DoQuery again with edited filters. DoQuery runs QueryIdx, which writes header rows to "ndx", and
 * then QueryDetail, which reads "ndx" and writes "details" and "typesize". The shared field
 * _SelectType picks the detail quantity table, so DoQuery must set it before QueryDetail runs.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.vch.Retail;

namespace CarpaServer.vch
{
    /// <summary>
    /// 调用订单服务对象
    /// </summary>
    public class SelectBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            AppUtils.GetDigits(this.Context);
            IHashObject objOrderSel = new HashObject();
            // DoQuery sets this field again from objOrderSel, so the value read here only lasts
            // until the first query.
            _SelectType = this.PageParams.GetValue<int>("selecttype");
            objOrderSel["selecttype"] = this.PageParams["selecttype"];
            objOrderSel["vchtype"] = this.PageParams["vchtype"];
            objOrderSel["begindate"] = AppUtils.CheckMonthProcDate();
            objOrderSel["enddate"] = AppUtils.GetCruDate();

            // The bill service is initialised and disposed at once; only the effects of
            // InitializeBill are kept, not the object.
            IGoodsBillService BillVch = VchServiceUtils.GetGoodsBillServerice(this, this.PageParams.GetValue<string>("vchtype"));
            BillVch.InitializeBill();
            BillVch.Dispose();

            objOrderSel["bctypeid"] = this.PageParams.GetValue<string>("bctypeid", "");
            objOrderSel["bcfullname"] = this.PageParams.GetValue<string>("bcfullname", "");
            objOrderSel["bctypeid2"] = this.PageParams.GetValue<string>("bctypeid2", "");
            objOrderSel["bcfullname2"] = this.PageParams.GetValue<string>("bcfullname2", "");
            objOrderSel["btypeid"] = this.PageParams.GetValue<string>("btypeid", "");
            objOrderSel["bfullname"] = this.PageParams.GetValue<string>("bfullname", "");
            objOrderSel["ktypeid"] = this.PageParams.GetValue<string>("ktypeid", "");
            objOrderSel["kfullname"] = this.PageParams.GetValue<string>("kfullname", "");
            objOrderSel["etypeid"] = this.PageParams.GetValue<string>("etypeid", "");
            objOrderSel["efullname"] = this.PageParams.GetValue<string>("efullname", "");
            // phid defaults to "0", and QueryIdx adds a phid condition only for values above zero,
            // so the default means no phid filter.
            objOrderSel["phid"] = this.PageParams.GetValue<string>("phid", "0");
            // Product, number and color start blank or zero so the first query is not narrowed by
            // them; colorid 0 matches every color in QueryIdx.
            objOrderSel["ptypeid"] = "";
            objOrderSel["pfullname"] = "";
            objOrderSel["number"] = "";
            objOrderSel["colorid"] = 0;
            objOrderSel["billvchtype"] = this.PageParams.GetValue<string>("billvchtype");

            #region 订订单中的窗体变量
            Context["DDD_DY"] = UserLimit.DDD_DY;
            // IsVisible needs both the DDD_DY permission and vchtype "8".
            Context["IsVisible"] = UserLimit.DDD_DY && (this.PageParams.GetValue<string>("vchtype", "") == "8");
            // GetVchTypeName converts vchtype to an int, so it must be numeric here.
            Context["ReportName"] = GetVchTypeName(this.PageParams.GetValue<string>("vchtype", ""));
            Context["btypeVisable"] = (this.PageParams.GetValue<string>("vchtype", "") == "7");
            Context["CusVisable"] = (this.PageParams.GetValue<string>("vchtype", "") == "8");
            Context["rebcVisable"] = (this.PageParams.GetValue<string>("vchtype", "") == "211" ||
                                        this.PageParams.GetValue<string>("vchtype", "") == "221" ||
                                        this.PageParams.GetValue<string>("vchtype", "") == "223");
            // Select type 2 switches the title and buttons to the order wording; any other value
            // uses the document wording and leaves btnLoadLable empty.
            Context["Title"] = (_SelectType == 2 ? "调订单" : "调单据");
            Context["btnLoadAndDetail"] = (_SelectType == 2 ? "调入订单及明细" : "调入原单");
            Context["btnLoadLable"] = (_SelectType == 2 ? "调订单" : "");
            Context["IsLoadOrder"] = (_SelectType == 2);
            #endregion

            // DoQuery does not throw: a failure comes back as return -1 with errmsg filled, and
            // success as return 0.
            Context["BillDS"] = DoQuery(objOrderSel); //单据数据源
            Context["ColorDS"] = QueryColor(); //颜色数据源


            #region  查看成本价的权限
            string _ReplaceText = "";
            // Each listed vchtype has its own cost-view permission. Without that permission,
            // ReplaceText becomes four asterisks.
            switch (Convert.ToInt32(objOrderSel["vchtype"]))
            {
                case 7:
                    Context["CBCK"] = UserLimit.CGDD_CBCK;
                    _ReplaceText = UserLimit.CGDD_CBCK ? "" : "****";
                    break;
                case 34:
                    Context["CBCK"] = UserLimit.CGRKD_CBCK;
                    _ReplaceText = UserLimit.CGRKD_CBCK ? "" : "****";
                    break;
                case 211:
                    Context["CBCK"] = UserLimit.PHSQD_CBCK;
                    _ReplaceText = UserLimit.PHSQD_CBCK ? "" : "****";
                    break;
                case 221:
                    Context["CBCK"] = UserLimit.JMSPHDD_JMDCBCK;
                    _ReplaceText = UserLimit.JMSPHDD_JMDCBCK ? "" : "****";
                    break;
                case 223:
                    Context["CBCK"] = UserLimit.JMSTHSQD_JMDCBCK;
                    _ReplaceText = UserLimit.JMSTHSQD_JMDCBCK ? "" : "****";
                    break;
                // Types not listed always show cost, and ReplaceText stays empty.
                default:
                    Context["CBCK"] = true;
                    break;
            }
            Context["ReplaceText"] = _ReplaceText;
            #endregion

            Context["IsforAutoPH"] = false;
            Context["IsEnableSelectDetail"] = true;
            // forAutoPH "1" overrides the labels set above: order loading and detail selection are
            // turned off. IsforAutoPH is true only when selecttype is also 2.
            if (this.PageParams.GetValue<string>("forAutoPH", "") == "1")
            {
                Context["btnLoadLable"] = "确定";
                Context["IsLoadOrder"] = false;
                Context["IsEnableSelectDetail"] = false;
                Context["IsforAutoPH"] = (this.PageParams["selecttype"].ToString() == "2");
            }
        }

        /// <summary>
        /// 查询单据数据源
        /// </summary>
        /// <param name="objOrderSel"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject DoQuery(IHashObject objOrderSel)
        {
            // Errors are caught and reported through the same objOrderSel, which is changed in
            // place and returned.
            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // Must be set before QueryDetail, which reads _SelectType to choose the
                    // quantity table.
                    _SelectType = objOrderSel.GetValue<int>("selecttype");
                    // The order matters: QueryDetail reads the "ndx" list that QueryIdx writes.
                    QueryIdx(dbHelper, objOrderSel);
                    QueryDetail(dbHelper, objOrderSel);
                    objOrderSel["return"] = 0;
                    objOrderSel["errmsg"] = "";
                }
            }
            catch (Exception ex)
            {
                objOrderSel["return"] = -1;
                objOrderSel["errmsg"] = "查询结果错误，原因是：“" + ex.Message + "”。";
            }

            return objOrderSel;
        }

        /// <summary>
        /// 查询索引数据源
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="objOrderSel"></param>
        private void QueryIdx(DbHelper dbHelper, IHashObject objOrderSel)
        {
            // The user ID goes straight into the power-range function calls below, so its quotes
            // are doubled here.
            var UserId = SqlText(AppUtils.UserInfo.UserID);
            var _Vchtype = objOrderSel.GetValue<int>("vchtype", 0);
            //添加了单据类型
            var billvchtype = objOrderSel.GetValue<int>("billvchtype", 0);
            string SQL = "";
            string condText = "";
            // The 16 slots fill placeholders {0} to {15} in the SQL built below.
            object[] _Objs = new object[16];
            SQL += "select a.*,a.branchid as bctypeid,a.branchid2 as bctypeid2, ";
            SQL += "(Select fullname From Employee Where typeid = a.EtypeId) as efullname,";
            SQL += "(Select fullname From Department Where typeid = a.DtypeId) as dfullname,";
            SQL += "(Select fullname From Btype Where typeid = a.BtypeId) as bfullname,";
            SQL += "(Select fullname From Stock Where typeid = a.KtypeId) as kfullname,";
            SQL += "(Select fullname From Stock Where typeid = a.KtypeId2) as kfullname2,";
            SQL += "branchid as bctypeid,branchid2 as bctypeid2,";
            SQL += "(Select fullname From branch Where branchid = a.branchid) as bcfullname,";
            SQL += "(Select fullname From branch Where branchid = a.branchid2) as bcfullname2,";
            SQL += "(Select fullname from employee Where typeid=a.inputno) as inputnofullname ";
            SQL += "from {0} a ";
            // Document number {6} is a substring match; the other LIKE filters are prefix matches
            // on type IDs.
            SQL += "where a.vchtype={2} {3} and a.date>='{4}' and a.date<='{5}' and a.Number like '%{6}%' ";
            SQL += "and a.btypeid like '{8}%'";
            // For vchtype 211 the employee, branch and stock power-range checks are left out; only
            // the prefix filters apply.
            if (_Vchtype == 211) //批发申请单不需要判断客户所属部门权限
            {
                SQL += " and a.etypeid like '{7}%' ";
                SQL += " and a.branchid like '{9}%' and a.branchid2 like '{10}%' ";
            }
            else
            {
                // The employee must be in the user's power range. The branch and stock range
                // checks are skipped for 221 and 223, and an empty ktypeid passes the stock check.
                SQL += " and a.etypeid like '{7}%' and exists(select 1 from FN_GetPowerRangeEList('" + UserId + "', '') PE where pe.typeid=a.etypeid ) ";
                SQL += " and a.branchid like '{9}%' and a.branchid2 like '{10}%' ";
                SQL += " and (a.VchType=221 OR a.Vchtype=223 or exists (select 1 from  FN_GetPowerRangeBCList('" + UserId + "', '') PR where pr.branchid=a.branchid) )";
                SQL += " and (a.VchType=221 OR a.Vchtype=223 or ktypeid='' or exists (SELECT 1 FROM dbo.FN_GetPowerRangeStockList('" + UserId + "','') k where k.typeid=a.ktypeid)) ";
            }

            SQL += " and a.ktypeid like +'{11}%' and a.ktypeid2 like +'{12}%' ";
            // A header qualifies only if some line in table {1} matches the product prefix.
            // colorid 0 turns the CASE into colorid=colorid, so any color passes; colorid 5
            // requires a line with color 5.
            SQL += " and exists(select 1 from {1} where vchcode=a.vchcode and ptypeid like '{13}%' and colorid=case when {14}=0 then colorid else {14} end) ";
            // {15} is either empty or "and a.phid=N".
            SQL += " {15} ";

            // 调门店进货单明细需要排除在分销系统已上传的
            if (billvchtype == 212)
            {
                SQL += " and a.posupload <> 1";
            }
            // 调门店  调配货单（218）、外销发货单（222）这2种，因为分销那边不用店铺，但是批发那边需要店铺，所以调出生成批发单要限制客户的部门不能为空 
            // 收货单（234） 211，221，223已经被处理了，除此之外，要限制
            if (",212,218,222,234,".IndexOf("," + billvchtype + ",") > -1)
            {
                SQL += " and a.branchid <> '' and a.branchid2 <> ''";
            }
            // The vchcode order here also fixes the order of the code list that QueryDetail
            // builds.
            SQL += " order by a.vchcode ";
            // The listed types read the order tables and keep rows with isover=0 and ifaudit>0.
            // All other types read the document tables and keep RetailBackFlag=0, draft=2 and
            // redold='F' rows.
            if (_Vchtype == 7 || _Vchtype == 8 || _Vchtype == 211 || _Vchtype == 221 || _Vchtype == 223 || _Vchtype == 214)
            {
                condText = " and a.isover=0 and ifaudit>0 ";
                _Objs[0] = "dlyndxorder";
                _Objs[1] = "bakdlyorder";
            }
            else
            {
                condText = " And a.RetailBackFlag=0 and a.draft=2 and a.redold='F' ";
                _Objs[0] = "dlyndx";
                _Objs[1] = "dlydata";
            }

            _Objs[2] = _Vchtype;
            _Objs[3] = condText;
            // String values are quote-escaped. A null result formats as an empty string, so an
            // absent filter such as ktypeid2 becomes a bare '%' pattern that matches any non-null
            // value.
            _Objs[4] = SqlText(objOrderSel.GetValue<string>("begindate"));
            _Objs[5] = SqlText(objOrderSel.GetValue<string>("enddate"));
            _Objs[6] = SqlText(objOrderSel.GetValue<string>("number"));
            _Objs[7] = SqlText(objOrderSel.GetValue<string>("etypeid"));
            _Objs[8] = SqlText(objOrderSel.GetValue<string>("btypeid"));
            _Objs[9] = SqlText(objOrderSel.GetValue<string>("bctypeid"));
            _Objs[10] = SqlText(objOrderSel.GetValue<string>("bctypeid2"));
            _Objs[11] = SqlText(objOrderSel.GetValue<string>("ktypeid"));
            _Objs[12] = SqlText(objOrderSel.GetValue<string>("ktypeid2"));
            _Objs[13] = SqlText(objOrderSel.GetValue<string>("ptypeid"));
            _Objs[14] = objOrderSel.GetValue<int>("colorid");
            _Objs[15] = objOrderSel.GetValue<int>("phid") > 0 ? "and a.phid=" + objOrderSel.GetValue<int>("phid") : "";
            SQL = string.Format(SQL, _Objs);

            objOrderSel["ndx"] = dbHelper.Select(SQL);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // A null is returned as null. Single quotes are doubled, so a'b becomes a''b.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询明细结果
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="objOrderSel"></param>
        private void QueryDetail(DbHelper dbHelper, IHashObject objOrderSel)
        {
            int _Vchtype = Convert.ToInt32(objOrderSel["vchtype"].ToString());
            string _Vchcodes = "";
            IHashObjectList lstDt = (IHashObjectList)objOrderSel["ndx"];
            // Builds a comma list with a leading comma; for vchcodes 15 and 22 it becomes
            // ",15,22", and Substring(1) below trims it to "15,22".
            foreach (IHashObject obj in lstDt) _Vchcodes = _Vchcodes + "," + obj.GetValue<string>("vchcode");
            // With no header rows, details is null and typesize is never set.
            if (_Vchcodes == "") objOrderSel["details"] = null;
            else
            {
                _Vchcodes = _Vchcodes.Substring(1);
                dbHelper.AddParameter("loadvchtype", _Vchtype);
                dbHelper.AddParameter("ordervchlist", _Vchcodes);
                dbHelper.AddParameter("ptypeid", objOrderSel.GetValue<string>("ptypeid"));
                dbHelper.AddParameter("colorid", objOrderSel.GetValue<int>("colorid"));
                IHashObjectList data = dbHelper.ProcedureSelect("FZSearchLoadVchdetail");

                /* 动态加载，特别时间调订单，多张单据的，同款，该款尺码各不相同，加载不了的问题 */
                string szSql = "";
                string _Typeid = "";
                IHashObject typeszTable = new HashObject();
                IHashObjectList sizeAry = new HashObjectList();
                // Type 1 takes the absolute quantity from the document detail table. Type 2 takes
                // the remaining order quantity, abs(qty)-abs(toqty).
                if (_SelectType == 1) szSql = "select abs(qty) as qty,sizeid from dlydatadetail where dlyorder={0}";
                if (_SelectType == 2) szSql = "select (abs(qty)-abs(toqty)) as qty,sizeid from bakdlyorderdetail where dlyorder={0}";

                foreach (IHashObject odr in data)
                {
                    _Typeid = odr.GetValue<string>("typeid");
                    // typeszTable caches the size list for each typeid, so each product's sizes
                    // are fetched only once across all rows.
                    if (!typeszTable.ContainsKey(_Typeid))
                    {
                        sizeAry = VchServiceUtils_BaseInfo.GetSize(dbHelper, _Typeid);
                        typeszTable.Add(_Typeid, sizeAry);
                    }
                    else sizeAry = typeszTable.GetValue<IHashObjectList>(_Typeid);

                    // One query per detail row, keyed by its dlyorder value.
                    IHashObjectList dsData = dbHelper.Select(string.Format(szSql, odr["dlyorder"].ToString()));
                    foreach (IHashObject odrDt in dsData)
                    {
                        foreach (IHashObject odrsz in sizeAry)
                        {
                            // A size's position in the product's size list names the column; a
                            // sizeid found at index 2 fills s_2. Sizes not in the list are
                            // ignored.
                            if (odrDt.GetValue<int>("sizeid") == odrsz.GetValue<int>("sizeid"))
                            {
                                // A negative remaining quantity is clamped to 0; for example qty 3
                                // with toqty 5 gives -2, which is stored as 0.
                                odr["s_" + sizeAry.IndexOf(odrsz).ToString()] = (odrDt.GetValue<decimal>("qty") < 0 ? 0 : odrDt.GetValue<decimal>("qty"));
                                break;
                            }
                        }
                    }
                }
                objOrderSel["details"] = data;
                // typesize gives the caller each typeid's size list, matching the s_ column
                // positions set above.
                objOrderSel["typesize"] = typeszTable;
            }
        }

        /// <summary>
        ///  查询颜色数据源
        /// </summary>
        /// <returns></returns>
        private DataTable QueryColor()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "Select ColorId,[Name] From Color Order by [Order]";
                DataTable dt = dbHelper.ExecuteSQL(sql);
                // A colorid 0 row is inserted at the top as the select-all option; 0 is the value
                // QueryIdx treats as no color filter.
                DataRow row = dt.NewRow();
                row["colorid"] = 0;
                row["name"] = "全选";
                dt.Rows.InsertAt(row, 0);
                return dt;
            }
        }

        /// <summary>
        /// 查询对应类型名
        /// </summary>
        /// <param name="_Vchtype"></param>
        /// <returns></returns>
        private string GetVchTypeName(string _Vchtype)
        {
            string _VchtypeName = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The vchtype is converted to an int before it is formatted into the query.
                string _strSql = string.Format(@"SELECT Name  FROM dbo.VchType WHERE Vchtype={0}", Convert.ToInt32(_Vchtype));

                _VchtypeName = dbHelper.ExecuteScalerSQL(_strSql).ToString();
            }

            return _VchtypeName;
        }

        /// <summary>
        /// 选择类型(调订单/调原单)
        /// </summary>
        private int _SelectType = 0;
    }
}
