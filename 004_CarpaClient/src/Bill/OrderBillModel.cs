/*
 * Supplies the order bill: an empty model subclass and a goods bill whose Validator property
 * assembles the checks run on the bill. The list is rebuilt on every read from the current save
 * state and the current detail rows, so each read returns new validator objects bound to this
 * bill.
 */
using System;
using System.Collections.Generic;
using Carpa.Net;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient;
using Galbenia.Windows.Common;
using CarpaServer.Bill.Proxy;
using System.Runtime.CompilerServices;

namespace CarpaClient.Bill
{
    public class OrderBillModel: BillModel
    {
        public OrderBillModel()
            : base()
        {

        }
    }

    public class OrderBill : GoodsBill
    {
        public OrderBill(IBillBasePage<GoodsBasePageAction> billBase, OrderBillModel t)
            : base(billBase,t)
        {
        }


        /// <summary>
        /// Order matters: bill-level checks come first, then two per detail row, then the checks
        /// used only when adding or modifying. For example, three detail rows in Add state give 3 +
        /// 6 + 3 = 12 validators; in any other state the count is 3 plus 2 per row.
        /// </summary>
        internal override List<GoodsValidation> Validator
        {
            get
            {
                // The state is read once, so both Add/Modify branches below see the same value.
                BillSaveState state = Action.GoodsBillState.BillSaveState;
                List<GoodsValidation> ret = new List<GoodsValidation>();
                GoodsValidation singleWarehouseValidation = new SingleWarehouseValidation(this);
                GoodsValidation orderBillValidation = new OrderBillValidation(this);
                GoodsValidation vchPatChLimit = new VchPatChLimit(this);
                ret.Add(singleWarehouseValidation);
                ret.Add(orderBillValidation);
                ret.Add(vchPatChLimit);
                foreach (IBillDetailModel billDetailModel in BillModel.BillDetials)
                {
                    GoodsValidation orderBillPageValidate = new OrderBillPageValidate(this, billDetailModel);
                    GoodsValidation dateValidate = new UseFullEndDateValidate(this, billDetailModel);
                    ret.Add(orderBillPageValidate);
                    ret.Add(dateValidate);
                }
                if ((state == BillSaveState.Add) || (state == BillSaveState.Modify))
                {

                    GoodsValidation billNoValidate = new BillNoValidate(this);

                    GoodsValidation bomHeaderMustValidate = new VSFHeaderMustValidate(this);

                    ret.Add(billNoValidate);
                    ret.Add(bomHeaderMustValidate);
                }
                if ((state == BillSaveState.Add) || (state == BillSaveState.Modify))
                {
                    GoodsValidation sltypeValidation = new SltypeValidation(this);
                    ret.Add(sltypeValidation);
                }
                return ret;
            }
        }
    }
}
