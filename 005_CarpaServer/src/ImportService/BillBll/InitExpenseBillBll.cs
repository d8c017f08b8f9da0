/*
 * Imports initial expense bills from Excel rows. The rows are grouped into bills, and each bill is
 * set up with the connection and config, validated, saved, and has its outcome written back into
 * resultData. Each bill owns as many consecutive resultData rows as it has detail lines, and
 * rowIndex always points at the first row of the current bill.
 */
using System.Collections.Generic;
namespace CarpaServer.ImportService.BillBll
{
    using Galbenia.Web.Script;
    using CarpaServer.ImportService.BillModel;

    public static class InitExpenseBillBll
    {
        public static void BillSave(HashObjectList ExcelData,
            ConnectData connectData,
            CarpaServer.ImportService.BillModel.ConfigInfo configInfo,
            List<ResultData> resultData)
        {

            List<InitExpenseBill> bills = DataAssembly.AssemblyBills<InitExpenseBill, InitExpenseBillDetail>(ExcelData);
            int rowIndex = 0;
            string result;
            foreach (InitExpenseBill bill in bills)
            {
                bill.SetParam(connectData,configInfo);
                // Every bill gets BillType 36 after SetParam and before validation.
                bill.BillType = 36;

                if (!bill.DataProcess(resultData, rowIndex))
                {
                    rowIndex += bill.Details1.Count;
                    continue;
                }
                if (!bill.Save(out result))    //没成功
                {
                    // A save failure is recorded only on the bill's first row, with returnid -2.
                    // Bills of 3 and 2 details occupy rows 0–2 and 3–4, so a failure of the second
                    // bill is marked at row 3.
                    resultData[rowIndex].returnid = -2;
                    resultData[rowIndex].errmsg = result;
                    rowIndex += bill.Details1.Count;
                    continue;
                }
                for (int t = rowIndex; t < rowIndex+bill.Details1.Count ; t++)
                {
                    // On success the error text of every row of the bill is cleared; this indexing
                    // needs resultData to already hold an entry at each of these positions.
                    resultData[t].errmsg = string.Empty;
                }
                rowIndex += bill.Details1.Count;
            }
        }
    }
}
