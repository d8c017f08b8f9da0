/*
 * Streams a stored licence file as a download. The id request parameter is converted to an int and
 * the record is read through LicenceHelper. Its content type, file name and bytes are then written
 * to the response before End is called.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    public class LicenceDownloader : FileContent
    {
        public override void Initialize()
        {
            base.Initialize();

            int licenceId;
            try
            {
                licenceId = Convert.ToInt32(base.RequestParams["id"]);
            }
            catch
            {
                // Any conversion failure becomes one generic file-id error, so the original
                // exception is not passed on.
                throw new Exception("文件ID错误");
            }
            try
            {
                using (DbHelper helper = AppUtils.CreateDbHelper())
                {

                    LicenceHelper licenceHelper = new LicenceHelper(helper);
                    IHashObject licenceObj = licenceHelper.GetLincence(licenceId);

                    Response.ContentType = licenceObj["contenttype"].ToString();
                    Response.AddHeader("Content-Disposition", "attachment;filename=" + licenceObj["filename"].ToString());
                    Response.BinaryWrite(((byte[])licenceObj["binarydata"]));
                    End();
                }

            }
            catch (System.IO.FileNotFoundException)
            {
                throw;
            }
            catch
            {
                // Only FileNotFoundException keeps its own type; every other failure during lookup
                // or writing is reported as a plain download-failed error.
                throw new Exception("文件下载失败");
            }
        }
    }

}
