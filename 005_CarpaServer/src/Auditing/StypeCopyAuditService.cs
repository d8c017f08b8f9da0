/*
 * Copies bill auditing settings from a source stype to other stypes and reports their current
 * state. GetBillAuditingInfo merges a stype's AuditingFlowSet rows with a bill type list from an
 * embedded XML resource. GetToStypeExsitBillname reports which targets already hold settings.
 * SaveData runs one transaction and calls SaveAudit for every bill type and target pair. SaveAudit
 * inserts, replaces or deletes through helpers that share its DbHelper, so every statement belongs
 * to that transaction. A setting is one AuditingFlowSet row plus the detail, step reason, reason
 * and bill rows keyed by its AuditingID.
 */
using System;
using System.Text;
using System.Xml;
using System.Data.SqlClient;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
namespace CarpaServer.Auditing
{
    public class StypeCopyAuditService : PageService
    {


        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 获取单据审核信息
        /// </summary>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        [WebMethodAttribute]
        public IHashObjectList GetBillAuditingInfo(string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                dbHelper.AddParameter("@stypeid", stypeid);
                // substring(...,1,1) keeps only the first character of AuditingReason, which is
                // later compared with "0".
                string sql = @"Select auditingid,billtype,substring(AuditingReason,1,1) as AuditingReason From AuditingFlowSet WHERE stypeid = @stypeid";
                IHashObjectList auditDataList = dbHelper.Select(sql);

                // The bill type list depends on the product. The resource name is
                // CarpaServer.Auditing. followed by productName and BillType.xml, and that
                // resource must be embedded in this assembly for Load to succeed.
                string xmlFileName = AppUtils.productName + "BillType.xml";
                System.IO.Stream stream = base.GetType().Assembly.GetManifestResourceStream("CarpaServer.Auditing." + xmlFileName);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(stream);
                XmlNode rootNode = xmlDoc.DocumentElement;
                int count = rootNode.ChildNodes.Count;
                int exsitCount = auditDataList.Count;
                HashObjectList result = new HashObjectList();
                // Each child of the root is a group with id and name attributes, and each of the
                // group's children is a bill type with the same attributes. Results follow the XML
                // order, and audit rows whose billtype the XML does not list are left out.
                for (int i = 0; i < count; i++)
                {
                    string parentBillType = rootNode.ChildNodes[i].Attributes["id"].Value;
                    int childCount = rootNode.ChildNodes[i].ChildNodes.Count;
                    string tmpName = rootNode.ChildNodes[i].Attributes["name"].Value;
                    for (int j = 0; j < childCount; j++)
                    {
                        HashObject tmpData = new HashObject();
                        XmlNode node = rootNode.ChildNodes[i].ChildNodes[j];
                        string id = node.Attributes["id"].Value;
                        string name = node.Attributes["name"].Value;
                        bool isAudited = false;
                        for (int k = 0; k < exsitCount; k++)
                        {
                            // The first audit row with this billtype is reused as the result item.
                            // It is added before auditingreason is rewritten, but the list holds
                            // the same object, so the added item shows 是 for "0" and 否 for
                            // anything else.
                            if (auditDataList[k]["billtype"].ToString() == id)
                            {
                                auditDataList[k]["selected"] = false;
                                auditDataList[k]["billname"] = name;
                                auditDataList[k]["parentbillType"] = parentBillType;
                                auditDataList[k]["parentbillName"] = tmpName;
                                result.Add(auditDataList[k]);
                                auditDataList[k]["auditingreason"] = auditDataList[k]["auditingreason"].ToString() == "0" ? "是" : "否";
                                isAudited = true;
                                break;
                            }
                        }
                        // A bill type without a setting still gets a row, with an empty
                        // auditingreason and no auditingid, so every listed type appears exactly
                        // once.
                        if (!isAudited)
                        {
                            HashObject emptyAudit = new HashObject();
                            emptyAudit["selected"] = false;
                            emptyAudit["billtype"] = id;
                            emptyAudit["auditingreason"] = string.Empty;
                            emptyAudit["billname"] = name;
                            emptyAudit["parentbillType"] = parentBillType;
                            emptyAudit["parentbillName"] = tmpName;
                            result.Add(emptyAudit);
                        }
                    }
                }
                return result;
            }
        }


