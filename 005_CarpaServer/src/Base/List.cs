/*
 * Drives the chart-of-accounts page. Initialize builds a tree that mixes stype nodes with
 * top-level accounts, using AccontListHelper on a shared DbHelper. GetGridData lists accounts
 * through web_queryac_account. DeleteAcCount removes an account and, on success, clears the cached
 * account data.
 */
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Service;
using System.Web;

namespace CarpaServer.Base
{
    /// <summary>
    /// 会计科目列表
    /// </summary>
    [NeedLogin]
    public class Ac_AccountListService : PageService
    {

        #region 过程

        public override void Initialize()
        {
            base.Initialize();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                AccontListHelper aLHelper = new AccontListHelper(dbHelper);
                // Column roles in the tree: sfullname is the label, stypeid the node id and ParId
                // the parent, with "00000" as the root.
                base.Context["tre1"] = new DbTreeDataSource(aLHelper.GetTreeViewData(), "sfullname", "stypeid", "ParId", "00000");
            }
        }
        #endregion

        #region 服务
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="queryParams">包括的参数说明：chrSTypeID:父节点  chrFullName:会计科目名称  chrAcFullName:科目全名</param>
        [WebMethod]
        public DataTable GetGridData(Galbenia.Web.Script.IHashObject queryParams)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                    // The operator is always set to the logged-in user, overwriting any value the
                    // client sent.
                    queryParams["chvOperatorID"] = UserInfo.UserID;
                
                return dbHelper.ExecuteProcedure("web_queryac_account", queryParams);
            }
        }


        /// <summary>
        /// 删除科目
        /// </summary>
        [WebMethod]
        public bool DeleteAcCount(string TypeId, string STypeId)
        {
            IHashObject obj = new HashObject();
            obj["TypeId"] = TypeId;
            obj["STypeId"] = STypeId;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The procedure's return value 0 means success, and any other value counts as a
                // failed delete.
                bool retval = dbHelper.ExecuteReturnValueProcedure("GP_DeleteAcCount", obj) == 0;
                // Only the V3 product also deletes the same TypeId under STypeId "00000", and only
                // after the first delete succeeded. The result of that second call is not checked.
                if (AppUtils.productName == "V3" && retval)
                {
                    //删除科目需要删除默认科目
                    IHashObject obj1 = new HashObject();
                    obj1["TypeId"] = TypeId;
                    obj1["STypeId"] = "00000";
                    dbHelper.ExecuteReturnValueProcedure("GP_DeleteAcCount", obj1);
                }
                // The account cache is cleared only after a successful delete, so failed calls
                // leave it untouched.
                if (retval) XWProfileCache.Current.InvalidateBaseInfoCache("account");
                return retval;
            }

        }
        #endregion
    }

    #region 内部类
    /// <summary>
    /// Borrows the caller's DbHelper and does not dispose it, so the caller's using block owns the
    /// connection.
    /// </summary>
    public class AccontListHelper
    {
        DbHelper objDbHelper;

        public AccontListHelper(DbHelper obj)
        {
            this.objDbHelper = obj;
        }

        public DataTable GetTreeViewData()
        {
            // The parameter is added to the shared DbHelper, so it stays on that helper for any
            // later call made through it.
            objDbHelper.AddParameter("@etypeid", UserInfo.UserID);
            // The first branch returns stype nodes that have at least one account whose STypeId
            // starts with the stype's TypeId. The second hangs each top-level account (ParId
            // '00000') under every undeleted leaf stype it prefix-matches, as node A.TypeId + '0'
            // (for example, "00012" becomes "000120"). A user whose MangerSTypeID is '00000' sees
            // all rows. A user with '-99999' sees only the SubIds listed for them in stype_l.
            string SQLString = @"  select * from (
                            select t3.TypeId AS SubId,t3.TypeId as stypeid,t3.parid,t3.FullName as sfullname ,'F' AS sParid from stype t3 
							Left Join (select t1.TypeId,COUNT(t2.TypeId) as scount from stype t1 Left Join Ac_Account t2 ON t2.STypeId LIKE t1.TypeId+'%' group by t1.TypeId) t4 on t3.TypeId = t4.TypeId
							where t3.deleted='0' and t4.scount>0
                            union ALL
                            SELECT S.TypeId AS SubId,
								   A.TypeId+'0' AS stypeid,
								   S.TypeId,
								   A.FullName AS sfullname,
								   'C' AS sParid
                              FROM stype S JOIN Ac_Account A ON A.StypeId LIKE S.TypeId+'%' AND A.ParId='00000'
                             WHERE S.sonnum=0 and S.deleted=0
                            )A 
                            WHERE (EXISTS(SELECT * FROM loginuser WHERE etypeid=@etypeid AND MangerSTypeID='00000') AND 1=1)
                            OR (EXISTS(SELECT * FROM loginuser WHERE etypeid=@etypeid AND MangerSTypeID='-99999') 
								AND A.SubId IN (SELECT typeid FROM stype_l WHERE etypeid=@etypeid))";
            return objDbHelper.ExecuteSQL(SQLString);
        }
    }
    #endregion
}
