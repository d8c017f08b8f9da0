/*
 * Sends a text file from the server's data folder to the browser as a download. The file is named
 * by the filename request parameter, whose path must resolve inside that folder.
 */
using System;
using System.IO;
using System.Web;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class ExplainTextFileDownload : FileContent
    {
        public override void Initialize()
        {
            base.Initialize();
            string filename = RequestParams["filename"];

            try
            {
                string baseDir = Path.GetFullPath(HttpContext.Current.Server.MapPath("..\\data"));
                if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    baseDir += Path.DirectorySeparatorChar;
                // An empty name, or one that resolves outside the folder, is refused. The trailing
                // separator keeps a sibling folder sharing the same prefix from passing.
                if (string.IsNullOrEmpty(filename) || !Path.GetFullPath(filename).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                    throw new UnauthorizedAccessException();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(filename);
                // URL-encoding keeps non-ASCII characters in the file name intact in the header.
                Response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlEncode(fileInfo.Name));
                Response.AddHeader("Content-Length", fileInfo.Length.ToString());
                Response.ContentType = "text/html;  charset=gb2312";
                Response.WriteFile(fileInfo.FullName);
                Response.End();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
