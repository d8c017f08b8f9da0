/*
 * Shows a summary of voucher generation results in a dialog and can save that text as a file.
 * Setup uses the txt page parameter when it is present; otherwise it builds the text from a list
 * of per-bill results. The text and the title then go into Context. UploadText writes the text as
 * a file under the data folder and returns the file's full server path.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class ExplainTextDialogService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject data = new HashObject();
            data["txt"] = PageParams.ContainsKey("txt") ? PageParams["txt"] : CreateText(PageParams.GetValue<object[]>("list"), PageParams.GetValue<int>("createtype"), PageParams.GetValue<string>("title"));
            Context["data"] = data;
            Context["title"] = PageParams["title"];

        }

        /// <summary>
        /// Each list item is a HashObject. A flag of 1 counts as success and any other value as
        /// failure. Each item produces one line from billcode and txt (the voucher number or the
        /// failure reason), worded as a summary when type is 0 and as bill-by-bill otherwise. The
        /// list must not be null when no txt parameter is given.
        /// </summary>
        private string CreateText(object[] list, int type, string title)
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder success = new StringBuilder();
            StringBuilder error = new StringBuilder();

            string t = title;
            int sc = 0;
            int er = 0;
            foreach (object obj in list)
            {
                HashObject data = (HashObject)obj;
                if (data.GetValue<int>("flag") == 1)
                {
                    sc++;
                    success.AppendLine(data.GetValue<string>("billcode") + (type == 0 ? "等单据汇总" : "单据逐张") + "生成凭证成功，凭证号为：" + data.GetValue<string>("txt"));
                }
                else
                {
                    er++;
                    error.AppendLine(data.GetValue<string>("billcode") + (type == 0 ? "等单据汇总" : "单据逐张") + "生成凭证失败，原因为：" + data.GetValue<string>("txt"));
                }
            }

            // The output is the title, a line with the counts, then a success section and a
            // failure section, each present only when it has entries. For example, 2 successes and
            // 0 failures give the title, "2 succeeded, 0 failed" and only the success block.
            sb.AppendLine(t);
            sb.AppendLine(string.Format("成功生成凭证{0}张，失败{1}张", sc, er));
            if (sc > 0)
            {
                sb.AppendLine("-----------------成功-----------------");
                sb.Append(success.ToString());
            }
            if (er > 0)
            {
                sb.AppendLine("-----------------失败-----------------");
                sb.Append(error.ToString());
            }

            return sb.ToString();
        }

        [WebMethod]
        public string UploadText(string txt, string title)
        {
            string filePath;

            string baseDir = HttpContext.Current.Server.MapPath("..\\data");
            // Title and user name go straight into the path, which is why the resolved path is
            // checked next.
            filePath = baseDir + "\\" + title + "_" + UserInfo.UserName + DateTime.Now.ToString("yyyyMMdd_hh_mm_ss") + ".txt";

            // Both paths are resolved, and the file must stay inside the data folder. The trailing
            // separator stops a sibling folder whose name starts with the same prefix from
            // passing, and titles that climb out with .. are rejected.
            string fullBase = Path.GetFullPath(baseDir);
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                fullBase += Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(filePath).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException();

            try
            {

                // FileMode.Create replaces any existing file with the same name.
                FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                StreamWriter m_streamWriter = new StreamWriter(fs);
                m_streamWriter.Write(txt);
                m_streamWriter.Close();
                fs.Close();
            }
            catch (Exception e)
            {
                throw e;
            }

            return filePath;
        }
    }
}
