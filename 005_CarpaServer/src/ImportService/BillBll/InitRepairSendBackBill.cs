/*
 * Imports initial repair send-back bills in the same way as the expense import, but only when
 * every entry already in resultData has returnid 1. In that case the list is cleared and refilled
 * as each bill is validated and saved. A save failure marks the bill's first row, and a success
 * clears the messages on all its rows.
 */
using System.Data.SqlClient;
using Galbenia.Web.Script;
using System.Collections.Generic;
using CarpaServer.ImportService.BillModel;
using CarpaServer.ImportService.BillBll;

namespace CarpaServer.ImportService.BillBll
{
    public class InitRepairSendBackBill
    {
        public static void BillSave(HashObjectList ExcelData,ConnectData connectData,
            CarpaServer.ImportService.BillModel.ConfigInfo configInfo,
            List<ResultData> resultData)
        {
            List<InitRepairSendbackBill> bills = DataAssembly.AssemblyBills<InitRepairSendbackBill, InitRepairSendbackBillDetail>(ExcelData);
            // An empty resultData passes this check. The bills above are assembled even when the
            // method returns here.
            foreach (var del in resultData)
            {
                if (del.returnid != 1)
                    return;
            }
            // The list is cleared before the loop so that the entries written from here on start
            // at index 0, in step with rowIndex.
            resultData.Clear();
            int rowIndex = 0;
            string result;
            foreach (InitRepairSendbackBill bill in bills)
            {
                bill.SetParam(connectData, configInfo);
                if (!bill.DataProcess(resultData , rowIndex))
                {
                    rowIndex += bill.Details1.Count;
                    continue;
                }
                if (!bill.Save(out result))    //没成功
                {
                    // A failed save marks only the bill's first row, with -2 and the message, and
                    // then skips past all of the bill's detail rows.
                    resultData[rowIndex].returnid = -2;
                    resultData[rowIndex].errmsg = result;
                    rowIndex += bill.Details1.Count;
                    continue;
                }
                for (int t = rowIndex; t < rowIndex + bill.Details1.Count; t++)
                {
                    resultData[t].errmsg = string.Empty;
                }
                rowIndex += bill.Details1.Count;
            }
        }
    }
}
