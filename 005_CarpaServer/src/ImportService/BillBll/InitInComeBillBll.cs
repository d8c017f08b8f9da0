/*
 * Imports initial income bills from spreadsheet rows. The rows are assembled into bill objects,
 * and each bill is configured, preprocessed and saved, with the outcome written into resultData.
 * billRowID tracks the result row of each bill's first detail, so results stay aligned with the
 * source rows. A failed bill is skipped and processing continues with the next one.
 */
using System;
using System.Collections.Generic;
using CarpaServer.ImportService.BillModel;
using CarpaServer.ImportService.BillProcessActions;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.ImportService.BillBll
{
    /// <summary>
    /// 初始化收入单
    /// </summary>
    public static class InitInComeBillBll
    {
        /// <summary>
        /// 说明：所有基础资料必须为系统中存在的基础资料名称,这里在单据处理完后才处理成功和验证后
        /// 总完成条件判断,验证失败则不保存单据,否则保存单据
        /// </summary>
        /// <param name="ExcelData"></param>
        /// <param name="connectData"></param>
        /// <param name="configInfo"></param>
        /// <param name="resultData"></param>
        public static void BillSave(HashObjectList ExcelData, ConnectData connectData, ConfigInfo configInfo, List<ResultData> resultData)
        {

            #region 模型绑定
            List<InitInComeBill> billlist = DataAssembly.AssemblyBills<InitInComeBill, InitInComeBillDetail>(ExcelData);

            int billRowID = 0;
            
            //循环单据信息并进行数据验证
            foreach (InitInComeBill bill in billlist)
            {
                bill.SetParam(connectData, configInfo);
                // The bill type is overwritten after SetParam, so every imported bill gets the
                // same type.
                bill.BillType = 93;

                //预处理
                if (!bill.DataProcess(resultData, billRowID))
                {
                    // The index advances by the bill's detail count, so the next bill's results
                    // start at that bill's first row; bills with 3 and 2 details start at rows 0
                    // and 3.
                    billRowID += bill.Details1.Count;
                    continue;
                }

                //保存单据
                String result;
                if (!bill.Save(out result))
                {
                    // A save failure is reported on the bill's first row with returnid -2; its
                    // other rows keep the entries DataProcess wrote.
                    resultData[billRowID].returnid = -2;
                    resultData[billRowID].errmsg = result;
                    billRowID += bill.Details1.Count;
                    continue;
                }

                // Clears the messages of every detail row of a saved bill; DataProcess must
                // already have added entries for those indexes.
                for (int i = billRowID; i < billRowID + bill.Details1.Count; i++)
                {
                    resultData[i].errmsg = string.Empty;
                }
                billRowID += bill.Details1.Count;
            }
            #endregion
        }
        
    }

}
