/*
 * Puts the stype flag, the foreign-currency flag and the accounting currency list into the page
 * context for the unfinished receipt and payment input screen.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Account
{
  /// <summary>
  /// 未完成收付款输入界面数据自动填充的类。
  /// </summary>
  [NeedLogin()]
  public class NotCompeletJsArApInputService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
      base.Context["IfStype"] = SysData.IfSType;
      base.Context["accurrency"] = GetAC_CURRENCY();
      base.Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
    }

    /// <summary>
    /// 获取会计币种。
    /// </summary>
    private IHashObjectList GetAC_CURRENCY()
    {
      using (DbHelper dh = AppUtils.CreateDbHelper())
      {
        IHashObjectList list = dh.Select("SELECT cid,fullname as cfullname,rate FROM AC_CURRENCY");
        // A pseudo-entry with cid 0 and no rate is put at index 0, so the list always has at least
        // one item for an "all currencies" choice.
        list.Insert(0, new HashObject { { "cid", 0 }, { "cfullname", "所有币种" } });
        return list;
      }
      
    }
  }
}
