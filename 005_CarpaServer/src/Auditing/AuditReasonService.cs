/*
 * Builds the page for choosing a bill's modification reasons, all during Initialize. It copies the
 * view mode and bill type from the page parameters into Context. It also loads four price type
 * lists, the unchecked flags from auditingrelation and the digit settings. Last, it sets
 * checkboxes cb_1 to cb_15 from the reason numbers listed for the bill in the embedded
 * BillType.xml resource. Each price type loader opens its own DbHelper, adds @Type and @Operator,
 * and picks one of two queries depending on IsAdmin.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Xml;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Auditing
{
    public class AuditReasonService : PageService
    {
        /// <summary>
        /// This is the upper bound of the cb_ loop. A reason number in the XML above this value
        /// sets no checkbox.
        /// </summary>
        const int Audit_Reason_Count = 15;//共计15个查询单据的修改原因

        public override void Initialize()
        {
            base.Initialize();
            // view acts as a three-way flag. "1" gives read-only with no confirm button, and "0"
            // gives editing with the confirm button. Any other value shows the confirm button but
            // leaves editing disabled.
            Context["view"] = this.PageParams["view"].ToString() == "1";
            Context["showConfirm"] = this.PageParams["view"].ToString() != "1";

            Context["isEnabled"] = this.PageParams["view"].ToString() == "0";

            Context["billType"] = this.PageParams["bill"].ToString();

            Context["reasonData"] = this.PageParams["reasonData"];//修改原因

            Context["pricetype_S"] = GetPriceType_S();
            Context["pricetype_D"] = GetPriceType_D();
            Context["pricetype_B"] = GetPriceType_B();
            Context["pricetype_K"] = GetPriceType_K();//库存类型

            Hashtable uncheckedList = this.GetUncheckList();
            Context["uncheckedList"] = uncheckedList;

            AppUtils.GetDigits(Context);

            // GetReasonList throws when the bill id is not in the resource, so an unknown bill
            // stops the whole page setup.
            string[] reasons = GetReasonList(this.PageParams["bill"].ToString());

            // Each checkbox is true when any listed reason equals its number. For example, reasons
            // "3,7" set cb_3 and cb_7 true and the other thirteen false. An empty piece, such as
            // one left by a trailing comma, makes int.Parse throw.
            for (int i = 1; i <= Audit_Reason_Count; i++)
            {
                string checkItem = "cb_" + i.ToString();
                Context[checkItem] = false;
                for (int j = 0; j < reasons.Length; j++)
                {
                    int reason = int.Parse(reasons[j]);
                    if (i == reason)
                    {
                        Context[checkItem] = true;
                    }
                }
            }

            //自动类型不显示价格类别
            string branchid = PageParams.GetValue<string>("branchid", "");
            // Branch ids starting with 00004 clear cb_15 even when the bill lists reason 15. The
            // Length check keeps Substring from throwing on ids shorter than five characters.
            if (!string.IsNullOrEmpty(branchid) && branchid.Length >= 5 && branchid.Substring(0, 5) == "00004")
            {
                Context["cb_15"] = false;
            }
        }

        #region 获得未检查项目
        /// <summary>
        /// Maps each offset, as a string key, to its unchecked value. If an offset repeats, the
        /// last row in offset order wins. No rows gives an empty table.
        /// </summary>
        private Hashtable GetUncheckList()
        {
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                Hashtable list = new Hashtable();

                IHashObjectList ret = dbHelper.Select("select offset, unchecked from auditingrelation order by offset");
                for (int i = 0; i < ret.Count; i++)
                    list[ret[i]["offset"].ToString()] = ret[i]["unchecked"];

                return list;
            }
        }
        #endregion

        #region 获得单据的修改原因列表
        /// <summary>
        /// 获得单据的修改原因列表
        /// </summary> 
        /// <param name="billID"></param>
        /// <returns></returns>
        private string[] GetReasonList(string billID)
        {
            // The resource is read as root, then groups, then bill elements that carry id and
            // reason attributes. BillAuditHelper walks the same resource.
            Stream xmlStream = this.GetType().Assembly.GetManifestResourceStream("CarpaServer.Auditing.BillType.xml");
            XmlDocument billDoc = new XmlDocument();
            billDoc.Load(xmlStream);

            XmlNode root = billDoc.DocumentElement;

            // Searches the groups in document order and returns the first bill element whose id
            // matches. Every element visited must have an id attribute, or the lookup throws.
            for (int i = 0, k = root.ChildNodes.Count; i < k; i++)
            {
                for (int j = 0, m = root.ChildNodes[i].ChildNodes.Count; j < m; j++)
                {
                    if (root.ChildNodes[i].ChildNodes[j].Attributes["id"].Value == billID)
                    {
                        string reason = root.ChildNodes[i].ChildNodes[j].Attributes["reason"].Value;
                        return reason.Split(',');
                    }
                }
            }
            throw (new Exception("未找到指定的单据信息"));
        }
        #endregion

        #region 获得价格类型
        /// <summary>
        /// 获得价格类型
        /// </summary>        
        /// <returns></returns>
        private IHashObjectList GetPriceType_S()
        {
            // Admins get every price type of type S. Everyone else gets only those whose
            // PriceTypeID appears as an ActionID in their EmployeePower rows for module 1201. Both
            // queries sort by SortLevel.
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@Type", "S");
                dbHelper.AddParameter("@Operator", AppUtils.UserInfo.UserID.ToString());
                #region sql
                string strSql;
                if (AppUtils.UserInfo.IsAdmin)
                {
                    strSql = @"SELECT * FROM PriceType WHERE Type=@Type ORDER BY SortLevel";
                }
                else
                {
                    strSql = @"SELECT A.* FROM
                        (
                            SELECT * FROM PriceType WHERE Type=@Type
                        )A
                        INNER JOIN 
                        (
                            SELECT ActionID FROM EmployeePower WHERE Etypeid=@Operator AND ModuleID=1201 
                        )B
                        ON A.PriceTypeID=B.ActionID ORDER BY SortLevel";
                }
                #endregion

                IHashObjectList objs = dbHelper.Select(strSql);

                return objs;
            }
        }
        /// <summary>
        /// Same as GetPriceType_S but for type D, using the same module 1201 permission filter.
        /// </summary>
        private IHashObjectList GetPriceType_D()
        {
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@Type", "D");
                dbHelper.AddParameter("@Operator", AppUtils.UserInfo.UserID.ToString());
                #region sql
                string strSql;
                if (AppUtils.UserInfo.IsAdmin)
                {
                    strSql = @"SELECT * FROM PriceType WHERE Type=@Type ORDER BY SortLevel";
                }
                else
                {
                    strSql = @"SELECT A.* FROM
                        (
                            SELECT * FROM PriceType WHERE Type=@Type
                        )A
                        INNER JOIN 
                        (
                            SELECT ActionID FROM EmployeePower WHERE Etypeid=@Operator AND ModuleID=1201 
                        )B
                        ON A.PriceTypeID=B.ActionID ORDER BY SortLevel";
                }
                #endregion

                IHashObjectList objs = dbHelper.Select(strSql);

                return objs;
            }
        }
        /// <summary>
        /// Type B is filtered through module 1202 instead of 1201 for non-admin users.
        /// </summary>
        private IHashObjectList GetPriceType_B()
        {
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@Type", "B");
                dbHelper.AddParameter("@Operator", AppUtils.UserInfo.UserID.ToString());
                #region sql
                string strSql;
                if (AppUtils.UserInfo.IsAdmin)
                {
                    strSql = @"SELECT * FROM PriceType WHERE Type=@Type ORDER BY SortLevel";
                }
                else
                {
                    strSql = @"SELECT A.* FROM
                        (
                            SELECT * FROM PriceType WHERE Type=@Type
                        )A
                        INNER JOIN 
                        (
                            SELECT ActionID FROM EmployeePower WHERE Etypeid=@Operator AND ModuleID=1202 
                        )B
                        ON A.PriceTypeID=B.ActionID ORDER BY SortLevel";
                }
                #endregion

                IHashObjectList objs = dbHelper.Select(strSql);

                return objs;
            }
        }
        /// <summary>
        /// Type K is also filtered through module 1202 for non-admin users, otherwise matching the
        /// other loaders.
        /// </summary>
        private IHashObjectList GetPriceType_K()
        {
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@Type", "K");
                dbHelper.AddParameter("@Operator", AppUtils.UserInfo.UserID.ToString());
                #region sql
                string strSql;
                if (AppUtils.UserInfo.IsAdmin)
                {
                    strSql = @"SELECT * FROM PriceType WHERE Type=@Type ORDER BY SortLevel";
                }
                else
                {
                    strSql = @"SELECT A.* FROM
                        (
                            SELECT * FROM PriceType WHERE Type=@Type
                        )A
                        INNER JOIN 
                        (
                            SELECT ActionID FROM EmployeePower WHERE Etypeid=@Operator AND ModuleID=1202 
                        )B
                        ON A.PriceTypeID=B.ActionID ORDER BY SortLevel";
                }
                #endregion

                IHashObjectList objs = dbHelper.Select(strSql);

                return objs;
            }
        }
        #endregion        
    }
}
