/*
 * Imports initial repair-get-back bills from Excel rows: the rows are grouped into bills, and each
 * bill is validated and then saved in turn. Results are kept one per Excel detail row. A running
 * offset maps each bill onto its slice of that list.
 */
using System.Collections.Generic;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;

namespace CarpaServer.ImportService.BillBll
{
    public class IniRepairGetBackBill
    {
        public static void BillSave(HashObjectList ExcelData, ConnectData connectData, ConfigInfo configInfo, List<ResultData> resultData)
        {
            List<RepairGetBackIniBill> listBill = DataAssembly.AssemblyBills<RepairGetBackIniBill, RepairGetBackIniBillDetail>(ExcelData);
            // Import stops at once, saving nothing, if any incoming result has a returnid other
            // than 1.
            foreach (ResultData resultData1 in resultData)
            {
                if (resultData1.returnid != 1)
                    return;
            }
            // From here the list is rebuilt from index 0, so an index in resultData equals a
            // detail row offset.
            resultData.Clear();
            // Example: bills with 2 and 3 details cover rows 0–1 and 2–4.
            int detailRowId = 0;
            foreach (RepairGetBackIniBill bill in listBill)
            {
                bill.SetParam(connectData, configInfo);
                if (!bill.DataProcess(resultData, detailRowId))
                {
                    detailRowId += bill.Details1.Count;
                    continue;
                }
                string errmsg;
                if (!bill.Save(out errmsg))
                {
                    // A save failure is reported only on the bill's first row.
                    resultData[detailRowId].returnid = -2;
                    resultData[detailRowId].errmsg = errmsg;
                    detailRowId += bill.Details1.Count;
                    continue;
                }
                // After a successful save, every row of that bill gets an empty message.
                for (int i = detailRowId; i < detailRowId + bill.Details1.Count; i++)
                {
                    resultData[i].errmsg = string.Empty;
                }
                detailRowId += bill.Details1.Count;
            }
        }
    }
}
