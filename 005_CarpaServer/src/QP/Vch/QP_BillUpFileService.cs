/*
 * Manages the file attachments of bills, which are stored with their bytes in BillAttachFiles, and
 * records every add and delete in BillAttachFilesLog. A bill's files are found by billindextype
 * and billtype plus its billnumberid, or by its billguid when billnumberid is "-1". An upload
 * first passes a size check and a three-file limit, then inserts the file row and its log row in
 * one transaction, and finally returns the refreshed attachment list. A delete removes the row and
 * logs it in a transaction as well. Initialization loads the list for the bill named in the page
 * parameters.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Validation.Validators;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.UI;
using Galbenia.Web.UI;

namespace CarpaServer.QP.Vch
{
    [NeedLogin()]
    public class QP_BillUpFileService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The page parameters must carry billnumberid, guid, billindextype and billtype, which
            // are the keys the public GetBillAttachFiles reads.
            Context["BillAttachFiles"] = GetBillAttachFiles(this.PageParams);
        }

        [WebMethod]
        public int DeleteRowData(IHashObject row)
        {
            // Returns the number of rows deleted, 0 when no row has the id, or -1 when anything
            // failed and the transaction was rolled back.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                int r = 0;
                try
                {
                    db.BeginTransaction();
                    // Only the id selects the row to delete; the log entry written next is built
                    // from the client's row, so its file name, size, comment and upload fields are
                    // what the page sent.
                    db.AddParameter("@id", row.GetValue<int>("id"));
                    String sql = "DELETE FROM BillAttachFiles WHERE id=@id";
                    r = db.ExecuteIntSQL(sql);
                    //插入操作日志
                    InsertFilesLog(db, row, "删除");
                    
                    // The delete and its log row commit together, so a failed log insert also
                    // undoes the delete.
                    db.CommitTransaction();
                }
                catch
                {
                    db.RollbackTransaction();
                    r = -1;
                }
                return r;
            }
        }

        /// <summary>
        /// Reads the first BillAttachFiles row whose billindextype equals id, using a helper
        /// supplied by the caller.
        /// </summary>
        private IHashObject GetBillAttachFiles(DbHelper db, int id)
        {
                db.AddParameter("@id", id);
                String sql = @"SELECT Top 1 * FROM BillAttachFiles WHERE billindextype=@id ";

                IHashObject row = db.SelectFirstRow(sql);

                return row;
        }

        [WebMethod]
        public IHashObject GetBillAttachFiles(IHashObject _params)
        {

            // The bill keys are echoed back next to the rows under "details", and guid is returned
            // under the name billguid.
            IHashObject retRow = new HashObject();
            retRow["billnumberid"] = _params["billnumberid"];
            retRow["billtype"] = _params["billtype"];
            retRow["billindextype"] = _params["billindextype"];
            retRow["billguid"] = _params["guid"];

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@billnumberid", _params["billnumberid"]);
                db.AddParameter("@billguid", _params["guid"]);
                db.AddParameter("@billindextype", _params["billindextype"]);
                db.AddParameter("@billtype", _params["billtype"]);
                // SizeK converts the byte size to kilobytes; for example, 150000 bytes gives 146.
                string strSQl = @"SELECT billnumberid,id,filename,filetype,size,comment,etypeid,attachdate,billindextype,billguid,billtype,CAST(size/1024 AS NUMERIC(18,0)) AS SizeK FROM BillAttachFiles WHERE billindextype=@billindextype AND billtype=@billtype ";
                // When billnumberid is "-1" the rows are matched by billGuid instead; all four
                // parameters are added either way, but only one of the two id filters appears in
                // the SQL.
                strSQl += _params.GetValue<string>("billnumberid") == "-1" ? " AND  billGuid=@billguid" : " AND  billnumberid=@billnumberid";
              
                retRow["details"] = db.Select(strSQl);
                return retRow;
            }
        }

        [WebMethod]
        public HashObject UpLoadSaveData(FileInfo fileInfo)
        {
            HashObject retRow = new HashObject();
            retRow["msg"] = "附件上传成功！";
            retRow["re"] = 0;
            System.Web.HttpPostedFile file = fileInfo.fileImg;
            int fsize = file.ContentLength;
            // Both checks throw before any database work. FileSizeError rejects a size of 0 or
            // more than 2048576 bytes, and MaxFileCount rejects a fourth file. Their exceptions
            // reach the caller instead of being turned into msg and re.
            FileSizeError(fsize);
            MaxFileCount(fileInfo.billnumberid,fileInfo.billguid,fileInfo.billindextype);
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    Int32 fLen = 0; byte[] myData;
                    using (System.IO.Stream stream = file.InputStream)
                    {
                        // The whole upload is read into memory with a single Read call and stored
                        // in the Data column. The byte array is sized from the stream length,
                        // while the Size column stores ContentLength.
                        fLen = (Int32)stream.Length;
                        myData = new Byte[fLen];
                        stream.Read(myData, 0, fLen);
                    }

                    DateTime dt = DateTime.Now;
                    db.AddParameter("@billnumberid", fileInfo.billnumberid);
                    db.AddParameter("@fillname", file.FileName);
                    db.AddParameter("@filltype", file.ContentType);
                    db.AddParameter("@size", fsize);
                    db.AddParameter("@comment", fileInfo.comment);
                    db.AddParameter("@etypeid", UserInfo.UserID);
                    db.AddParameter("@attachdate", dt);
                    db.AddParameter("@Data", myData);
                    db.AddParameter("@billindextype", fileInfo.billindextype);
                    db.AddParameter("@billguid", fileInfo.billguid);
                    db.AddParameter("@billtype", fileInfo.billtype);

                    // The parameters are added before the transaction starts; the insert and the
                    // log row then commit or roll back as one unit.
                    db.BeginTransaction();
                    string sql = @"
                                            INSERT INTO [BillAttachFiles]([BillNumberId],[FileName],[FileType],[Size],[Comment],[ETypeId],
                                                                           [AttachDate],[Data],[BillIndexType],[billGuid],[BillType])
                                             Values(@billnumberid,@fillname,@filltype,@size,@comment,@etypeid,@attachdate,@Data,@billindextype,@billguid,@billtype)

        
                             ";
                    db.ExecuteNonQuerySQL(sql);

                    // The log row is rebuilt from the upload using the same key names as a listed
                    // attachment, which are the keys InsertFilesLog reads.
                    IHashObject row = new HashObject();
                    row["billnumberid"] = fileInfo.billnumberid;
                    row["filename"] = file.FileName;
                    row["size"] = fsize;
                    row["comment"] = fileInfo.comment;
                    row["etypeid"] = UserInfo.UserID;
                    row["attachdate"] = dt;
                    row["billguid"] = fileInfo.billguid;
                    row["billindextype"] = fileInfo.billindextype;
                    row["billtype"] = fileInfo.billtype;

                    InsertFilesLog(db, row, "新增");
                    
                    db.CommitTransaction();
                }
                catch
                {
                    db.RollbackTransaction();
                    // After the rollback the exception is rethrown, so a failed upload never
                    // returns the success message set at the top.
                    throw;
                }
            }
            // The list is read through a new helper after the commit, so it includes the file just
            // added.
            retRow["billDataSource"] = UpLoadChangeDatasource(fileInfo);
            return retRow;
            
        }

        /// <summary>
        /// Adds its parameters to the caller's helper and runs the insert there, so the log row
        /// belongs to the caller's transaction. OperateDate and ETypeId record the current user and
        /// time, while FileUpEtype and FileUpTime are copied from the attachment fields in _params.
        /// </summary>
        private void InsertFilesLog(DbHelper db, IHashObject _params,string logtype)
        {
            db.AddParameter("@billnumberid", _params["billnumberid"]);//单据ID号
            db.AddParameter("@OperateDate", System.DateTime.Now);//记录时间
            db.AddParameter("@etypeid", UserInfo.UserID);//记录人
            db.AddParameter("@logtype", logtype);//记录类型，新增、删除 
            db.AddParameter("@FileName", _params["filename"]);//上传附件文件名
            db.AddParameter("@FileSize", _params["size"]);//上传附件文件大小
            db.AddParameter("@FileComment", _params["comment"]);//附件备注
            db.AddParameter("@FileUpEtype", _params["etypeid"]);//附件上传人员ID 
            db.AddParameter("@FileUpTime", _params["attachdate"]);//附件上传时间
            db.AddParameter("@billguid", _params["billguid"]);
            db.AddParameter("@billindextype", _params["billindextype"]);
            db.AddParameter("@billtype", _params["billtype"]);

            string sql = @"INSERT INTO [BillAttachFilesLog]
                                                       ([BillNumberId],
                                                        [OperateDate],
                                                        [ETypeId],
                                                        [logtype],
                                                        [FileName],
                                                        [FileSize],
                                                        [FileComment],
                                                        [FileUpEtype],
                                                        [FileUpTime],
                                                        [BillGuid],
                                                        [BillIndexType],
                                                        [billtype])
                                             Values(@billnumberid,@OperateDate,@etypeid,@logtype,@FileName,@FileSize,@FileComment,@FileUpEtype,@FileUpTime,@billguid,@billindextype,@billtype)
                        ";
            db.ExecuteNonQuerySQL(sql);
        }
        /// <summary>
        /// 最多三个附件
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <param name="billguid"></param>
        /// <param name="billindextype"></param>
        private void MaxFileCount(string billnumberid,string billguid,string billindextype)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@billnumberid", billnumberid);
                db.AddParameter("@billguid", billguid);
                db.AddParameter("@billindextype", billindextype);
                string str = billnumberid == "-1" ? " AND  billGuid=@billguid" : " AND  billnumberid=@billnumberid";
                // The count uses the same choice between billnumberid and billGuid as the listing,
                // filtering on billindextype and the bill key but not on billtype.
                string strSQL = "SELECT Count(*) as filecount From BillAttachFiles WHERE  billindextype=@billindextype " + str;
                System.Data.DataRow row = db.ExecuteFirstRowSQL(strSQL);
               // With 0 to 2 files already stored the upload continues; with 3 or more it throws,
               // so the fourth file is refused.
               if(Convert.ToInt32(row["filecount"])>=3)
                    throw new Exception("最多只能增加3个附件!");
            }
        }

        /// <summary>
        /// Maps the upload fields onto the keys GetBillAttachFiles reads, notably billguid to
        /// "guid", and returns its result.
        /// </summary>
        private IHashObject UpLoadChangeDatasource(FileInfo fileInfo)
        {
            IHashObject retRow = new HashObject();
            retRow["billnumberid"] = fileInfo.billnumberid;
            retRow["guid"] = fileInfo.billguid;
            retRow["billtype"] = fileInfo.billtype;
            retRow["billindextype"] = fileInfo.billindextype ;

            return GetBillAttachFiles(retRow);
        }

        #region 工具　
        //上传文件的大小检查  大小不能超过2M
        private void FileSizeError(int size)
        {
            //文件如果不存在
            if (size == 0) throw new Exception("上传的文件不存在或没有内容!");
            //文件如果太大
            if (size > 2048576) throw new Exception("上传文件大小不能超过2M！");
        }
        #endregion
    }

    /// <summary>
    /// Upload payload bound from the client: the posted file plus the bill keys, all held as
    /// strings and compared as text, such as billnumberid against "-1".
    /// </summary>
    public class FileInfo
    {
        /// <summary>
        /// The NotEmpty validator is applied to the posted file; the size check in the service
        /// rejects uploads with zero content length.
        /// </summary>
        [NotEmpty()]      //必填字段
        public System.Web.HttpPostedFile fileImg;       

        public String billnumberid;             //单据编号

        public String comment;                  //备注
                      
        public String billindextype;            //单据类型编码

        public String billguid;                 //当前单据的GUID

        public String billtype;                 //业务类型

    
    }
}
