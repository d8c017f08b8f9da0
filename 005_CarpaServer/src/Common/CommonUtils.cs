/*
 * Helpers that resolve lookup settings for selector and bill pages. GetBaseTypeInfo maps a
 * (btypelx, flag) pair to the code and labels of a base-info picker, using a fixed table. The
 * three ReturnBidAndUId variants start from a caller's branch id and user id. Depending on the
 * page file name in durl, the bill type flag and two permission switches, they either keep those
 * ids or replace them with the fixed pair '00000'/'00001'. Each variant returns a hash holding
 * strbaseid and userid.
 */
using System;
using Galbenia.Web.Script;


namespace CarpaServer.Common
{
    /// <summary>
    /// 通用参考
    /// </summary>
    public class CommonUtils
    {

        /// <summary>
        /// 获取基本信息编码设置固定参考的编码和名称和弹出界面名称[根据bytelx]
        /// </summary>
        public IHashObject GetBaseTypeInfo(string btypelx, string flag)
        {
            // When no entry matches, this empty hash is returned, so callers must allow for
            // missing keys.
            IHashObject hashMap = new HashObject();

            // Each entry has six comma-separated fields: btypelx, flag, user-code label, name
            // label, base id and dialog title. One flag can appear under several btypelx values;
            // for example, B appears under 1, 2 and 3.
            string[] sArray = new string[]{"3,B,往来单位编号,往来单位名称,00000,往来单位信息选择","1,B,客户编号,客户名称,00001,客户信息选择" ,"2,B,供货商编号,供货商名称,00002,供货商信息选择"
                    ,"3,J,客户编号,客户名称,00001,客户信息选择" ,"3,G,供货商编号,供货商名称,00002,供货商信息选择"
                    ,"3,D,部门编号,部门名称,00000,部门信息选择" ,"3,K,仓库编号,仓库名称,00000,仓库信息选择"
                    ,"3,E,职员编号,职员名称,00001,职员信息选择" ,"3,P,商品编号,商品名称,00000,商品信息选择"
                    ,"3,FY,费用编号,费用名称,0000,费用信息选择" ,"3,FYB,费用编号,费用名称,0000,费用信息选择"
                    ,"3,A,账户编号,账户名称,0000,账户信息选择" ,"3,GDZC,固定资产编号,固定资产名称,0000,固定资产信息选择"
                    ,"3,SR,收入编号,收入名称,0000,收入信息选择" ,"3,SRB,收入编号,收入名称,0000,收入信息选择"
                    ,"3,AREA,地区编号,地区名称,00000,地区信息选择" ,"3,S,分支机构编号,分支机构名称,00000,分支机构信息选择"
                    ,"3,WC,维修车型编号,维修车型名称,00000,维修车型信息选择" ,"3,WCI,维修车辆信息档案编号,维修车辆信息档案名称,00000,维修车辆信息档案信息选择"
                    ,"3,WI,维修项目资料编号,维修项目资料名称,00000,维修项目资料信息选择" ,"3,KS,仓库编号,仓库名称,00000,仓库信息选择" ,"3,ZC,支出编号,支出名称,00000,支出信息选择", "3,CARGO,货位编号,货位名称,00000,货位信息选择"
            };

            for (int i = 0; i < sArray.Length; i++)
            {
                // Splitting on commas works because no field contains a comma.
                string[] temp = sArray[i].ToString().Split(',');

                // Both keys are compared case-insensitively, and a null flag or btypelx throws.
                // For example, ("1", "b") matches the second entry and yields strbaseid "00001".
                // The loop keeps scanning, so a later match would overwrite an earlier one, but
                // the table holds no repeated pair.
                if (flag.ToLower() == temp[1].ToString().ToLower() && btypelx.ToLower() == temp[0].ToString().ToLower())
                {
                    hashMap["strbaseid"] = temp[4];
                    hashMap["strUserCode"] = temp[2];
                    hashMap["strFullName"] = temp[3];
                    hashMap["strReportName"] = temp[5];
                }
            }

            return hashMap;
        }

