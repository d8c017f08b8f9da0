/*
 * Saves bills built from spreadsheet rows. The rows are assembled into models, and each model is
 * configured, given the bill type, validated and saved in turn. resultData is indexed by
 * spreadsheet row, and each bill owns Details1.Count consecutive entries starting at excelIndex.
 */
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService.BillBll
{
    public class InitOchAdvantageBill
    {
        public static void BillSave(HashObjectList ExcelData, ConnectData connectData, BillModel.ConfigInfo configInfo, List<ResultData> resultData, int billType)
        {
            // 先转换成对象再生成, 更加简便直观
            List<BillModel.InitOchAdvantageBillModel> buyintoList = DataAssembly.AssemblyBills<BillModel.InitOchAdvantageBillModel, BillModel.InitOchAdvantageBillModelDetail>(ExcelData);

            int excelIndex = 0;

            foreach (var buyModel in buyintoList)
            {
                buyModel.SetParam(connectData, configInfo);

                buyModel.BillType = billType;

                // A bill that fails DataProcess is not saved. Its result rows are not touched
                // here, and the index still moves past them.
                if (!buyModel.DataProcess(resultData, excelIndex))
                {
                    excelIndex += buyModel.Details1.Count;
                    continue;
                }

                string SaveReturn = null;
                if (!buyModel.Save(out SaveReturn))
                {
                    // A save failure is written only to the bill's first result row, with returnid
                    // -2 and the message from Save.
                    resultData[excelIndex].returnid = -2;
                    resultData[excelIndex].errmsg = SaveReturn;
                    excelIndex += buyModel.Details1.Count;
                    continue;
                }

                // On success, each of the bill's rows gets an empty errmsg.
                for (int k = excelIndex; k < excelIndex + buyModel.Details1.Count; k++)
                {
                    resultData[k].errmsg = string.Empty;
                }
                excelIndex += buyModel.Details1.Count;
            }
        }
    }
}
