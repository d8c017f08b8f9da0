/*
 * Loads and saves a repair set meal made of a header, repair items and fittings. The grid service
 * builds its page through RepairCombBillHelper and adds the parent and type ids from the page
 * parameters to the bill. LoadBill calls one query procedure three times, with Flag 0, 1 and 2,
 * for the header and both detail lists. Save writes the header, then deletes and rewrites both
 * detail tables inside one transaction. It reports the outcome as a one-entry result list.
 */
using System;
using System.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using CarpaServer.Common;


namespace CarpaServer.QP.Base
{
    public class RepairCombBillService : GridModelService
    {
        protected override IGridModelHelper CreateBillHelper(DbHelper dbHelper)
        {
            RepairCombBillHelper ret = new RepairCombBillHelper(dbHelper);
            return ret;
        }
        /// <summary>
        /// The parid and typeid keys are added after base.Initialize because they go into the bill
        /// it placed in Context; that entry must be an IHashObject.
        /// </summary>
        public override void Initialize()
        {
            strBillNumberID = PageParams.GetValue<string>("BillnumberId");
            base.Initialize();
            ((IHashObject)Context["bill"])["parid"] = PageParams.GetValue<string>("parid");
            ((IHashObject)Context["bill"])["typeid"] = PageParams.GetValue<string>("typeid");
        }
        private string strBillNumberID = "";
    }
    public class RepairCombBillHelper : GridModelHelper
    {
        public RepairCombBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }
        public override IHashObject NewBill()
        {
            // A new bill holds only its bill type.
            return GetNewBill();
        }
        public override IHashObject LoadBill(string strBillNumberID)
        {
            IHashObject bill = null;
            // The inherited dbHelper field is replaced by a fresh helper, which the using block
            // disposes when loading ends.
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                // 取单据头表
                dbHelper.AddParameter("@TypeID", strBillNumberID);
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@Flag", 0);
                IHashObjectList table;
                table = dbHelper.ProcedureSelect("QP_QueryRepairComb_Get");
                // The header is the first row of the Flag 0 result, so at least one row must come
                // back or the indexing fails.
                bill = table[0];
                bill["billtype"] = BillType.QP_REPAIR_MEAL_VCHTYPE;
                //取单据体表1
                dbHelper.AddParameter("@TypeID", strBillNumberID);
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@Flag", 1);
                IHashObjectList details = dbHelper.ProcedureSelect("QP_QueryRepairComb_Get");
                bill["detailsout"] = details;
                //取单据体表2
                dbHelper.AddParameter("@TypeID", strBillNumberID);
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@Flag", 2);
                IHashObjectList detailsin = dbHelper.ProcedureSelect("QP_QueryRepairComb_Get");
                bill["detailsin"] = detailsin;
            }
            return bill;
        }
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            return Save(bill);
        }
        private HashObject GetNewBill()
        {
            HashObject bill = new HashObject();
            bill["billtype"] = BillType.QP_REPAIR_MEAL_VCHTYPE;
            return bill;
        }

        public IHashObjectList Save(IHashObject bill)
        {
            IHashObjectList result = new HashObjectList();

            using (dbHelper = AppUtils.CreateDbHelper())
            {
                // The header and detail writes share this transaction, so a failure in either one
                // rolls back both, including the detail deletions.
                dbHelper.BeginTransaction();

                string strSaveIndexRet = SaveIndex(bill, dbHelper);
                // A comma in the header result marks an error shaped "name,result"; for example,
                // "X,-2" gives name "X" and result "-2".
                if (strSaveIndexRet.IndexOf(",") > -1)
                {
                    dbHelper.RollbackTransaction();
                    HashObject hash = new HashObject();
                    hash["result"] = strSaveIndexRet.Split(',')[1];
                    hash["name"] = strSaveIndexRet.Split(',')[0];
                    result.Add(hash);
                    return result;
                }
                // Otherwise the header result is the type id, which keys the detail rows.
                string strSaveDetailRet = SaveDetail(bill, dbHelper, strSaveIndexRet);
                // An empty detail result commits with result "0". Any other text rolls back with
                // result "-1" and that text as the name.
                if (strSaveDetailRet.Trim() == "")
                {
                    dbHelper.CommitTransaction();
                    HashObject hash = new HashObject();
                    hash["result"] = "0";
                    result.Add(hash);
                }
                else
                {
                    dbHelper.RollbackTransaction();
                    HashObject hash = new HashObject();
                    hash["result"] = "-1";
                    hash["name"] = strSaveDetailRet;
                    result.Add(hash);
                }
            }
            return result;
        }

        // 保存单据头
        public string SaveIndex(IHashObject bill, DbHelper Db)
        {
            string Typeid = bill.GetValue<string>("typeid", "");
            // An empty typeid means a new meal: the insert procedure takes the parent id and
            // returns the new id. An existing meal is updated without the parent id, and its id
            // comes back through @p_TypeIDOut.
            if (Typeid == "")
            {
                #region 新增
                Db.AddParameter("@p_ParId", bill.GetValue<string>("parid"));
                Db.AddParameter("@p_UserCode", bill.GetValue<string>("usercode"));
                Db.AddParameter("@p_FullName", bill.GetValue<string>("fullname"));
                Db.AddParameter("@p_Failure", bill.GetValue<string>("failure"));
                Db.AddParameter("@p_DealTenet", bill.GetValue<string>("dealtenet"));
                Db.AddParameter("@p_pycode", bill.GetValue<string>("pycode"));
                Db.AddOutputParameter("@p_TypeID", "");
                IHashObject Ret = Db.ExecuteOutputParameterProcedure("QP_Gp_RepairSetMeal_Insert");
                return Ret.GetValue<string>("@p_TypeID");
                #endregion
            }
            else
            {
                #region 修改
                Db.AddParameter("@p_TypeId", Typeid);
                Db.AddParameter("@p_UserCode", bill.GetValue<string>("usercode"));
                Db.AddParameter("@p_FullName", bill.GetValue<string>("fullname"));
                Db.AddParameter("@p_Failure", bill.GetValue<string>("failure"));
                Db.AddParameter("@p_DealTenet", bill.GetValue<string>("dealtenet"));
                Db.AddParameter("@p_pycode", bill.GetValue<string>("pycode"));
                Db.AddOutputParameter("@p_TypeIDOut", "");
                IHashObject Ret = Db.ExecuteOutputParameterProcedure("QP_Gp_RepairSetMeal_Update");
                return Ret.GetValue<string>("@p_TypeIDOut");
                #endregion
            }
        }

        /// <summary>
        /// 保存单据表体
        /// </summary>
        public string SaveDetail(IHashObject bill, DbHelper Db, string Typeid)
        {
            object[] details = bill.GetValue<object[]>("detailsout");
            object[] detailsin = bill.GetValue<object[]>("detailsin");
            object retRows = null;
            IHashObject detail = null;

            // 清除原有单据体
            Db.AddParameter("@typeid", Typeid);
            // The existing items and fittings for the id are deleted first, so the rows below
            // replace them entirely.
            Db.ExecuteNonQuerySQL("delete QP_RepairSetMeal_Items where typeid=@typeid");
            Db.AddParameter("@typeid", Typeid);
            Db.ExecuteNonQuerySQL("delete QP_RepairSetMeal_Fittings where typeid=@typeid");
            #region 外修项
            for (int i = 0; i < details.Length; i++)
            {
                detail = (IHashObject)details[i];
                Db.AddParameter("@str_TypeID", Typeid);
                Db.AddParameter("@str_RepairItemsTypeID", detail.GetValue<string>("typeid"));
                Db.AddParameter("@num_StandardManHour", detail.GetValue<decimal>("standardmanhour"));
                Db.AddParameter("@num_CheckManHour", detail.GetValue<decimal>("checkmanhour"));
                Db.AddParameter("@num_ManHourExpense", detail.GetValue<decimal>("manhourexpense"));
                // The loop index is stored as the row order.
                Db.AddParameter("@int_rowIndex", i);

                retRows = Db.ExecuteScalerProcedure("QP_Gp_RepairSetMeal_Items_Save");
                // A non-empty scalar from the save procedure is an error message. The first one
                // stops the save and is returned, leaving later rows unwritten.
                if (retRows.ToString().Trim() != "")
                {
                    return retRows.ToString();
                }
            }
            #endregion

            #region 配件
            for (int i = 0; i < detailsin.Length; i++)
            {
                detail = (IHashObject)detailsin[i];
                Db.AddParameter("@str_TypeID", Typeid);
                Db.AddParameter("@str_PTypeID", detail.GetValue<string>("typeid"));
                Db.AddParameter("@num_Qty", detail.GetValue<decimal>("qty"));
                Db.AddParameter("@num_Price", detail.GetValue<decimal>("price"));
                Db.AddParameter("@num_Total", detail.GetValue<decimal>("total"));
                Db.AddParameter("@int_rowIndex", i);

                // Fittings follow the same stop-on-first-message rule as items.
                retRows = Db.ExecuteScalerProcedure("QP_Gp_RepairSetMeal_Fittings_Save");
                if (retRows.ToString().Trim() != "")
                {
                    return retRows.ToString();
                }
            }
            #endregion
            // An empty string tells Save that every row was written.
            return "";
        }
    }
}
