/*
 * Supplies the form layout and the settlement logic for a money bill whose type code comes in
 * through the constructor. InitializeHead and InitializeGrid publish field descriptors into the
 * page service Context: one header list, plus two grid lists, the second of which holds settlement
 * rows. Loading a bill adds rounded discount figures and fills "details2" from a stored procedure,
 * and the two balance queries let the page fill those rows for a branch and counterparty. Saving
 * and auditing each run the base step first and then rewrite the settlement rows, tagged 1 on save
 * and 2 on audit, with procedure failures reported through VchServiceUtils.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data.Common;
using System.Data;

namespace CarpaServer.vch
{
    /// <summary>
    /// 货币资金类单据批次服务 
    /// </summary>
    public class MoneyBillService_4 : MoneyBillServiceBase
    {
        /// <summary>
        /// 创建指定类型的货币资金类单据批次服务
        /// </summary>
        public MoneyBillService_4(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        /// <summary>
        /// 初始化表头域
        /// </summary>
        protected override void InitializeHead()
        {
            IHashObjectList fieldList = new HashObjectList();
            IHashObject field;
            field = new HashObject();
            field["name"] = "BCtype";
            field["datafield"] = "bctypeid";
            field["displayfield"] = "bcfullname";
            field["label"] = "机　　构：";
            // The tag packs control options as KEY=value pairs joined by "|". The selection type
            // depends on whether the user is a Jm operator, PHID is named as parent, and
            // CLEARCONTROL lists Etype, Dtype and Btype, the three fields below whose tags name
            // BCtype as their parent.
            field["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "31") + "|PARENTCONTROL=PHID|CLEARCONTROL=Etype,Dtype,Btype";
            // Non-Jm operators get an extra SQL fragment limiting the choice to rows with
            // selfhelp=0; it starts with " And" so it is appended to an existing condition.
            if (!AppUtils.UserInfo.IsJmOperator)
                field["sqlforwhere"] = " And selfhelp=0 ";
            field["mustinput"] = "1";
            // The branch is locked only for Jm operators whose configured branch data field for
            // this bill type equals "bctypeid", the datafield set above; for everyone else it
            // stays editable.
            field["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(this._VchType)) == field["datafield"].ToString();
            fieldList.Add(field);

            field = new HashObject();
            field["name"] = "Etype";
            field["datafield"] = "etypeid";
            field["displayfield"] = "efullname";
            field["label"] = "经手　人：";
            // PARENTCONTROL=BCtype with ISMUSTPARENT=1 ties the handler, department and
            // counterparty choices to the selected branch.
            field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            field["mustinput"] = "1";
            fieldList.Add(field);

            field = new HashObject();
            field["name"] = "Dtype";
            field["datafield"] = "dtypeid";
            field["displayfield"] = "dfullname";
            field["label"] = "部　　门：";
            field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            field["mustinput"] = "0";
            fieldList.Add(field);

            field = new HashObject();
            field["name"] = "Btype";
            field["datafield"] = "btypeid";
            field["displayfield"] = "bfullname";
            field["label"] = "往来单位：";
            field["tag"] = "SELECTTYPE=2|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            field["mustinput"] = "1";
            fieldList.Add(field);

            field = new HashObject();
            field["name"] = "PHID";
            field["label"] = "业务类型：";
            field["datafield"] = "phid";
            // The business-type choices are value=label pairs separated by commas, so the stored
            // phid is 4, 5 or 6.
            field["tag"] = "4=销售收款,5=预收账款,6=其他收款";
            field["mustinput"] = "1";
            fieldList.Add(field);
            // The header list is handed over under "InfoHeadField"; the grid lists below go under
            // "InfoGridField" and "InfoGridField2".
            this._Service.Context["InfoHeadField"] = fieldList;
        }

        /// <summary>
        /// 初始化表体域
        /// </summary>
        protected override void InitializeGrid()
        {
            // The first grid list describes the account rows: code and name are required and
            // quick-queryable, while amount and remark are optional, and every column is editable.
            IHashObjectList fieldList = new HashObjectList();
            IHashObject field;
            field = new HashObject();
            field["type"] = "0";
            field["datafield"] = "usercode";
            field["label"] = "收款账户编号";
            field["tag"] = "";
            field["visible"] = "1";
            field["readonly"] = "0";
            field["mustinput"] = "1";
            field["isquickquery"] = "1";
            field["width"] = 100;
            fieldList.Add(field);

            field = new HashObject();
            field["type"] = "0";
            field["datafield"] = "fullname";
            field["label"] = "收款账户名称";
            field["tag"] = "";
            field["visible"] = "1";
            field["readonly"] = "0";
            field["mustinput"] = "1";
            field["isquickquery"] = "1";
            field["width"] = 100;
            fieldList.Add(field);

            field = new HashObject();
            field["type"] = "2";
            field["datafield"] = "total";
            field["label"] = "金额";
            field["tag"] = "";
            field["visible"] = "1";
            field["readonly"] = "0";
            field["mustinput"] = "0";
            fieldList.Add(field);

            field = new HashObject();
            field["type"] = "1";
            field["datafield"] = "comment";
            field["label"] = "备注";
            field["tag"] = "";
            field["visible"] = "1";
            field["readonly"] = "0";
            field["mustinput"] = "0";
            fieldList.Add(field);
            this._Service.Context["InfoGridField"] = fieldList;

            // A second list is built for the settlement rows; every column except the settlement
            // amount "total" is read-only.
            fieldList = new HashObjectList();

            field = new HashObject();
            field["type"] = "1";
            field["datafield"] = "number";
            field["label"] = "单据编号";
            field["tag"] = "";
            field["visible"] = "1";
            field["readonly"] = "1";
            field["mustinput"] = "0";
            field["width"] = 120;
            fieldList.Add(field);

            field = new HashObject();
            field["type"] = "1";
            field["datafield"] = "date";
            field["label"] = "日期";
            field["tag"] = "";
            field["visible"] = "1";
            field["readonly"] = "1";
            field["mustinput"] = "0";
            fieldList.Add(field);

            field = new HashObject();
            field["type"] = "1";
            field["datafield"] = "summary";
            field["label"] = "摘要";
            field["tag"] = "";
            field["visible"] = "1";
            field["readonly"] = "1";
            field["mustinput"] = "0";
            field["width"] = 200;
            fieldList.Add(field);

            field = new HashObject();
            field["type"] = "2";
            field["datafield"] = "vchtotal";
            field["label"] = "金额";
            field["tag"] = "";
            field["visible"] = "1";
            field["readonly"] = "1";
            field["mustinput"] = "0";
            fieldList.Add(field);

            field = new HashObject();
            field["type"] = "2";
            field["datafield"] = "balance";
            field["label"] = "余额";
            field["tag"] = "";
            field["visible"] = "1";
            field["readonly"] = "1";
            field["mustinput"] = "0";
            fieldList.Add(field);

            field = new HashObject();
            field["type"] = "2";
            field["datafield"] = "total";
            field["label"] = "结算金额";
            field["tag"] = "";
            field["visible"] = "1";
            field["readonly"] = "0";
            field["mustinput"] = "0";
            fieldList.Add(field);
            this._Service.Context["InfoGridField2"] = fieldList;
        }
        public override IHashObject NewBill()
        {
            // A new bill starts with both discount fields at zero, so the page has defined values
            // before anything is loaded.
            IHashObject result = base.NewBill();
            result["zddiscountprice"] = 0;
            result["zddiscountprice1"] = 0;
            return result;
        }
        public override int LoadBillIndex(int VchCode, IHashObject Bill)
        {
            // A negative result from the base load is passed through unchanged, and the discount
            // fields are then not touched.
            int ret = base.LoadBillIndex(VchCode, Bill);
            if (ret < 0)
                return ret;
            // Both values are rounded to the configured total precision, and zddiscountprice1 is
            // zddiscountprice minus the bill total. Example: 120.456 with total 100 and two
            // decimals gives 120.46 and 20.46.
            Bill["zddiscountprice"] = System.Math.Round(Bill.GetValue<decimal>("zddiscountprice", 0), AppUtils.ConfigNum.Pub_Total);
            Bill["zddiscountprice1"] = System.Math.Round(Bill.GetValue<decimal>("zddiscountprice", 0) - Bill.GetValue<decimal>("total", 0), AppUtils.ConfigNum.Pub_Total);
            // Success is reported as 0 rather than as the base result.
            return 0;
        }
        /// <summary>
        /// 加载单据的明细信息
        /// </summary>
        public override int LoadBillDetail(int VchCode, IHashObject Bill)
        {
            // A base failure returns before any settlement rows are loaded.
            int ret = base.LoadBillDetail(VchCode, Bill);
            if (ret < 0)
                return ret;
            try
            {
                // The bill's vchcode is the only parameter queued for FN_FZGetGatheringDly.
                _dbHelper.AddParameter("vchcode", VchCode);
                IHashObjectList List2 = _dbHelper.ProcedureSelect("FN_FZGetGatheringDly");
                // The procedure's columns "banlance" and "jtotal" are renamed to "balance" and
                // "total", the keys the settlement grid and SaveBillToGatheringDly read.
                List2 = VchServiceUtils_Data.ChangeListKey(List2, "banlance", "balance");
                List2 = VchServiceUtils_Data.ChangeListKey(List2, "jtotal", "total");
                foreach (IHashObject obj in List2)
                    obj["total"] = obj.GetValue<decimal>("total", 0);
                Bill["details2"] = List2;
            }
            catch
            {
                // Any failure while reading the rows yields -1, and "details2" is then left unset.
                return -1;
            }
            return 0;

        }
        /// <summary>
        /// 往来单位余额查询
        /// </summary>
        public override IHashObject QueryBtypeBalance(IHashObject Params)
        {
            IHashObject result = new HashObject();
            // The query joins the counterparty's branch row with the branch itself to read the
            // iniover flag.
            string cmdText = "select bb.*,bc.iniover from branchbtype bb, branch bc where bb.branchid='{0}' and bb.btypeid='{1}' and bb.branchid=bc.branchid ";
            // Null ids become empty strings, and single quotes are doubled so each value fits
            // inside its quoted SQL literal.
            cmdText = string.Format(cmdText, (Params.GetValue<string>("bctypeid") ?? "").Replace("'", "''"), (Params.GetValue<string>("btypeid") ?? "").Replace("'", "''"));
            IHashObject btypeInfo = _dbHelper.SelectFirstRow(cmdText);
            // With no matching row both figures are 0. The receivable is artotal alone when
            // iniover is 1, otherwise artotal plus artotal00; the payable is built the same way
            // from aptotal and aptotal00. Example: artotal 500, artotal00 100, iniover 0 and
            // aptotal 200 give 600 and 200, so a type "4" bill returns 400.
            decimal balancetotal = btypeInfo == null ? 0 : (btypeInfo.GetValue<int>("iniover") == 1 ? btypeInfo.GetValue<decimal>("artotal") : btypeInfo.GetValue<decimal>("artotal") + btypeInfo.GetValue<decimal>("artotal00"));
            decimal curbalancetotal = btypeInfo == null ? 0 : (btypeInfo.GetValue<int>("iniover") == 1 ? btypeInfo.GetValue<decimal>("aptotal") : btypeInfo.GetValue<decimal>("aptotal") + btypeInfo.GetValue<decimal>("aptotal00"));
            
                    //收入和付款都需要处理
            if (_VchType == "4")
                result["total"] = System.Math.Round(balancetotal - curbalancetotal, AppUtils.ConfigNum.Pub_Total);

            // Type "66" returns payable minus receivable, the opposite sign of type "4"; for any
            // other type the result has no "total" key at all.
            if (_VchType == "66")
                result["total"] = System.Math.Round(curbalancetotal - balancetotal, AppUtils.ConfigNum.Pub_Total);

            return result;
        }
        /// <summary>
        /// 往来单位单据余额查询
        /// </summary>
        public IHashObject QueryBtypeBillBalance(IHashObject Params)
        {
            IHashObject result = new HashObject();
            try
            {
                //若是草稿单据--需要查询的时候就排除自己的金额
                string draftsql = string.Format("select draft from dlyndx where vchcode={0}", Params.GetValue<int>("vchcode", 0));
                IHashObject dlyndxItem = _dbHelper.SelectFirstRow(draftsql);
                // Parameters are queued on the shared _dbHelper for FN_FZGetBtypeBalance; the
                // current bill's vchcode goes in as CurBillNumerID, and ShopID is always an empty
                // string.
                _dbHelper.AddParameter("BranchId", Params.GetValue<string>("bctypeid"));
                _dbHelper.AddParameter("BTypeID", Params.GetValue<string>("btypeid"));
                _dbHelper.AddParameter("StartDate", Params.GetValue<string>("startDate", ""));
                _dbHelper.AddParameter("EndDate", Params.GetValue<string>("endDate", ""));
                _dbHelper.AddParameter("VchType", _VchType);
                _dbHelper.AddParameter("BanlanceVchType", 0);
                _dbHelper.AddParameter("CurBillNumerID", Params.GetValue<int>("vchcode", 0));
                _dbHelper.AddParameter("ShopID", "");   //默认为空字符
                IHashObjectList list = _dbHelper.ProcedureSelect("FN_FZGetBtypeBalance");
                // Renaming balancetotal to balance and curbalance to total gives these rows the
                // same keys as the loaded settlement rows.
                list = VchServiceUtils_Data.ChangeListKey(list, "balancetotal", "balance");
                list = VchServiceUtils_Data.ChangeListKey(list, "curbalance", "total");
                decimal balance;
                foreach (IHashObject item in list)
                {
                    // A missing, null or DBNull balance counts as 0.
                    if (item.ContainsKey("balance") && item["balance"] != null && !(item["balance"] is DBNull))
                        balance = item.GetValue<decimal>("balance");
                    else
                        balance = 0;
                    //草稿单
                    if (dlyndxItem != null && dlyndxItem.GetValue<int>("draft") == 2) //草稿单要加上草稿的金额
                    {
                        // For a draft bill the row's current settlement amount is added back to
                        // its balance. Example: balance 300 and total 50 give 350 on a draft, but
                        // stay 300 otherwise.
                        if (item.ContainsKey("total") && item["total"] != null && !(item["total"] is DBNull))
                            balance += item.GetValue<decimal>("total");
                        else
                            balance += 0;
                    }
                    item["balance"] = balance;
                }
                result["returndatacount"] = list.Count;
                result["returndata"] = list;
            }
            catch 
            {
                // Any exception is swallowed, so callers get a count of 0 and null data instead of
                // an error.
                result["returndatacount"] = 0;
                result["returndata"] = null;
            }
            return result;
        }

        public override void SaveBillDetail(IHashObject Bill)
        {
            base.SaveBillDetail(Bill);
            // Settlement rows are rewritten only after the base details are saved, tagged 1.
            SaveBillToGatheringDly(Bill, 1);//保存结算明细
        }

        /// <summary>
        /// 保存单据到结算明细
        /// </summary>
        /// <param name="DraftTag">草稿标签,1-正常单据,2-草稿单据</param>
        public virtual void SaveBillToGatheringDly(IHashObject Bill, int DraftTag)
        {
            //校对明细
            SaveCheckBillDetail(Bill);
            // Existing settlement rows for this bill are deleted before the empty check, so a bill
            // saved without "details2" rows ends up with none stored.
            string cmdText = string.Format("delete from gatheringdly where gatheringvchcode = {0}", Bill.GetValue<int>("vchcode", 0));
            _dbHelper.ExecuteNonQuerySQL(cmdText);
            int retCode = 0;
            // Bill type "4" is sent as settlement type 1, and every other type as 2.
            int gatheringType = _VchType == "4" ? 1 : 2;
            IList List2 = Bill.GetValue<IList>("details2");
            if (List2 == null || List2.Count == 0)
                return;
            decimal dTotal;
            string BtypeId;
            foreach (IHashObject obj in List2)
            {
                // A missing total is sent as 0; the counterparty id is read from each row, not
                // from the header.
                dTotal = obj.GetValue<decimal>("total", 0);
                BtypeId = obj.GetValue<string>("btypeid");
                try
                {
                    _dbHelper.AddParameter("szBTypeID", BtypeId);   //往来单位
                    _dbHelper.AddParameter("nVchCode", obj.GetValue<int>("vchcode"));   //应收单
                    _dbHelper.AddParameter("nGatheringVchCode", Bill.GetValue<int>("vchcode")); //收款单
                    _dbHelper.AddParameter("dTotal", dTotal);        //结算金额
                    _dbHelper.AddParameter("nType", gatheringType); //单据类型 1:收款 2:付款
                    _dbHelper.AddParameter("Banlance", obj.GetValue<decimal>("balance"));     //余额余额
                    _dbHelper.AddParameter("Draft", DraftTag);     //草稿标签
                    _dbHelper.AddParameter("IsRPBill", 1);      //是否从收付款获取数据(应收应付余额添加往来单位又插表需要,传1)
                    _dbHelper.AddParameter("MarketDiscount", 0);//折让金额
                    _dbHelper.AddParameter("VchTotal", obj.GetValue<decimal>("vchtotal"));     //单据金额
                    // The procedure's return value decides the outcome; any negative code is
                    // turned into an error below.
                    retCode = _dbHelper.ExecuteReturnValueProcedure("FZSaveToGatheringDly");
                }
                catch (Exception ex)
                {
                    // An exception from the call is routed to CheckSystemExceptionError with a
                    // fixed message.
                    VchServiceUtils.CheckSystemExceptionError(true, ex, "更新结算明细信息错误！");
                }
                if (retCode < 0)
                {
                    // Codes -200 and -201 name the offending row's bill number.
                    if (retCode == -200)    //余额不足
                    {
                        string msg = "请调整结算金额";
                        VchServiceUtils.CheckError(true, string.Format("{0} 结算金额大于结算余额，{1}！", obj.GetValue<string>("number"), msg));
                    }
                    else if (retCode == -201)   //非草稿单时,在保存前余额已改变
                    {
                        // The advice depends on the tag: an audited draft (2) is told to
                        // re-allocate, and a normal save is told to reselect the counterparty and
                        // refresh the list.
                        string msg = (DraftTag == 2 ? "请点重新分配按键进行重新结算" : "请重选往来单位刷新列表后进行重新结算");
                        VchServiceUtils.CheckError(true, string.Format("{0} 结算金额大于当前实际结算余额，{1}！", obj.GetValue<string>("number"), msg));
                    }
                    else
                    {
                        VchServiceUtils.CheckError(true, "更新结算明细信息错误！");
                    }
                }
            }
        }
        public override void Auditing(IHashObject Bill)
        {
            base.Auditing(Bill);
            // Auditing reuses the same rewrite, tagged 2, after the base audit finishes.
            SaveBillToGatheringDly(Bill, 2);    //审核草稿进行两张单据的结算
        }
    }
}