        /// <summary>
        /// Returns the effective branch id (strbaseid) and user id for the page named by durl.
        /// Listed pages either keep sid and uid or force '00000'/'00001'. Unlisted pages get
        /// '00000' with the logged-in user's id.
        /// </summary>
        public static IHashObject ReturnBidAndUId(string sid, string uid, string durl, string dbilltypeflag)
        {
            string strpubman;
            string struserid;

            strpubman = sid;
            struserid = uid;

            //20160320增加：统一“允许出入库跨机构单据处理”的权限控制。
            //                               如果“允许出入库跨机构单据处理”权限为“1”，
            //                                              则出入库有仓库选择机构权限时需要对该机构所录公共单据进行审核；
            //                                              否则出入库只能对当前机构单据进行服务。
            //                                              “允许出入库跨机构单据处理”权限为空或非1值时，则走正常流程。

            bool limitmoveinoutk = UserConfig.MoveInOutKLimit;
            bool limitauditingbillstock = Limit.LIMIT_AUDITING_BILL_STOCK;

            switch (durl)
            {
                case "DraftBillInput.gaml":
                    // For DraftBillInput only bill type flag "1" is affected. The ids are kept
                    // only when both switches are true; any other flag keeps sid and uid.
                    if (dbilltypeflag == "1")
                    {
                        bool autofl;

                        if (limitauditingbillstock)
                            autofl = limitmoveinoutk;
                        else
                            autofl = false;

                        if (!autofl)
                        {
                            strpubman = "00000";
                            struserid = "00001";
                        }
                    }
                    break;
                case "BillIndexAuditInput.gaml":
                    // For flag "1", BillIndexAuditInput keeps the ids only when limitmoveinoutk is
                    // true. The audit-stock switch plays no part here.
                    if (dbilltypeflag == "1")
                    {
                        bool autofl;

                        if (limitmoveinoutk == true)
                            autofl = true;
                        else
                            autofl = false;

                        if (!autofl)
                        {
                            strpubman = "00000";
                            struserid = "00001";
                        }
                    }
                    break;
                case "BillIndexStatReportInput.gaml":
                    // For flag "1" this also needs both switches true: the same outcome as
                    // DraftBillInput, with the tests in the other order.
                    if (dbilltypeflag == "1")
                    {
                        bool autofl;

                        if (limitmoveinoutk)
                            autofl = limitauditingbillstock;
                        else
                            autofl = false;

                        if (!autofl)
                        {
                            strpubman = "00000";
                            struserid = "00001";
                        }
                    }

                    break;
                case "AllotQueryCondition.gaml":
                    // AllotQueryCondition ignores the bill type flag. The ids are kept when the
                    // audit-stock switch is on; otherwise they are kept only when
                    // UserInfo.PublicManKtyM is "00000".
                    bool autofl1;
                    if (limitauditingbillstock)
                        autofl1 = true;
                    else
                        autofl1 = (UserInfo.PublicManKtyM == "00000");

                    if (!autofl1)
                    {
                        strpubman = "00000";
                        struserid = "00001";
                    }
                    break;
                case "AllotDistQueryInput.gaml":

                    // For example, with the audit-stock switch off this returns strbaseid "00000"
                    // and userid "00001". With the switch on, sid and uid come back unchanged.
                    if (!limitauditingbillstock)
                    {
                        strpubman = "00000";
                        struserid = "00001";
                    }
                    break;
                // InnerArQueryInput, StypeMoveQueryInput and StockStatusInput always use the fixed
                // pair, whatever the flags.
                case "InnerArQueryInput.gaml":
                    strpubman = "00000";
                    struserid = "00001";
                    break;
                case "StypeMoveQueryInput.gaml":
                    strpubman = "00000";
                    struserid = "00001";
                    break;
                case "StockStatusInput.gaml":
                    strpubman = "00000";
                    struserid = "00001";
                    break;
                // Any unlisted durl, null included, ignores sid and uid. It returns strbaseid
                // "00000" with UserInfo.UserID.
                default:
                    strpubman = "00000";
                    struserid = UserInfo.UserID;
                    break;
            }

            IHashObject hashMap = new HashObject();

            hashMap["strbaseid"] = strpubman;
            hashMap["userid"] = struserid;

            return hashMap;
        }


