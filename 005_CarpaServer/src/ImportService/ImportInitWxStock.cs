/*
 * Imports opening stock balance rows. Each row is resolved by ProductProcessAction and then
 * StockProcessAction, and only if all rows pass are they written in one transaction through
 * GP_ImportInitWxStock. DoImport returns per-row results when validation fails, a single error
 * entry on row 1 when saving fails, and otherwise the per-row results with their messages cleared.
 */
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService
{
    /// <summary>
    /// 维修仓库期初余额导入
    /// </summary>
    internal class ImportInitWxStock : IImportEntity
    {
        public ImportInitWxStock(ConnectData conData, string userID, IHashObject configInfo)
        {
            ConnectionData = conData;
            ConfigInfo = configInfo;
            UserID = userID;
            Processors = new List<ProcessActionBase>();

            this.Processors.Add(new ProductProcessAction(this.ConnectionData, this.UserID, this.ConfigInfo));
            this.Processors.Add(new StockProcessAction(this.ConnectionData, this.UserID, this.ConfigInfo));
        }

        public override List<ResultData> DoImport()
        {
            List<ResultData> resultDataList = new List<ResultData>();

            // Nothing is saved unless every row passed, and in that case the caller sees each
            // row's result.
            if (!DoProcess(resultDataList)) return resultDataList;

            string message = SaveData();
            if (message != null)
            {
                // On a save failure, the per-row results are replaced by this one entry with
                // returnid -1.
                ResultData resultData = new ResultData();
                resultData.rowid = 1;
                resultData.returnid = -1;
                resultData.errmsg = string.Format("导入失败: {0}", message);

                return new List<ResultData> { resultData };
            }

            foreach (ResultData data in resultDataList)
            {
                // Rows keep returnid 0 and lose the pass message.
                data.errmsg = string.Empty;
            }

            return resultDataList;
        }

        /// <summary>
        /// 执行处理过程
        /// </summary>
        private bool DoProcess(List<ResultData> resultDataList)
        {
            bool ifCheckOk = true;
            ResultData resultData = null;
            for (int i = 0; i < SorDataList.Count; i++)
            {
                string tmpMessage = null;
                IHashObject sorData = SorDataList[i];
                resultData = new ResultData();

                // Both flags are added to the row itself, which the processors share, before any
                // of them runs.
                sorData.Add(ConfigKeyData.IfQtyCheckNeed, true);
                sorData.Add(ConfigKeyData.IfCargoCheckNeed, false);
                // The processors run in order on the same row. The first message stops the rest
                // and marks the row returnid -2. Later rows are still checked, so every row gets a
                // result.
                foreach (ProcessActionBase processor in this.Processors)
                {
                    processor.SorData = sorData;
                    tmpMessage = processor.Process();
                    if (tmpMessage != null)
                    {
                        resultData.rowid = i + 1;
                        resultData.returnid = -2;
                        resultData.errmsg = tmpMessage;
                        break;
                    }
                }

                if (tmpMessage != null)
                {
                    resultDataList.Add(resultData);
                    ifCheckOk = false;
                    continue;
                }

                resultData.rowid = i + 1;
                resultData.returnid = 0;
                resultData.errmsg = "数据验证通过!";
                resultDataList.Add(resultData);
            }

            return ifCheckOk;
        }

        /// <summary>
        /// 保持Excel中的数据
        /// </summary>
        /// <returns>导入失败时返回错误消息</returns>
        private string SaveData()
        {
            // Cells are filled by position, so the column order here must match the writes below.
            DataTable dt = new DataTable();
            dt.Columns.Add(KeyData.ProductIDKey);
            dt.Columns.Add(KeyData.StockIDKey);
            dt.Columns.Add(KeyData.GooodsNumberKey);
            dt.Columns.Add(KeyData.FreeItemValueIDKey);
            dt.Columns.Add(KeyData.FreeItemIsCombinedKey);
            dt.Columns.Add(KeyData.BaseUnitKey);
            dt.Columns.Add(KeyData.FloatUnitKey);

            foreach (IHashObject SorData in this.SorDataList)
            {
                int index = 0;
                DataRow dr = dt.NewRow();

                try
                {
                    dr[index++] = SorData.GetValue<string>(KeyData.ProductIDKey);
                    dr[index++] = SorData.GetValue<string>(KeyData.StockIDKey);
                    dr[index++] = SorData.GetValue<string>(KeyData.GooodsNumberKey);
                    // Missing free item fields default to 0, and missing unit values default to
                    // 0m.
                    dr[index++] = SorData.GetValue(KeyData.FreeItemValueIDKey, 0);
                    dr[index++] = SorData.GetValue(KeyData.FreeItemIsCombinedKey, 0);
                    dr[index++] = SorData.GetValue(KeyData.BaseUnitKey, 0m);
                    dr[index++] = SorData.GetValue(KeyData.FloatUnitKey, 0m);

                    dt.Rows.Add(dr);
                }
                catch (System.Exception exp)
                {
                    // An unreadable value ends the save with its message before any database call.
                    return exp.Message;
                }
            }

            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(this.ConnectionData))
            {
                try
                {
                    // One transaction covers the procedure call. Any exception rolls it back and
                    // returns its message, and commit happens only after the call succeeds.
                    dbHelper.BeginTransaction();

                    dbHelper.AddParameter("@Details", dt);
                    dbHelper.ExecuteNonQueryProcedure("GP_ImportInitWxStock");
                }
                catch (System.Exception exp)
                {
                    dbHelper.RollbackTransaction();
                    return exp.Message;
                }

                dbHelper.CommitTransaction();
            }

            return null;
        }
    }

}
