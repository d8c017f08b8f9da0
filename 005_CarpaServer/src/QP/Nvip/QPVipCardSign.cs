/*
 * Runs the VIP card management page. Initialize registers the paged card-list data source, the
 * discount-type and owner-type lists, and one boolean per permission. The page uses these booleans
 * to decide which actions to offer. Each web method rechecks its own permission on the server and
 * throws if it is missing. The methods then delete cards through a procedure, or change the
 * Deleted column of nVipCardSign for one card or in bulk, or blank a card's password. Before a
 * single-card state change, DealVipCard reads the card's current Deleted value and refuses changes
 * that do not fit that state.
 */
using System;
using System.Collections.Generic;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Data;
using System.Collections;
using CarpaServer;
using System.Web;
using CarpaServer.Utils;
using ICSharpCode.SharpZipLib.GZip;
using System.Runtime.Remoting;
using System.ServiceProcess;
using System.Management;
using System.Windows.Forms;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public class QpVipCardSignService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["VipCardSignDataSource"] = new QpVipCardSignDataSource(this.PageParams);
            // The discount-type and owner-type lists are loaded once at page start and passed
            // through the context for client-side dropdowns.
            Context["DiscountType"] = QpGridModelUtils.GetDiscountTypeList();
            Context["AutoOwnerType"] =  QpGridModelUtils.GetAutoOwnerTypeList();
           
            //新增
            Context["add"] = Limit.LIMIT_QP_VIPCARD_EDIT ? true : false;
            //修改
            Context["mod"] = Limit.LIMIT_QP_VIPCARD_EDIT ? true : false;
            //删除
            Context["del"] = Limit.LIMIT_QP_VIPCARD_EDIT ? true : false;
            //充值权限
            Context["cz"] = Limit.LIMIT_QP_VIPCZ_BILL ? true : false;
            //消储权限
            Context["xc"] = Limit.LIMIT_QP_VIPXCCZ_BILL && AppUtils.productName == "QP" ? true : false; 
            //查询权限
            Context["view"] = Limit.LIMIT_VIPCLIENT_INFO_QUERY ? true : false;
            //修改会员卡密码
            Context["modipass"] = Limit.LIMIT_QP_VIPCARDPASSWORD_EDIT ? true : false;
            //会员卡处理权限
            Context["deal"] = Limit.LIMIT_QP_VIPCARDSTATE_EDIT ? true : false;

            // showQp repeats the product check that, together with the stored-value permission,
            // sets the xc flag above.
            Context["showQp"] = AppUtils.productName == "QP";
            Context["cardset"] = Limit.LIMIT_VIPCARD_TYPE_SET;
             
        }

       
        #region 服务端实现
        /// <summary>
        /// 根据会员卡ID删除会员卡记录
        /// </summary>
        /// <param name="nid"></param>
        [WebMethod]
        public int DelVipCard(string nid)
        {
            // The same edit permission that grants add and modify also gates delete.
            if (!Limit.LIMIT_QP_VIPCARD_EDIT)
                throw new Exception(String.Format("没有权限！"));
            int result = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@nid", nid);
                // On failure, any procedure error is replaced with a generic message, so the
                // caller never sees the database error text.
                try
                {
                    db.ExecuteProcedureAndReturnValue("Gp_DelVipCardNo", ref result);
                }
                catch (Exception ex)
                {
                    throw new Exception(String.Format("执行算法出错！"));
                }
            }
            return result;
        }

        [WebMethod]
        public void BatchDealVipCard(string ntype,string lx, string zt)
        {
            if (!Limit.LIMIT_QP_VIPCARDSTATE_EDIT)
                throw new Exception(String.Format("没有权限！"));
            string sql = "";
            // ntype "1" sets Deleted to 0; any other ntype value sets it to 2.
            if (ntype == "1")
                sql = "UPDATE nVipCardSign SET Deleted = 0 ";
            else
                sql = "UPDATE nVipCardSign SET Deleted = 2 ";
            // "9999" for lx means all card types. The WHERE 1=1 form lets the optional AND clause
            // below be appended in either case. For example, lx="9999" and zt="3" gives "WHERE 1=1
            // AND Deleted=@zt".
            if(lx!="9999")
                sql += " WHERE VipCardTypeId = @lx ";
            else
                sql += " WHERE 1=1";
            // "9999" for zt skips the state filter. Both parameters are added regardless, even
            // when the SQL does not reference them.
            if(zt!="9999")
                sql += " AND Deleted=@zt ";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    
                    db.AddParameter("@lx", lx);
                    db.AddParameter("@zt", zt);
                    db.ExecuteNonQuerySQL(sql);
                }
                catch (Exception ex)
                {
                    throw new Exception(String.Format("执行批处理算法出错！"));
                }
            }
        }

        [WebMethod, NeedSyncProxy]
        public string GetBfullNameByBtypeID(string btypeid)
        {            
            // Looks up the full name of the given id in the btype base table.
            return AppUtils.GetBaseFullName("btype",btypeid);           
        }
      
        /// <summary>
        /// 根据会员卡ID处理会员卡状态
        /// </summary>
        /// <param name="vipcardid"></param>
        /// <param name="flag"></param>
        [WebMethod]
        public string DealVipCard(string vipcardid,int flag)
        {
            if (!Limit.LIMIT_QP_VIPCARDSTATE_EDIT)
                throw new Exception(String.Format("没有权限！"));
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string sql=string.Empty;
                IHashObjectList hole;
                // flag 3 is refused if the card's Deleted value is already 3. If no row matches
                // vipcardid, every check is skipped and the update below runs against no rows.
                if (flag == 3)
                {
                    sql = "SELECT deleted FROM nVipCardSign WHERE VipCardId=@vipcardid";
                    db.AddParameter("@vipcardid", vipcardid);
                    hole = db.Select(sql);
                    if (hole != null&&hole.Count!=0)
                    {
                        if (hole[0].GetValue<int>("deleted") == 3)
                        {
                            return "该会员卡处于挂失状态，不需要再挂失!";
                        }
                    }
                }
                // flag 0 is allowed only when the card's current Deleted value is 2.
                if (flag == 0)
                {
                    sql = "SELECT deleted FROM nVipCardSign WHERE VipCardId=@vipcardid";
                    db.AddParameter("@vipcardid", vipcardid);
                    hole = db.Select(sql);
                    if (hole != null && hole.Count != 0)
                    {
                        if (hole[0].GetValue<int>("deleted") != 2)
                        {
                            return "对处于停用状态下的会员卡才能启用!";
                        }
                    }


                }
                // flag 1 is allowed only when the current value is 3. It is then rewritten to 0,
                // so the update stores 0, not 1.
                if (flag == 1)
                {
                    sql = "SELECT deleted FROM nVipCardSign WHERE VipCardId=@vipcardid";
                    db.AddParameter("@vipcardid", vipcardid);
                    hole = db.Select(sql);
                    if (hole != null && hole.Count != 0)
                    {
                        if (hole[0].GetValue<int>("deleted") != 3)
                        {
                            return "取消挂失，只能对处于挂失状态下的卡进行!";
                        }
                    }
                    flag = 0;
                }
                // flag 2 is refused if the card is already at 2. Flags outside 0–3 pass every
                // check and are written as given.
                if (flag == 2)
                {
                    sql = "SELECT deleted FROM nVipCardSign WHERE VipCardId=@vipcardid";
                    db.AddParameter("@vipcardid", vipcardid);
                    hole = db.Select(sql);
                    if (hole != null && hole.Count != 0)
                    {
                        if (hole[0].GetValue<int>("deleted") == 2)
                        {
                            return "该会员卡处于停用状态，不需要再停用!";
                        }
                    }
                }
                // This point is reached only after the state check for the given flag has passed.
                // The method returns a message string in both the refusal and the success case; it
                // throws only when permission is missing or the update fails.
                sql = "UPDATE nVipCardSign SET Deleted = @flag WHERE VipCardId=@vipcardid";
                db.AddParameter("@flag", flag);
                db.AddParameter("@vipcardid", vipcardid);
                
                try
                {
                    db.ExecuteNonQuerySQL(sql);
                }
                catch (Exception ex)
                {
                    throw new Exception(String.Format("操作出错！"));
                }
                return "操作成功！";
            }
        }

        /// <summary>
        /// 清除密码
        /// </summary>
        /// <param name="vipcardtypeid"></param>
        [WebMethod]
        public string ClearPassWord(string vipcardtypeid)
        {
            if (!Limit.LIMIT_QP_VIPCARDPASSWORD_EDIT)
                throw new Exception(String.Format("没有权限！"));
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string sql;
                // The password is set to an empty string on the row whose vipcardid equals the
                // passed value.
                sql = "UPDATE nVipCardSign SET Pword='' WHERE vipcardid=@vipcardtypeid";
                db.AddParameter("@vipcardtypeid", vipcardtypeid);
                try
                {
                    db.ExecuteNonQuerySQL(sql);
                }
                catch (Exception ex)
                {
                    throw new Exception(String.Format("操作出错！"));
                }
                return "操作成功！";
            }
        }
        #endregion

        
    }

    #region QpVipCardSignDataSource 会员卡信息数据数据源
    [Serializable]
    public class QpVipCardSignDataSource : XWDbPagerDataSource
    {
        public QpVipCardSignDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // Every filter and sort key is reset to an empty string. Values in the incoming page
            // parameters are overwritten, so the first load is not filtered by them.
            queryParams["sortfield"] = "";
            queryParams["sorttype"] = "";
            queryParams["kh"] = "";
            queryParams["ckr"] = "";
            queryParams["bz"] = "";
            queryParams["fkr"] = "";
            queryParams["d1"] = "";
            queryParams["d2"] = "";
            queryParams["kzt"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {

            QpVipCardSignDataSourceHelper helper = new QpVipCardSignDataSourceHelper(dbHelper);

            return helper.DoQuery(this.queryParams); 
        }

        
    }

    /// <summary>
    /// 会员卡信息数据源helper类
    /// </summary>
    public class QpVipCardSignDataSourceHelper
    {
        private DbHelper dbHelper;
        public QpVipCardSignDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {            
            // The arguments are positional and must match the procedure's parameter order: user
            // id, kh, ckr, d1, d2, fkr, kzt, bz, sortfield, sorttype.
            return GetResultDataTable(dbHelper.ExecuteProcedure("QP_nVipcardExtend",
                UserInfo.UserID,queryParams["kh"],
                queryParams["ckr"],queryParams["d1"],queryParams["d2"],queryParams["fkr"],
                queryParams["kzt"], queryParams["bz"], queryParams["sortfield"], queryParams["sorttype"]));
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            
            return dt;
        }

    }
    #endregion
}
