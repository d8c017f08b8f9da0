/*
 * Handles bill type 164 through the goods-bill framework: TcBillService supplies a TcBillHelper,
 * which builds new bills and loads saved ones with the system base account currency merged in, and
 * hands saving to PassOchTc.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Galbenia.Web.Ajax;
using CarpaServer.AC;
using Galbenia.Web.Script;
using Galbenia.Web;

namespace CarpaServer.Vch
{
  [NeedLogin]
  public class TcBillService : GoodsBillService
  {
    public override void Initialize()
    {
      base.Initialize();
    }

    protected override IGoodsBillHelper CreateBillHelper(Galbenia.Web.Script.DbHelper dbHelper)
    {
      return new TcBillHelper(dbHelper);
    }
  }

  public class TcBillHelper : GoodsBillHelper
  {
    public TcBillHelper(DbHelper dbHelper): base(dbHelper)
    {
    }

    private IHashObject GetSysBaseAccountCurrency()
    {
        IHashObject result = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
        return result;
    }

    public override IHashObject NewBill()
    {
        IHashObject bill = GetSysBaseAccountCurrency();
        IHashObject index = BillUtils.NewGoodsBill(dbHelper, 164);
        // Account currency values are copied onto the new index, and the index, not the currency
        // object, is returned.
        bill.CopyTo(index);
        // Both dates default to today with the time part cleared.
        index["startdate"] = DateTime.Now.Date;
        index["enddate"] = DateTime.Now.Date;
        return index;
    }

    public override IHashObject LoadBill(int billnumberId)
    {
        IHashObject bill = GetSysBaseAccountCurrency();
        IHashObject index = BillUtils.LoadTcBillIndex(dbHelper, billnumberId);
        // An unknown billnumberId returns null before any merging or detail loading.
        if (index == null) return null;
        bill.CopyTo(index);
        BillUtils.LoadTcBillDetails(dbHelper, index, "TcBill");
        return index;
    }

    public override IHashObjectList SaveBill(IHashObject bill)
    {
      // Each save creates a fresh PassOchTc and returns whatever its Pass gives.
      PassOchTc passBus = new PassOchTc();
      return passBus.Pass(bill);
    }
  }
}
