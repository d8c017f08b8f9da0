/*
 * Sets up and saves a goods return bill that moves stock from a returning branch (BCtype2, with
 * warehouse Ktype2) to a receiving branch (BCtype, with warehouse Ktype). The initialize overrides
 * write field-definition lists into the shared _Service.Context under InfoHeadField and
 * InfoMenuField, plus a price-trace flag, for other code to read. Saving has two steps.
 * SaveBillIndex checks the receiving warehouse and fills btypeid from the receiving branch before
 * the base save. SaveBillDetail clears the bill's old BakDly rows before the new details are
 * written.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.vch
{
    public class GoodsBillService_234 : GoodsBillServiceBase
    {
        #region 初始化

        public GoodsBillService_234(PageService pgService , String strVchType)
            : base(pgService , strVchType)
        {
            
        }

        public override void InitializeBill()
        {
            base.InitializeBill();
            // The base initialization runs first, so isPriceTrace is set after whatever the base
            // put on the context. Its value comes from the price-track config for this vch type.
            _Service.Context["isPriceTrace"] = VchServiceUtils_Config.GetPriceTrackConfig(_VchType);
        }

        protected override void InitializeHead()
        {
            // JMSLimit comes from the user's sysdata config, defaults to "0", and is compared as a
            // string below. The returning side tests for "0" and the receiving side tests for "2".
            // So with "1" the returning fields move away from the fixed OPERATORID=00000, while
            // the receiving fields keep it.
            String JMSLimit = AppUtils.CheckUserConfig("sysdata", "JMSLimit", "0");
            IHashObjectList FieldList = new HashObjectList();
            IHashObject Field = new HashObject();
            Field["name"] = "BCtype2";
            Field["datafield"] = "bctypeid2";
            Field["displayfield"] = "bcfullname2";
            Field["label"] = "退货机构：";
            if (JMSLimit == "0")
            {
                Field["tag"] = "SELECTTYPE=16|CLEARCONTROL=Etype,Dtype,Ktype2|OPERATORID=00000";
            }
            else{
                Field["tag"] = "SELECTTYPE=16|CLEARCONTROL=Etype,Dtype,Ktype2";
            }
            Field["mustinput"] = "1";
            // The field is read-only only when the user is a Jm operator and the branch data field
            // configured for this vch type is exactly "bctypeid2". Such an operator then cannot
            // change the returning branch.
            Field["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == Field["datafield"].ToString();
            FieldList.Add(Field);

            Field = new HashObject();
            Field["name"] = "Etype";
            Field["datafield"] = "etypeid";
            Field["displayfield"] = "efullname";
            Field["label"] = "经手　人："; ;
            // Etype, Dtype and Ktype2 take BCtype2 as their parent, and BCtype2's CLEARCONTROL
            // lists all three, so changing the returning branch clears them.
            Field["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1";
            Field["mustinput"] = "1";
            FieldList.Add(Field);

            Field = new HashObject();
            Field["name"] = "Dtype";
            Field["datafield"] = "dtypeid";
            Field["displayfield"] = "dfullname";
            Field["label"] = "部　　门：";
            Field["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1";
            Field["mustinput"] = "0";
            FieldList.Add(Field);

            Field = new HashObject();
            Field["name"] = "Ktype2";
            Field["datafield"] = "ktypeid2";
            Field["displayfield"] = "kfullname2";
            Field["label"] = "发货仓库：";
            if (JMSLimit == "0")
            {
                Field["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1|OPERATORID=00000";
            }
            else {
                // When JMSLimit is not "0", the warehouse list is bound to the logged-in user's id
                // instead of the fixed value.
                Field["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1|OPERATORID=" + AppUtils.UserInfo.UserID;
            }
            Field["mustinput"] = "1";
            FieldList.Add(Field);

            Field = new HashObject();
            Field["name"] = "BCtype";
            Field["datafield"] = "bctypeid";
            Field["displayfield"] = "bcfullname";
            Field["label"] = "收货机构：";
            if (JMSLimit != "2")
            {
                Field["tag"] = "SELECTTYPE=3|CLEARCONTROL=Ktype|OPERATORID=00000";
            }
            else {
                Field["tag"] = "SELECTTYPE=3|CLEARCONTROL=Ktype";
            }
            Field["mustinput"] = "1";
            FieldList.Add(Field);

            Field = new HashObject();
            Field["name"] = "Ktype";
            Field["datafield"] = "ktypeid";
            Field["displayfield"] = "kfullname";
            Field["label"] = "收货仓库：";
            if (JMSLimit != "2")
            {
                Field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1|OPERATORID=00000";
            }
            else
            {
                // Only JMSLimit "2" ties the receiving warehouse to the current user's id.
                Field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1|OPERATORID=" + AppUtils.UserInfo.UserID;
            }
            // The field is optional here because SaveBillIndex requires it only for branches
            // without the check-and-accept flow.
            Field["mustinput"] = "0";
            FieldList.Add(Field);

            Field = new HashObject();
            Field["name"] = "BarterType";
            Field["label"] = "退货类型：";
            Field["datafield"] = "opid";
            Field["mustinput"] = "1";
            FieldList.Add(Field);

            // The list is stored on the shared context and replaces any list already under this
            // key.
            _Service.Context["InfoHeadField"] = FieldList;
        }

        protected override void InitializeMenu()
        {
            IHashObjectList FieldList = new HashObjectList();
            IHashObject Field = new HashObject();
            Field["name"] = "Preferential";
            FieldList.Add(Field);

            Field = new HashObject();
            Field["name"] = "Bank";
            Field["datafield"] = "bankatypeid";
            Field["displayfield"] = "bankafullname";
            // The receiving-account list is filtered by the returning branch, so BCtype2 must be
            // chosen first.
            Field["tag"] = "SELECTTYPE=3|PARENTCONTROL=BCtype2|ISMUSTPARENT=1";
            Field["label"] = "收款账户：";
            FieldList.Add(Field);

            Field = new HashObject();
            Field["name"] = "BankTotal";
            Field["label"] = "收款金额：";
            // A minimum of 0 keeps the received amount from going negative.
            Field["minvalue"] = 0;
            FieldList.Add(Field);

            _Service.Context["InfoMenuField"] = FieldList;
        }

        public override IHashObject NewBill()
        {
            IHashObject NewBill = base.NewBill();
            // limittime starts as today's date with the time part cut off, formatted by
            // AppUtils.DateToStr.
            NewBill["limittime"] = AppUtils.DateToStr(DateTime.Now.Date);
            NewBill["bartertype"] = 0; //标准退货
            return NewBill;
        }

        #endregion

        #region 单据索引

        public override Int32 LoadBillDetail(Int32 VchCode, IHashObject Bill)
        {
            IHashObject Param = new HashObject();
            // Delegates to the extended loader with an empty parameter set, so no extra options
            // are passed.
            return this.LoadBillDetail_Ex(VchCode, Bill, Param);
        }

        public override void SaveBillIndex(IHashObject Bill)
        {
            // When the receiving branch does not use check-and-accept, an empty ktypeid raises the
            // error saying the receiving warehouse must be entered.
            if(!AppUtils.GetBranchCheckAndAccept(Bill.GetValue<String>("bctypeid")))
                VchServiceUtils.CheckError(String.IsNullOrEmpty(Bill.GetValue<String>("ktypeid")), "当前入库机构未启用验收流程，入库仓库必须录入！");
            // Single quotes in the branch id are doubled so the id stays inside the SQL literal. A
            // null id becomes an empty string, which matches no branch row.
            String SQL =string.Format("Select btypeid From branch where branchid='{0}'",(Bill.GetValue<String>("bctypeid") ?? "").Replace("'", "''"));
            IHashObject branch = _dbHelper.SelectFirstRow(SQL);
            // If no branch row is found, btypeid keeps whatever value the bill already had.
            if (branch != null)
                Bill["btypeid"] = branch.GetValue<string>("btypeid");
            // This runs after btypeid is filled, so the base index save sees the branch's btypeid.
            base.SaveBillIndex(Bill);
        }

        public override void SaveBillDetail(IHashObject Bill)
        {
            String SQL = "";
            String VchCode = Bill["vchcode"].ToString();

            try
            {
                // Detail rows are deleted first because the exists clause finds them through this
                // vchcode's BakDly rows by dlyorder. Deleting BakDly first would leave them
                // unmatched. Convert.ToInt64 turns vchcode into a number before it goes into the
                // SQL, and a non-numeric value throws inside the try.
                SQL = "Delete BakDlyDetail " +
                       " Where exists (Select top 1 1 From BakDly(nolock) Where Vchcode=" + Convert.ToInt64(VchCode).ToString() + " and dlyorder =BakDlyDetail.dlyorder) ";
                _dbHelper.ExecuteNonQuerySQL(SQL);

                SQL = "Delete BakDly Where Vchcode=" + Convert.ToInt64(VchCode).ToString();
                _dbHelper.ExecuteNonQuerySQL(SQL);
            }
            catch (Exception e)
            {
                // Any failure in either delete is passed on with the message that clearing the
                // original bill details failed.
                VchServiceUtils.CheckSystemExceptionError(true, e,
                    "清除原单据明细信息错误！");
            }
            // SaveBillDetail_Ex receives an empty parameter set, matching the way LoadBillDetail
            // calls its extended counterpart.
            IHashObject Param = new HashObject();
            this.SaveBillDetail_Ex(Bill, Param);
        }

        #endregion
    }
}
