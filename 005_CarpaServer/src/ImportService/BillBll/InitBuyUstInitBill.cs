/*
 * Imports opening purchase bills from spreadsheet rows. The rows are first grouped into bill
 * models with detail lists. Each bill is then given the connection and config data and its bill
 * type, validated with DataProcess, and saved. A running index, billIndexRowID, points at the
 * first result row of the current bill and advances by that bill's detail count, whether the bill
 * failed validation, failed to save or succeeded.
 */
namespace CarpaServer.ImportService.BillBll
{
    using CarpaServer.ImportService.BillModel;
    using System;
    using System.Collections.Generic;
    using Galbenia.Web.Script;

    public class InitBuyUstInitBill
    {
        public static void BillSave(HashObjectList ExcelData, ConnectData connectData, ConfigInfo configInfo, List<ResultData> resultData, int billType)
        {
            List<InitBuyBillModel> list = DataAssembly.AssemblyBills<InitBuyBillModel, InitBuyBillModelDetail>(ExcelData);
            int billIndexRowID = 0;
            int num2 = 0;
            string str = null;
            using (List<InitBuyBillModel>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    InitBuyBillModel current = enumerator.Current;
                    current.SetParam(connectData, configInfo);
                    current.BillType = billType;
                    // A bill that fails validation is not saved, but the index still advances so
                    // the next bill's result rows line up.
                    if (!current.DataProcess(resultData, billIndexRowID))
                    {
                        billIndexRowID += current.Details1.Count;
                        continue;
                    }
                    if (!current.Save(out str))
                    {
                        // A save failure is recorded only on the bill's first result row, with
                        // returnid -2 and the save message.
                        resultData[billIndexRowID].returnid = -2;
                        resultData[billIndexRowID].errmsg = str;
                        billIndexRowID += current.Details1.Count;
                        continue;
                    }
                    // On success, every result row of this bill has its message cleared. For
                    // example, with the index at 4 and 3 details, rows 4, 5 and 6 are cleared.
                    for (num2 = billIndexRowID; num2 < (billIndexRowID + current.Details1.Count); num2++)
                    {
                        resultData[num2].errmsg = string.Empty;
                    }
                    billIndexRowID += current.Details1.Count;
                }
            }
        }
    }
}
