/*
 * Backs the POS list page. Initialize stores the data source, permission flags and a default
 * branch filter in the context. Delete soft-deletes a POS that has no sales. PosListDataSource
 * runs FZGetPosInfo with the branch, number, name and employee filters from the request plus the
 * current user.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
using CarpaServer.SaleSystem;
using Carpa;
using CarpaServer.Common;

namespace CarpaServer.Pos
{
    /// <summary>
    /// POS 列表页面
    /// </summary>
    public class PosListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            base.Context["PosListDataSource"] = new PosListDataSource(base.PageParams);
            base.Context["BranchEnable"] = true;
            IHashObject hash = new HashObject();
            // Franchise operators get their own branch preset and the branch selector disabled.
            // Everyone else gets an empty hash and an enabled selector.
            if (AppUtils.UserInfo.IsJmOperator)//如果当前操作员是加盟商
            {
                hash["ctypeid"] = AppUtils.UserInfo.BranchID;
                hash["cfullname"] = AppUtils.UserInfo.BranchName;
                base.Context["BranchEnable"] = false;
            }
            base.Context["addEnabled"] = UserLimit.POSDJ_XZ;
            base.Context["editEnabled"] = UserLimit.POSDJ_XG;
            base.Context["deleteEnabled"] = UserLimit.POSDJ_SC;
            base.Context["editPwdEnabled"] = UserLimit.POSDJ_XGMM;
            base.Context["printEnabled"] = UserLimit.POSDJ_DY;
            base.Context["objData"] = hash;
        }

        [WebMethod]
        public bool Delete(string posid)
        {
            // Returns false without changing anything when any sale index row references the POS.
            // Otherwise it marks the row deleted and returns true only if a row changed, so an
            // unknown id also gives false. A null id is bound as an empty string.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@PosID", posid ?? string.Empty);
                if (dbHelper.ExecuteIntSQL("SELECT COUNT(1) FROM CommonPosSaleIndex  WHERE PosID= @PosID") > 0)
                {
                    return false;
                }
                // @PosID is bound again for the update in the same way as for the count query.
                dbHelper.AddParameter("@PosID", posid ?? string.Empty);
                return (dbHelper.ExecuteNonQuerySQL(" UPDATE commonPosInfo SET deleted=1 WHERE PosID=@PosID") > 0);
            }
        }
    }

    [Serializable]
    [DelayQuery]
    public class PosListDataSource : XWDbPagerDataSource
    {
        public PosListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@szBranchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@UserCode", queryParams["posNumber"]);
            dbHelper.AddParameter("@FullName", queryParams["posName"]);
            dbHelper.AddParameter("@EtypeId", queryParams["etypeid"]);
            // The operator filter always comes from the logged-in user.
            dbHelper.AddParameter("@OperateId", AppUtils.UserInfo.UserID);
            return dbHelper.ExecuteProcedure("FZGetPosInfo");
        }

    }
}