        /// <summary>
        /// Instance variant for a different set of pages, with the same inputs and result keys.
        /// Pages such as DraftBillInput or StockStatusInput are not cased here and fall to the
        /// default.
        /// </summary>
        public HashObject ReturnBidAndUIdK(string sid, string uid, string durl, string dbilltypeflag)
        {
            string strpubman;
            string struserid;

            strpubman = sid;
            struserid = uid;

            //20160320增加：统一“允许出入库跨机构单据处理”的权限控制。
            //                               如果“允许出入库跨机构单据处理”权限为“1”，
            //                                              则出入库有仓库选择机构权限时需要对该机构所录公共单据进行审核；
            //                                              否则出入库只能对当前机构单据进行服务。
            //                                              “允许出入库跨机构单据处理”权限为空或非1值时，则走正常流程。

            bool limitmoveinoutk = UserConfig.MoveInOutKLimit;
            bool limitauditingbillstock = Limit.LIMIT_AUDITING_BILL_STOCK;

            switch (durl)
            {
                case "BillIndexAuditInput.gaml":
                    if (dbilltypeflag == "1")
                    {
                        //允许出入库跨机构单据处理
                        if (limitmoveinoutk == false)
                        {
                            strpubman = "00000";
                            struserid = "00001";
                        }
                    }
                    break;
                case "BillIndexStatReportInput.gaml":
                    if (dbilltypeflag == "1")
                    {
                        bool autofl;

                        if (limitmoveinoutk && limitauditingbillstock)
                            autofl = true;
                        else
                            autofl = false;

                        if (!autofl)
                        {
                            strpubman = "00000";
                            struserid = "00001";
                        }
                    }
                    break;
                // For SelectAuditBill, flag "1" keeps the ids only when limitmoveinoutk is true,
                // and flag "2" always uses the fixed pair. Any other flag keeps sid and uid.
                case "SelectAuditBill.gaml":

                    if (dbilltypeflag == "1")
                    {
                        //允许出入库跨机构单据处理
                        if (limitmoveinoutk == false)
                        {
                            strpubman = "00000";
                            struserid = "00001";
                        }
                    }
                    if (dbilltypeflag == "2")
                    {
                        strpubman = "00000";
                        struserid = "00001";
                    }
                    break;
                default:
                    strpubman = "00000";
                    struserid = UserInfo.UserID;
                    break;
            }

            IHashObject hashMap = new HashObject();

            hashMap["strbaseid"] = strpubman;
            hashMap["userid"] = struserid;

            // The object was created as a HashObject, so this cast returns that same object, never
            // null.
            return hashMap as HashObject;
        }

        /// <summary>
        /// Handles a subset of ReturnBidAndUId's cases. DraftBillInput, AllotQueryCondition,
        /// StypeMoveQueryInput and StockStatusInput behave as they do there. BillIndexAuditInput,
        /// BillIndexStatReportInput, AllotDistQueryInput and InnerArQueryInput fall to the default
        /// here.
        /// </summary>
        public HashObject ReturnBidAndUIdKs(string sid, string uid, string durl, string dbilltypeflag)
        {
            string strpubman;
            string struserid;

            strpubman = sid;
            struserid = uid;

            //20160320增加：统一“允许出入库跨机构单据处理”的权限控制。
            //                               如果“允许出入库跨机构单据处理”权限为“1”，
            //                                              则出入库有仓库选择机构权限时需要对该机构所录公共单据进行审核；
            //                                              否则出入库只能对当前机构单据进行服务。
            //                                              “允许出入库跨机构单据处理”权限为空或非1值时，则走正常流程。

            bool limitmoveinoutk = UserConfig.MoveInOutKLimit;
            bool limitauditingbillstock = Limit.LIMIT_AUDITING_BILL_STOCK;

            switch (durl)
            {
                case "DraftBillInput.gaml":
                    if (dbilltypeflag == "1")
                    {
                        bool autofl;
                        if (limitauditingbillstock)
                            autofl = limitmoveinoutk;
                        else
                            autofl = false;

                        if (!autofl)
                        {
                            strpubman = "00000";
                            struserid = "00001";
                        }
                    }
                    break;
                case "AllotQueryCondition.gaml":
                    bool autofl1;
                    if (limitauditingbillstock)
                        autofl1 = true;
                    else
                        autofl1 = (UserInfo.PublicManKtyM == "00000");

                    if (!autofl1)
                    {
                        strpubman = "00000";
                        struserid = "00001";
                    }
                    break;
                case "StypeMoveQueryInput.gaml":
                    strpubman = "00000";
                    struserid = "00001";
                    break;
                case "StockStatusInput.gaml":
                    strpubman = "00000";
                    struserid = "00001";
                    break;
                default:
                    strpubman = "00000";
                    struserid = UserInfo.UserID;
                    break;
            }

            IHashObject hashMap = new HashObject();

            hashMap["strbaseid"] = strpubman;
            hashMap["userid"] = struserid;

            return hashMap as HashObject;
        }



    }
}
