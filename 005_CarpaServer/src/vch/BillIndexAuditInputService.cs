/*
 * Prepares the bill audit input page by defaulting notre to 0 and splitting the bill type list for
 * "BillIndexAuditInput" on ';' into a name part and a type part.
 */
using System;
using CarpaServer.AC;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Stock;
using CarpaServer.Service;
using CarpaServer.Common;

namespace CarpaServer.Vch
{
    [NeedLogin] 
    public class BillIndexAuditInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PageParams.CheckSetValue("notre", 0);
            Context["BillTypeListName"] = CarpaServer.Stat.StatUtils.GetBillTypeList(CarpaServer.Stat.StatUtils.GetExBillTypeList("BillIndexAuditInput")).Split(';')[0];
            // The string returned for the list must contain at least one ';', or indexing [1]
            // throws IndexOutOfRangeException.
            Context["BillTypeListType"] = CarpaServer.Stat.StatUtils.GetBillTypeList(CarpaServer.Stat.StatUtils.GetExBillTypeList("BillIndexAuditInput")).Split(';')[1];
        }
    }
}
