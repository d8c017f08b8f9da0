/*
 * Prepares the subject detail query page, putting the accounting year, a list of periods and
 * default date bounds into the context. It also exposes web methods that check a stype's
 * ISSELFVERIFY setting and whether a date falls inside the accounting periods.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Common;

namespace CarpaServer.Account
{
  [NeedLogin()]
  public class SubjectItemizedQueryService : PageService
  {
    /// <summary>
    /// 初始化
    /// </summary>
    public override void Initialize()
    {
      base.Initialize();
      DataFieldInit();
      HashObject pagedata = new HashObject();
      // Both date bounds default to the current date only when that date lies within the overall
      // period range; otherwise pagedata stays empty.
      if (IsBeyondDate(AppUtils.GetCruDate()))
      {
        pagedata["billdatestart"] = AppUtils.GetCruDate();
        pagedata["billdateend"] = AppUtils.GetCruDate();
      }
      base.Context["pagedata"] = pagedata;
    }

    /// <summary>
    ///  初始化会计期间
    /// </summary>
    public void DataFieldInit()
    {
      using (DbHelper dh = AppUtils.CreateDbHelper())
      {
        base.Context["period"] = GetAllPeriod(dh);
      }
    }

    /// <summary>
    /// 获取当前会计期间
    /// </summary>
    /// <param name="db"></param>
    /// <returns>DataTable</returns>
    public DataTable GetAllPeriod(DbHelper db)
    {
      // Besides returning periods, this stores the sysdata fyear value in Context["year"] as a
      // side effect.
      base.Context["year"] = db.ExecuteScalerSQL("SELECT SUBVALUE FROM SYSDATA WHERE SUBNAME='fyear'").ToString();
      // Returns the periods whose number is at or after the value stored at sysdata SubNo 702, in
      // ascending order.
      return db.ExecuteSQL("SELECT FPERIOD FROM AC_PERIOD WHERE FPERIOD>=(SELECT SUBVALUE FROM SYSDATA WHERE SubNo=702) ORDER BY FPeriod");
    }

    /// <summary>
    /// 判断是否设置自己核算
    /// </summary>
    /// <param name="stypeid"></param>
    [WebMethod()]
    [NeedSyncProxy()]
    public bool IsSelfVerify(string stypeid)
    {
      using (DbHelper dh = AppUtils.CreateDbHelper())
      {
        dh.AddParameter("stypeid", stypeid);
        object obj = dh.ExecuteScalerSQL("SELECT ISSELFVERIFY FROM STYPE WHERE TYPEID=@stypeid");
        // Returns true only when ISSELFVERIFY reads "0"; a missing stype or any other value gives
        // false.
        if (obj != null && obj.ToString().Equals("0"))
          return true;
        return false;
      }
    }

    /// <summary>
    /// 判断日期区间是否在会计区间取值范围
    /// </summary>
    /// <param name="date"></param>
    [WebMethod()]
    [NeedSyncProxy()]
    public bool IsBeyondDate(string date)
    {
      using (DbHelper dh = AppUtils.CreateDbHelper())
      {
        dh.AddParameter("date", date);
        // Checks the date against one span from the earliest FBegin to the latest FEnd, inclusive,
        // not against individual periods. With no period rows, MIN and MAX are null, no row is
        // returned, and the method returns false.
        object obj = dh.ExecuteScalerSQL("select top 1 1 from (SELECT  MIN(FBegin) as b , MAX(FEnd) as e FROM ac_period) f where @date>=b and @date<=e");
        if (obj != null)
          return true;
        return false;
      }
    }
  }
}
