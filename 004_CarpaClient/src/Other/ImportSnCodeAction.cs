/*
 * Lets the user pick a .txt file and a one-character separator on ImportSnCodeForm, which is
 * loaded from Other/ImportSnCode.gaml. It reads the whole file as GB2312 text into FileText and
 * stores the separator in SplitStr. DoOK runs the checks in order: file chosen, extension txt,
 * separator present and single, file readable, then no forbidden character anywhere in the text.
 * Each failed check is reported through UIUtils.CheckError with its own message.
 */
using System;
using System.ComponentModel;
using System.IO;
using Carpa.Collections;
using Galbenia.Web;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Other
{
    public class ImportSnCodeAction : PageAction<ImportSnCodeForm, ImportSnCodeServiceProxy>
    {
        #region 属性
        /// <summary>
        /// Holds the whole text of the last file DoOK read. It is null until a file has been read.
        /// </summary>
        public string FileText; //文本内容
        /// <summary>
        /// Separator character taken from the SplitMode box and set by DoOK; within this class it
        /// is only stored.
        /// </summary>
        public char SplitStr;

        #endregion
        #region 构造函数
        protected override ImportSnCodeForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ImportSnCodeForm>("Other/ImportSnCode.gaml");
        }

        public ImportSnCodeAction(ImportSnCodeForm form)
            : base(form)
        {
        }

        public ImportSnCodeAction()
            : base()
        {
        }
        #endregion

        #region Event
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void FormClosing(object sender, CancelEventArgs e)
        {
        }

        internal void FormLoading(object sender, EventArgs e)
        { 
        }

        internal void DoOK(object sender, EventArgs e)
        {
            FileInfo file = Form.ChoosePath.File;
            UIUtils.CheckError(file == null, "文件路径为空，请重新选择！");
            string[] fileSuffix = file.Name.Split('.');  
            // Compares the text after the last dot, case-sensitively. "a.txt" passes, while
            // "a.TXT" fails, and so does a name with no dot, such as "a", because Split returns
            // the whole name.
            UIUtils.CheckError(fileSuffix[fileSuffix.Length - 1] != "txt", "当前文件不是txt文件，请重新选择！");

            //获取输入框内容
            string splitText = Form.SplitMode.Text;
            // The separator text must be exactly one character before it is converted.
            UIUtils.CheckError(string.IsNullOrEmpty(splitText), "分隔符不能为空，请选择！");
            // Only after the length is known to be exactly one can Convert.ToChar take the single
            // character.
            UIUtils.CheckError(splitText.Length > 1, "分隔符只能为一个字符，请重新输入！");
            SplitStr = Convert.ToChar(splitText);

            // Any exception while opening or reading is reported as a deleted or renamed file,
            // whatever its real cause.
            try
            {
                using (var fs = file.OpenRead())
                {
                    ReadTxtFile(fs);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                UIUtils.CheckError(true, "文件名：" + file.Name + "，系统找不到指定文件,文件已被删除或者重命名，请重新上传！");
            }

            string message = "";
            // The whole file text is scanned for forbidden characters; an empty file passes with
            // no message.
            bool result = DoInstantValidate(FileText, ref message);
            UIUtils.CheckError(!result, message);
        }

        private bool DoInstantValidate(string text, ref string message)
        {
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }
            // The first forbidden character found ends the scan. For example, "ab%c" stops at '%'
            // and that character is named in the message.
            string noValidateChars = "'~%^&<>?|`×§";
            if (!string.IsNullOrEmpty(noValidateChars))
            {
                foreach (char c in text)
                {
                    if (noValidateChars.IndexOf(c) >= 0)
                    {
                        message = "输入的文字中含有本系统所不允许的非法字符“" + c + "”！\n请重新输入或换用别的字符代替。";
                        return false;//注意这里用return false来停止输入的继续验证。
                    }
                }
            }
            return true;
        }
        #endregion

        #region 文件读取
        //* 读取txt
        private void ReadTxtFile(Stream fs)
        {
            // The reader decodes with the GB2312 encoding class, and disposing it also closes the
            // stream passed in. FileText is replaced by the full contents.
            using (StreamReader sr = new StreamReader(fs, new SelneFen.EnCode.Gb2312Encoding()))
            {
                FileText = string.Empty;
                FileText = sr.ReadToEnd();
            }
        } 
        #endregion
    }
}
