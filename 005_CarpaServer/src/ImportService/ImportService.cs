/*
 * Provides database helpers for import code and a web service for the import page. ImportUtils
 * builds a DbHelper from a ConnectData's connection string. ImportGoods exposes methods that parse
 * a data-packet XML, invalidate a base-info cache, read and clear the current operator's imported
 * rows, and read audit settings. The service methods keep no state between calls; those that touch
 * the database open a helper from AppUtils and dispose it before returning.
 */
using System;
using System.Xml;
using System.Security.Cryptography;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using System.Data;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;

namespace CarpaServer.ImportService
{
    public class ImportUtils
    {
        public static DbHelper CreateDbHelper(ConnectData connectData)
        {
            // Only ConnectionString is used; the master connection string and default database are
            // not read here.
            return new DbHelper(connectData.ConnectionString, true); 
        }
    }

    public class ConnectData
    {
        string connectionString;
        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }
        string masterConnectionString;
        public string MasterConnectionString
        {
            get { return masterConnectionString; }
            set { masterConnectionString = value; }
        }
        string defaultDatabase;
        public string DefaultDatabase
        {
            get { return defaultDatabase; }
            set { defaultDatabase = value; }
        }
    }

    public class ImportGoods : WebService
    {
        [WebMethod]
        [NeedSyncProxy]
        public void parseXml(string sXml)
        {
            sXml = "<?xml version='1.0' standalone='yes'?>";
            sXml += "<DATAPACKET Version='2.0'>";
            sXml += "<METADATA>";
            sXml += "<FIELDS>";
            sXml += "<FIELD attrname='GroupID' fieldtype='i4'/>";
            sXml += "<FIELD attrname='FieldsList' fieldtype='i4'/>";            
            sXml += "</FIELDS>";
            sXml += "</METADATA>";
            sXml += "<ROWDATA>";
            sXml += "<ROW GroupID='34' FieldsList='3'/>";
            sXml += "<ROW GroupID='35' FieldsList='4'/>";
            sXml += "</ROWDATA>";
            sXml += "</DATAPACKET>";

            string[] fieldName=null;
            int fieldCount = 0;
            int fieldi = 0;
            IHashObjectList ihol= new HashObjectList();
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(sXml);
            XmlNodeList xnl1 = xd.GetElementsByTagName("FIELDS");
            XmlNodeList xnl2 = xd.GetElementsByTagName("ROWDATA");

            // Field names come from the attrname attribute of each FIELDS child, in document
            // order, and their positions index fieldName.
            fieldCount = xnl1.Item(0).ChildNodes.Count;
            fieldName = new string[fieldCount];
            foreach (XmlNode xd1 in xnl1.Item(0).ChildNodes)
            {   
                XmlAttributeCollection xad = xd1.Attributes;
                fieldName[fieldi ]= xad["attrname"].Value;
                fieldi ++;                                                             
            }

            XmlAttributeCollection xa ;
            HashObject ho ;
            int hi;
            // Each ROW becomes a HashObject keyed by field name. A row lacking an attribute for a
            // declared field makes the lookup return null, and the Value access then throws a
            // NullReferenceException.
            foreach (XmlNode xnode in xnl2.Item(0).ChildNodes)
            {
                xa = xnode.Attributes;
                ho = new HashObject();
                for (hi = 0; hi < fieldCount; hi++)
                    ho[fieldName[hi]] = xa[fieldName[hi]].Value;
                     
                ihol.Add(ho);
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public void refreshCache(string Basetype)
        {
            // Invalidates the cached base information of the given type in the current profile
            // cache.
            XWProfileCache.Current.InvalidateBaseInfoCache(Basetype);
        }

        [WebMethod]
        [NeedSyncProxy]
        public DataTable GetDetailBill()
        {
            DataTable result = null  ;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Arguments are passed by position: two empty strings, 0 and the current user's
                // ID.
                result = dbHelper.ExecuteProcedure("GP_ImportBill", new object[] { "", "", 0,UserInfo.UserID}); 
            }
            return result;
        }

        [NeedSyncProxy]
        [WebMethod]
        public void delDetailBill()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Checking for the table first keeps the delete from running when the table is
                // absent; only the current operator's rows are removed.
                if (dbHelper.TableExists("tempPtype"))
                {
                    dbHelper.Delete("tempPtype", "OperatorID",UserInfo.UserID);
                }
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public string GetOperatorID()
        {
            return   UserInfo.UserID;
        }

        /// <summary>
        /// 销售订单导入销售单时是否审核
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public bool OrderToBillAudit(int billType)
        {
            bool result =false;
            // The result is the negation of the configured flag for bill types 11 and 34, and
            // false for any other type. Example: type 11 with OrderToSaleBillAudit true gives
            // false.
            if (billType == 11)
                result = !UserConfig.OrderToSaleBillAudit;  //销售订单导入销售单时是否不审核
            if (billType == 34)
                result = !UserConfig.OrderToBuyBillAudit;  //采购订单导入采购单时是否不审核
            return result;
        }
    }
}
