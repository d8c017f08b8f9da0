/*
 * A page for inserting images into the editor. On initialization it puts the upload-enabled
 * setting into the page context. Its web method checks an uploaded picture, saves it to a folder
 * for the current session under the application base path, and returns the matching URL under the
 * application root.
 */
using System;
using System.Web;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Validation.Validators;

namespace Galbenia.Web.UI.HtmlEditor
{
    public class InsertImg : Page
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["enableUploadImage"] = Settings.HtmlEditorEnableUploadImage;
        }

        public class FileInfo
        {
            [NotEmpty]
            public HttpPostedFile File1;
        }

        [WebMethod]
        public string SaveData(FileInfo fileInfo)
        {
            HttpPostedFile postedFile = fileInfo.File1;
            if (postedFile.ContentLength == 0)
            {
                throw new Exception("上传的文件不存在或没有内容");
            }

            string fileName = System.IO.Path.GetFileName(postedFile.FileName);

            // The extension is lower-cased, so "Photo.JPG" gives ".jpg" and passes the
            // case-sensitive comparison below. A name without an extension gives an empty string
            // and is rejected.
            string extension = System.IO.Path.GetExtension(fileName).ToLower();
            string[] allowedExtensions = new string[] { ".gif", ".jpg", ".png" };
            bool isAllowed = false;
            foreach (string ext in allowedExtensions)
            {
                if (extension == ext)
                {
                    isAllowed = true;
                    break;
                }
            }

            if (!isAllowed)
            {
                throw new Exception(string.Format("图片上传只支持“{0}”格式的文件", string.Join(" ", allowedExtensions)));
            }

            // Each session gets its own subfolder: session id abc gives data\images\abc\. A later
            // upload with the same file name in that session targets the same path.
            string basePath = @"data\images\" + Session.SessionID + @"\";
            string fullPath = SystemInfo.AppBasePath + basePath;

            if (!System.IO.Directory.Exists(fullPath))
            {
                System.IO.Directory.CreateDirectory(fullPath);
            }

            string filePath = System.IO.Path.Combine(fullPath, fileName);

            postedFile.SaveAs(filePath);

            // Backslashes become forward slashes, so the relative save path also serves as the URL
            // tail, for example data/images/abc/pic.png after the application root.
            return WebUtils.AppRootPath + basePath.Replace('\\', '/') + fileName;
        }
    }
}
