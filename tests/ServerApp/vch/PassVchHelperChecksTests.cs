using System.Collections;
using CarpaServer.Common;
using CarpaServer.Vch;
using Galbenia.Web.Script;
using Xunit;

namespace Tests.ServerApp.Vch
{
    /// <summary>
    /// The posting (PassVch) turns the bill a page sends into a Bill (PassVch_Helper.Convert2Class)
    /// and runs PassVch_Helper's checks on it, which branch on the bill's type (BillTypesHelper).
    /// The checks here refuse a bill before the database is asked: the helper's database is a
    /// server that is not there, so a check that reached it would fail otherwise.
    /// </summary>
    public class PassVchHelperChecksTests
    {
        const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=none;User ID=none;Password=none;Connect Timeout=1";

        static Bill Convert(BillType billType, string ktypeid, params IHashObject[] rows)
        {
            IHashObject hashBill = new HashObject();
            hashBill["billtype"] = (int)billType;
            hashBill["flag"] = 1;
            hashBill["ktypeid"] = ktypeid;
            hashBill["details"] = new ArrayList(rows);
            return PassVch_Helper.Convert2Class(hashBill);
        }

        static PassVch_Helper Helper(Bill bill)
        {
            return new PassVch_Helper(new DbHelper(NoServer), bill);
        }

        [Fact]
        public void ABillWithoutAWarehouseIsRefusedUnlessItIsACommissionBillThatKeepsNoStock()
        {
            PassVch_CheckException e = Assert.Throws<PassVch_CheckException>(() => Helper(Convert(BillType.SALE_VCHTYPE, "10000")).CheckKType());
            Assert.Equal("仓库不能为空，请确认后重试！", e.Message);
            Assert.Throws<PassVch_CheckException>(() => Helper(Convert(BillType.COMMISSION_SALE_SEND_VCHTYPE, "10000")).CheckKType());

            Bill changePrice = Convert(BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE, "10000");
            Helper(changePrice).CheckKType();
            Assert.Equal("10000", changePrice.Ext.ktypeid);
        }

        [Fact]
        public void ARowOfAThreePriceBillMayNotMixZeroAndSetPrices()
        {
            HashObject row = new HashObject();
            row["qty"] = 2m;
            row["price"] = 10m;
            row["total"] = 20m;
            row["discountprice"] = 10m;
            row["discounttotal"] = 20m;
            row["taxprice"] = 0m;
            row["taxtotal"] = 0m;

            Bill sale = Convert(BillType.SALE_VCHTYPE, "00001", row);
            PassVch_CheckException e = Assert.Throws<PassVch_CheckException>(() => Helper(sale).CheckPrice(sale.Details[0]));
            Assert.Contains("单价 或 折后单价 或 含税单价 存在零和非零同时存在", e.Message);

            Bill lose = Convert(BillType.LOSE_VCHTYPE, "00001", row);
            Helper(lose).CheckPrice(lose.Details[0]);
        }

        [Fact]
        public void ABillWithoutADepartmentPassesTheDepartmentScopeCheck()
        {
            // The department is optional (CheckDepartment), so an empty one asks no scope of the database.
            Helper(Convert(BillType.SALE_VCHTYPE, "00001")).CheckDType();
        }
    }
}
