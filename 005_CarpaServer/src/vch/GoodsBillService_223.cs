/*
 * Goods bill service on the order bill base, with header fields for a returning branch and
 * warehouse, a receiving branch and warehouse, a delivery date and a return type. InitializeBill
 * runs the base setup, then adds the price-trace flag. InitializeHead reads the user config
 * "JMSLimit" once and uses it to decide whether selector tags carry OPERATORID=00000, the current
 * user's ID, or no operator ID. NewBill defaults todate to today. SaveBillIndex copies btypeid
 * from the branch table before delegating to the base save.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Html;
using System.Data;

namespace CarpaServer.vch
{
    /// <summary>
    /// 配货单服务
    /// </summary>
    public class GoodsBillService_223 : OrderBillServiceBase
    {
        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="pgService"></param>
        /// <param name="strVchType"></param>
        public GoodsBillService_223(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        /// <summary>
        /// 初始化单据
        /// </summary>
        public override void InitializeBill()
        {
            // Base initialization runs first; the price-trace flag for this voucher type is then
            // added to the page context.
            base.InitializeBill();
            //是否启用价格跟踪
            _Service.Context["isPriceTrace"] = VchServiceUtils_Config.GetPriceTrackConfig(_VchType);
        }

        /// <summary>
        /// 初始化单据头
        /// </summary>
        protected override void InitializeHead()
        {
            // JMSLimit defaults to "0" and selects the operator part of several tags. With "0",
            // all four branch and warehouse tags use OPERATORID=00000. With "1", BCtype2 gets no
            // operator ID, Ktype2 gets the user's ID, and BCtype and Ktype keep 00000. With "2",
            // BCtype has no operator ID and both warehouses use the user's ID.
            string strJMSLimit = AppUtils.CheckUserConfig("sysdata", "JMSLimit", "0");
            IHashObjectList filedlst = new HashObjectList();
            IHashObject head = new HashObject();

            head["name"] = "BCtype2";
            head["datafield"] = "bctypeid2";
            head["displayfield"] = "bcfullname2";
            head["label"] = "退货机构：";
            if (strJMSLimit == "0")
            {
                // The cleared controls Etype, Dtype and Ktype2 are the entries below that name
                // BCtype2 as their parent.
                head["tag"] = "SELECTTYPE=16|CLEARCONTROL=Etype,Dtype,Ktype2|OPERATORID=00000";
            }
            else
            {
                head["tag"] = "SELECTTYPE=16|CLEARCONTROL=Etype,Dtype,Ktype2";
            }
            head["mustinput"] = "1";
            // Read-only only for a JM operator whose configured branch data field for this voucher
            // type is "bctypeid2".
            head["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == head["datafield"].ToString();
            filedlst.Add(head);

            //经手人
            head = new HashObject();
            head["name"] = "Etype";
            head["datafield"] = "etypeid";
            head["displayfield"] = "efullname";
            head["label"] = "经手　人：";
            head["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1";
            head["mustinput"] = "1";
            filedlst.Add(head);

            //部　　门
            head = new HashObject();
            head["name"] = "Dtype";
            head["datafield"] = "dtypeid";
            head["displayfield"] = "dfullname";
            head["label"] = "部　　门：";
            head["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1";
            head["mustinput"] = "0";
            filedlst.Add(head);

            //退货仓库
            head = new HashObject();
            head["name"] = "Ktype2";
            head["datafield"] = "ktypeid2";
            head["displayfield"] = "kfullname2";
            head["label"] = "退货仓库：";
            if (strJMSLimit == "0")
            {
                head["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1|OPERATORID=00000";
            }
            else
            {
                // The current user's ID replaces the fixed operator ID for the returning
                // warehouse.
                head["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1|OPERATORID=" + AppUtils.UserInfo.UserID;
            }
            head["mustinput"] = "1";
            filedlst.Add(head);

            //接收单位  收货机构
            head = new HashObject();
            // Changing the receiving branch clears only Ktype, its child warehouse below.
            head["name"] = "BCtype";
            head["datafield"] = "bctypeid";
            head["displayfield"] = "bcfullname";
            head["label"] = "收货机构：";
            // This test is against "2", not "0" as for the returning side, so a value of "1"
            // treats the two sides differently.
            if (strJMSLimit != "2")
            {
                head["tag"] = "SELECTTYPE=3|CLEARCONTROL=Ktype|OPERATORID=00000";
            }
            else
            {
                head["tag"] = "SELECTTYPE=3|CLEARCONTROL=Ktype";
            }
            head["mustinput"] = "1";
            filedlst.Add(head);

            //收货仓库
            head = new HashObject();
            head["name"] = "Ktype";
            head["datafield"] = "ktypeid";
            head["displayfield"] = "kfullname";
            head["label"] = "收货仓库：";
            if (strJMSLimit != "2")
            {
                head["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1|OPERATORID=00000";
            }
            else
            {
                head["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1|OPERATORID=" + AppUtils.UserInfo.UserID;
            }
            head["mustinput"] = "1";
            filedlst.Add(head);

            //交货日期
            head = new HashObject();
            // Bound directly to todate with no display field; NewBill fills todate with today's
            // date.
            head["name"] = "LimitTime";
            head["datafield"] = "todate";
            head["label"] = "交货日期：";
            head["mustinput"] = "1";
            filedlst.Add(head);

            // The return type is stored in opid and has no selector tag.
            head = new HashObject();              
            head["name"] = "BarterType";
            head["label"] = "退货类型：";
            head["datafield"] = "opid";
            head["mustinput"] = "1";
            filedlst.Add(head);

            _Service.Context["InfoHeadField"] = filedlst;
        }

        /// <summary>
        /// 新建单据
        /// </summary>
        /// <returns></returns>
        public override IHashObject NewBill()
        {
            IHashObject Bill = base.NewBill();

            // Only the date part of the current time is kept, formatted by AppUtils.DateToStr.
            Bill["todate"] = AppUtils.DateToStr(System.DateTime.Now.Date);
            return Bill;
        }

        /// <summary>
        /// 保存单据索引
        /// </summary>
        /// <param name="Bill"></param>
        public override void SaveBillIndex(IHashObject Bill)
        {
            // Single quotes in bctypeid are doubled before it is formatted into the SQL text; a
            // null bctypeid is queried as an empty string.
            string sql = string.Format("Select btypeid From branch where branchid='{0}'", (Bill.GetValue<string>("bctypeid") ?? string.Empty).Replace("'", "''"));
            IHashObject bBill = _dbHelper.SelectFirstRow(sql);
            // When no branch row matches, btypeid keeps whatever value the bill already had.
            if (bBill != null)
                Bill["btypeid"] = bBill.GetValue<string>("btypeid");

            // The base save runs after the lookup so the saved index includes the branch's
            // btypeid.
            base.SaveBillIndex(Bill);
        }
        #endregion
    }
}
