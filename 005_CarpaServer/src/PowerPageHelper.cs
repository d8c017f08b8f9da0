using System;

using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using CarpaServer;

[Serializable]
internal class PowerPageHelper
{
    /// <summary>
    /// 查询
    /// </summary>
    /// <returns></returns>
    public static DataTable DoQuery()
    {
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            dbHelper.CommandTimeout = 2000;
            DataTable dataTable = dbHelper.ExecuteProcedure(
                "FZQueryUser", new object[] { "", "" });

            return dataTable;
        }
    }

    /// <summary>
    /// 查询权限
    /// </summary>
    /// <param name="moduleid"></param>
    /// <param name="etypeid"></param>
    /// <returns></returns>
    public static DataTable DoQueryAction(string moduleid, string etypeid)
    {
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            dbHelper.CommandTimeout = 2000;
            DataTable dataTable = dbHelper.ExecuteProcedure(
                "fngetdetailpower", new object[] { AppUtils.UserInfo.UserID, moduleid, "", etypeid, 1});

            return dataTable;
        }
    }

    /// <summary>
    /// 是否加盟操作员或者加盟商下的操作员
    /// </summary>
    /// <param name="etypeid"></param>
    /// <returns></returns>
    public static bool ifjm(string etypeid)
    {
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            dbHelper.AddParameter("etypeid", etypeid);
            DataTable dt = dbHelper.ExecuteSQL("select  top 1 1 from employee WHERE typeid=@etypeid and left(branchid,5)='00004'");
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 保存登录用户
    /// </summary>
    /// <param name="work"></param>
    /// <param name="etypeid"></param>
    /// <param name="limit"></param>
    /// <param name="password"></param>
    /// <returns>true: 成功, false: 失败</returns>
    public static bool SaveLoginUser(int work, string etypeid, string limit, string password,int ispos)
    {
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            if (work == 1)
            {
                using (DbHelper checkHelper = AppUtils.CreateDbHelper())
                {
                    checkHelper.AddParameter("etypeid", etypeid);
                    DataTable dt = checkHelper.ExecuteSQL("select top 1 1 from loginuser where etypeid=@etypeid");
                    if (dt.Rows.Count > 0)
                    {
                        AppUtils.CheckError(true, "该用户已经存在！");
                    }
                }
            }
            if (work == 4)
            {
                using (DbHelper checkHelper = AppUtils.CreateDbHelper())
                {
                    checkHelper.AddParameter("etypeid", etypeid);
                    int result = checkHelper.ExecuteIntSQL("select top 1 1 from AuditingFlowDetail where etypeid=@etypeid");
                    AppUtils.CheckError(result == 1, "该操作员作为审核人，不能删除！");
                }
            }

            int retValue = dbHelper.ExecuteReturnValueProcedure(
                "FZDealLoginUser", new object[] { work, etypeid, limit, password, ispos });

            AppUtils.CheckError(retValue == -6, "该操作员作为POS登记管理员，不能删除！");
            return retValue == 0;
        }
    }
    /// <summary>
    /// 复制权限
    /// </summary>
    /// <param name="copyid"></param>
    /// <param name="vvid"></param>
    /// <returns></returns>
    public static bool Copy(string copyid, string vvid)
    {
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            dbHelper.ExecuteReturnValueProcedure(
                "FZCopyPowerToEmployee", new object[] { copyid, vvid });
            return true;
        }
    }

    /// <summary>
    /// 获取权限
    /// </summary>
    /// <param name="context"></param>
    public static void GetLimit(ServerContext context)
    {
        int ispos = 0;
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            ispos= dbHelper.ExecuteIntSQL("select top 1 1 from sysdata where subname ='usepos' and subvalue=1");
        }
        context["posVisible"] = ispos == 1;

        context["isEnabledAdd"] = AppUtils.UserInfo.IsAdmin;
        context["isEnabledDel"] = AppUtils.UserInfo.IsAdmin;
        context["isEnabledBin"] = UserLimit.QXGL_BDAQYC;
        context["isEnabledCan"] = UserLimit.QXGL_QXAQYC;
        context["isEnabledEdit"] = UserLimit.QXGL_SZQX;
        context["ipEnableEdit"] = UserLimit.QXGL_SZIP;
        context["ipEnableDel"] = UserLimit.QXGL_QCIP;
        context["dlEnable"] = UserLimit.QXGL_XZDL;
    }

    /// <summary>
    /// 安全钥匙绑定
    /// </summary> 
    /// <returns>true: 成功, false: 失败</returns>
    public static bool DogBind(string lockid,double level,string etypeid)
    {
        using (DbHelper checkHelper = AppUtils.CreateDbHelper())
        {
            checkHelper.AddParameter("etypeid", etypeid);
            checkHelper.AddParameter("lockid", lockid);
            DataTable dtDog = checkHelper.ExecuteSQL("select Lockid from Loginuser where etypeid<>@etypeid and LockID=@lockid");
            AppUtils.CheckError(dtDog.Rows.Count > 0, "安全钥匙已被其它操作员占用");
        }

        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            dbHelper.AddParameter("lockid", lockid);
            dbHelper.AddParameter("lockLevel", level);
            dbHelper.AddParameter("etypeid", etypeid);
            string Sql = " UPDATE LoginUser SET lockid=@lockid,lockLevel=@lockLevel where etypeid=@etypeid";
            dbHelper.ExecuteNonQuerySQL(Sql);
            return true;
        }
    }

    /// <summary>
    /// 取消绑定
    /// </summary> 
    /// <returns>true: 成功, false: 失败</returns>
    public static bool CancelDogBind(string etypeid)
    {
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            dbHelper.AddParameter("etypeid", etypeid);
            string Sql = " UPDATE LoginUser SET lockid ='',lockLevel=2  where etypeid=@etypeid";
            dbHelper.ExecuteNonQuerySQL(Sql);
            return true;
        }

    }

    /// <summary>
    /// 修改权限
    /// </summary>
    /// <param name="db"></param>
    /// <param name="etypeid"></param>
    /// <param name="moduleid"></param>
    /// <param name="actionid"></param>
    /// <returns></returns>
    public static bool UpdatePower(DbHelper db, string etypeid, string moduleid, string actionid)
    {
        db.ExecuteReturnValueProcedure("FNUpdateUserPower", new object[] { etypeid, moduleid, actionid, 0 });
        return true;
    }

    /// <summary>
    /// 清空ip限制登录表所有记录
    /// </summary>
    /// <returns></returns>
    public static bool ClearIPAddress()
    {
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            int status = dbHelper.ExecuteNonQuerySQL("delete from  LoginIP");
            return status >= 0;
        }
    }

    /// <summary>
    /// 清空ip限制登录表某操作员所有记录
    /// </summary>
    /// <returns></returns>
    public static bool ClearIPAddress(string eTypeID)
    {
        eTypeID = eTypeID.Trim();
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            dbHelper.AddParameter("eType", eTypeID);
            string sql = "delete from  LoginIP WHERE ETypeID = @eType";

            int status = dbHelper.ExecuteNonQuerySQL(sql);
            return status >= 0;
        }
    }

}
