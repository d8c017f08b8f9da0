/*
 * Receives picture uploads and stores their bytes in the database. Initialize reads style and
 * ptypeid, names the web method the page must call in Context["doSave"], and sends both values
 * back through Context["obj"]. SaveImg, SaveData and SaveLogin each check the file the same way
 * (not empty, at most 1048576 bytes, a .png or .jpg extension) and read the whole upload into
 * memory. Each then writes it to its own target: an OA_Product row, the ptypegraph table, or the
 * login picture table. All three return a HashObject holding re = 0, a message, the style and the
 * ptypeid that was used.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Validation;
using Galbenia.Web.Validation.Validators;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class UpLoadPicService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string ptypeid = PageParams.GetValue<string>("ptypeid");

            string style = PageParams.GetValue<string>("style", "");

            // style chooses the save path: "ptype" goes to SaveData, "login" goes to SaveLogin,
            // and anything else, including an absent style, goes to SaveImg; SizeTag carries a
            // recommended-size hint only for the LOGO product and for the login picture.
            if (style == "ptype")
            {
                Context["doSave"] = "SaveData";
                
                if (ptypeid=="LOGO")
                    Context["SizeTag"] = "【推荐图片尺寸：86*51】";
                else
                    Context["SizeTag"] = "";
            }              
            else if (style == "login") 
            {
                Context["doSave"] = "SaveLogin";
                Context["SizeTag"] = "【推荐图片尺寸：507*299】"; 
            }
            else
            {
                Context["doSave"] = "SaveImg";
                Context["SizeTag"] = "";
            }

            HashObject FileInfo = new HashObject();
            FileInfo["style"] = style;
            FileInfo["ptypeid"] = ptypeid;

            Context["obj"] = FileInfo;

        }


        /// <summary>
        /// Writes the upload into the OA_Product row whose ID equals the given ptypeid, together
        /// with its content type, file name, byte length and the current user as operator.
        /// </summary>
        [WebMethod]
        public HashObject SaveImg(FileInfo fileInfo)
        {
            HashObject result = new HashObject();

            result["msg"] = "产品图片发布成功！";
            result["re"] = 0;
            result["ptypeid"] = fileInfo.ptypeid;
            result["style"] = fileInfo.style;

            HttpPostedFile img=fileInfo.fileImg;
           

            int imglen = img.ContentLength;

            if (imglen == 0)
            {
                throw new Exception("上传的文件不存在或没有内容");
            }

            // 1048576 is 1024 × 1024, so a file of exactly 1 MiB passes and a file one byte larger
            // throws.
            if (imglen > 1048576)
            {
                throw new Exception("上传文件大小不能超过1M！");
            }

            //文件类型 
            string v_Extesion = Path.GetExtension(img.FileName).ToUpper();
            // The extension is upper-cased first, so "photo.jpg" and "PHOTO.JPG" both pass; .jpeg
            // or any other extension is passed to AppUtils.CheckError.
            if (v_Extesion != ".PNG" && v_Extesion != ".JPG")
            {
                AppUtils.CheckError(true, "请上传png或者gif格式的图片！");
            }

            //文件类型 image/pjpeg,image/JPEG,image/png,image/bmp,image/gif
            string v_ContentType = v_Extesion == ".PNG" ? "image/PNG" : "image/pjpeg";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int length = 0;
                byte[] fileData;

                using (Stream stream = img.InputStream)
                {
                    length = (int)stream.Length;
                    fileData = new byte[length];
                    stream.Read(fileData, 0, length);
                }

                dbHelper.AddParameter("pic", fileData);
                dbHelper.AddParameter("length", length);
                dbHelper.AddParameter("filename", img.FileName);
                dbHelper.AddParameter("type", v_ContentType);
                dbHelper.AddParameter("ptypeid", fileInfo.ptypeid);
                dbHelper.AddParameter("etypeid", AppUtils.UserInfo.UserID);
                // ptypeid is bound as @ptypeid; if no product has that ID the update changes
                // nothing, and the method still returns the success result.
                dbHelper.ExecuteNonQuerySQL("Update OA_Product set ImageFile = @pic , FileType = @type, FileName = @filename, FileLength = @length, ETypeID_OpeatorID = @etypeid  where ID = @ptypeid");

            }

            return result;
        }

        /// <summary>
        /// Stores the picture in ptypegraph under the key ptypeid and replaces any earlier row for
        /// that key; an empty or "undefined" ptypeid is stored under "00000", and the key actually
        /// used is returned.
        /// </summary>
        [WebMethod]
        public HashObject SaveData(FileInfo fileInfo)
        {
            HashObject result = new HashObject();

            result["re"] = 0;
            result["ptypeid"] = "00000";
            result["msg"] = "产品图片发布成功！";
            result["style"] = fileInfo.style;

            HttpPostedFile File = fileInfo.fileImg;           
            
            int iLen = File.ContentLength;

            if (iLen == 0)
            {
                throw new Exception("上传的文件不存在或没有内容");
            }

            if (iLen > 1048576)
            {
                throw new Exception("上传文件大小不能超过1M！");
            }

            //文件类型 
            string v_Extesion = Path.GetExtension(File.FileName).ToUpper();
            if (v_Extesion != ".PNG" && v_Extesion != ".JPG")
            {
                AppUtils.CheckError(true, "请上传png或者gif格式的图片！");
            }

            //文件类型 image/pjpeg,image/JPEG,image/png,image/bmp,image/gif
            string v_ContentType = v_Extesion == ".PNG" ? "image/PNG" : "image/pjpeg";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int length = 0;
                byte[] fileData;

                using (Stream stream = File.InputStream)
                {
                    length = (int)stream.Length;
                    fileData = new byte[length];
                    stream.Read(fileData, 0, length);
                }

                // The "00000" row is cleared on every call, whatever ptypeid follows, so an upload
                // for a real product also removes any picture held under "00000".
                dbHelper.ExecuteNonQuerySQL("delete from ptypegraph where ptypeid='00000'");

                // Example: ptypeid "undefined" becomes "00000", so the insert below writes the
                // only "00000" row, because the delete above has already run.
                if (string.IsNullOrEmpty(fileInfo.ptypeid) || fileInfo.ptypeid == "undefined")
                {
                    fileInfo.ptypeid = "00000";
                }

                if (fileInfo.ptypeid == "00000")
                {
                    dbHelper.AddParameter("ptypeid", fileInfo.ptypeid);
                    dbHelper.AddParameter("graph", fileData);
                    dbHelper.ExecuteNonQuerySQL("insert into ptypegraph values( @ptypeid,@graph)");
                }
                else
                {
                    dbHelper.AddParameter("delptypeid", fileInfo.ptypeid);
                    // Deleting the old row for this ptypeid before inserting keeps one picture per
                    // product; the insert lists no columns, so it relies on ptypegraph having the
                    // column order ptypeid, then graph.
                    int intaffect = dbHelper.ExecuteNonQuerySQL("delete  from  ptypegraph  where ptypeid=@delptypeid");
                    dbHelper.AddParameter("ptypeid", fileInfo.ptypeid);
                    dbHelper.AddParameter("graph", fileData);
                    dbHelper.ExecuteNonQuerySQL("insert into ptypegraph values(@ptypeid, @graph)");
                }
            }

            // This overwrites the "00000" placed in the result earlier, so the caller learns the
            // key the picture was saved under.
            result["ptypeid"] = fileInfo.ptypeid;
            return result;
        }

        /// <summary>
        /// Follows the same flow as SaveData against master.dbo.logingraph, with graphcat as the
        /// key: the default case stores the picture under "Login", and otherwise ptypeid itself
        /// becomes the graphcat.
        /// </summary>
        [WebMethod]
        public HashObject SaveLogin(FileInfo fileInfo)
        {
            HashObject result = new HashObject();

            result["re"] = 0;
            result["ptypeid"] = "00000";
            result["msg"] = "上传登陆界面图片成功 !";
            result["style"] = fileInfo.style;

            HttpPostedFile File = fileInfo.fileImg;

            int iLen = File.ContentLength;

            if (iLen == 0)
            {
                throw new Exception("上传的文件不存在或没有内容");
            }

            if (iLen > 1048576)
            {
                throw new Exception("上传文件大小不能超过1M！");
            }

            //文件类型 
            string v_Extesion = Path.GetExtension(File.FileName).ToUpper();
            if (v_Extesion != ".PNG" && v_Extesion != ".JPG")
            {
                AppUtils.CheckError(true, "请上传png或者gif格式的图片！");
            }

            //文件类型 image/pjpeg,image/JPEG,image/png,image/bmp,image/gif
            string v_ContentType = v_Extesion == ".PNG" ? "image/PNG" : "image/pjpeg";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int length = 0;
                byte[] fileData;

                using (Stream stream = File.InputStream)
                {
                    length = (int)stream.Length;
                    fileData = new byte[length];
                    stream.Read(fileData, 0, length);
                }

                // Rows under graphcat "Login" are removed on every call, so each upload replaces
                // the earlier default login picture.
                dbHelper.ExecuteNonQuerySQL("delete from master.dbo.logingraph where graphcat='Login'");

                if (string.IsNullOrEmpty(fileInfo.ptypeid) || fileInfo.ptypeid == "undefined")
                {
                    fileInfo.ptypeid = "00000";
                }

                if (fileInfo.ptypeid == "00000")
                {
                    dbHelper.AddParameter("graphcat", "Login");
                    dbHelper.AddParameter("graph", fileData);
                    dbHelper.ExecuteNonQuerySQL("insert into master.dbo.logingraph values(@graphcat, @graph)");
                }
                else
                {
                    dbHelper.AddParameter("graphcat", fileInfo.ptypeid);
                    int intaffect = dbHelper.ExecuteNonQuerySQL("delete  from  master.dbo.logingraph where graphcat=@graphcat");
                    // The same value is bound twice, as @graphcat for the delete and as
                    // @ptypegraph for the insert, so the deleted row and the written row share one
                    // key.
                    dbHelper.AddParameter("ptypegraph", fileInfo.ptypeid);
                    dbHelper.AddParameter("graph", fileData);
                    dbHelper.ExecuteNonQuerySQL("insert into master.dbo.logingraph values(@ptypegraph, @graph)");
                }
            }

            result["ptypeid"] = fileInfo.ptypeid;
            return result;
        }
    }

    /// <summary>
    /// Form fields bound into the upload web methods; because it is declared in CarpaServer.Base,
    /// this type is found before the System.IO.FileInfo brought in by the using directive, and
    /// NotEmpty marks fileImg as required.
    /// </summary>
    public class FileInfo
    {
        public string style;
        public string ptypeid;

        [NotEmpty]
        public HttpPostedFile fileImg;
    }
}
