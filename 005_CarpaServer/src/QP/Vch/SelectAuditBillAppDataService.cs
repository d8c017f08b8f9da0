/*
 * Builds the bill search page used in auditing. Initialize reads the bill type, looks up its
 * display style string with AppUtils.CheckBillInfo, and creates SelectAuditBillAppDataDataSource
 * with dates from the month-processing date to today. It then sets many page flags from substrings
 * of that style string and from specific bill type codes. IncludeBill decides whether the
 * audit-state drop-down is offered, and GetBillState supplies the bill flag, defaulting to -1.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.XiWa.Script;
using System.Web;

namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class SelectAuditBillAppDataService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            String strBillType = PageParams.GetValue<string>("billType");
            String strBTypeID = "";
            String strKTypeID = "";
            String strKTypeID1 = "";
            String strETypeID = "";
            String strBillStyle = "";
            String strOperatorID = UserInfo.UserID;
            // Only the first code of a comma list is used; for example, "178,195" gives 178.
            // billType must be present and must start with an integer, or Split or Convert.ToInt16
            // throws.
            String szPTypeIDAndATypeIDStyle = AppUtils.CheckBillInfo(Convert.ToInt16(strBillType.Split(',')[0]), 2, 4);//单据展示格式



            Int32 notInsuranceStatus = PageParams.GetValue<int>("notInsuranceStatus", 0);

            // An empty or missing stypeid falls back to the user's own UserInfo.StypeID.
            String stypeid = string.IsNullOrEmpty(PageParams.GetValue<string>("stypeid")) ? UserInfo.StypeID : PageParams.GetValue<string>("stypeid");
            // Arguments are positional. The empty strBillStyle variable lands in the bill code
            // slot and the style string lands in the bill style slot. ratypeid is passed empty and
            // ifAudit is fixed at 2.
            Context["FillSelectAuditBillDs"] = new SelectAuditBillAppDataDataSource(strBillType, AppUtils.CheckMonthProcDate(), AppUtils.GetCruDate(), strBTypeID, strKTypeID, strKTypeID1, strETypeID, strBillStyle, strOperatorID, szPTypeIDAndATypeIDStyle, notInsuranceStatus,GetBillState(), stypeid, "",2);
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["startDate"] = AppUtils.CheckMonthProcDate();
            Context["endDate"] = AppUtils.GetCruDate();
            Context["billtype"] = strBillType;
            Context["billtypename"] = PageParams.GetValue<string>("billname", "");
            Context["strBillStyle"] = szPTypeIDAndATypeIDStyle;
            //显示往来单位
            Context["btypeLx"] = 1;
            Context["btypename"] = "rtbtype";
            // The three checks run in this order so the most specific match wins. A style
            // containing "B1B2" matches all three and ends with 3 and rtbtype, while "B2" alone
            // ends with 2 and rtgtype. A style with neither keeps the defaults set above.
            if (szPTypeIDAndATypeIDStyle.IndexOf("B1") >= 0)
            {
                Context["btypeLx"] = 1;
                Context["btypename"] = "rtjtype";
            }
            if (szPTypeIDAndATypeIDStyle.IndexOf("B2") >= 0)
            {
                Context["btypeLx"] = 2;
                Context["btypename"] = "rtgtype";
            }
            if (szPTypeIDAndATypeIDStyle.IndexOf("B1B2") >= 0)
            {
                Context["btypeLx"] = 3;
                Context["btypename"] = "rtbtype";
            }

            // When UserConfig.BtypeAll is set, it overrides whatever the style string chose.
            if (UserConfig.BtypeAll)
            {
                Context["btypeLx"] = 3;
                Context["btypename"] = "rtbtype";
            }

            Context["totalqtyTitle"] = "合计数量";
            if (AppUtils.CheckExists(strBillType, "150") || AppUtils.CheckExists(strBillType, "148"))  //售价调整单与进价调整单
            {
                Context["totalqtyTitle"] = "合计数量或金额";
            }
            


            //-----------------横竖排版控制----------//
            Context["ifShowBtype"] = false;
            Context["ifShowKtype"] = false;
            Context["ifShowKtype1"] = false;
            Context["ifShowAtype"] = false;
            Context["ifShowPtype"] = false;
            if (szPTypeIDAndATypeIDStyle.IndexOf("B") >= 0)
            {
                Context["ifShowBtype"] = true;
            }
            // Bill type 178 keeps the stock filter hidden even when its style contains K.
            if (szPTypeIDAndATypeIDStyle.IndexOf("K") >= 0 && strBillType != "178")
            {
                Context["ifShowKtype"] = true;
            }
            Context["otherKParams"] = "";
            // Types 17 and 21 show both stock filters whatever their style is, and they also fill
            // otherKParams for the page.
            if (strBillType == "17" || strBillType == "21") 
            {
                Context["ifShowKtype1"] = true;
                Context["ifShowKtype"] = true;
                Context["otherKParams"] = "durl=SelectAuditBill.gaml,dbilltypeflag=1";
            }
            if (szPTypeIDAndATypeIDStyle.IndexOf("P") >= 0)
            {
                Context["ifShowPtype"] = true;
            }
            if (szPTypeIDAndATypeIDStyle.IndexOf("A") >= 0)
            {
                Context["ifShowAtype"] = true;
            }

            Context["ktypeName"] = "仓库名称：";
            // A doubled K in the style switches the stock label to the inbound wording for type
            // 160 and to the outbound wording for every other type.
            if (szPTypeIDAndATypeIDStyle.IndexOf("KK") >= 0)
            {
                if (strBillType == "160")//调价单
                {
                    Context["ktypeName"] = "入库仓库：";
                }
                else
                {
                    Context["ktypeName"] = "出库仓库：";
                }
            }

            Context["ifCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE;
            Context["stypeid"] = stypeid;
            Context["sfullname"] = AppUtils.GetBaseFullName("stype", stypeid);
            //是否展示审核下拉 默认只读
            Context["showauditdrop"] = IncludeBill(strBillType);
            // Bill types that pass IncludeBill get the full value=label list with states 2, 0, -1
            // and 1. All other types are offered only state 2.
            String alist = !IncludeBill(strBillType) ? "2=原始草稿" : "2=原始草稿,0=待审核草稿,-1=审核不通过草稿,1=审核通过草稿";
            Context["auditlist"] = alist;
        }
        /// <summary>
        /// 获取该单据允许的状态
        /// </summary>
        /// <param name="strBillType"></param>
        private Boolean IncludeBill(String strBillType)
        {

            // The answer rests entirely on AppUtils.CheckExists testing the bill type string
            // against code 195.
            return AppUtils.CheckExists(strBillType, "195");

        }
        /// <summary>
        /// Returns -1 when the page supplies no flag. Otherwise the flag is read as an integer and
        /// becomes the data source's flag filter.
        /// </summary>
        private Int32 GetBillState()
        {
            if (!PageParams.ContainsKey("flag")) return -1;
            return PageParams.GetValue<Int32>("flag");
        }
    }


}
