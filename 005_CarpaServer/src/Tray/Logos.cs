/*
 * Manages a customer logo kept per product in the RWXsysadmin table: the image bytes, a MIME type,
 * a position string "left,top" and a size string "width,height". Initialization first ensures the
 * logo columns exist, then publishes an image list and the stored position and size, falling back
 * to 80, 50, 150 and 132. doSave validates and stores an uploaded PNG or JPG with its layout,
 * SaveLogoStyle rewrites only the layout, and doDel clears the image, position and size. Reads and
 * writes of logo data pick the row whose version equals AppUtils.productName, and FileInfo carries
 * the upload form fields.
 */
using System;
using System.IO;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Validation;
using Galbenia.Web.Validation.Validators;
using Galbenia.Web.Ajax;
using System.Data;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace CarpaServer.Tray
{
    /// <summary>
    /// 上传logo控制类
    /// </summary>
    [NeedLogin]
	public class UpLogoImgService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

            // Runs before the reads below, so a database lacking the logo columns gets them added
            // first.
            AlterRWXsysadmin();
            Context["imgList"] = GetImgList();

            IHashObject logoInfo = getlogoInfo();
            // Calling ToString on each key needs all four keys, which each returning path of
            // getlogoInfo sets.
            Context["positionleft"] = logoInfo["positionleft"].ToString();            
            Context["positionwith"] = logoInfo["positionwith"].ToString();
            Context["withsize"] = logoInfo["withsize"].ToString();
            Context["heightsize"] = logoInfo["heightsize"].ToString();
		}

        private IHashObject getlogoInfo()
        {
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                // Checks only for the logoimg column; a result of 0 means it is absent, and the
                // defaults are returned without a further query.
                string sql = @"IF NOT EXISTS(SELECT a.Name FROM syscolumns a INNER JOIN sysobjects	b ON a.ID=b.ID WHERE b.Name='RWXsysadmin' AND a.Name='logoimg')
                                        SELECT 0
                                    ELSE
                                       SELECT 1"; 
                int result = dbHelper.ExecuteIntSQL(sql);

                IHashObject info = new HashObject();
                // Defaults used whenever no stored layout is available: left 80, second coordinate
                // 50, width 150, height 132.
                info["positionleft"] = "80";
                info["positionwith"] = "50";
                info["withsize"] = "150";
                info["heightsize"] = "132";

                if (result == 0) return info;

                dbHelper.AddParameter("productName", AppUtils.productName);
                IHashObjectList hols = dbHelper.Select(" select logoposition,logosize from RWXsysadmin where Version=@productName");

                if (hols.Count <= 0) return info;
                
                // Only the first matching row is used; from here info is that row, so the returned
                // object also carries logoposition and logosize.
                info = hols[0];

                // An empty stored position means no layout was saved, so the row gets the same
                // defaults as above.
                if (info == null || info.Count == 0 || string.IsNullOrEmpty(info["logoposition"].ToString()))
                {
                    info["positionleft"] = "80";
                    info["positionwith"] = "50";
                    info["withsize"] = "150";
                    info["heightsize"] = "132";
                    return info;
                }

                // Stored strings are comma pairs; for example, logoposition "120,30" and logosize
                // "150,132" give positionleft 120, positionwith 30, withsize 150 and heightsize
                // 132, so the second position value is published as positionwith.
                string[] position = info["logoposition"].ToString().Split(',');
                string[] withHeight = info["logosize"].ToString().Split(',');

                info["positionleft"] = position[0].ToString();
                info["positionwith"] = position[1].ToString();
                info["withsize"] = withHeight[0].ToString();
                info["heightsize"] = withHeight[1].ToString();

                return info;
            }
        }

        [WebMethod]
        public HashObject doSave(FileInfo fileInfo)
        {
            HashObject result = new HashObject();
            // re 0 and the success message form the reply whenever none of the checks below
            // throws.
            result["re"] = 0;
            result["msg"] = "上传logo图片成功！";
            result["style"] = "khlogo";
            
            HttpPostedFile file = fileInfo.logoimg;
            // ContentLength is checked before anything is read, so empty uploads and uploads over
            // the limit stop here.
            int size = file.ContentLength;

            //检查logo图片大小
            
            FileSizeError(size);

            //检查文件类型是否为.PNG或.JPG
            string strExtension = Path.GetExtension(file.FileName).ToUpper();

            // The extension is compared upper-cased, so .png and .Jpg pass while .jpeg does not;
            // other types are reported through AppUtils.CheckError.
            if (strExtension != ".PNG" && strExtension != ".JPG")
            {
                AppUtils.CheckError(true, "请上传png或者jpg格式的图片！");
            }

            // Only two MIME strings are stored in logotype: image/PNG for .PNG and image/pjpeg for
            // .JPG.
            string type = (strExtension == ".PNG") ? "image/PNG" : "image/pjpeg";

            try
            {
                using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    int imgSize = 0;
                    byte[] imgArray;
                    using (Stream fileStream = file.InputStream)
                    {
                        // The buffer is sized to the whole stream and filled with one Read call.
                        imgSize = (int)fileStream.Length;
                        imgArray = new byte[imgSize];
                        fileStream.Read(imgArray, 0, imgSize);
                    }

                    // When posisionleft is empty, both strings become "0,0" even if size fields
                    // were sent; otherwise left 120, top 30, width 150 and height 132 give
                    // "120,30" and "150,132".
                    string position = string.IsNullOrEmpty(fileInfo.posisionleft) ?
                                      "0,0" :
                                      fileInfo.posisionleft + "," + fileInfo.posisiontop;

                    string imgsize = string.IsNullOrEmpty(fileInfo.posisionleft) ? 
                                     "0,0" : 
                                     fileInfo.withsize + ',' + fileInfo.hightsize;

                    dbHelper.AddParameter("logoimg", imgArray);
                    dbHelper.AddParameter("logoposition", position);
                    dbHelper.AddParameter("logosize", imgsize);
                    dbHelper.AddParameter("logotype", type);
                    dbHelper.AddParameter("productName", AppUtils.productName);
                    // Updates the existing row for the product; this method inserts no row.
                    dbHelper.ExecuteNonQuerySQL(
                        "UPDATE dbo.RWXsysadmin SET logoimg=@logoimg,logoposition=@logoposition,logosize=@logosize,logotype=@logotype WHERE VERSION=@productName");
                }
                return result;
            }
            catch (Exception ex)
            {
                // Callers get a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }

        private static void FileSizeError(int size)
        {
            // Zero length covers a missing or empty upload; 204800 bytes is 200 × 1024, the 200KB
            // in the message, and exactly 204800 still passes.
            if (size == 0)
            {
                throw new Exception("上传的文件不存在或没有内容");
            }
            if (size > 204800)
            {
                throw new Exception("上传文件大小不能超过200KB！");
            }
        }

        /// <summary>
        /// 修改数据库RWXsysadmin表结构，添加对logo图片的修改
        /// </summary>
        private static void AlterRWXsysadmin()
        {
            try
            {
                using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    // Each IF adds one column only when it is missing, so the batch can run on
                    // every page load without failing on a table that is already altered.
                    string sql = @"IF NOT EXISTS(SELECT a.Name FROM syscolumns a INNER JOIN sysobjects	b ON a.ID=b.ID WHERE b.Name='RWXsysadmin' AND a.Name='logoimg')
                                        BEGIN
	                                        ALTER TABLE RWXsysadmin ADD logoimg	IMAGE NULL
                                        END
                                    IF NOT EXISTS(SELECT a.Name FROM syscolumns a INNER JOIN sysobjects	b ON a.ID=b.ID WHERE b.Name='RWXsysadmin' AND a.Name='logoposition')
                                        BEGIN
	                                        ALTER TABLE RWXsysadmin ADD logoposition varchar(max) NULL
                                        END
                                    IF NOT EXISTS(SELECT a.Name FROM syscolumns a INNER JOIN sysobjects	b ON a.ID=b.ID WHERE b.Name='RWXsysadmin' AND a.Name='logosize')
                                        BEGIN
	                                        ALTER TABLE RWXsysadmin ADD logosize varchar(max) NULL
                                        END
                                    IF NOT EXISTS(SELECT a.Name FROM syscolumns a INNER JOIN sysobjects	b ON a.ID=b.ID WHERE b.Name='RWXsysadmin' AND a.Name='logotype')
                                        BEGIN
	                                        ALTER TABLE RWXsysadmin ADD logotype varchar(max) NULL
                                        END";
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public DataTable GetImgList()
        {
            // A fresh GUID with its dashes replaced by underscores makes the image URL differ on
            // every call, so a browser does not reuse a cached logo.
            string guid = System.Guid.NewGuid().ToString().Replace("-", "_");
            // Single quotes are doubled because the name goes inside a SQL string literal instead
            // of a parameter; a null productName becomes empty.
            string productName = (AppUtils.productName ?? string.Empty).Replace("'", "''");

            // Reads the product row from the master database as the columns url, name, logosize
            // and onlyurl, where onlyurl holds logoposition.
            DataTable dataTable = AppUtilsFunction.ExecuteSQL(
                        "SELECT 'Base/GoodsImage.gspx?style=khlogo&ptypeid=''&random=" + guid + "' as url,'客户logo' as name,logosize,logoposition as onlyurl FROM [master]..RWXsysadmin WHERE [version]='" + productName + "'");

            // With no product row, one placeholder row is added, filling the first three columns
            // in order.
            if (dataTable.Rows.Count == 0)
            {
                dataTable.Rows.Add(new Object[] { "images/khlogo.png", "未添加图片", "-11818" });
            }
            
            return dataTable;
        }

        [WebMethod]
        public void SaveLogoStyle(IHashObject data)
        {
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                // Missing fields default to "0", so only posisionleft 120 gives position "120,0";
                // the image and its type are left unchanged.
                string position = data.GetValue<string>("posisionleft", "0") + ',' +
                                  data.GetValue<string>("posisiontop", "0");
                string withHeight = data.GetValue<string>("withsize", "0") + ',' +
                                    data.GetValue<string>("hightsize", "0");

                dbHelper.AddParameter("logoposition", position);
                dbHelper.AddParameter("logosize", withHeight);
                dbHelper.AddParameter("productName", AppUtils.productName);
                dbHelper.ExecuteNonQuerySQL("UPDATE dbo.RWXsysadmin SET logoposition=@logoposition,logosize=@logosize WHERE VERSION=@productName");
            }
        }

        [WebMethod]
        public void doDel()
        {
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                dbHelper.AddParameter("productName", AppUtils.productName);
                // Clears the image, position and size; logotype keeps its last value.
                dbHelper.ExecuteNonQuerySQL("UPDATE dbo.RWXsysadmin SET logoimg=null,logoposition=null,logosize=null WHERE VERSION=@productName");
            }
        }
	}



    /// <summary>
    /// 表单录入文件类结构
    /// </summary>
    public class FileInfo
    {
        /// <summary>
        /// Declared in CarpaServer.Tray, this type takes precedence over System.IO.FileInfo, so
        /// doSave's parameter binds to it despite the System.IO using.
        /// </summary>
        public string imgusername;
        /// <summary>
        /// doSave also uses posisionleft as a switch: when it is empty, position and size are both
        /// stored as "0,0".
        /// </summary>
        public string posisionleft;
        public string posisiontop;
        public string withsize;
        public string hightsize;
        
        /// <summary>
        /// The NotEmpty validator attribute applies to the uploaded logo file.
        /// </summary>
        [NotEmpty]
        public HttpPostedFile logoimg;
    }
}
