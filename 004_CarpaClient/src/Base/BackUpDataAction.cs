/*
 * Runs the database backup dialog: on load it reads the server backup folder from the server
 * context and closes the dialog if the service reports the web and database servers as separate.
 * The Start button is enabled only while a file name is typed. Starting a backup checks the name,
 * builds a path of the form folder\name.bak and checks that path and folder through client and
 * service calls. If the file already exists it asks before overwriting, then asks the service to
 * back up the database named in the page parameters and closes the dialog once the service reports
 * success.
 */
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaServer.Base.Proxy;
using CarpaServer.Tray.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Tray;

namespace CarpaClient.Base
{
    public class BackUpDataAction : PageAction<BackUpDataForm, BackUpDataServiceProxy>
    {
        #region 成员
        /// <summary>
        /// Backup folder on the server, read once in Initialize and trimmed each time it is used.
        /// </summary>
        string serverPath = string.Empty;
        #endregion

        #region 页面Initialize Service 事件
        public override void Initialize()
        {
            base.Initialize();
            Form.ConfigID = 504;
            // Must run before anything that builds the file path, since DoStartBachup joins this
            // folder and the typed name.
            serverPath = ServerContext["serverpath"].ToString();
            IsWebHostSep();
            Form.tbDataBaseName.TextChanged += new System.EventHandler(tbDataBaseName_TextChanged);
        }
        #endregion

        #region 方法
        /// <summary>
        /// 判断web服务器和数据库是否分离
        /// </summary>
        /// <returns></returns>
        private void IsWebHostSep()
        {
            if (Service.IsWebHostSepre())
            {
                // The dialog only closes after the user dismisses the message.
                MessageBox.Show("当前系统的布署采用了Web服务器和数据库服务器分离,无法备份！", () => { Form.Close(true); });
            }
        }

        #endregion

        #region 事件
        internal void DoStartBachup(object sender, System.EventArgs e)
        {
            // The database comes from the page parameters that opened this dialog, not from the
            // text box, which only holds the backup file name.
            string DataBase = this.PageParams.GetValue<string>("database", string.Empty);
            // CheckInEffect returns true when the name is invalid, so the handler stops after the
            // message is shown.
            if (CheckInEffect()) return;//是否有效性的检验
            UIUtils.CheckError(string.IsNullOrEmpty(DataBase), "备份的数据库名不能为空！");
            string errMess = "无法进行备份，可能存在下列情况之一：\n\n1、备份路径错误；\n2、未输入备份文件； \n3、备份文件不是BAK文件； \n\n请仔细检查备份路径和文件名称。";
            // Example: serverPath "D:\Back" and name "abc" give "D:\Back\abc.bak".
            string filePath = serverPath.Trim() + "\\" + AddSuffix(Form.tbDataBaseName.Text.Trim());
            UIUtils.CheckError(!TrayAppUtilsClient.DCheckInput(filePath, TrayAppUtilsClient.Getdirectory(filePath)), errMess);
            UIUtils.CheckError(!Service.DirectoryExists(serverPath.Trim()), errMess);
            // Both branches end in the same BackUpData call; the existing-file branch only adds
            // the overwrite prompt, and answering No does nothing.
            if (Service.PathExists(filePath))
            {
                MessageBox.Confirm("文件已经存在是否覆盖?", bflag =>
                {
                    if (bflag)
                    {
                        BackUpData(filePath, DataBase);
                    }
                });
            }
            else
            {
                BackUpData(filePath, DataBase);
            }
        }
        private void BackUpData(string DataItem, string DataBase)
        {
            Service.ShowWaiting(Form, "请稍候数据库正在备份...");
            // Path and database name go to the service under the keys "sPath" and "databaseName";
            // a false result leaves the dialog open with no message here.
            Service.backupData(new Carpa.Collections.HashObject(new string[] { "sPath", "databaseName" }, new object[] { DataItem, DataBase }), result =>
            {
                if (result)
                {
                    MessageBox.Show("数据库备份成功！",
                        () => { Form.Close(); });
                }
            });
        }
        internal void DoClose(object sender, System.EventArgs e)
        {
            Form.Close();
        }
        #endregion

        #region 备份名称改变 
        internal void tbDataBaseName_TextChanged(object sender, System.EventArgs e)
        {
            // Whitespace-only text counts as empty, which matches the trimmed check in
            // CheckInEffect.
            if (Form.tbDataBaseName.Text.Trim() == string.Empty)
            {
                Form.btnStartBachup.IsEnabled = false;
            }
            else
            {
                Form.btnStartBachup.IsEnabled = true;
            }
        }
        #endregion

        #region 备份文件名称输入合法性检测
        /// <summary>
        /// 备份文件名称输入合法性检测
        /// </summary>
        /// <returns></returns>
        private bool CheckInEffect()
        {
            string strTemplateName = Form.tbDataBaseName.Text.Trim();
            if (strTemplateName == string.Empty)
            {
                GraspMessageBox.Show("备份文件名不能为空！");
                return true;
            }
            // Whole name is checked with the "m" pattern, which takes letters and digits; the
            // first character is then checked alone with the letters-only pattern.
            if (!IsNumAndEnCh(strTemplateName, "m"))
            {
                GraspMessageBox.Show("备份文件名错误，请用字母和数字！");
                return true;
            }
            if (!IsNumAndEnCh(strTemplateName[0].ToString(), "o"))
            {
                GraspMessageBox.Show("备份文件名错误，第一位请用字母！");
                return true;
            }
            return false;
        }
        /// <summary>
        /// 判断是否为数字和英文
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public bool IsNumAndEnCh(string input, string cSortMode)//判断是不是数字和英文
        {
            // Any mode other than "m" picks the letters-only pattern; both patterns are anchored
            // at start and end, so the whole input must match.
            string strRegex = cSortMode == "m" ? "^[A-Z|a-z|0-9]+$" : "^[A-Z|a-z]+$";
            System.Text.RegularExpressions.Regex myr = new System.Text.RegularExpressions.Regex(strRegex);
            return myr.IsMatch(input);
        }
        #endregion

        #region 截取文件名后缀	
        /// <summary>
        /// 增加文件名后缀
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string AddSuffix(string fileName)
        {
            string[] str = fileName.Split('.');//截取文件名后缀

            // Only the text after the last '.' is compared, case-insensitively: "data" gives
            // "data.bak", "data.BAK" is kept. Names with a dot fail CheckInEffect first, so on the
            // DoStartBachup path ".bak" is always appended.
            if (str[str.Length - 1].ToUpper() != "BAK")
            {
                return fileName + ".bak";
            }
            else
            {
                return fileName;
            }
        }

        /// <summary>
        /// 删除文件名后缀
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string DeleteSuffix(string fileName)
        {
            string[] str = fileName.Split('.');//截取文件名后缀
            if (str[str.Length - 1].ToUpper() != "BAK")
            {
                return fileName;
            }
            else
            {
                // "a.bak" splits into two parts and returns "a"; "a.b.bak" has more parts, so the
                // last four characters are cut, giving "a.b".
                if (str.Length != 2)
                {
                    return fileName.Substring(0, fileName.Length - 4);
                }
                else
                {
                    return str[0];
                }
            }
        }
        #endregion

        #region 构造函数
        public BackUpDataAction(BackUpDataForm form)
            : base(form) { }

        public BackUpDataAction()
            : base() { }
        protected override BackUpDataForm CreateForm()
        {
            // The form layout is loaded from the gaml resource, not built in code.
            return GamlReader.LoadForm<BackUpDataForm>("Base/BackUpData.gaml");
        }
        #endregion
    }
}
