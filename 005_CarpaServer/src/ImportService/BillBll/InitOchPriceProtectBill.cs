/*
 * Saves spreadsheet rows as Init_PriceGuaranteeBillModel bills. Each assembled model is
 * configured, typed, validated and saved one at a time.
 */
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService.BillBll
{
    public class InitOchPriceProtectBill
    {
        public static void BillSave(HashObjectList ExcelData, ConnectData connectData, BillModel.ConfigInfo configInfo, List<ResultData> resultData, int billType)
        {
            List<BillModel.Init_PriceGuaranteeBillModel> buyintoList = DataAssembly.AssemblyBills<BillModel.Init_PriceGuaranteeBillModel, BillModel.InitOchPriceProtectBillModelDetail>(ExcelData);

            // Points at the first result row of the current bill and advances by that bill's
            // detail count whatever the outcome.
            int excelIndex = 0;
            foreach (var buyModel in buyintoList)
            {
                buyModel.SetParam(connectData, configInfo);

                buyModel.BillType = billType;

                // After a validation failure the bill is skipped, and its rows keep whatever
                // DataProcess left in them.
                if (!buyModel.DataProcess(resultData, excelIndex))
                {
                    excelIndex += buyModel.Details1.Count;
                    continue;
                }

                string SaveReturn = null;
                if (!buyModel.Save(out SaveReturn))
                {
                    // A failed save is reported once, on the bill's first row, as returnid -2 with
                    // Save's text.
                    resultData[excelIndex].returnid = -2;
                    resultData[excelIndex].errmsg = SaveReturn;
                    excelIndex += buyModel.Details1.Count;
                    continue;
                }

                // A saved bill has the errmsg of each of its rows set to empty.
                for (int k = excelIndex; k < excelIndex + buyModel.Details1.Count; k++)
                {
                    resultData[k].errmsg = string.Empty;
                }
                excelIndex += buyModel.Details1.Count;
            }
        }
    }
}
