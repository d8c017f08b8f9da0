/*
 * Builds a SaleBillModel from a hash object for posting. The header fields are mapped first, then
 * the stock-out warehouse is taken from ktypeid, and then the details list is mapped into
 * model.Details.
 */
using System.Collections;
using System.Collections.Generic;
using CarpaServer.Common;
using CarpaServer.Vch;
using CarpaServer.Vch.NewVch.Models;
using Galbenia.Web.Script;
using System.Data.SqlClient;
using CarpaServer.Vch.NewVch.Utils;


namespace CarpaServer.Vch.NewVch.Bills.Sale
{
    public class PA_SaleBill : PostingAccountsBase
    {
        public PA_SaleBill(Galbenia.Web.Script.IHashObject data)
        {
            hashObject = data;
        }
        protected override void BuildModel()
        {
            SaleBillModel model;
            ReflectionHelper.FieldInfoFromIHashObject(hashObject, out model);
            billModel = model;
            billModel.StockOutID = model.ktypeid;
            // The as cast yields null when details is not an IList, and that null is what the
            // helper receives.
            ReflectionHelper.FieldInfoFromIHashObject((hashObject["details"] as System.Collections.IList), out model.Details);

        }
    }
}
