/*
 * Provides accounting helpers that read voucher groups, accounting periods and sysdata settings,
 * and build the header row for a new voucher. ProcessVoucherData turns three source DataTables
 * into that row, copying source columns, building entry and assist-item lists, and adding totals
 * and current-period fields through GetCurrPeriod. CurrencyRateUse converts an amount by a rate.
 * Its Type value picks DivCurrencyRate or MultiCurrencyRate to do the arithmetic.
 */
using Galbenia.Web.Script;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace CarpaServer.AC
{
  /// <summary>
  /// 会计工具类，用于获取系统中的其他配置信息。
  /// </summary>
  public static class AcUtils
  {
    /// <summary>
    /// 获取注册码
    /// </summary>
    public static string getReIp()
    {
      return SysData.wsd;
    }

    //获取凭证类别信息
    public static IHashObjectList VoucherGroupData()
    {
      using (DbHelper dh = AppUtils.CreateDbHelper())
      {
        string sql = "SELECT vgid,fullname,isdefault FROM AC_VOUCHER_GROUP";
        return dh.Select(sql);
      }
    }

    /// <summary>
    /// 默认凭证类别
    /// </summary>
    public static string DefaultVoucherGroup()
    {
      // The result depends on how many groups exist. With none it returns "". With exactly one it
      // returns that group regardless of its isdefault flag. With several it returns the match
      // described below, or "" when no row is flagged.
      IHashObjectList list = VoucherGroupData();
      if (list == null || list.Count <= 0)
        return "";
      else if (list.Count == 1)
        return list[0]["vgid"].ToString();
      else
      {
        // The scan runs from the last row backwards, so if rows 1 and 3 both have isdefault = 1,
        // row 3's vgid is returned.
        for (int i = list.Count; i > 0; i--)
        {
          if (Convert.ToInt16(list[i - 1]["isdefault"]).Equals((Int16)1))
          {
            return list[i - 1]["vgid"].ToString();
          }
        }
        return "";
      }
    }

    /// <summary>
    /// 当前日期的会计期间，如果当前日期不满足会计期间，则为最近期间日期
    /// </summary>
    /// <returns>格式：YYYY年MM会计期：YYYY-MM-DD</returns>
    public static string CurrentPeriodDate()
    {
      using (DbHelper dh = AppUtils.CreateDbHelper())
      {
        // Returns the end date of the first period row, for example a period ending on the 31st
        // gives "yyyy-MM-31". It throws with a setup hint when no period row comes back.
        IHashObjectList currperiod = VoucherBillUtils.GetCurrMonthPro(dh);
        if (currperiod.Count <= 0)
          throw new Exception("取不到当前日期的会计期间!请在运维平台->帐套管理->帐套设置->核算参数页面中，点击“会计期间设置”按钮设置会计期间。");
        return Convert.ToDateTime(currperiod[0]["fend"]).ToString("yyyy-MM-dd");
      }
    }

    /// <summary>
    /// 获取当前日期所在的会计期间
    /// </summary>
    public static IHashObject GetCurrPeriod()
    {
      using (DbHelper dh = AppUtils.CreateDbHelper())
      {
        // A null result is treated as an empty list, so both cases reach the same setup-hint
        // exception instead of a null dereference.
        IHashObjectList currperiod = VoucherBillUtils.GetCurrMonthPro(dh) ?? new HashObjectList();
        if (currperiod.Count <= 0)
          throw new Exception("取不到当前日期的会计期间!请在运维平台->帐套管理->帐套设置->核算参数页面中，点击“会计期间设置”按钮设置会计期间。");
        return currperiod[0];
      }
    }

    /// <summary>
    /// 判断单据日期是否在当前期间。
    /// </summary>
    /// <param name="billdate"></param>
    public static void CheckBillDate(string billdate)
    {
      using (DbHelper db = AppUtils.CreateDbHelper())
      {
        StringBuilder sql = new StringBuilder();

        // The first query finds the period whose FBegin..FEnd range contains billdate, with both
        // ends inclusive.
        sql.Append("SELECT FYear,FPeriod FROM dbo.Ac_Period WHERE @billdate >= FBegin AND @billdate <= FEnd ");
        db.AddParameter("billdate", billdate);
        DataRow row = db.ExecuteFirstRowSQL(sql.ToString());
        if (row == null)
        {
          AppUtils.CheckError(true, "凭证日期不在当前期间内，请重新填写！");
        }

        // The builder is cleared and reused for the second query, which finds the period row whose
        // FPeriod equals the FPeriod value stored in sysdata.
        sql.Remove(0, sql.Length);
        sql.Append("SELECT FBegin,FPeriod FROM Ac_Period a INNER JOIN dbo.sysdata b ON a.FPeriod = b.SubValue ");
        sql.Append("WHERE SubName = 'FPeriod' ");
        DataRow row2 = db.ExecuteFirstRowSQL(sql.ToString());
        AppUtils.CheckError(row2 == null, "系统不存在当前期间，操作无法进行！");

        // The two periods are compared by number. A bill dated in period 3 while sysdata holds
        // period 4 gets the same error as a date outside every period.
        if (Convert.ToInt32(row["FPeriod"]) != Convert.ToInt32(row2["FPeriod"]))
        {
          AppUtils.CheckError(true, "凭证日期不在当前期间内，请重新填写！");
        }
      }
    }

    /// <summary>
    /// 处理验证是否有会计账户的数据,添加借贷金额和分录列表信息
    /// </summary>
    /// <param name="dt">检测数据源分录同时去判断会计账时使用</param>
    /// <param name="row">收款凭证已设置好数据信息的沟通行</param>
    public static void ProcessVoucherData(DbHelper dh, DataTable[] dts, string stypeid, string ids, int billNumberid, int sourcebilltype, int type, ref IHashObject row)
    {
      decimal totallent = 0;
      decimal totalloan = 0;
      string stypefullName=string.Empty;
      //第一张表为数据源行行信息
      //第二张表位单据分录输入信息
      //根据第二张表信息设置相关的行表头信息
      string seldrstr = billNumberid != -1 ? string.Format("billnumberid = '{0}'", billNumberid) : "0=0";
      // When billNumberid is -1 the filter "0=0" matches every row, so no billnumberid filtering
      // happens. The first matching source row supplies every column except billnumberid to the
      // header row.
      DataRow[] rows = dts[0].Select(seldrstr);
      for (int k = 0; k < dts[0].Columns.Count; k++)
      {
        if (dts[0].Columns[k].Caption == "billnumberid")
          continue;
        row[dts[0].Columns[k].Caption] = rows[0][k];
      }
      dh.AddParameter("typeid", stypeid);
      // The voucher's stype full name is looked up once here, using the typeid parameter bound
      // just above.
      stypefullName = dh.ExecuteFirstRowSQL("select fullname from stype where typeid =@typeid")["fullname"].ToString();

      IHashObjectList voucherentries = new HashObjectList();//借贷方法录列表
      //循环查询分录信息
      DataRow[] loannlendsrows = dts[1].Select(seldrstr);
      foreach (var loannlend in loannlendsrows)
      {
        IHashObject voucherentry = new HashObject();
        for (int j = 0; j < dts[1].Columns.Count; j++)
        {
          if (dts[1].Columns[j].Caption == "billnumberid")
            continue;
          voucherentry[dts[1].Columns[j].Caption] = loannlend[j].ToString();
        }
        //关联了这里就不要处理了
        voucherentry["lendprice"] = string.IsNullOrEmpty(voucherentry["lendprice"].ToString()) ? null : voucherentry["lendprice"];
        voucherentry["loanprice"] = string.IsNullOrEmpty(voucherentry["loanprice"].ToString()) ? null : voucherentry["loanprice"];
        voucherentry["facnt"] = !string.IsNullOrEmpty(voucherentry["facnt"].ToString()) ? voucherentry["facnt"] : 0;
        totallent += Convert.ToDecimal(voucherentry["lendprice"] ?? 0);
        totalloan += Convert.ToDecimal(voucherentry["loanprice"] ?? 0);
        // Assist-item rows in the third table are linked to this entry by vBid equal to the
        // entry's id column.
        DataRow[] assisrows = dts[2].Select(string.Format("vBid ={0}", loannlend["id"].ToString()));
        //辅助核算项目集合
        IHashObjectList itemlists = new HashObjectList();
        foreach (var supt in assisrows)
        {
          IHashObject itemlist = new HashObject();
          for (int t = 0; t < dts[2].Columns.Count; t++)
          {
            itemlist[dts[2].Columns[t].Caption] = supt[t];
          }
          itemlists.Add(itemlist);
        }
        voucherentry["assistitem"] = itemlists;
        //查询辅助核算项目类别和辅助核算项目信息
        StringBuilder sqlassistitem = new StringBuilder();
        sqlassistitem.Append("SELECT DISTINCT a.AscIds,a.UserCode,a.FullName ");
        sqlassistitem.Append("FROM dbo.Ac_Assist_CheckItems a ");
        sqlassistitem.Append("INNER JOIN dbo.Ac_Account_Assist_CheckItems b ON a.AscIds = b.Ascids ");
        // The query lists the distinct assist check items configured for this stype and this
        // entry's account typeid. The result is attached to the entry as asslist.
        sqlassistitem.Append("WHERE b.STypeId = @stypeid AND b.ATypeId = @atypeid ");
        dh.AddParameter("stypeid", stypeid.ToString());
        dh.AddParameter("atypeid", voucherentry["typeid"].ToString());
        voucherentry["asslist"] = dh.Select(sqlassistitem.ToString());
        voucherentries.Add(voucherentry);

      }
      // GetCurrPeriod opens its own DbHelper and throws when no current period exists, so voucher
      // building stops there.
      IHashObject curr = GetCurrPeriod();

      //会计期间
      int fyear = Convert.ToInt16((curr as HashObject)["fyear"]);
      //会计期间
      int fperiod = Convert.ToInt16((curr as HashObject)["fperiod"]);

      row["currperiod"] = string.Format("{0}年 第 {1} 期", curr["fyear"].ToString(), curr["fperiod"].ToString());
      row["hasperiod"] = curr["fperiod"];
      row["maker"] = UserInfo.UserName;                       //制单人取当前用户姓名
      row["checkeid"] = UserInfo.UserID;
      //辅助核算设置行信息
      row["stypeid"] = stypeid;
      row["sfullname"] = stypefullName;
      row["ifcheck"] = "f";
      row["audited"] = "0";
      row["fchecked"] = "0";
      row["lendtotal"] = totallent;
      row["loantotal"] = totalloan;
      // The total is the absolute debit–credit difference. For example, lend 100 and loan 80 give
      // 20, and lend 80 and loan 100 also give 20.
      row["total"] = Math.Abs(totallent - totalloan);
      row["voucherlist"] = curr;
      //固定资产卡片增加凭证
      row["ids"] = ids;
      row["aceditsysvoucher"] = dh.ExecuteIntSQL("SELECT SubValue FROM sysdata WHERE SubName='aceditsysvoucher'");
      row["aceditothervoucher"] = dh.ExecuteIntSQL("SELECT SubValue FROM sysdata WHERE SubName='aceditothervoucher'");
      row["isshowsavetoadd"] = false;
      //生成新的关联关系
      row["billnumberid"] = -1;
      row["vouchertype"] = type;
      // The source bill name is looked up only when a source bill type is given. When
      // sourcebilltype is -1, sourcebill is left unset.
      if (sourcebilltype != -1)
        row["sourcebill"] = dh.ExecuteSingleRowSQL(string.Format("SELECT BillName FROM dbo.BillName WHERE Billtype = {0}", sourcebilltype))["billname"];
      
      row["billtype"] = 210;
      row["details"] = voucherentries;
    }
  }

  /// <summary>
  /// 多币种计算工具类
  /// </summary>
  internal class CurrencyRateUse
  {
    internal CurrencyRateUse() { }

    /// <summary>
    /// The money amount, the rate and the conversion type (1 for division, anything else for
    /// multiplication) are set up front; GetMoney reads them later.
    /// </summary>
    internal CurrencyRateUse(Decimal? money, Decimal? rate, int type)
    {
      TotalMoney = money;
      Rate = rate;
      Type = type;
    }

    private Decimal? _money;
    /// <summary>
    /// 金钱
    /// </summary>
    internal Decimal? TotalMoney
    {
      get { return _money; }
      set { _money = value; }
    }

    private Decimal? _rate;
    /// <summary>
    /// 汇率
    /// </summary>
    internal Decimal? Rate
    {
      get { return _rate; }
      set { _rate = value; }
    }

    private int _type;
    /// <summary>
    /// 换算方式
    /// </summary>
    internal int Type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// 根据当前换算方式进行汇率换算
    /// </summary>
    internal Decimal? GetMoney()
    {
      // A missing amount or rate yields null instead of a converted amount.
      if (!TotalMoney.HasValue || !Rate.HasValue)
        return null;
      AcCurrencyRate inter;
      // For money 100 and rate 2, Type 1 gives 50 and any other Type gives 200. With Type 1 a rate
      // of 0 throws DivideByZeroException.
      switch (Type)
      {
        case 1:
          inter = new DivCurrencyRate();
          break;
        default:
          inter = new MultiCurrencyRate();
          break;
      }

      return inter.GetMoney(TotalMoney, Rate);
    }
  }

  /// <summary>
  /// Multiplies the amount by the rate. A null in either argument gives null through nullable
  /// arithmetic.
  /// </summary>
  public class MultiCurrencyRate: AcCurrencyRate
  {
    public Decimal? GetMoney(Decimal? money, Decimal? rate)
    {
      return money * rate;
    }
  }

  /// <summary>
  /// Divides the amount by the rate. A null in either argument gives null, and a zero rate throws.
  /// </summary>
  public class DivCurrencyRate : AcCurrencyRate
  {
    public Decimal? GetMoney(Decimal? money, Decimal? rate)
    {
      return money / rate;
    }
  }
}
