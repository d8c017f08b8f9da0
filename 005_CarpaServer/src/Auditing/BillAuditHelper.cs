/*
 * Builds the per-group audit settings table for the bill audit page. It first works out which
 * branch to read and loads that branch's active AuditingFlowSet rows with employee names. It then
 * walks the groups of the embedded BillType.xml and, for each bill element, either reuses the
 * matching database row with display labels filled in or adds a blank placeholder. The result is a
 * Hashtable keyed by group id, with each list in XML order. GetBillAuditingInfo may write branchid
 * into the parameters it is given, so the caller sees the resolved branch afterwards.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Xml;
using System.Reflection;

using Galbenia.Web.Script;

namespace CarpaServer.Auditing
{
    public class BillAuditHelper
    {
        private DbHelper dbHelper;

        public BillAuditHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        #region 获得单据审批信息枚举方法
        /// <summary>
        /// 获得单据审批信息哈希表
        /// </summary>
        /// <returns>单据审批信息哈希表</returns>
        public Hashtable GetBillAuditingInfo(IHashObject queryParams)
        {
            Hashtable htBillAuditing = new Hashtable();

            // Operators with IsJmOperator always see their own branch; with no branch given,
            // everyone else sees the empty-branch settings.
            if (AppUtils.UserInfo.IsJmOperator || !queryParams.ContainsKey("branchid"))
            {
                if (AppUtils.UserInfo.IsJmOperator)
                {
                    queryParams["branchid"] = AppUtils.UserInfo.BranchID.ToString();
                }
                else
                {
                    queryParams["branchid"] = "";
                }
            }

            dbHelper.AddParameter("@branchid", queryParams["branchid"]);

            // Only rows with IfUse=1 are read. The reason column keeps just its first character,
            // and the date is formatted as yyyy-mm-dd by style 120. The employee name falls back
            // to ETypeID when no employee matches or the name is empty.
            IHashObjectList billAuditings = dbHelper.Select(
                @"Select a.auditingid,a.billtype,substring(a.AuditingReason,1,1) as AuditingReason, a.AuditingType, a.AuditingLevel, convert(varchar(10),a.AuditingDate,120) as AuditingDate, case isnull(b.FullName,'') when '' then a.ETypeID else b.FullName end as ETypeName From AuditingFlowSet a left join(select TypeID,FullName from employee) b on a.ETypeID = b.TypeID where branchid=@branchid AND IfUse=1"
            );

            Stream xmlStream = this.GetType().Assembly.GetManifestResourceStream("CarpaServer.Auditing.BillType.xml");
            XmlDocument billDoc = new XmlDocument();
            billDoc.Load(xmlStream);

            XmlNode root = billDoc.DocumentElement;
            for (int i = 0, k = root.ChildNodes.Count, m = billAuditings.Count; i < k; i++)
            {
                string classID = root.ChildNodes[i].Attributes["id"].Value;
                int billTypeNo = root.ChildNodes[i].ChildNodes.Count;

                HashObjectList objs = new HashObjectList();
                for (int j = 0; j < billTypeNo; j++)
                {
                    HashObject obj = new HashObject();
                    XmlNode childNode = root.ChildNodes[i].ChildNodes[j];//单据审批设置按钮子集列表
                    string billtype = childNode.Attributes["id"].Value;//单据审批设置按钮ID
                    string billname = childNode.Attributes["name"].Value;//单据审批设置按钮名称

                    bool bCheck = false;
                    // Only the first flow row with this bill type is used for this entry; the
                    // break stops the search there.
                    for (int n = 0; n < m; n++)
                    {
                        if (billAuditings[n]["billtype"].ToString() == billtype)
                        {
                            billAuditings[n]["billname"] = billname;

                            string auditingtype = billAuditings[n]["auditingtype"].ToString();
                            // Codes 1, 2 and 3 become the sequential, any-one and countersign
                            // labels, and any other code becomes empty.
                            if (auditingtype == "1")
                                billAuditings[n]["auditingtype"] = "顺序审批";
                            else if (auditingtype == "2")
                                billAuditings[n]["auditingtype"] = "任意审批";
                            else if (auditingtype == "3")
                                billAuditings[n]["auditingtype"] = "会签审批";
                            else
                                billAuditings[n]["auditingtype"] = string.Empty;

                            objs.Add(billAuditings[n]);

                            // A reason of "0" shows as 是 and anything else as 否. For example, a
                            // stored reason "01" is cut to "0" by the query and shows 是.
                            billAuditings[n]["auditingreason"] = billAuditings[n]["auditingreason"].ToString() == "0" ? "是" : "否";

                            bCheck = true;
                            break;
                        }

                    }
                    // A bill with no active setting still gets a row, so every XML entry appears,
                    // with empty fields and reason 否.
                    if (!bCheck)
                    {
                        HashObject newObj = new HashObject();
                        newObj["billtype"] = billtype;
                        newObj["auditingreason"] = string.Empty;
                        newObj["auditingtype"] = string.Empty;
                        newObj["auditinglevel"] = string.Empty;
                        newObj["auditingdate"] = string.Empty;
                        newObj["etypename"] = string.Empty;
                        newObj["billname"] = billname;

                        newObj["auditingreason"] = "否";
                        objs.Add(newObj);
                    }
                }
                // If a group id repeats in the XML, the later group's list replaces the earlier
                // one.
                htBillAuditing[classID] = objs;
            }//for(i)
            return htBillAuditing;
        }
        #endregion
    }// eoc
}
