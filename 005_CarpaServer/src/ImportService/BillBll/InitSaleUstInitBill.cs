/*
 * Builds sale bills from imported spreadsheet rows, then checks and saves each bill in turn,
 * writing each outcome into a shared result list. The running index currentInex points at the
 * result entry for the current bill's first row. It moves forward by that bill's detail count on
 * every path, so later bills still line up with their own result rows.
 */
using System.Collections.Generic;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;
namespace CarpaServer.ImportService.BillBll
{
    public class InitSaleUstInitBill
    {
       public static void BillSave(HashObjectList ExcelData, ConnectData connectData, ConfigInfo configInfo, List<ResultData> resultData,int billType)
       {
            List<InitSaleBillModel> billsList = DataAssembly.AssemblyBills<InitSaleBillModel, InitSaleBillModelDetail>(ExcelData);
            int currentInex = 0;
            string errMsg;
            foreach(InitSaleBillModel bill in billsList )
            {
                bill.SetParam(connectData, configInfo);
                bill.BillType = billType;
                if (!bill.DataProcess(resultData, currentInex))
                {
                    currentInex += bill.Details1.Count;
                    continue;
                }
                if (!bill.Save(out errMsg))
                {
                    // A failed save puts its message only on the bill's first result row, marked
                    // with returnid -2 like a failed check.
                    resultData[currentInex].returnid = -2;
                    resultData[currentInex].errmsg = errMsg;
                    currentInex += bill.Details1.Count;
                }
                else
                {
                    // After a successful save, the check messages are cleared on every row the
                    // bill covers.
                    for (int i = currentInex; i < currentInex + bill.Details1.Count; i++)
                    {
                        resultData[i].errmsg = string.Empty;
                    }
                    currentInex += bill.Details1.Count;
                }
            }
       }
    }
}
