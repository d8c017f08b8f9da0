/*
 * Fills a list of Detail objects with fixed test values. The constructor stores a bill type and
 * the list, and the write-only setters replace either one. TestData always runs BodyBuy, whatever
 * billType holds, and overwrites each detail in place.
 */
using System.Collections.Generic;

namespace CarpaServer.Vch
{
    public class Bill90Test
    {
        IList<Detail> details;
        int billType;

        public IList<Detail> Details
        {
            set
            {
                this.details = value;
            }
        }

        public int BillType
        {
            set
            {
                this.billType = value;
            }
        }

        public Bill90Test(int billType, IList<Detail> details)
        {
            this.billType = billType;
            this.details = details;
        }

        public void TestData()
        {
            BodyBuy();
        }

        //采购入库单
        private void BodyBuy()
        {
            // Every detail receives the same constants, so the details cannot be told apart
            // afterwards. An empty list changes nothing, and a null list throws when the foreach
            // starts.
            foreach (Detail detail in details)
            {
                detail.TaxMoney = (decimal)100.9;
                detail.NSalePrice = (decimal)99.6;
                detail.NSaleTotal = (decimal)105.2;
                detail.NDiscountPrice = (decimal)150.25;
                detail.NTotal = (decimal)160.25;
                detail.NTaxPrice = (decimal)152.1;
                detail.NTaxTotal = (decimal)512.3;
                detail.NTaxMoney = (decimal)652.21;
                detail.CargoId = 0;
                detail.UnitId = 12;
                detail.NUnitId = 54;
                detail.NQty = (decimal)100.25;
                detail.UnitRate = (decimal)0.25;
                detail.NUnitMsg = "Hello World!";
                detail.MUnitId = 5;
                detail.MQty = (decimal)51.12;
                detail.MUnitRate = (decimal)0.52;
                detail.MUnitMsg = "abcdef";
                detail.MSalePrice = (decimal)125.2;
                detail.MDiscountPrice = (decimal)52.2;
                detail.MTaxPrice = (decimal)512.5;
                detail.CurMSalePrice = (decimal)151.25;
                detail.CurMDiscountPrice = (decimal)1525.1;
                detail.CurMTaxPrice = (decimal)51.55;
                // The casts turn 362.0 into the long 362 and 120 into a short.
                detail.ItemId = (long)362.0;
                detail.IsCombined = (short)120;
            }            
        }
    }
}
