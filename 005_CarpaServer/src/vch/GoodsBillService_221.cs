/*
 * Builds the header field layout for a bill type, gives new bills a default delivery date, and
 * fills in the bill's btypeid from its ordering branch just before the base class saves the
 * header. InitializeHead describes each header control as a HashObject with name, datafield,
 * displayfield, label, tag and mustinput keys, and publishes the list in
 * _Service.Context["InfoHeadField"]. The user config value JMSLimit (default "0") decides which
 * tags carry an OPERATORID part.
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
    /// 旧系统销售订单保存类
    /// </summary>
    public class GoodsBillService_221 : OrderBillServiceBase
    {
        public GoodsBillService_221(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        #region 初始化单据
        /// <summary>
        /// The same JMSLimit value gives different tags depending on the field. For example, with
        /// JMSLimit "1", BCtype2 gets no OPERATORID, Ktype2 gets the current user's id, BCtype gets
        /// OPERATORID=00000, and Ktype gets OPERATORID=00000.
        /// </summary>
        protected override void InitializeHead()
        {
            String JMSLimit = AppUtils.CheckUserConfig("sysdata", "JMSLimit", "0");
            IHashObjectList InfoHeadField = new HashObjectList();
            IHashObject row;

            row = new HashObject();
            row["name"] = "BCtype2";
            row["datafield"] = "bctypeid2";
            row["displayfield"] = "bcfullname2";
            row["label"] = "发货机构：";
            // Only the value "0" adds OPERATORID=00000 here; any other value, including a missing
            // setting read as its "0" default, is compared as a string.
            if (JMSLimit == "0")
            {
                row["tag"] = "SELECTTYPE=3|CLEARCONTROL=Dtype,Ktype2|OPERATORID=00000";
            }
            else
            {
                row["tag"] = "SELECTTYPE=3|CLEARCONTROL=Dtype,Ktype2";
            }
            row["mustinput"] = "1";
            InfoHeadField.Add(row);

            row = new HashObject();
            row["name"] = "Etype";
            row["datafield"] = "etypeid";
            row["displayfield"] = "efullname";
            row["label"] = "经手　人：";
            // Etype and Dtype take BCtype as their parent control, not BCtype2, and BCtype's
            // CLEARCONTROL lists both of them.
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
            if (JMSLimit == "0")
            {
                row["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1|OPERATORID=00000";
            }
            else
            {
                row["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1|OPERATORID=" + AppUtils.UserInfo.UserID;
            }
            row["mustinput"] = "1";
            InfoHeadField.Add(row);

            row = new HashObject();
            row["name"] = "BCtype";
            row["datafield"] = "bctypeid";
            row["displayfield"] = "bcfullname";
            row["label"] = "订货机构：";
            // This test is against "2", unlike the "0" test used for BCtype2 and Ktype2, so the
            // values "0" and "1" both take the first branch.
            if (JMSLimit != "2")
            {
                row["tag"] = "SELECTTYPE=16|CLEARCONTROL=Ktype,Etype,Dtype|OPERATORID=00000";
            }
            else
            {
                row["tag"] = "SELECTTYPE=16|CLEARCONTROL=Ktype,Etype,Dtype";
            }
            row["mustinput"] = "1";
            // Read-only only when the user is a Jm operator and the branch data field configured
            // for this voucher type is exactly "bctypeid"; otherwise it is false.
            row["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == row["datafield"].ToString();
            InfoHeadField.Add(row);

            row = new HashObject();
            row["name"] = "Ktype";
            row["datafield"] = "ktypeid";
            row["displayfield"] = "kfullname";
            row["label"] = "收货仓库：";
            if (JMSLimit != "2")
            {
                row["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1|OPERATORID=00000";
            }
            else
            {
                row["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1|OPERATORID=" + AppUtils.UserInfo.UserID;
            }
            row["mustinput"] = "1";
            InfoHeadField.Add(row);

            // The LimitTime control is bound to todate here, which NewBill fills with today's
            // date.
            row = new HashObject();
            row["name"] = "LimitTime";
            row["datafield"] = "todate";
            row["label"] = "交货日期：";
            row["mustinput"] = "1";
            InfoHeadField.Add(row);

            // BarterType has no displayfield or tag, so it carries only its opid value.
            row = new HashObject();
            row["name"] = "BarterType";
            row["label"] = "发货类型：";
            row["datafield"] = "opid";
            row["mustinput"] = "1";
            InfoHeadField.Add(row);

            _Service.Context["InfoHeadField"] = InfoHeadField;
        }
        #endregion


        #region 保存单据
        public override IHashObject NewBill()
        {
            IHashObject Bill = base.NewBill();
            // Only the date part of the current time is used, converted with AppUtils.DateToStr.
            Bill["todate"] = AppUtils.DateToStr(DateTime.Now.Date);
            return Bill;
        }

        /// <summary>
        /// 保存单据头表内容
        /// </summary>
        public override void SaveBillIndex(IHashObject Bill)
        {
            // A null bctypeid becomes an empty string, and single quotes are doubled so the value
            // stays inside the SQL literal; for example a'b becomes a''b.
            string branchId = (Bill.GetValue<string>("bctypeid") ?? "").Replace("'", "''");
            string sqlString = string.Format("Select btypeid From branch where branchid='{0}'", branchId);
            IHashObject btype = _dbHelper.SelectFirstRow(sqlString);

            // If no branch row matches, btypeid keeps whatever value the bill already had.
            if (btype != null)
                Bill["btypeid"]= btype.GetValue<string>("btypeid");

            // The base save runs after btypeid is set, so the stored header includes the looked-up
            // value.
            base.SaveBillIndex(Bill);
        }
        #endregion
    }
}