        /// <summary>
        /// 查看复制目标机构是否存在相应的审核设置
        /// </summary>
        /// <param name="inStypeIDs">查询模板</param>
        /// <param name="inBilltypes">单据类型</param>
        /// <returns></returns>
        [WebMethodAttribute]
        public IHashObjectList GetToStypeExsitBillname(string inStypeIDs, string inBilltypes)
        {
            IHashObjectList blankList = new HashObjectList();
            string[] arrStypeIDs = inStypeIDs.Split(',');
            // Only the bill type list has its trailing comma removed. An id list ending in a comma
            // gives an empty last stype id, which is queried like the others.
            string[] arrBillType = inBilltypes.TrimEnd(',').Split(',');

            string sql = @"SELECT b.billname,c.fullname From AuditingFlowSet A INNER JOIN BillName B ON a.BillType=b.Billtype INNER JOIN SType c ON a.Stypeid=c.TypeId  WHERE a.stypeid = @stypeid AND a.BillType=@billtype";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                for (int i = 0; i < arrStypeIDs.Length; i++)
                {
                    StringBuilder sbBillname = new StringBuilder(2000);
                    StringBuilder sbBilltype = new StringBuilder(2000);
                    IHashObject dict = new HashObject();
                    for (int j = 0; j < arrBillType.Length; j++)
                    {
                        // Both parameters are added again before each query, once for every stype
                        // and bill type pair.
                        dbHelper.AddParameter("@stypeid", arrStypeIDs[i]);
                        dbHelper.AddParameter("@billtype", arrBillType[j]);
                        IHashObject tmpData = dbHelper.SelectFirstRow(sql);
                        if (tmpData != null)//如果存在
                        {
                            // The stype's name and id are written on the first match only, so
                            // dict.Count > 0 afterwards means the stype has at least one existing
                            // setting.
                            if (dict.Count == 0)
                            {
                                dict["stypename"] = tmpData["fullname"];
                                dict["stypeid"] = arrStypeIDs[i];
                            }
                            sbBillname.Append(tmpData["billname"]);
                            sbBillname.Append(",");

                            sbBilltype.Append(arrBillType[j]);
                            sbBilltype.Append(",");

                        }
                        // The joined lists are stored once, after the last bill type. Example:
                        // stypes A,B with bill types 11,45, where only A has 11, give one entry
                        // for A with billtypes "11," and that bill name followed by a comma; B is
                        // omitted.
                        if (j == arrBillType.Length - 1 && dict.Count > 0)
                        {
                            dict["billnames"] = sbBillname.ToString();
                            dict["billtypes"] = sbBilltype.ToString();
                        }
                    }
                    if (dict.Count > 0)
                        blankList.Add(dict);
                }
            }
            return blankList;
        }

        /// <summary>
        /// 保存机构间复制的审核结果
        /// </summary>
        /// <param name="inStypeIDs"></param>
        /// <param name="inBilltypes"></param>
        /// <returns></returns>
        [WebMethodAttribute]
        public bool SaveData(string stypefrom, string inStypeIDs, string inBilltypes)
        {
            string[] arrStypeIDs = inStypeIDs.TrimEnd(',').Split(',');
            string[] arrBillType = inBilltypes.TrimEnd(',').Split(',');

            string sql = @"SELECT AuditingID FROM AuditingFlowSet WHERE BillType=@billtype AND stypeid=@stypeid";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // All deletes and inserts for every target run in this transaction. Any exception
                // rolls everything back, and the method reports false instead of throwing.
                dbHelper.BeginTransaction();
                try
                {
                    for (int i = 0; i < arrBillType.Length; i++)
                    {
                        // The source setting is read once per bill type. A null result means the
                        // source has none, and SaveAudit then removes the target's setting.
                        dbHelper.AddParameter("@stypeid", stypefrom);
                        dbHelper.AddParameter("@billtype", arrBillType[i]);
                        IHashObject auditData = dbHelper.SelectFirstRow(sql);

                        for (int j = 0; j < arrStypeIDs.Length; j++)
                        {
                            SaveAudit(dbHelper, auditData, arrStypeIDs[j], arrBillType[i]);
                        }
                    }
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.CommitTransaction();
                    return true;
                }
                catch
                {
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.RollbackTransaction();
                    return false;
                }
            }
        }

        /// <summary>
        /// 获取查询模板下属的到机构ID
        /// </summary>
        /// <param name="inStypeto"></param>
        /// <returns></returns>
        [WebMethodAttribute]
        public string SonStypeid(string inStypeto)
        {
            // For each given stype, the type ids that F_GetAllManagerBaseTypeId returns for it and
            // the current operator are appended with a trailing comma. Ids returned for several
            // inputs appear more than once.
            string[] stypeto = inStypeto.Split(',');
            string retTo = string.Empty;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList typeIDlist=null;
                for (int i = 0; i < stypeto.Length; i++)
                {
                    dbHelper.AddParameter("@stypeid", stypeto[i]);
                    dbHelper.AddParameter("@operatorid", UserInfo.UserID);
                    typeIDlist = dbHelper.Select("SELECT typeid from F_GetAllManagerBaseTypeId(@stypeid,11,@operatorid)");

                    foreach (HashObject rowitem in typeIDlist)
                    {
                        retTo += rowitem["typeid"].ToString() + ",";
                    }
                }
            }
            return retTo;
        }


        /// <summary>
        /// 根据查询模板id判断是否存在审核，如果存在则删除成整份拷贝，否则直接拷贝
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="auditData"></param>
        /// <param name="stypeto"></param>
        /// <param name="billtype"></param>
        private void SaveAudit(DbHelper dbHelper, IHashObject auditData, string stypeto, string billtype)
        {

            IHashObject ExsitAuditingID = GetAuditingId(stypeto, billtype, dbHelper);//判断目标机构是否存在审核，如果存在返回审核ID

            if (auditData != null)//copyFrom已有审核
            {
                // Replacing a setting needs this order. The target's AuditingFlowSet row is
                // removed first, so the GetAuditingId call inside InsertAuditing can only find the
                // new row. Bills with IfAudit = 1 are then moved to the new id. Only after that
                // does DeleteAuditing drop the old id's remaining detail, reason and bill rows.
                if (ExsitAuditingID != null)//copyTo已有审核
                {
                    dbHelper.AddParameter("@auditingid", ExsitAuditingID["auditingid"]);
                    dbHelper.ExecuteNonQuerySQL("DELETE AuditingFlowSet WHERE auditingid=@auditingid");//删除目标机构审核设置
                    IHashObject newAuditingId = InsertAuditing(dbHelper, auditData, stypeto, billtype);//新增插入目标机构审核结果

                    UpdateAuditingBill(ExsitAuditingID, newAuditingId, dbHelper, stypeto, billtype);//更新相关单据结果
                    DeleteAuditing(dbHelper, ExsitAuditingID);//删除审核
                }
                else//copyTo没有审核
                    InsertAuditing(dbHelper, auditData, stypeto, billtype);
            }
            else
            {
                // With no source setting, the target's setting and everything keyed by its id are
                // removed. If neither side has a setting, nothing happens.
                if (ExsitAuditingID != null)//copyTo已有审核
                    DeleteAuditing(dbHelper, ExsitAuditingID);
            }
        }

        /// <summary>
        /// 获取查询模板和单据类型的审核ID
        /// </summary>
        /// <param name="stype"></param>
        /// <param name="billtype"></param>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        private IHashObject GetAuditingId(string stype, string billtype, DbHelper dbHelper)
        {
            // Returns the first matching row, or null, which SaveAudit treats as no setting for
            // that stype and bill type.
            string sql = @"SELECT auditingid FROM AuditingFlowSet WHERE BillType=@billtype AND stypeid=@stypeid";
            dbHelper.AddParameter("@billtype", billtype);
            dbHelper.AddParameter("@stypeid", stype);
            return dbHelper.SelectFirstRow(sql);
        }


        /// <summary>
        /// 删除已有审核
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="exsitAudit"></param>
        private void DeleteAuditing(DbHelper dbHelper, IHashObject exsitAudit)
        {
            string sql = null;
            // All five tables keyed by the AuditingID are cleared in one batch, so the setting's
            // header, steps, bills and reasons are removed together.
            sql = @" DELETE AuditingFlowSet WHERE auditingid=@auditingid 
                     DELETE AuditingFlowDetail WHERE AuditingID=@auditingid
                     DELETE AuditingBill WHERE AuditingID=@auditingid
                     DELETE AuditingReason WHERE AuditingID=@auditingid 
                     DELETE AuditingStepReason WHERE AuditingID=@auditingid";
            dbHelper.AddParameter("@auditingid", exsitAudit["auditingid"]);
            dbHelper.ExecuteNonQuerySQL(sql);
        }

        /// <summary>
        /// 私有方法，循环插入审核
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="auditData"></param>
        private IHashObject InsertAuditing(DbHelper dbHelper, IHashObject auditData, string stypeto, string billtype)
        {
            string sql = null;
            // The header is copied from the source row with the target stype and a new
            // AuditingDate. AuditingID is not in the column list; the new id is read back
            // afterwards instead of being supplied here.
            sql = @"
                        INSERT INTO AuditingFlowSet(BillType,AuditingType,AuditingLevel,IfUse,ETypeID,AuditingReason,AuditingDate,AuditingLevel1,Stypeid)
                        SELECT BillType,AuditingType,AuditingLevel,IfUse,ETypeID,AuditingReason,@auditingdate,AuditingLevel1,@stypeto
                        FROM AuditingFlowSet WHERE AuditingID=@auditingid";
            // AuditingDate is passed as DateTime.Now.ToString(), so its text follows the server's
            // current culture.
            dbHelper.AddParameter("@auditingdate", DateTime.Now.ToString());
            dbHelper.AddParameter("@stypeto", stypeto);
            dbHelper.AddParameter("@auditingid", auditData["auditingid"]);
            dbHelper.ExecuteNonQuerySQL(sql);

            // The new id is found by stype and bill type. This is unambiguous only because the
            // target either never had a row or SaveAudit has already deleted it.
            IHashObject newAuditingId = GetAuditingId(stypeto, billtype, dbHelper);
            // These INSERTs name no target columns, so they rely on each table's column order
            // matching the select lists. AuditingBill rows are not copied.
            sql = @"INSERT INTO dbo.AuditingFlowDetail
                    SELECT @newAuditingid,BillType,AuditingDescription,AuditingStep,ETypeID,AuditingAlerm,OutKty FROM dbo.AuditingFlowDetail AD
                    WHERE AuditingID=@auditingid

                    INSERT INTO AuditingStepReason
                    SELECT @newAuditingid,AuditingStep,AuditingReason,OutKty FROM AuditingStepReason
                    WHERE AuditingID=@auditingid

                    INSERT INTO AuditingReason
                    SELECT @newAuditingid,ReasonNo,ReasonValue,AuditingStep FROM AuditingReason
                    WHERE AuditingID=@auditingid";
            dbHelper.AddParameter("@newAuditingid", newAuditingId["auditingid"]);
            dbHelper.AddParameter("@auditingid", auditData["auditingid"]);
            dbHelper.ExecuteNonQuerySQL(sql);
            return newAuditingId;
        }

        /// <summary>
        /// 更新单据记录
        /// </summary>
        /// <param name="exsitAudit"></param>
        /// <param name="NewAuditingId"></param>
        /// <param name="dbHelper"></param>
        private void UpdateAuditingBill(IHashObject exsitAudit, IHashObject NewAuditingId, DbHelper dbHelper, string stypeto, string billtype)
        {
            string sql = null;

            // Only bills with IfAudit = 1 follow the setting to its new id. Other bills keep the
            // old id and are removed when DeleteAuditing runs for it.
            sql = @" UPDATE AuditingBill SET AuditingID=@newauditingid WHERE  IfAudit = 1 AND AuditingID=@auditingid";
            dbHelper.AddParameter("@newauditingid", NewAuditingId["auditingid"]);
            dbHelper.AddParameter("@auditingid", exsitAudit["auditingid"]);
            dbHelper.ExecuteNonQuerySQL(sql);
        }

    }


}
