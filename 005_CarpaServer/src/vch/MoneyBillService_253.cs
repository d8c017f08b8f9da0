/*
 * Builds, loads, checks and saves a write-off bill that moves open receivable or payable amounts
 * from one business unit (outBtype) to another (inBtype) under a chosen organisation.
 * InitializeHead and InitializeGrid publish field and column descriptors into _Service.Context,
 * and InitializeHead also refuses to go on until SysData marks set-up as complete. Loading copies
 * the DlyNdx index row into Bill and fills the two detail grids, and QueryBtypeBillBalance
 * supplies the open documents a grid can settle against. Saving runs SaveCheckBillIndex, then
 * SaveBillIndex (which writes the new vchcode back into Bill), then SaveBillDetail; Auditing
 * rewrites the same settlement rows with a different draft tag. Most database calls go through the
 * shared _dbHelper, whose parameters are added one by one and then consumed by the next procedure
 * call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    /// <summary>
    /// Write-off bill service. The hxtype/phid code (10, 11 or 12) picks both the sign and the
    /// nType sent for each settlement row.
    /// </summary>
    public class MoneyBillService_253 : MoneyBillServiceBase
    {
        /// <summary>
        /// Default write-off code for new bills. NewBill copies it into phid, and SaveBillIndex
        /// overwrites it from the bill's "hxtype" (default 10), so a later NewBill on the same
        /// instance starts with the last saved code.
        /// </summary>
        protected int hxType = 10;
        public MoneyBillService_253(Galbenia.Web.Ajax.PageService pgService, string strVchType)
            : base(pgService, strVchType)
        { }
        /// <summary>
        /// Publishes the header descriptors to Context["InfoHeadField"], checks that set-up is
        /// complete, then publishes a one-entry Context["DateRange"]. SaveCheckBillIndex calls this
        /// again to read the descriptors back, so the set-up check also runs on every save.
        /// </summary>
        protected override void InitializeHead()
        {
            IHashObjectList HeadFields = new HashObjectList();
            IHashObject Field = new HashObject();
            Field["name"] = "BCtype";
            Field["datafield"] = "bctypeid";
            Field["displayfield"] = "bcfullname";
            Field["label"] = "机　　构：";
            // The tag is a pipe-separated list of KEY=value settings; only the select-type value
            // depends on the operator, switching between two codes on IsJmOperator.
            Field["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "31") + "|CLEARCONTROL=Etype,Dtype,outBtype,inBtype";
            // For operators that are not Jm operators, the organisation list gets an extra where
            // clause limiting it to rows with selfhelp=0.
            if (!AppUtils.UserInfo.IsJmOperator)
                Field["sqlforwhere"] = " And selfhelp=0 ";
            Field["mustinput"] = "1";//是否必须填写项
            // Read-only only when the operator is a Jm operator and the branch data field
            // configured for this bill type is exactly "bctypeid". Convert.ToInt32 throws if
            // _VchType is not numeric.
            Field["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == Field["datafield"].ToString();
            HeadFields.Add(Field);

            Field = new HashObject();
            Field["name"] = "Etype";
            Field["datafield"] = "etypeid";
            Field["displayfield"] = "efullname";
            Field["label"] = "经手　人：";
            Field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            Field["mustinput"] = "1";//是否必须填写项
            HeadFields.Add(Field);

            Field = new HashObject();
            Field["name"] = "PHID";
            Field["label"] = "核销类型：";
            Field["datafield"] = "phid";
            // The three codes listed here are the only hxtype values SaveBillToGatheringDly
            // accepts; any other code reaches its error checks.
            Field["tag"] = "10=应收冲应收,11=应付冲应付,12=应收冲应付";
            Field["mustinput"] = "1";
            HeadFields.Add(Field);

            Field = new HashObject();
            Field["name"] = "outBtype";
            Field["label"] = "转出客户：";
            // The transfer-out unit binds to btypeid2, matching the btypeid2 parameter
            // SaveBillIndex fills from "outBtype" and the bfullname2 column the load query
            // returns.
            Field["datafield"] = "btypeid2";
            Field["tag"] = "ISQUICKQUERY=1|ISADDNEW=1|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            Field["mustinput"] = "1";//是否必须填写项
            HeadFields.Add(Field);

            Field = new HashObject();
            Field["name"] = "inBtype";
            Field["label"] = "转入客户：";
            // The transfer-in unit binds to btypeid. SaveCheckBillIndex applies an extra opening
            // check to ids in this field that start with "00004".
            Field["datafield"] = "btypeid";
            Field["tag"] = "ISQUICKQUERY=1|ISADDNEW=1|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            Field["mustinput"] = "1";//是否必须填写项
            HeadFields.Add(Field);

            // Stored before the set-up check, so Context already holds the header list even when
            // the check below reports an error.
            _Service.Context["InfoHeadField"] = HeadFields;

            DbHelper DB = AppUtils.CreateDbHelper();
            string sql = "select 1 from SysData where subname='iniover' AND SubValue='1' ";
            // Whether the query returns a row is used as the test for whether set-up is complete. A
            // result of 0 blocks opening the form.
            int ii = DB.ExecuteScalerSQL(sql) == null ? 0 : 1;
            AppUtils.CheckError(ii==0,"系统还未开帐，请开帐后再操作。");
            //通用查询日期控件
            HeadFields = new HashObjectList();
            Field = new HashObject();
            // Only the start date comes from SysData; the end date is fixed at 9999-01-01. When no
            // startdate row exists, an empty entry is still added, so DateRange holds exactly one
            // entry either way.
            sql = "select SubValue from SysData where subname='startdate' ";
            object ojj = DB.ExecuteScalerSQL(sql);
            if (ojj != null)
            {
                Field["startDate"] = ojj.ToString();
                Field["endDate"] = "9999-01-01";
            }
            HeadFields.Add(Field);
            _Service.Context["DateRange"] = HeadFields;
        }
        /// <summary>
        /// Builds two column lists with the same seven columns: Context["InfoGridField"] for the
        /// receivable grid and Context["InfoGridField2"] for the payable grid. The datafields match
        /// the keys QueryBtypeBillBalance fills in each row (vchtypeName, completeMoney, balance,
        /// total).
        /// </summary>
        protected override void InitializeGrid()
        {
            IHashObjectList GridFields = new HashObjectList();
            IHashObject Field = new HashObject();
            Field["type"] = "1";
            Field["datafield"] = "vchtypeName";
            Field["label"] = "单据类型";
            Field["tag"] = "";
            Field["visible"] = "1";
            Field["readonly"] = "1";
            Field["mustinput"] = "0";
            // Only the first two columns get an explicit width; the rest are left without one.
            Field["width"] = 100;
            GridFields.Add(Field);

            //单据类型
            Field = new HashObject();
            Field["type"] = "0";
            Field["datafield"] = "number";
            Field["label"] = "单据编号";
            Field["tag"] = "";
            Field["visible"] = "1";
            Field["readonly"] = "1";
            Field["mustinput"] = "0";
            Field["width"] = 120;
            GridFields.Add(Field);
            //单据编号
            Field = new HashObject();
            Field["type"] = "1";
            Field["datafield"] = "date";
            Field["label"] = "单据日期";
            Field["tag"] = "";
            Field["visible"] = "1";
            Field["readonly"] = "1";
            Field["mustinput"] = "0";
            GridFields.Add(Field);
            //单据日期
            Field = new HashObject();
            Field["type"] = "2";
            Field["datafield"] = "vchtotal";
            Field["label"] = "金额";
            Field["tag"] = "";
            Field["visible"] = "1";
            Field["readonly"] = "1";
            Field["mustinput"] = "0";
            GridFields.Add(Field);
            //金额
            Field = new HashObject();
            Field["type"] = "2";
            Field["datafield"] = "completeMoney";
            Field["label"] = "已结金额";
            Field["tag"] = "";
            Field["visible"] = "1";
            Field["readonly"] = "1";
            Field["mustinput"] = "0";
            GridFields.Add(Field);
            //已结金额
            Field = new HashObject();
            Field["type"] = "2";
            Field["datafield"] = "balance";
            Field["label"] = "未结金额";
            Field["tag"] = "";
            Field["visible"] = "1";
            Field["readonly"] = "1";
            Field["mustinput"] = "0";
            GridFields.Add(Field);
            // 未结金额
            Field = new HashObject();
            Field["type"] = "2";
            Field["datafield"] = "total";
            Field["label"] = "核销金额";
            Field["tag"] = "";
            Field["visible"] = "1";
            // The only editable column. Its value becomes the row's "total", which
            // SaveBillToGatheringDly multiplies by the sign and sends as dTotal.
            Field["readonly"] = "0";
            Field["mustinput"] = "0";
            GridFields.Add(Field);
            _Service.Context["InfoGridField"] = GridFields;//应收

            // The second list is built from new HashObject instances rather than reusing the first
            // list's entries, so a change to one grid's column must be repeated in the other.
            GridFields = new HashObjectList();
            Field = new HashObject();
            Field["type"] = "1";
            Field["datafield"] = "vchtypeName";
            Field["label"] = "单据类型";
            Field["tag"] = "";
            Field["visible"] = "1";
            Field["readonly"] = "1";
            Field["mustinput"] = "0";
            GridFields.Add(Field);
            //单据类型
            Field = new HashObject();
            Field["type"] = "0";
            Field["datafield"] = "number";
            Field["label"] = "单据编号";
            Field["tag"] = "";
            Field["visible"] = "1";
            Field["readonly"] = "1";
            Field["mustinput"] = "0";
            GridFields.Add(Field);
            //单据编号
            Field = new HashObject();
            Field["type"] = "1";
            Field["datafield"] = "date";
            Field["label"] = "单据日期";
            Field["tag"] = "";
            Field["visible"] = "1";
            Field["readonly"] = "1";
            Field["mustinput"] = "0";
            GridFields.Add(Field);
            //单据日期
            Field = new HashObject();
            Field["type"] = "2";
            Field["datafield"] = "vchtotal";
            Field["label"] = "金额";
            Field["tag"] = "";
            Field["visible"] = "1";
            Field["readonly"] = "1";
            Field["mustinput"] = "0";
            GridFields.Add(Field);
            //金额
            Field = new HashObject();
            Field["type"] = "2";
            Field["datafield"] = "completeMoney";
            Field["label"] = "已结金额";
            Field["tag"] = "";
            Field["visible"] = "1";
            Field["readonly"] = "1";
            Field["mustinput"] = "0";
            GridFields.Add(Field);
            //已结金额
            Field = new HashObject();
            Field["type"] = "2";
            Field["datafield"] = "balance";
            Field["label"] = "未结金额";
            Field["tag"] = "";
            Field["visible"] = "1";
            Field["readonly"] = "1";
            Field["mustinput"] = "0";
            GridFields.Add(Field);
            // 未结金额
            Field = new HashObject();
            Field["type"] = "2";
            Field["datafield"] = "total";
            Field["label"] = "核销金额";
            Field["tag"] = "";
            Field["visible"] = "1";
            Field["readonly"] = "0";
            Field["mustinput"] = "0";
            GridFields.Add(Field);
            _Service.Context["InfoGridField2"] = GridFields;//应付
        }
        /// <summary>
        /// Empty override; the base version is not called, so this bill type sets up no menu
        /// entries.
        /// </summary>
        protected override void InitializeMenu()
        {
        }

        /// <summary>
        /// 有维度自定义加载，默认调用base.LoadBill
        /// </summary>
        public override int LoadBillIndex(int VchCode, IHashObject Bill)
        {
            // The index load's return code is passed through unchanged, but the currentDlyNdx
            // query below runs even when that load failed.
            int ret = Base_LoadBillIndex(VchCode, Bill);
            //加载当前单据 已确认的结算账户记录
            string curDlyNdx = " select * from DlyNdx where vchcode='" + VchCode + "' ";
            // Keeps the whole DlyNdx result for this vchcode as a list under its own key, apart
            // from the flattened fields copied by Base_LoadBillIndex.
            Bill["currentDlyNdx"] = _dbHelper.Select(curDlyNdx);
            return ret;
        }
        /// <summary>
        /// Returns -1 when the query throws, -2 when no DlyNdx row has this vchcode, and 0 after
        /// copying the row into Bill. The subqueries turn ids into display names and yield NULL
        /// when no match exists.
        /// </summary>
        public int Base_LoadBillIndex(int VchCode, IHashObject Bill)
        {
            string sql = "";
            sql += "Select ";
            sql += "(Select fullname From Employee Where typeid = n.EtypeId) as efullname,";
            sql += "(Select fullname From Department Where typeid = n.DtypeId) as dfullname,";
            sql += "(Select fullname From Btype Where typeid = n.BtypeId) as bfullname,";
            sql += "(Select fullname From Btype Where typeid = n.BtypeId2) as bfullname2,";
            sql += "(Select fullname From Stock Where typeid = n.KtypeId) as kfullname,";
            sql += "(Select fullname From Stock Where typeid = n.KtypeId2) as kfullname2,";
            sql += "branchid as bctypeid,branchid2 as bctypeid2,";
            sql += "(Select fullname From branch Where branchid = n.branchid) as bcfullname,";
            sql += "(Select fullname From branch Where branchid = n.branchid2) as bcfullname2,";
            sql += "(Select fullname From Employee Where typeid = n.inputno) as inputnoname,";
            sql += "n.* From DlyNdx n Where VchCode=" + VchCode.ToString();
            System.Data.DataTable DT;
            try
            {
                DT = _dbHelper.ExecuteSQL(sql);
            }
            catch
            {
                return -1;
            }

            // Only the first row is read; the fields are copied only after this check confirms a
            // row exists.
            if (DT.Rows.Count == 0)
                return -2;
            foreach (System.Data.DataColumn dc in DT.Columns)
            {
                // Keys are lowercased, so later reads such as "draft", "number" and "bctypeid"
                // work whatever case the columns come back in.
                Bill[dc.ColumnName.ToLower()] = DT.Rows[0][dc];
            }

            //单号由核心生成
            if (Bill.GetValue<int>("draft") == 1
                && string.IsNullOrEmpty(Bill.GetValue<string>("number"))
                && AppUtils.CheckSysCon(13, 0) == 1)
            {
                Bill["number"] = VchServiceUtils_BaseInfo.GetVchNumber(Bill, _Service);
                Bill["isnewnumber"] = string.IsNullOrEmpty(Bill["number"].ToString()) ? "0" : "1";
            }
            // SaveBillIndex tests this field: a value of -1 makes it call ClearAuditing.
            Bill["auditstate"] = AppUtils.GetAuditState(VchCode, false);
            return 0;
        }
        /// <summary>
        /// Runs FN_GetWLHXBillDetail twice, with type 0 for the receivable grid and type 1 for the
        /// payable grid, then builds a text summary of the DlyA account lines. Any exception
        /// returns -1 and may leave Bill partly filled.
        /// </summary>
        public override int LoadBillDetail(int vchcode, IHashObject Bill)
        {
            try
            {
                DbHelper DB = AppUtils.CreateDbHelper();
                #region 1.得到关联的收付明细
                Bill["details"] = DB.ProcedureSelect("FN_GetWLHXBillDetail",
                                         new HashObject(new string[] { "nVchCode", "type" }, new object[] { vchcode, 0 }));
                Bill["details2"] = DB.ProcedureSelect("FN_GetWLHXBillDetail",
                                               new HashObject(new string[] { "nVchCode", "type" }, new object[] { vchcode, 1 }));
                // grid1 and grid2 hold the same list references as details and details2, so
                // changes through one key are seen through the other.
                Bill["grid1"] = Bill["details"];
                Bill["grid2"] = Bill["details2"];

                #endregion
                #region  2.往来账户
                // One row per DlyA line of this bill, joined to the account name (on type id and
                // branch) and to the unit name.
                string szSQL = string.Format(
                     @" SELECT a.FullName as AtypeName,b.Total,c.FullName as BtypeName FROM dbo.Atype a
 JOIN dbo.DlyA b ON a.TypeID=b.AtypeId AND a.BranchID = b.BranchId AND b.VchCode={0} 
 JOIN dbo.Btype c ON b.BtypeId=c.TypeId
 ", vchcode);
                IHashObjectList DTAtype = DB.Select(szSQL);
                StringBuilder sbAccountSubject = new StringBuilder();

                foreach (HashObject n in DTAtype)
                {
                    // Each line reads "unit account：amount", with the amount rounded to Pub_Total
                    // decimals by Math.Round's default to-even rule. For example, 12.3456 with 2
                    // decimals gives 12.35, and 2.345 gives 2.34.
                    sbAccountSubject.AppendLine(n["btypename"].ToString() + " " + n["atypename"].ToString() + "：" + Math.Round(Convert.ToDecimal(n["total"]), AppUtils.ConfigNum.Pub_Total));
                }
                Bill["accountsubject"] = sbAccountSubject.ToString();

                DB.Dispose();

                #endregion
            }
            catch
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// The base bill gets phid set from hxType, 10 unless an earlier SaveBillIndex on this
        /// instance changed it.
        /// </summary>
        public override IHashObject NewBill()
        {
            IHashObject bill = base.NewBill();
            bill["phid"] = hxType;
            return bill;
        }

        #region 通用往来余额 查询
        /// <summary>
        /// 通用查询判断BTYPE的单据类型
        /// </summary>
        public IHashObject QueryBtypeBillBalance(IHashObject Params)
        {
            string balanceVchtype = Params.GetValue<string>("balanceVchtype");
            IHashObjectList dt = null;
            string gridName = Params.GetValue<string>("gridName");
            IHashObject Result = new HashObject();
            try
            {
                // Reads the draft flag of the bill being edited. With the default vchcode 0 there
                // is normally no row, so draft is null and balances are left as returned.
                string str = string.Format(@"select draft from dlyndx where vchcode={0}", Params.GetValue<int>("vchcode", 0));
                IHashObject draft = _dbHelper.SelectFirstRow(str);
                _dbHelper.AddParameter("BranchId", Params.GetValue<string>("bctypeid"));
                _dbHelper.AddParameter("BTypeID", Params.GetValue<string>("btypeid"));
                _dbHelper.AddParameter("StartDate", Params.GetValue<string>("startDate", ""));
                _dbHelper.AddParameter("EndDate", Params.GetValue<string>("endDate", ""));
                // The bill type parameter is fixed at 253, whatever _VchType holds.
                _dbHelper.AddParameter("VchType", 253);
                _dbHelper.AddParameter("BanlanceVchType", balanceVchtype);
                _dbHelper.AddParameter("CurBillNumerID", Params.GetValue<int>("vchcode", 0));
                _dbHelper.AddParameter("ShopID", "");
                // The parameters added above are consumed by this call, so they must all be added
                // before it, in any order.
                dt = _dbHelper.ProcedureSelect("FN_FZGetBtypeBalance");
                // Renames the procedure's balancetotal to balance and curbalance to total, the
                // keys the grid columns use.
                dt = VchServiceUtils_Data.ChangeListKey(dt, "balancetotal", "balance");
                dt = VchServiceUtils_Data.ChangeListKey(dt, "curbalance", "total");
                foreach (IHashObject r in dt)
                {
                    // A missing or DBNull balance counts as 0. When the edited bill's draft is 2,
                    // its own allocated amount is added back. For example, balance 300 with total
                    // 200 gives 500; with any other draft it stays 300.
                    decimal total = r.ContainsKey("balance") && r["balance"] != null && !(r["balance"] is DBNull) ? r.GetValue<decimal>("balance") : 0;
                    if (draft != null && draft.GetValue<int>("draft") == 2)
                        total = total + (r.ContainsKey("total") && r["total"] != null && !(r["total"] is DBNull) ? r.GetValue<decimal>("total") : 0);
                    r["balance"] = total;
                }
                Result["returndatacount"] = dt.Count;
                Result["returndata"] = dt;
            }
            catch
            {
                Result["returndatacount"] = 0;
                Result["returndata"] = null;
            }



            //获取单据类型
            IHashObjectList vchTypes = GetVchType();

            if (dt != null && dt.Count > 0)
            {
                foreach (IHashObject mm in dt)
                {
                    mm["total"] = null;
                }
            }
            if (dt != null)
            {
                foreach (IHashObject tmp in dt)
                {
                    // Runs after the draft adjustment has read "total", so the editable write-off
                    // column always starts at zero.
                    tmp["total"] = 0;
                    // Settled amount is document total minus open balance, stored as text. For
                    // example, vchtotal 1000 and balance 300 give "700".
                    tmp["completeMoney"] = (Convert.ToDecimal(tmp["vchtotal"]) - Convert.ToDecimal(tmp["balance"])).ToString();//已结算金额
                    // vchtype -1 marks an opening-balance row. For "grid" the label follows
                    // Params["hxType"] (10 or 12 opening receivable, 11 opening payable); "grid2"
                    // is always opening payable. Other grid names leave the label unset.
                    if (tmp["vchtype"].ToString() == "-1")
                    {
                        // The key here is "hxType", not the lowercase "hxtype" used in Bill.
                        string paymentWay = Params["hxType"].ToString();
                        if (gridName == "grid")
                        {
                            if (paymentWay == "10" || paymentWay == "12")
                                tmp["vchtypeName"] = "期初应收";
                            else if (paymentWay == "11")
                                tmp["vchtypeName"] = "期初应付";
                        }
                        else if (gridName == "grid2")
                        {
                            tmp["vchtypeName"] = "期初应付";
                        }
                    }
                    else
                    {
                        // Rows default to the unknown-type label. On a match, vchtype itself is
                        // replaced by the type name, so both keys carry the name afterwards.
                        tmp["vchtypeName"] = "未知单据类型";
                        foreach (IHashObject ss in vchTypes)
                        {
                            if (ss["vchtype"].ToString() == tmp["vchtype"].ToString())
                            {
                                tmp["vchtypeName"] = ss["name"].ToString();
                                tmp["vchtype"] = tmp["vchtypeName"];
                                break;
                            }
                        }
                    }
                }
            }

            return Result;
        }
        #endregion

        /// <summary>
        /// Runs the common checks in order, then the transfer-in opening check, then per-field unit
        /// and store checks driven by the header descriptors.
        /// </summary>
        public override void SaveCheckBillIndex(IHashObject Bill)
        {
            VchServiceUtils_BillCheck.CheckBillState(_dbHelper, Bill, this);
            VchServiceUtils_BillCheck.CheckDate(_dbHelper, Bill);
            VchServiceUtils_BillCheck.CheckNumber(_dbHelper, Bill);
            VchServiceUtils_BillCheck.CheckEtype(_dbHelper, Bill);
            VchServiceUtils_BillCheck.CheckDtype(_dbHelper, Bill);
            VchServiceUtils_BillCheck.CheckOpTypeLimit(_dbHelper, _VchType, Bill);

            string InBtype = Bill.GetValue<string>("inBtype");
            // The Length guard keeps Substring from throwing; ids shorter than five characters
            // skip this check. Quotes are doubled before the id goes into the SQL text.
            if (!string.IsNullOrEmpty(InBtype) && InBtype.Length >= 5 && InBtype.Substring(0, 5) == "00004")
            {
                //转入客户是门店 需要判断是否开帐
                int nShopIniOver = _dbHelper.ExecuteIntSQL(string.Format(" select top 1 iniover from  Branch where btypeid='{0}' ", InBtype.Replace("'", "''")));
                if (nShopIniOver == 0)
                    VchServiceUtils.CheckError(true, string.Format(Bill.GetValue<string>("inBtypeLable") + " 【{0}】未开帐，不能过账。", Bill.GetValue<string>("bfullname")));
            }

            // Rebuilds the descriptors, which also repeats the set-up check and overwrites the
            // Context lists. With the head list this class builds, only inBtype and outBtype match
            // the cases below, so CheckBtype runs twice and CheckKtype is not reached.
            InitializeHead();
            IHashObjectList HeadFields = (IHashObjectList)_Service.Context["InfoHeadField"];
            if (HeadFields == null)
                return;
            foreach (IHashObject head in HeadFields)
            {
                switch (head["name"].ToString())
                {
                    case "Btype":
                    case "inBtype":
                    case "outBtype":
                        VchServiceUtils_BillCheck.CheckBtype(_dbHelper, Bill, head);
                        break;
                    case "Ktype":
                    case "Ktype2":
                        VchServiceUtils_BillCheck.CheckKtype(_dbHelper, Bill, head);
                        break;
                }
            }
        }
        /// <summary>
        /// 保存索引
        /// </summary>
        public override void SaveBillIndex(IHashObject Bill)
        {
            // Reads the lowercase "hxtype" with default 10, while the phid parameter below reads
            // the same key with default 0.
            hxType = Bill.GetValue<int>("hxtype", 10);
            int vchcode = Bill.GetValue<int>("vchcode", 0);
            //如果是审核不通过 则删除关联索引
            if (Bill.GetValue<int>("auditstate") ==-1)
            {
                ClearAuditing(vchcode);//通用
            }
            string proceduceName = "";
            ((IHashObject)Bill)["oldvchcode"] = Bill.GetValue<int>("vchcode", 0);

            // When an existing bill is modified, its old settlement rows are removed before
            // resaving. SaveBillToGatheringDly deletes again by the resulting vchcode.
            if (((IHashObject)Bill)["EditState"].ToString() == "M" && _VchType == "253")//修改单据时删除已 收付
            {
                _dbHelper.ExecuteNonQuerySQL("delete from gatheringdly where gatheringvchcode=" + Bill.GetValue<int>("oldvchcode"));
            }

            //如设置了必须补充摘要，则自动生成摘要
            if (Bill.GetValue<string>("summary") == "" && AppUtils.CheckSysCon(33, 0) == 1)
            {
                ((IHashObject)Bill)["summary"] = VchServiceUtils.GetComment(Bill);
            }

            // Save-and-copy always inserts. Draft is set to 3 before the draft parameter reads
            // Bill, so the insert receives 3.
            if (Bill.GetValue<string>("savetag") == "1")//保存并复制
            {
                proceduceName = "FZInsertDlyNdxExpand";
                _dbHelper.AddParameter("inputno", AppUtils.UserInfo.UserID);
                ((IHashObject)Bill)["draft"] = 3;

            }
            else
            {
                // vchcode 0 means a new bill and selects the insert procedure; any other value
                // updates. inputno is the current user in every branch.
                if (vchcode == 0)
                {
                    proceduceName = "FZInsertDlyNdxExpand";
                    //如果是新增，原始录入单据号集合插入当前操作员 相同保存！
                    _dbHelper.AddParameter("inputno", AppUtils.UserInfo.UserID);
                }
                else
                {
                    proceduceName = "FZUpdateDlyNdxExpand";
                    _dbHelper.AddParameter("inputno", AppUtils.UserInfo.UserID);
                }
            }
            int result1;
            try
            {
                _dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                // Uses the bill's date when the key exists and holds a valid date, otherwise
                // today's date.
                _dbHelper.AddParameter("date", ((((IDictionary<string, Object>)Bill).ContainsKey("date")) && VchServiceUtils_BillCheck.CheckIsDate(((IHashObject)Bill)["date"])) ? AppUtils.DateToStr(Bill.GetValue<DateTime>("date")) : AppUtils.DateToStr(DateTime.Today));
                _dbHelper.AddParameter("number", Bill.GetValue<string>("number"));
                _dbHelper.AddParameter("vchtype", Bill.GetValue<int>("vchtype"));
                _dbHelper.AddParameter("summary", Bill.GetValue<string>("summary", ""));
                _dbHelper.AddParameter("comment", Bill.GetValue<string>("comment", ""));
                _dbHelper.AddParameter("etypeid", Bill.GetValue<string>("etypeid", ""));
                _dbHelper.AddParameter("ktypeid", Bill.GetValue<string>("ktypeid", ""));
                _dbHelper.AddParameter("ktypeid2", Bill.GetValue<string>("ktypeid2", ""));
                _dbHelper.AddParameter("ifcheck", Bill.GetValue<int>("ifcheck", 0));
                _dbHelper.AddParameter("checke", Bill.GetValue<string>("checke", ""));
                _dbHelper.AddParameter("skipflag", Bill.GetValue<int>("skipflag", 0));
                // Draft is sent as a string, defaulting to "1" when absent.
                _dbHelper.AddParameter("draft", Bill.GetValue<string>("draft", "1"));
                _dbHelper.AddParameter("vipcardid", Bill.GetValue<int>("vipcardid", 0));
                _dbHelper.AddParameter("vipdiscount", Bill.GetValue<int>("vipdiscount", 0));
                _dbHelper.AddParameter("bartertype", Bill.GetValue<int>("bartertype", 0));
                _dbHelper.AddParameter("dtypeid", Bill.GetValue<string>("dtypeid", ""));
                _dbHelper.AddParameter("limittime", Bill.GetValue<string>("limittime", ""));
                _dbHelper.AddParameter("inputno1", Bill.GetValue<string>("inputno1", ""));
                _dbHelper.AddParameter("inputno2", Bill.GetValue<string>("inputno2", ""));
                _dbHelper.AddParameter("inputno3", Bill.GetValue<string>("inputno3", ""));
                _dbHelper.AddParameter("inputno4", Bill.GetValue<string>("inputno4", ""));
                _dbHelper.AddParameter("inputno5", Bill.GetValue<string>("inputno5", ""));
                _dbHelper.AddParameter("zddiscount", Bill.GetValue<decimal>("zddiscount", 0));
                _dbHelper.AddParameter("zddiscountprice", Bill.GetValue<decimal>("zddiscountprice", 0));
                _dbHelper.AddParameter("preferential", Bill.GetValue<decimal>("preferential", 0));
                _dbHelper.AddParameter("atypeid", Bill.GetValue<string>("atypeid", ""));
                _dbHelper.AddParameter("atypetotal", Bill.GetValue<decimal>("atypetotal", 0));
                _dbHelper.AddParameter("expandid", (((IDictionary<string, Object>)Bill).ContainsKey("expandid") && ((IHashObject)Bill)["expandid"] != null) ? Bill.GetValue<string>("expandid") : "");
                _dbHelper.AddParameter("ifout", 0);
                _dbHelper.AddParameter("branchid", Bill.GetValue<string>("bctypeid"));
                _dbHelper.AddParameter("branchid2", "");
                _dbHelper.AddParameter("siteid", Bill.GetValue<int>("siteid", 0));
                _dbHelper.AddParameter("retailbackflag", 0);
                _dbHelper.AddParameter("orderlist", "");
                _dbHelper.AddParameter("qty", 0);
                _dbHelper.AddParameter("total", (((IDictionary<string, Object>)Bill).ContainsKey("total") && ((IHashObject)Bill)["total"] != null) ? Bill.GetValue<decimal>("total") : 0);
                _dbHelper.AddParameter("phid", Bill.GetValue<int>("hxtype", 0));
                // Transfer-out unit goes to btypeid2 and transfer-in unit to btypeid, matching the
                // header datafields.
                _dbHelper.AddParameter("btypeid2", Bill.GetValue<string>("outBtype", ""));
                _dbHelper.AddParameter("btypeid", Bill.GetValue<string>("inBtype", ""));
                _dbHelper.AddParameter("oldvchcode", (((IDictionary<string, Object>)Bill).ContainsKey("oldvchcode") && ((IHashObject)Bill)["oldvchcode"] != null) ? Bill.GetValue<string>("oldvchcode") : "0");
                result1 = _dbHelper.ExecuteReturnValueProcedure(proceduceName);
                ((IHashObject)Bill)["vchcode"] = result1;
                if (result1 == -1)
                {
                    throw VchCheckException.CreateError(@"创建单据索引失败，请确认后重试！");
                }
                if (result1 == -2)//试用版已到期
                {
                    throw VchCheckException.CreateError("试用版已到期，请换正版");
                }
                if (result1 == -3)//版本错误
                {
                    throw VchCheckException.CreateError("版本错误");
                }
            }
            catch (Exception ex)
            {
                // Both database exceptions and the VchCheckException errors thrown above end up
                // here, passed with condition true and the exception's message.
                VchServiceUtils.CheckSystemExceptionError(true, ex, ex.Message);
            }
        }

        /// <summary>
        /// Saving writes settlement rows with draft tag 1; Auditing passes 2.
        /// </summary>
        public override void SaveBillDetail(IHashObject Bill)
        {
            SaveBillToGatheringDly(Bill, 1);
        }

        /// <summary>
        /// Deletes this bill's settlement rows and rewrites one per grid row through
        /// FZSaveToGatheringDly. The first grid uses the hxtype-derived type and sign; the second
        /// always uses type 6 and sign -1.
        /// </summary>
        public virtual void SaveBillToGatheringDly(IHashObject Bill, int DraftTag)
        {
            // The detail check runs before any rows are deleted or written.
            SaveCheckBillDetail(Bill);

            // Clearing first means repeated saves or audits replace the rows instead of adding to
            // them.
            string szSQL1 = string.Format("delete from gatheringdly where gatheringvchcode = {0}",
                                         Bill.GetValue<int>("vchcode",0));
            _dbHelper.ExecuteNonQuerySQL(szSQL1);
            int outvchtype = Bill.GetValue<int>("hxtype", 0);

            int result1 = 0, Type = 0, vchType = 0;
            //核销类型
            if (outvchtype == 10)
            {
                Type = 3;
            }
            else if (outvchtype == 11)
            {
                Type = 4;
            }
            else if (outvchtype == 12)
            {
                Type = 5;
            }
            else
            {
                VchServiceUtils.CheckError(true, "核销类型错误！");
            }


            int bowType = 0;

            string sownautoHexiao = Bill.GetValue<string>("hxtype");

            // Sign for first-grid amounts: 10 and 12 are positive, 11 is negative. For example, a
            // row total of 150 under hxtype 11 is sent as dTotal -150.
            switch (sownautoHexiao)
            {
                case "10":
                    bowType = 1;
                    break;
                case "11":
                    bowType = -1;
                    break;
                case "12":
                    bowType = 1;
                    break;
                default:
                    VchServiceUtils.CheckError(true, "核销类型错误", "请联系管理员");
                    break;
            }

            //应收 
            IList details = Bill.GetValue<IList>("details");
            IList details2 = Bill.GetValue<IList>("details2");
            // With no first-grid rows the method returns here, so second-grid rows are not written
            // either.
            if (details == null || details.Count == 0)
                return;
            foreach (var v in details)
            {
                IHashObject tmp = (IHashObject)v;

                decimal total = tmp.GetValue<decimal>("total", 0);
                string btypeid = tmp.GetValue<string>("btypeid");
                //增加结算代码
                try
                {
                    _dbHelper.AddParameter("szBTypeID", btypeid);
                    _dbHelper.AddParameter("nVchCode", tmp.GetValue<int>("vchcode"));
                    _dbHelper.AddParameter("nGatheringVchCode",   Bill.GetValue<int>("vchcode"));
                    _dbHelper.AddParameter("dTotal", total * bowType);
                    _dbHelper.AddParameter("nType", Type);
                    // Sends the row's open balance as shown in the grid, which the procedure
                    // compares against the allocated amount.
                    _dbHelper.AddParameter("Banlance", tmp.GetValue<decimal>("balance"));//包含已收、已付 
                    _dbHelper.AddParameter("Draft", DraftTag);
                    //核销
                    _dbHelper.AddParameter("IsRPBill", 1);
                    _dbHelper.AddParameter("MarketDiscount", 0);//抵扣
                    _dbHelper.AddParameter("VchTotal", tmp.GetValue<decimal>("vchtotal"));

                    result1 = _dbHelper.ExecuteReturnValueProcedure("FZSaveToGatheringDly");
                }
                catch (Exception exc)
                {
                    VchServiceUtils.CheckSystemExceptionError(true, exc, "更新结算明细信息错误！");
                }
                // -200 and -201 report the document number with specific advice, and for -201 the
                // advice depends on whether this is the audit path (DraftTag 2). Any other
                // negative code gives a generic error.
                if (result1 < 0)
                {
                    if (result1 == -200)
                    {
                        string errMsg = "请调整结算金额";
                        VchServiceUtils.CheckError(true, string.Format("{0} 结算金额大于结算余额，{1}！", tmp.GetValue<string>("number"), errMsg));
                    }
                    else if (result1 == -201)
                    {
                        string errMsg = DraftTag == 2 ? "请点重新分配按键进行重新结算" : "请重选往来单位刷新列表后进行重新结算";
                        VchServiceUtils.CheckError(true, string.Format("{0} 结算金额大于当前实际结算余额，{1}！", tmp.GetValue<string>("number"), errMsg));
                    }
                    else{VchServiceUtils.CheckError(true, "更新结算明细信息错误！");}
                }

            }
            //应付
            if (details2 == null || details2.Count == 0)
                return;
            // Second-grid amounts are always negated, whatever hxtype is. For example, a total of
            // 80 is sent as -80.
            bowType = -1;
            foreach (var v in details2)
            {
                IHashObject tmp = (IHashObject)v;
                Type = 6;//咱不考虑抹零
                decimal total = tmp.GetValue<decimal>("total", 0);
                string btypeid = tmp.GetValue<string>("btypeid");

                try
                {
                    _dbHelper.AddParameter("szBTypeID", btypeid);
                    _dbHelper.AddParameter("nVchCode", tmp.GetValue<int>("vchcode"));
                    _dbHelper.AddParameter("nGatheringVchCode", Bill.GetValue<int>("vchcode"));
                    _dbHelper.AddParameter("dTotal", total * bowType);
                    _dbHelper.AddParameter("nType", Type);
                    _dbHelper.AddParameter("Banlance",tmp.GetValue<decimal>("balance"));
                    _dbHelper.AddParameter("Draft", DraftTag);
                    _dbHelper.AddParameter("IsRPBill", 1);
                    _dbHelper.AddParameter("MarketDiscount", 0);
                    _dbHelper.AddParameter("VchTotal",tmp.GetValue<decimal>("vchtotal"));

                    result1 = _dbHelper.ExecuteReturnValueProcedure("FZSaveToGatheringDly");
                }
                catch (Exception exc)
                {
                    VchServiceUtils.CheckSystemExceptionError(true, exc, "更新结算明细信息错误！");
                }

                if (result1 < 0)
                {
                    if (result1 == -200)
                    {
                        string errMsg = "请调整结算金额";
                        VchServiceUtils.CheckError(true, string.Format("{0} 结算金额大于结算余额，{1}！", tmp.GetValue<string>("number"), errMsg));
                    }
                    else if (result1 == -201)
                    {
                        string errMsg = DraftTag == 2 ? "请点重新分配按键进行重新结算" : "请重选往来单位刷新列表后进行重新结算";
                        VchServiceUtils.CheckError(true, string.Format("{0} 结算金额大于当前实际结算余额，{1}！", tmp.GetValue<string>("number"), errMsg));
                    }
                    else { VchServiceUtils.CheckError(true, "更新结算明细信息错误！"); }
                }

            }

        }
        /// <summary>
        /// Runs the base audit first, then rewrites the settlement rows with draft tag 2 using the
        /// bill's current vchcode.
        /// </summary>
        public override void Auditing(IHashObject Bill)
        {
            base.Auditing(Bill);
            SaveBillToGatheringDly(Bill, 2);
        }

        /// <summary>
        /// Returns every vchtype code with its name through a separate helper that the using block
        /// disposes. Any query error returns null.
        /// </summary>
        public IHashObjectList GetVchType()
        {
            string sql = " select vchtype,name from vchtype ";

            try
            {
                using (DbHelper DBusers = AppUtils.CreateDbHelper())
                {
                    return DBusers.Select(sql);

                }
            }
            catch
            {
                return null;
            }
        }
    }
}
