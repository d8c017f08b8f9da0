/*
 * Base for posting a bill. Pass stores the incoming bill and runs CheckAndSave, which opens a
 * DbHelper and asks the subclass to fill billModel through BuildModel. It then runs
 * PassVch_Helper.CheckInfo, extracts the account lines with FinancialAccountsProcess, begins a
 * transaction and checks account activation. BuildModel must leave billModel non-null, because
 * FinancialAccountsProcess writes into it.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using CarpaServer.Vch.NewVch.Models;
using CarpaServer.AC;
using CarpaServer.Vch.NewVch.Utils;

namespace CarpaServer.Vch.NewVch.Bills
{
    /// <summary>
    /// 单据过账基类，该基类负责保存单据，提取单据上的凭证。之后逐个单据去实现详细过账
    /// </summary>
    public abstract class PostingAccountsBase
    {
        /// <summary>
        /// dbHelper is assigned in CheckAndSave, so it refers to a live helper only while that call
        /// runs.
        /// </summary>
        protected DbHelper dbHelper;
        protected IHashObject hashObject;
        protected SaleBillBaseModel billModel;

        protected abstract void BuildModel();

        public IHashObjectList Pass(IHashObject hashBill)
        {
            hashObject = hashBill;
            return CheckAndSave();
        }

        /// <summary>
        /// 提取单据上的科目
        /// 凭证只注重模型的使用，其他类的调用，透传等请封装在不同的专业方法内
        /// </summary>
        protected virtual void FinancialAccountsProcess()
        {
            // The base-currency id defaults to 0 when the currency row has no cid.
            var systemCurrency = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            int CID = systemCurrency.GetValue<int>("cid", 0);

            object obj;
            // multatype is passed on as null when the key is absent or its value is not an IList.
            hashObject.TryGetValue("multatype", out obj);
            FinancialAccountsProcessor.Process(obj as System.Collections.IList,
            out billModel.financialAccountList, billModel, CID, hashObject.GetValue<string>("nid"), hashObject.GetValue<string>("afullname"));
        }

        private IHashObjectList CheckAndSave()
        {
            // The same helper is stored in the field and disposed when the using block ends, so
            // BuildModel and the processors called inside the block can use it.
            using (DbHelper helper = dbHelper = AppUtils.CreateDbHelper())
            {
                BuildModel();

                PassVch_Helper.CheckInfo();

                //保存前进行科目处理
                FinancialAccountsProcess();

                dbHelper.BeginTransaction();
                try
                {
                    SystemInfoCheckers.CheckAccountActivation();
                }
                catch (Exception)
                {
                    throw;
                }
            }

            return null;
        }
    }
}
