/*
 * Saves InitFixedBuyBill bills built from imported rows: each bill is given bill type 84, checked,
 * then saved. resultData holds one entry per detail row, and currentRow advances by each bill's
 * detail count so it stays aligned with the bill's first row.
 */
using System.Collections.Generic;
using System.Web;
using CarpaServer.ImportService.BillModel;
using Galbenia.Web.Script;
namespace CarpaServer.ImportService.BillBll
{
    public static class InitFixedBuyBillBll
    {
        public static void BillSave(HashObjectList ExcelData, ConnectData connectData, ConfigInfo configInfo, List<ResultData> resultData)
        {
            List<InitFixedBuyBill> bills = DataAssembly.AssemblyBills<InitFixedBuyBill, InitFixedBuyBillDetail>(ExcelData);
            int currentRow = 0;
            foreach (var b in bills)
            {
                b.SetParam(connectData, configInfo);
                b.BillType = 84;
                if (!b.DataProcess(resultData, currentRow))
                {
                    currentRow += b.Details1.Count;
                    continue;
                }
                string result;
                if (!b.Save(out result))
                {
                    // A save error is recorded only on the bill's first row, with returnid -2.
                    resultData[currentRow].returnid = -2;
                    resultData[currentRow].errmsg = result;
                    currentRow += b.Details1.Count;
                    continue;
                }
                int index = currentRow;
                for (; index < currentRow + b.Details1.Count; index++)
                {
                    resultData[index].errmsg = string.Empty;
                }
                currentRow += b.Details1.Count;
            }
        }
    }

}
