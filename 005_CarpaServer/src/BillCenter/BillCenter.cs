namespace CarpaServer.BillCenter
{
    using Galbenia.Web;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa;
    using Galbenia.XiWa.Script;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public class BillCenterService : PageService
    {
        public override void Initialize()
        {
            int billCenterType;
            base.Initialize();

            base.Context["DraftIsVisible"] = false;
            base.Context["CourseIsVisible"] = false;
            base.Context["AuditIsVisible"] = false;

            bool enablePrint = false;
            billCenterType = (int)PageParams["BillCenterType"];
            switch (billCenterType)
            {
                case 0:
                    base.Context["title"] = "业务草稿";
                    base.Context["DraftIsVisible"] = true;
                    enablePrint = UserLimit.YWCG_DY;//业务草稿打印权限
                    break;
                case 1:
                    base.Context["title"] = "经营历程";
                    base.Context["CourseIsVisible"] = true;
                    enablePrint = UserLimit.JYLC_DY;//经营历程打印权限
                    break;
            }
            //默认查询时间控件的时间差为1天
            base.Context["StartDate"] = AppUtils.GetYesterday();
            base.Context["Enddate"] = AppUtils.GetCruDate();
            base.Context["BillCenterDataSource"] = new BillCenterDataSource(PageParams);
            //获取成本价权限
            base.Context["GetCostFlag"] = GetCostFlag();
            // 打印权限
            base.Context["enablePrint"] = enablePrint;
            //业务草稿权限
            base.Context["YWCG_DJZH"] = UserLimit.YWCG_DJZH;
            base.Context["YWCG_FZCG"] = UserLimit.YWCG_FZCG;
            base.Context["YWCG_SCCG"] = UserLimit.YWCG_SCCG;
            base.Context["YWCG_XGTRCG"] = UserLimit.YWCG_XGTRCG;
            base.Context["YWCG_SCTRCG"] = UserLimit.YGCC;
            base.Context["YWCG_CKTRCG"] = UserLimit.YWCG_CKTRCG;
            //经营历程权限
            base.Context["JYLC_FZCG"] = UserLimit.JYLC_FZCG;
            base.Context["JYLC_HC"] = UserLimit.JYLC_HC;
            base.Context["JYLC_HCTRDJ"] = UserLimit.JYLC_HCTRDJ;
            base.Context["JYLC_XGFJSM"] = UserLimit.JYLC_XGFJSM;
            base.Context["JYLC_XGTRDJFJSM"] = UserLimit.JYLC_XGTRDJFJSM;
            base.Context["JYLC_XGTRDJZY"] = UserLimit.JYLC_XGTRDJZY;
            base.Context["JYLC_XGZY"] = UserLimit.JYLC_XGZY;
            base.Context["VchCostLimit"] = GetVchCostLimit();//有成本单据权限
            //查看出库通知
            base.Context["PHYS_CETZDCBCK"] = UserLimit.PHYS_CETZDCBCK;
            base.Context["PHYS_JMPHNSDCBCK"] = UserLimit.PHYS_JMPHNSDCBCK;

            //加盟商人员所属机构
            IHashObject info = new HashObject();
            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            string branchId = AppUtils.UserInfo.BranchID.ToString();
            info["ctypeid"] = isJmOperator ? branchId : "00001";
            info["cfullname"] = isJmOperator ? AppUtils.GetBaseFullName("Branch", branchId) : "内部机构";
            base.Context["BranchIsEnabled"] = !isJmOperator;

            base.Context["IsJmOperator"] = isJmOperator;
            base.Context["info"] = info;
        }

        //得到GetCostFlag
        public int GetCostFlag()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ExecuteIntSQL("select top 1 costmode from ptype");
            }
        }

        /// <summary>
        /// 查询草稿中是否有负数数量
        /// </summary>
        [WebMethod]
        public int SearchDraft(string iVchcode)
        {
            DbHelper dbHelper;
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "select 1 from bakdly b, bakdlydetail bd where b.dlyorder=bd.dlyorder and b.vchcode =' " + (iVchcode ?? "").Replace("'", "''") + " ' and bd.qty < 0";
                int result = dbHelper.ExecuteIntSQL(sql);//有负数返回1
                return result;
            }
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public IHashObject DeleteBill(IHashObject RowData)
        {
            IHashObject outParam = new HashObject();
            outParam["result"] = -100;

            outParam["VchTypeName"] = RowData.GetValue<string>("vchname");
            outParam["BillNumber"] = RowData.GetValue<string>("number");

            int vchType = RowData.GetValue<int>("vchtype");
            int vchCode = RowData.GetValue<int>("vchcode");

            DataTable dt;

            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                dt = dbHelper.ExecuteSQL("select top 1 ExpandId,InputNo from dlyndx where vchcode= " + vchCode);
                switch (vchType)
                {
                    case 9:
                    case 14:
                    case 140:
                    case 141:
                        if (dt.Rows.Count == 0)
                        {
                            outParam["result"] = -206;
                            return outParam;
                        }
                        if (dt.Rows[0]["ExpandId"].ToString() != "") return outParam;//已经被生成过的单据不能删除
                        break;
                    default:
                        if (dt.Rows.Count == 0) { outParam["result"] = -207; return outParam; }//单据不存在
                        break;
                }

                if (RowData["account"].ToString().ToUpper() == "COMMONPOSLSJC")
                {
                    outParam["result"] = -104;
                    return outParam;
                }
                if (dt.Rows[0]["InputNo"].ToString() != AppUtils.UserInfo.UserID && !UserLimit.YGCC)
                {
                    outParam["result"] = -103;//单据不是操作员本人录入的，删除失败
                    return outParam;
                }

                dbHelper.AddParameter("vchcode", vchCode);
                int result = dbHelper.ExecuteReturnValueProcedure("FZDeleteDlyndx");
                outParam["result"] = result;
                return outParam;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (dbHelper != null) dbHelper.Dispose();
            }
        }

        /// <summary>
        /// 笔记/总账摘要 修改表头备注信息
        /// </summary>
        [WebMethod]
        public int ModifyInfo(IHashObject RowData, string ColumnName, string NewValue)
        {
            int state = 0;
            string sqlComm = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    bool isComment = string.Equals(ColumnName, "comment", StringComparison.OrdinalIgnoreCase);
                    if (!isComment && !string.Equals(ColumnName, "summary", StringComparison.OrdinalIgnoreCase))
                    {
                        return -1;
                    }
                    string vchCode = RowData["vchcode"].ToString().Replace("'", "''");
                    dbHelper.BeginTransaction();
                    IHashObject billRow = dbHelper.SelectFirstRow("select top 1 InputNo as inputno from dlyndx where vchcode='" + vchCode + "'");
                    if (billRow == null)
                    {
                        dbHelper.RollbackTransaction();
                        return -1;
                    }
                    if (AppUtils.UserInfo.UserID != billRow.GetValue<string>("inputno"))
                    {
                        if (isComment ? !UserLimit.JYLC_XGTRDJFJSM : !UserLimit.JYLC_XGTRDJZY)
                        {
                            dbHelper.RollbackTransaction();
                            return -2;
                        }
                    }
                    sqlComm = "Update DlyNdx set [" + (isComment ? "comment" : "summary") + "]='" + (NewValue ?? "").Replace("'", "''") + "' where vchcode='" + vchCode + "'";
                    state = dbHelper.ExecuteNonQuerySQL(sqlComm);
                    if (state == 0)
                    {
                        dbHelper.RollbackTransaction();
                        return -1;
                    }
                    dbHelper.CommitTransaction();
                    return state;
                }
                catch
                {
                    dbHelper.RollbackTransaction();
                    return -1;
                }
            }
        }

        /// <summary>
        /// 复制单据转草稿
        /// </summary>
        [WebMethod]
        public IHashObject CopyBill(IList data)
        {
            int state = 0;
            IHashObject obj = new HashObject();
            obj.Add("result", state);
            obj.Add("VchName", "");
            obj.Add("Number", "");
            string operID = AppUtils.UserInfo.UserID;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    foreach (IHashObject o in data)
                    {
                        obj["VchName"] = o["vchname"].ToString();
                        obj["Number"] = o["number"].ToString();
                        dbHelper.AddParameter("vchcode", o["vchcode"].ToString());
                        dbHelper.AddParameter("nvchtype", o["vchtype"].ToString());
                        dbHelper.AddParameter("OperID", operID);
                        state = dbHelper.ExecuteReturnValueProcedure("FZCopytodraft");
                        if (state != 0)
                        {
                            obj["result"] = state;
                            return obj;
                        }
                    }
                    return obj;
                }
                catch
                {
                    obj["result"] = -1;
                    return obj;
                }
            }
        }

        /// <summary>
        /// 复制单据转交易
        /// </summary>
        [WebMethod]
        public int ConvertBill(string VchCode, int Vchtypeno)
        {
            int result;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                dbHelper.AddParameter("VchCode", VchCode);
                dbHelper.AddParameter("Vchtypeno", Vchtypeno);
                dbHelper.AddParameter("OperID", AppUtils.UserInfo.UserID);

                if (AppUtils.UserInfo.IsJmOperator)
                    dbHelper.AddParameter("isShopSalesMan", 1);
                else
                    dbHelper.AddParameter("isShopSalesMan", 0);

                dbHelper.AddParameter("ShopFlag", 0);
                dbHelper.AddParameter("ShopId", AppUtils.UserInfo.BranchID);

                result = dbHelper.ExecuteReturnValueProcedure("FZCopyConvert");
                return result;
            }

            catch
            {
                throw;
            }
            finally
            {
                if (dbHelper != null) dbHelper.Dispose();
            }
        }

        /// <summary>
        /// 红冲反冲
        /// </summary>
        [WebMethod]
        public IHashObject RedWord(IHashObject data)
        {
            int vchCode = data.GetValue<int>("vchcode");
            string inputNo = data.GetValue<string>("Inputno");//单据操作员
            string message = "";
            DbHelper dbHelper;
            IHashObject backObj = null;
            int result = 0;
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                backObj = new HashObject();
                if (inputNo != AppUtils.UserInfo.UserID && AppUtils.UserInfo.UserID != "00000")
                {
                    IHashObject permissionExist = dbHelper.SelectFirstRow("select top 1 1 from actionList where moduleid='0902' and actionid='079'");
                    AppUtils.CheckError(permissionExist == null, "您没有权限红冲其他制单人的单据！");
                }

                IHashObject inputnoHm = dbHelper.SelectFirstRow("Select top 1 vchcode from dlya where atypeid='0000299999' and  vchcode='" + vchCode.ToString() + "'");
                AppUtils.CheckError(inputnoHm != null, data.GetValue<string>("vchname", "") + "【" + data.GetValue<string>("number", "") + "】 使用了VIP储值不允许被红冲！");

                result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Fzz_createred",
                                                                              out backObj,
                                                                              new object[] { vchCode,
                                                                                            "",
                                                                                            "",
                                                                                            "",
                                                                                            "",
                                                                                            0.0000M,
                                                                                            0.0000M,
                                                                                            0.0000M,
                                                                                            0M,
                                                                                            "",
                                                                                             0M,
                                                                                             AppUtils.UserInfo.UserID,
                                                                                             message });
                string msg = "";
                message = backObj.GetValue<string>("message");
                switch (result)
                {
                    case 0:
                        msg = "红冲反冲完毕，请按确定继续！";
                        break;
                    case -9:
                        msg = "反冲失败，数据库操作错误，请过会儿再试！";
                        break;
                    case -100:
                    case -1:
                        msg = "商品" + AppUtils.GetBaseFullName("Ptype", backObj.GetValue<string>("szptypeido")) + "库存数量不够，不能进行红字反冲！";
                        break;
                    case -5:
                        msg = "找不到库存成本，红冲失败！";
                        break;
                    case -14:
                        msg = "对不起，这张单据已经作了月结存，不能反冲！";
                        break;
                    case -16:
                        msg = "这张单据已经是红字，不能再进行红字反冲！";
                        break;
                    case -17:
                        msg = "已红冲的单据不能再次被红冲！";
                        break;
                    case -201:
                        msg = "委托或受托库存数量不够！";
                        break;
                    case -203:
                        msg = "委托或受托库存数量为零！";
                        break;
                    case -205:
                        msg = "委托或受托出库金额为零！";
                        break;
                    case -204:
                        msg = "写商品颜色、尺码明细失败！";
                        break;
                    case -299:
                        msg = "商品或商品分类已经删除！";
                        break;
                    case -300:
                        msg = "代销零售单已经结算不能红冲！";
                        break;
                    case -600:
                        msg = "可用库存为负库存不能红冲！";
                        break;
                    case -601:
                        msg = "可用库存为负库存不能红冲！";
                        break;
                    case -15:
                        msg = "启用验收流程所做的单据已经验收或拒收后不能红冲！";
                        break;
                    default:
                        msg = "该单据反冲失败，请查正后再试！";
                        break;
                }
                AppUtils.CheckError(result != 0, msg);
            }
            IHashObject obj = new HashObject();
            obj["re"] = result;
            obj["message"] = message;
            return obj;
        }

        /// <summary>
        /// 得到有成本单据权限
        /// </summary>
        /// <returns>只有操作员权限不为00000，并且没有进销价（有进销价的单据才会有进销价）权限的所有单据</returns> 
        private IHashObject GetVchCostLimit()
        {
            IHashObject hm = new HashObject();
            if (AppUtils.UserInfo.UserID == "00000") return hm;
            string sql = "";
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                sql += "Select vchtype From webmenu w Where w.vchtype > 0 ";
                sql += "And Exists(Select 1 From actionlist where actionid in ('011','073') and moduleid=w.moduleid) ";
                sql += "And Not Exists(Select 1 From EmployeePower Where etypeid = '{0}' and actionid in ('011','073') and moduleid=w.moduleid) ";
                sql += "UNION  SELECT '218' WHERE NOT EXISTS(SELECT 1 FROM EmployeePower WHERE  etypeid ='{0}' AND actionid ='000' and ModuleID = '0602') ";
                sql = string.Format(sql, AppUtils.UserInfo.UserID);
                IHashObjectList list = dbHelper.Select(sql);
                foreach (IHashObject o in list)
                {
                    if (!hm.ContainsKey(o.GetValue<int>("vchtype").ToString())) hm.Add(o.GetValue<int>("vchtype").ToString(), "");
                }
            }
            finally
            {
                if (dbHelper != null) dbHelper.Dispose();
            }
            return hm;
        }

    }

    [Serializable, DelayQuery]
    public class BillCenterDataSource : XWDbPagerDataSource
    {
        public BillCenterDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BillCenterDataSourceHelper helper = new BillCenterDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
        }
    }

    /// <summary>
    /// 帮助类
    /// </summary>
    public class BillCenterDataSourceHelper
    {
        private DbHelper dbHelper;

        public BillCenterDataSourceHelper(DbHelper dbHelper)
            : base()
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            //校验狗
            if (AppUtils.DogFlag == "1")
            {
                IHashObject obj = dbHelper.SelectFirstRow("select (select SubValue  from sysdata where SubName ='DogFlag') as dogflag,\r\n                                                    (select SubValue  from sysdata where SubName ='dogErrInfo') as errmsg,\r\n                                                    (select SubValue  from sysdata where SubName ='rSQL' and  CHARINDEX('==a2b2',subvalue)=1) as rsql,\r\n                                                    (select SubValue  from sysdata where SubName ='everyday' )");
                if (obj == null)
                {
                    AppUtils.CheckError(true, "表结构不完整，不能保存！");
                }
                else
                {
                    string dogflag = obj.GetValue<string>("dogflag");
                    string message = "";
                    if (dogflag == "1")
                    {
                        try
                        {
                            string rsql = obj.GetValue<string>("rsql");
                            rsql = global::ServerInfo.getInfo(rsql, 1);
                            message = global::ServerInfo.getInfo(obj.GetValue<string>("errmsg"), 1);
                            dbHelper.ExecuteIntSQL(rsql);
                        }
                        catch { }
                        AppUtils.CheckError(true, message);
                    }
                }
            }
            dbHelper.AddParameter("BillCenterType", queryParams["BillCenterType"]);
            dbHelper.AddParameter("vchtype", queryParams["vtypeid"]);
            dbHelper.AddParameter("begindate", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("enddate", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("Ktypeid", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("Btypeid", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("BillState", queryParams["lcbBillState"]);
            dbHelper.AddParameter("Ptypeid", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("Etypeid", queryParams["etypeid"].ToString());
            dbHelper.AddParameter("InputNo", queryParams["edtInputNo1"].ToString());
            dbHelper.AddParameter("Atypeid", "");
            dbHelper.AddParameter("number", queryParams["edtBillNumber"].ToString());
            dbHelper.AddParameter("summary", queryParams["edtSummary"].ToString());
            dbHelper.AddParameter("Comment", queryParams["edtMemo"].ToString());
            dbHelper.AddParameter("CustField", queryParams["edtcustField"].ToString());
            dbHelper.AddParameter("InputNo2", queryParams["edtInputNo2"].ToString());
            dbHelper.AddParameter("InputNo3", queryParams["edtInputNo3"].ToString());
            dbHelper.AddParameter("InputNo4", queryParams["edtInputNo4"].ToString());
            dbHelper.AddParameter("InputNo5", queryParams["edtInputNo5"].ToString());
            dbHelper.AddParameter("CurrOperatorID", queryParams["CurrOperatorID"].ToString());
            dbHelper.AddParameter("PHID", queryParams["phid"].ToString());

            DataTable dt = dbHelper.ExecuteProcedure("FZGetBillCourse");//执行存储过程FZGetBillCourse
            dt.Columns.Add("select", typeof(bool), "false");
            return SetNolimitZero(dt);
        }

        /// <summary>
        /// 得到有成本单据权限
        /// </summary>
        /// <returns>只有操作员权限不为00000，并且没有进销价（有进销价的单据才会有进销价）权限的所有单据</returns> 
        private IHashObject GetVchCostLimit()
        {
            IHashObject hm = new HashObject();
            if (AppUtils.UserInfo.UserID == "00000") return hm;
            string sql = "";
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                sql += "Select vchtype From webmenu w Where w.vchtype > 0 ";
                sql += "And Exists(Select 1 From actionlist where actionid in ('011','073') and moduleid=w.moduleid) ";
                sql += "And Not Exists(Select 1 From EmployeePower Where etypeid = '{0}' and actionid in ('011','073') and moduleid=w.moduleid) ";
                sql += "UNION  SELECT '226' WHERE NOT EXISTS(SELECT 1 FROM EmployeePower WHERE  etypeid ='{0}' AND actionid ='000' and ModuleID = '0602') ";
                sql = String.Format(sql, AppUtils.UserInfo.UserID);
                IHashObjectList list = dbHelper.Select(sql);
                foreach (IHashObject o in list)
                {
                    if (!hm.ContainsKey(o.GetValue<int>("vchtype").ToString()))
                        hm.Add(o.GetValue<int>("vchtype").ToString(), "");
                }
            }
            finally
            {
                if (dbHelper != null) dbHelper.Dispose();
            }
            return hm;
        }

        /// <summary>
        /// 根据权限把含成本的金额变为0
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private DataTable SetNolimitZero(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0) return dt;
            IHashObject hm = GetVchCostLimit();
            string vchType;
            foreach (DataRow r in dt.Rows)
            {
                vchType = "";
                vchType = r["vchtype"].ToString();
                if (hm.ContainsKey(vchType) && (vchType != "222" && vchType != "234" || AppUtils.UserInfo.IsJmOperator))
                {
                    r["total"] = DBNull.Value;
                }
                if (vchType == "230" && !UserLimit.PHYS_CETZDCBCK || vchType == "232" && !UserLimit.PHYS_JMPHNSDCBCK)
                {
                    r["total"] = DBNull.Value;
                }
            }
            return dt;
        }
    }

}
