/*
 * Imports opening commission balances from spreadsheet rows. Each row is first resolved by
 * StypeProcessAction, ProductProcessAction and BtypeProcessAction and then checked for prices.
 * Only if every row passes are all rows written in one transaction by GP_ImportInitCommission. The
 * config value type, "144" by default, is stored on every row; "140" also requires a cost price
 * and changes the price's name in messages. The result holds one entry per row while validating,
 * or a single entry if saving fails.
 */
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService
{
    /// <summary>
    /// 期初佣金导入
    /// </summary>
    internal class ImportCommissionInit : IImportEntity
    {
        /// <summary>
        /// 默认为144，144佣金，140返利
        /// </summary>
        private string type;

        public ImportCommissionInit(ConnectData conData, string userID, IHashObject configInfo)
        {
            this.ConnectionData = conData;
            this.ConfigInfo = configInfo;
            this.UserID = userID;
            this.Processors = new List<ProcessActionBase>();

            this.Processors.Add(new StypeProcessAction(this.ConnectionData, this.UserID, this.ConfigInfo));
            this.Processors.Add(new ProductProcessAction(this.ConnectionData, this.UserID, this.ConfigInfo));
            this.Processors.Add(new BtypeProcessAction(this.ConnectionData, this.UserID, this.ConfigInfo));

            // A missing type falls back to "144", and any value other than "140" is validated like
            // "144".
            type = configInfo.GetValue("type", "144") ?? "144";//144为佣金 140为返利
        }

        public override List<ResultData> DoImport()
        {
            List<ResultData> resultDataList = new List<ResultData>();

            // When validation fails, every row's result is returned and nothing is saved.
            if (!DoProcess(resultDataList)) return resultDataList;

            string message = SaveData();
            if (message != null)
            {
                // A save failure replaces the per-row results with one entry on row 1 with
                // returnid -1.
                ResultData resultData = new ResultData();
                resultData.rowid = 1;
                resultData.returnid = -1;
                resultData.errmsg = string.Format("导入失败: {0}", message);

                return new List<ResultData> { resultData };
            }

            foreach (ResultData data in resultDataList)
            {
                // On success the pass message is cleared, but returnid 0 stays on each row.
                data.errmsg = string.Empty;
            }

            return resultDataList;
        }

        /// <summary>
        /// 执行处理过程
        /// </summary>
        private bool DoProcess(List<ResultData> resultDataList)
        {
            // Every row is checked even after a failure, so each row gets its own result. The
            // return value is false if any row failed.
            bool ifCheckOk = true;
            ResultData resultData = null;
            Dictionary<string, decimal> checkSaleSalePrice = new Dictionary<string, decimal>();
            Dictionary<string, decimal> checkPurSalePrice = new Dictionary<string, decimal>();
            for (int i = 0; i < SorDataList.Count; i++)
            {
                string tmpMessage = null;
                IHashObject sorData = SorDataList[i];
                resultData = new ResultData();

                sorData.Add(ConfigKeyData.IfQtyCheckNeed, true);

                // Each processor reads the same row in turn. The first non-null message stops the
                // rest and becomes a returnid -2 result.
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

                decimal costPrice = 0;
                decimal salePrice = 0;

                //分支机构,往来单位+商品
                if (string.IsNullOrEmpty(sorData.GetValue(KeyData.Price, string.Empty)))
                {
                    // Price checks fail with returnid -1: an empty price cell and a negative price
                    // both fail, while 0 passes.
                    resultDataList.Add(new ResultData(i + 1, -1, type == "140" ? "没有填写【结算单价】!" : "没有填写【单价】!"));
                    ifCheckOk = false;
                    continue;
                }

                salePrice = sorData.GetValue(KeyData.Price, 0m);
                if (salePrice < 0)
                {
                    resultDataList.Add(new ResultData(i + 1, -1, type == "140" ? "【结算单价】不能小于零!" : "【单价】不能小于零!"));
                    ifCheckOk = false;
                    continue;
                }

                // Type "140" also needs a cost price, checked the same way. For other types
                // costPrice stays 0.
                if (type == "140")
                {
                    if (string.IsNullOrEmpty(sorData.GetValue(KeyData.CostPrice, string.Empty)))
                    {
                        resultDataList.Add(new ResultData(i + 1, -1, "没有填写【成本单价】"));
                        ifCheckOk = false;
                        continue;
                    }

                    costPrice = sorData.GetValue(KeyData.CostPrice, 0m);
                    if (costPrice < 0)
                    {
                        resultDataList.Add(new ResultData(i + 1, -1, "【成本单价】不能小于零!"));
                        ifCheckOk = false;
                        continue;
                    }
                }


                tmpMessage = null;
                // Rows are keyed by their Btype, Stype and product full names joined with я, and
                // the first row for a key fixes its price. For example, if row 2 has price 10 and
                // row 5 has the same key with price 12, row 5 fails; with price 10 it passes.
                string tmp = string.Format("{0}я{1}я{2}", sorData.GetValue<string>(KeyData.BtypeFullNameKey), sorData.GetValue<string>(KeyData.StypeFullNameKey), sorData.GetValue<string>(KeyData.ProductFullNameKey));
                if (checkSaleSalePrice.ContainsKey(tmp))
                {
                    if (salePrice != checkSaleSalePrice[tmp])
                    {
                        resultDataList.Add(new ResultData(i + 1, -1, string.Format("相同分支机构,往来单位的的商品只能有唯一的{0}", type == "140" ? "【结算单价】" : "【单价】")));
                        ifCheckOk = false;
                        continue;
                    }
                }
                else
                    checkSaleSalePrice.Add(tmp, salePrice);

                // A row that failed the price check never reaches this point, so its cost price is
                // not recorded for the key.
                if (type == "140")
                {
                    if (checkPurSalePrice.ContainsKey(tmp))
                    {
                        if (costPrice != checkPurSalePrice[tmp])
                        {
                            resultDataList.Add(new ResultData(i + 1, -1, "相同分支机构,往来单位的的商品只能有唯一的【成本单价】"));
                            ifCheckOk = false;
                            continue;
                        }
                    }
                    else
                        checkPurSalePrice.Add(tmp, costPrice);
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
            // Cells are filled by position through index++, so the column order here must match
            // the order of the writes below.
            DataTable dt = new DataTable();
            dt.Columns.Add(KeyData.BtypeIDKey);
            dt.Columns.Add(KeyData.StypeIDKey);
            dt.Columns.Add(KeyData.ProductIDKey);
            dt.Columns.Add("type");
            dt.Columns.Add(KeyData.GooodsNumberKey);
            dt.Columns.Add(KeyData.FreeItemValueIDKey);
            dt.Columns.Add(KeyData.FreeItemIsCombinedKey);
            dt.Columns.Add(KeyData.BaseUnitKey);
            dt.Columns.Add(KeyData.FloatUnitKey);
            dt.Columns.Add(KeyData.CostPrice);
            dt.Columns.Add(KeyData.Price);
            dt.Columns.Add("Explain");

            foreach (IHashObject SorData in this.SorDataList)
            {
                int index = 0;
                DataRow dr = dt.NewRow();

                try
                {
                    dr[index++] = SorData.GetValue<string>(KeyData.BtypeIDKey);
                    // When AppUtils.productName is "V3", the stype column is always "00001".
                    dr[index++] = AppUtils.productName == "V3" ? "00001" : SorData.GetValue<string>(KeyData.StypeIDKey);
                    dr[index++] = SorData.GetValue<string>(KeyData.ProductIDKey);
                    dr[index++] = type;
                    dr[index++] = SorData.GetValue<string>(KeyData.GooodsNumberKey);
                    dr[index++] = SorData.GetValue(KeyData.FreeItemValueIDKey, 0);
                    dr[index++] = SorData.GetValue(KeyData.FreeItemIsCombinedKey, 0);
                    dr[index++] = SorData.GetValue<decimal>(KeyData.BaseUnitKey);
                    dr[index++] = SorData.GetValue<decimal>(KeyData.FloatUnitKey);
                    // A cost price is written only for type "140"; all other types store 0.
                    dr[index++] = type == "140" ? SorData.GetValue(KeyData.CostPrice, 0m) : 0;
                    dr[index++] = SorData.GetValue(KeyData.Price, 0m);
                    dr[index++] = SorData.GetValue<string>(KeyData.Comment);

                    dt.Rows.Add(dr);
                }
                catch (System.Exception exp)
                {
                    // A value that cannot be read stops the import before any database call and
                    // returns the exception message.
                    return exp.Message;
                }
            }

            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(this.ConnectionData))
            {
                try
                {
                    // The whole table goes to the procedure as @Details inside one transaction.
                    // Any error rolls the transaction back, so no partial import remains, and
                    // commit happens only after the call succeeds.
                    dbHelper.BeginTransaction();

                    dbHelper.AddParameter("@Details", dt);
                    dbHelper.ExecuteNonQueryProcedure("GP_ImportInitCommission");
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
