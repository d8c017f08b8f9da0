/*
 * Sets up a bill type that reuses another voucher type's grid layout, restricts cost fields by
 * user permission, and rewrites its stored detail rows on save. The Initialize methods publish
 * header, grid and menu definitions through _Service.Context under InfoHeadField, InfoGridField
 * and InfoMenuField. LoadBillIndex clears handler and department for some draft and audit
 * combinations. LoadBillDetail_Atype picks the source table from the draft flag. SaveBillDetail
 * first deletes the bill's existing BakDly and BakDlyDetail rows, then writes the new details
 * through SaveBillDetail_Ex.
 */
using System;
using System.Data;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Html;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.vch
{
    /// <summary>
    /// 旧系统销售退货单
    /// </summary>
    public class GoodsBillService_232 : CarpaServer.vch.GoodsBillServiceBase
    {
        public GoodsBillService_232(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        #region 初始化单据
        /// <summary>
        /// Same control set as the order bill layout, but every tag is fixed, with no JMSLimit
        /// check or OPERATORID part, and LimitTime is bound to limittime.
        /// </summary>
        protected override void InitializeHead()
        {
            IHashObjectList InfoHeadField = new HashObjectList();
            IHashObject row = new HashObject();
            row["name"] = "BCtype2";
            row["datafield"] = "bctypeid2";
            row["displayfield"] = "bcfullname2";
            row["label"] = "配货机构：";
            row["tag"] = "SELECTTYPE=3|CLEARCONTROL=Dtype,Ktype2";
            row["mustinput"] = "1";
            InfoHeadField.Add(row);

            row = new HashObject();
            row["name"] = "Etype";
            row["datafield"] = "etypeid";
            row["displayfield"] = "efullname";
            row["label"] = "经手　人：";
            row["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            row["mustinput"] = "1";
            InfoHeadField.Add(row);

            row = new HashObject();
            row["name"] = "Dtype";
            row["datafield"] = "dtypeid";
            row["displayfield"] = "dfullname";
            row["label"] = "部　　门：";
            row["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            row["mustinput"] = "0";
            InfoHeadField.Add(row);

            row = new HashObject();
            row["name"] = "Ktype2";
            row["datafield"] = "ktypeid2";
            row["displayfield"] = "kfullname2";
            row["label"] = "发货仓库：";
            row["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1";
            row["mustinput"] = "1";
            InfoHeadField.Add(row);

            row = new HashObject();
            row["name"] = "BCtype";
            row["datafield"] = "bctypeid";
            row["displayfield"] = "bcfullname";
            row["label"] = "收货机构：";
            row["tag"] = "SELECTTYPE=16|CLEARCONTROL=Ktype,Etype,Dtype";
            row["mustinput"] = "1";
            InfoHeadField.Add(row);

            row = new HashObject();
            row["name"] = "Ktype";
            row["datafield"] = "ktypeid";
            row["displayfield"] = "kfullname";
            row["label"] = "收货仓库：";
            row["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            row["mustinput"] = "1";
            InfoHeadField.Add(row);

            row = new HashObject();
            row["name"] = "LimitTime";
            row["datafield"] = "limittime";
            row["label"] = "收款期限：";
            row["mustinput"] = "1";
            InfoHeadField.Add(row);

            row = new HashObject();
            row["name"] = "BarterType";
            row["label"] = "发货类型：";
            row["datafield"] = "opid";
            row["mustinput"] = "1";
            InfoHeadField.Add(row);

            _Service.Context["InfoHeadField"] = InfoHeadField;
        }

        /// <summary>
        /// _VchType is switched to "222" only for the base call, so the base grid is built as for
        /// that type, and the real type is restored right after.
        /// </summary>
        protected override void InitializeGrid()
        {
            string VchType = _VchType;
            _VchType = "222";
            base.InitializeGrid();
            _VchType = VchType;

            // Appends a costtotal column defaulting to "0" to the base grid fields, then publishes
            // the extended list.
            IHashObject row = new HashObject();
            row["datafield"] = "costtotal";
            row["defaultvalue"] = "0";
            _GridFields.Add(row);

            _Service.Context["InfoGridField"] = _GridFields;
        }

        /// <summary>
        /// Preferential is added with only a name; the Bank account control depends on BCtype, and
        /// BankTotal cannot go below 0.
        /// </summary>
        protected override void InitializeMenu()
        {
            IHashObjectList InfoMenuField = new HashObjectList();
            IHashObject row = new HashObject();
            row["name"] = "Preferential";
            InfoMenuField.Add(row);

            row = new HashObject();
            row["name"] = "Bank";
            row["datafield"] = "bankatypeid";
            row["displayfield"] = "bankafullname";
            row["tag"] = "SELECTTYPE=3|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            row["label"] = "付款账户：";
            InfoMenuField.Add(row);

            row = new HashObject();
            row["name"] = "BankTotal";
            row["label"] = "付款金额：";
            row["minvalue"] = 0;
            InfoMenuField.Add(row);

            _Service.Context["InfoMenuField"] = InfoMenuField;

            _Service.Context["PHYS_YS"] = UserLimit.PHYS_YS;
        }
        #endregion

        public override void InitializeBill()
        {
            base.InitializeBill();

            // When the user lacks the "0608"/"162" limit, cost price is turned off in the context
            // and SetCostField adjusts the cost fields there; with the limit, the context is left
            // as the base set it.
            if (!AppUtils.UserInfo.CheckLimit("0608", "162"))
            {
                _Service.Context["CanCostPrice"] = false;
                VchServiceUtils_Limit.SetCostField(_Service.Context);
            }
        }

        public override IHashObject NewBill()
        {
            IHashObject Bill = base.NewBill();
            // limittime defaults to today's date part, matching the LimitTime header control.
            Bill["limittime"] = AppUtils.DateToStr(DateTime.Now.Date);
            return Bill;
        }

        /// <summary>
        /// 读取单据主表信息
        /// </summary>
        /// <param name="VchCode"></param>
        /// <param name="Bill"></param>
        /// <returns></returns>
        public override Int32 LoadBillIndex(Int32 VchCode, IHashObject Bill)
        {
            // Any nonzero result from the base load is passed back unchanged, and the bill is not
            // adjusted.
            Int32 Result = base.LoadBillIndex(VchCode, Bill);
            if (Result != 0)
                return Result;
            else
            {
                // Applies only when draft is "4" and auditstate is neither "0" nor "1". For
                // example, draft 4 with auditstate 2 clears the fields, while auditstate 1 keeps
                // them.
                if (Bill["draft"].ToString() == "4" &&
                    Bill["auditstate"].ToString() != "0" &&
                    Bill["auditstate"].ToString() != "1")
                {
                    Bill["etypeid"] = "";
                    Bill["efullname"] = "";
                    Bill["dtypeid"] = "";
                    Bill["dfullname"] = "";
                }
                return 0;
            }
        }

        /// <summary>
        /// 如果是红冲单，获取原单的明细
        /// </summary>
        public override Int32 LoadBillDetail_Atype(Int32 VchCode, IHashObject Bill)
        {
            IHashObject Params = new HashObject();
            // Draft 2 reads the account details from dlya; every other draft value reads from
            // bakdly.
            Params["table"] = Bill.GetValue<Int32>("draft") == 2 ? "dlya" : "bakdly";
            return base.LoadBillDetail_Atype(VchCode, Bill, Params);
        }

        /// <summary>
        /// 保存单据明细
        /// </summary>
        /// <param name="Bill"></param>
        public override void SaveBillDetail(IHashObject Bill)
        {
            string SQLString = "";
            string VchCode = Bill["vchcode"].ToString();

            try
            {
                // The conversion sits inside the try, so a non-numeric vchcode is reported through
                // the same error handler as a failed delete.
                Int32 nVchCode = Convert.ToInt32(VchCode);

                // Detail rows are deleted first because the EXISTS test finds them through the
                // BakDly rows of this vchcode by dlyorder; deleting BakDly first would leave them
                // unmatched.
                SQLString = "Delete BakDlyDetail " +
                    " Where exists (Select top 1 1 From BakDly(nolock) Where Vchcode=" + nVchCode + " and dlyorder =BakDlyDetail.dlyorder) ";
                _dbHelper.ExecuteNonQuerySQL(SQLString);

                SQLString = "Delete BakDly Where Vchcode=" + nVchCode;
                _dbHelper.ExecuteNonQuerySQL(SQLString);
            }
            catch (Exception err)
            {
                // Any failure in either delete is passed to CheckSystemExceptionError with the
                // message about clearing the original bill details.
                VchServiceUtils.CheckSystemExceptionError(true, err, "清除原单据明细信息错误！");
            }

            IHashObject _param = new HashObject();
            // usedtype 1 is the only option passed to SaveBillDetail_Ex, which writes the new
            // detail rows after the old ones are removed.
            _param["usedtype"] = 1;
            this.SaveBillDetail_Ex(Bill, _param);
        }
    }
}
