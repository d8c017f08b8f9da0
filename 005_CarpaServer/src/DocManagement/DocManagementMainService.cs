/*
 * Serves a document-management page: a folder tree, a paged file list, and web methods to upload,
 * share and delete files or whole folders, and to report how much personal storage is left. Folder
 * and file rows live in DocFilePath and DocFile. Each deleted file also has its XPS copy removed
 * from the XPS folder under the application base directory, named by the file id. Folder id
 * "00002" holds the current user's personal files, and both the initial file list and the capacity
 * check are tied to it.
 */
using System;
using System.Data;
using System.IO;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.DocManagement
{
    /// <summary>
    /// Page service for the document tree and files. Initialize fills DocPath with the tree and
    /// DocFile with a pager over the "00002" folder.
    /// </summary>
    [NeedLogin]
    public class DocManagementMainService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["DocPath"] = this.GetTree();
            IHashObject obj = new HashObject();
            obj["typeid"] = "00002";
            this.Context["DocFile"] = new DocBaseSource(obj);

        }

        /// <summary>
        /// Builds the tree from folders visible to the current user. It links rows by typeid and
        /// parid, shows fullname, and uses "root" as the root key.
        /// </summary>
        [WebMethod]
        public object GetTree()
        {
            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                DocManagementHelper doc = new DocManagementHelper(objDbHelper);
                return new DbTreeDataSource(doc.GetTreeViewData(UserInfo.UserID), "fullname", "typeid", "parid", "root");
            }
        }

         [WebMethod]
        public int DelData(IHashObject data)
        {
            int iRecNum = 0;
            // Folder ids are hierarchical by prefix: comparing the first len(@typeid) characters
            // matches the folder and every descendant. For example, '00003' also matches
            // '0000300001'.
            string sqlDoc = "delete from DocFile where pathid in (select typeid from DocFilePath where left(typeid,len(@typeid))=@typeid)";
            string sqlDocPath = "delete from DocFilePath where left(typeid,len(@typeid))=@typeid";

            IHashObjectList objDocXPS;  //待删除文件列表
            string sADocXPSPath = string.Empty;     //XPS文件路径

            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    objDbHelper.AddParameter("@typeid", data["typeid"].ToString());
                    // XPS files are deleted from disk first, while the DocFile rows that list
                    // their ids still exist.
                    objDocXPS = objDbHelper.Select("select id from docfile where pathid in( select typeid from DocFilepath where left(typeid,len(@typeid))=@typeid)");
                    foreach (HashObject item in objDocXPS)
                    {
                        sADocXPSPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format(@"XPS\{0}.xps", item["id"].ToString()));
                        if (System.IO.File.Exists(sADocXPSPath)) System.IO.File.Delete(sADocXPSPath);
                    }
                    objDbHelper.AddParameter("@typeid", data["typeid"].ToString());
                    // File rows are deleted before folder rows because this statement's subquery
                    // finds the folders in DocFilePath. Reversing the order would leave the files
                    // orphaned.
                    objDbHelper.ExecuteNonQuerySQL(sqlDoc);
                    objDbHelper.AddParameter("@typeid", data["typeid"].ToString());
                    objDbHelper.ExecuteNonQuerySQL(sqlDocPath);
                }
                catch (System.Exception)
                {
                    // Any failure in the reads, file deletes or statements surfaces as this single
                    // exception. Steps that already ran are not undone here.
                    throw new System.Exception("执行删除算法出错！");
                }
            }

            return iRecNum;
        }

        [WebMethod]
        public void Save(IHashObject data)
        {
            // The upload arrives as base64 text. A malformed string throws here, before any
            // database call.
            Byte[] imageBytes = System.Convert.FromBase64String(data["binarydata"].ToString());  //参数数据，字节流形式

            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                objDbHelper.AddParameter("@pathid", data["pathid"]);
                objDbHelper.AddParameter("@filename", data["filename"]);
                objDbHelper.AddParameter("@filesize", data["filesize"]);
                objDbHelper.AddParameter("@filetype", data["filetype"]);
                objDbHelper.AddParameter("@binarydata", imageBytes);
                objDbHelper.AddParameter("@etypeid", UserInfo.UserID);
                objDbHelper.AddParameter("@uploaddate", DateTime.Now);

                objDbHelper.ExecuteNonQueryProcedure("Gp_SaveDocFile");
            }
        }
        [WebMethod]
        public void ShareFile(IHashObject data)
        {

            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                // A shared copy always goes to folder "00001". Its name is taken from the
                // "fullname" key, not "filename".
                objDbHelper.AddParameter("@pathid", "00001"); //文件共享路径
                objDbHelper.AddParameter("@filesize", data["filesize"]);
                objDbHelper.AddParameter("@filename", data["fullname"]);
                objDbHelper.AddParameter("@filetype", data["filetype"]);
                objDbHelper.AddParameter("@id", data["id"]);
                objDbHelper.AddParameter("@etypeid", UserInfo.UserID);
                objDbHelper.AddParameter("@uploaddate", DateTime.Now);

                objDbHelper.ExecuteNonQueryProcedure("Gp_ShareDocFile");
            }
        }
        [WebMethod]
        public void DelFile(IHashObject data)
        {
            string sql = "delete from DocFile where id = @id";
            string XPSPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format(@"XPS\{0}.xps", data["id"].ToString()));
            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    objDbHelper.AddParameter("@id", data["id"].ToString());
                    // The row is deleted before the XPS file, so a failed row delete leaves the
                    // file on disk.
                    objDbHelper.ExecuteNonQuerySQL(sql);
                    if (System.IO.File.Exists(XPSPath)) System.IO.File.Delete(XPSPath);    //删除
                }
                catch (System.Exception)
                {
                    throw new System.Exception("执行删除算法出错！");
                }
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public string GetCapacity()
        {
            // Sums the sizes of the current user's files in "00002" and any folder whose id starts
            // with it. isnull turns an empty sum into 0.
            string sql = "select isnull(Sum(filesize),0) as sumcapacity from DocFile where  left(pathid,5)='00002' and etypeid=" + UserInfo.UserID;
            IHashObject objrow = new HashObject();
            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    objrow = objDbHelper.SelectFirstRow(sql);
                }
                catch (System.Exception)
                {
                    throw new System.Exception("读取个人文档容量出错！");
                }
            }

            // Division binds before subtraction, so only the used bytes are converted to MB. For
            // example, 3145728 bytes is 3.00 MB, so a capacity of 100 leaves 97.
            double dRemainder = Math.Round(UserConfig.DocCapacity - int.Parse(objrow["sumcapacity"].ToString()) / (1024 * 1024.0), 2);
            return string.Format("我的文档容量{0}M,剩余容量{1}M", UserConfig.DocCapacity, dRemainder);
        }
    }
    /// <summary>
    /// Wraps a caller-owned DbHelper. It does not dispose it; GetTree's using block does.
    /// </summary>
    public class DocManagementHelper
    {
        private DbHelper objDbHelper;

        public DocManagementHelper(DbHelper obj)
        {
            this.objDbHelper = obj;
        }
        public DataTable GetTreeViewData(string queryParam)
        {
            // Returns folders with an empty etypeid, visible to everyone, plus those owned by the
            // given user.
            string sql = "select * from docfilepath where etypeid = '' or etypeid = " + queryParam;
            DataTable oldDt = objDbHelper.ExecuteSQL(sql);
            // Clone copies only the schema, so the loop copies each row's values into a separate
            // table with the same columns.
            DataTable newDt = oldDt.Clone();
            Object[] items = null;
            foreach (DataRow row in oldDt.Rows)
            {
                items = row.ItemArray;
                newDt.Rows.Add(items);
            }
            return newDt;
        }
    }
    /// <summary>
    /// Paged source for the file grid. It keeps the given parameters in queryParams for DoQuery.
    /// </summary>
    [Serializable]
    class DocBaseSource : XWDbPagerDataSource
    {
        public DocBaseSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Folder "00002" lists only the current user's files, queried through AppUtilsFunction
            // rather than the supplied dbHelper. Any other folder lists every file whose pathid
            // equals the id exactly, without descendants.
            if (this.queryParams["typeid"].ToString() == "00002")
                return AppUtilsFunction.ExecuteSQL("select id,pathid,fullname,filesize,filetype,uploaddate,etypeid from DocFile where pathid = '00002' AND etypeid = '"+UserInfo.UserID+"'");
            else
            {
                dbHelper.AddParameter("@typeid", this.queryParams["typeid"].ToString());
                return dbHelper.ExecuteSQL("select id,pathid,fullname,filesize,filetype,uploaddate,etypeid from DocFile where pathid = @typeid");
            }
        }
    }
}
