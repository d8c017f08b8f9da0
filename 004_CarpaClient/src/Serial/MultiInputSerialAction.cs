/*
 * Builds a batch of serial numbers from two sources. One is a numeric range with an optional
 * prefix, suffix and zero padding. The other is free text split on the separator chosen by a radio
 * button: line break, comma or semicolon. Both sources are normalized into one string joined by
 * "я" and checked for overall length, configured length, case-insensitive duplicates and a
 * 1000-entry cap. On success the result is handed back through the form's data source as
 * returnserial and splitChar. Text can also be loaded from an uploaded file into the free-text
 * box.
 */
using System;
using System.Collections.Generic;

using Carpa;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaServer;
using CarpaClient.Utils;
using CarpaServer.Serial.Proxy;
using CarpaClient.Plug;
using CarpaClient.Vch;

namespace CarpaClient.Serial
{
    public class MultiInputSerialAction : PageAction<MultiInputSerialForm, MultiInputSerialServiceProxy>
    {
        #region 变量声明
        /// <summary>
        /// 返回序列号使用
        /// </summary>
        private string _returnserial;

        /// <summary>
        /// 返回序列号使用
        /// </summary>
        public String returnserial
        {
            get { return this._returnserial; }
            set { this._returnserial = value; }
        }
        #endregion

        #region 控件联动或初始化
        public override void Initialize()
        {
            base.Initialize();

            MultiInputSerialForm form = base.Form;

            // One filter-character set from AppUtils is applied to the prefix, suffix, start and
            // free-text inputs.
            string filterChars = AppUtils.GetSerialFilterChars();

            #region 序列号文本设置
            form.preSerial.FilterChars = filterChars;
            form.extSerial.FilterChars = filterChars;
            form.bgnSerial.FilterChars = filterChars;
            form.MultText.FilterChars  = filterChars;
            #endregion

        }
        #endregion

        #region 工具条按钮定义

        public void doOk(object sender, EventArgs e)
        {
            MultiInputSerialForm form = base.Form;
            // SaveData runs first so that the data source holds the current preserial and
            // extserial values used when building range serials.
            form.SaveData();

            IHashObject data = (IHashObject)form.DataSource;

            string sbgnSerial = Convert.ToString(form.bgnSerial.Value).Trim();
            string sNumSerial = Convert.ToString(form.numSerial.Value).Trim();
            // When stdLeng is on, generated numbers are zero-padded to the width of the start
            // value.
            bool bStdLeng = Convert.ToBoolean(form.stdLeng.Value);

            string mySerial = string.Empty;
            string tempStr = string.Empty;
            int splitChar = -1;
            string mInfo = string.Empty;

            // n is used only in error messages, as the required length.
            int n = Convert.ToInt32(form.SerialCount.Value);


            #region 起始数与个数校验，形成初始序列号
            // The range is built only when both start and count are filled in; otherwise mySerial
            // stays empty and only the free text is used.
            if (sbgnSerial != "" && sNumSerial != "")
            {
                // A comma is rejected before parsing because decimal.TryParse may accept it as a
                // group separator, as in "1,000".
                if (sbgnSerial.IndexOf(",") >= 0)
                {
                    Galbenia.Windows.Common.MessageBox.Show("起始数要求是数字！");
                    return;
                }

                // The width is taken from the trimmed start text, so leading zeros count: "001"
                // has width 3.
                int iWithLen = sbgnSerial.Trim().Length;
                decimal dBgn;
                if (!decimal.TryParse(sbgnSerial, out dBgn))
                {
                    Galbenia.Windows.Common.MessageBox.Show("起始数要求是数字！");
                    return;
                }
                // Values such as 12.5 pass TryParse but fail this whole-number test.
                if (Math.roundTo(dBgn, 0) != dBgn)
                {
                    Galbenia.Windows.Common.MessageBox.Show("起始数要求是整数！");
                    return;
                }

                #region 结束号计算
                // For example, start 001 and count 3 give lEnd 3, which produces 001, 002 and 003
                // when padded.
                long lEnd = Convert.ToInt64(dBgn) + Convert.ToInt64(sNumSerial) - 1;
                #endregion 


                #region
                // s1 is the largest number that fits the start width, such as "999" for "001".
                // With padding on, an end past it is refused: start 01 with count 100 reaches 100,
                // which is greater than 99.
                string s1 = "";
                for (int i = 1; i <= iWithLen; i++)
                {
                    s1 += "9";
                }
                if (Convert.ToInt64(s1) < lEnd && bStdLeng)
                {
                    Galbenia.Windows.Common.MessageBox.Show("输入数目的位数大于起始数的位数。\n\n例，起始数为001，则录入的序列号个数最大数为999；\n　　起始数为 01，则录入的序列号个数最大数为 99。\n\n请调整后重新输入！");
                    return;
                }
                #endregion 


                List<string> myTempArray = new List<string>();
                long j01; string myPs;
                for (j01 = Convert.ToInt64(dBgn); j01 <= lEnd; j01++)
                {
                    // Each serial is prefix plus number plus suffix. With padding off the number
                    // is plain, so "1" rather than "001".
                    myPs = string.Format("{0}{1}{2}", data["preserial"], formatNumericToString(j01, iWithLen, bStdLeng), data["extserial"]);
                    // The first serial that fails either check stops the whole Ok, and no partial
                    // list is returned.
                    if (Serials.SysSerialLengthCheck(myPs))
                    {
                        Galbenia.Windows.Common.MessageBox.Show("生成的序列号【" + myPs + "】位数过长，请确认后重试！\t\n");
                        return;
                    }
                    if (!chkPtypeSerialLen(myPs))
                    {
                        Galbenia.Windows.Common.MessageBox.Show("生成的序列号【" + myPs + "】不符合设置长度" + n + "，请确认后重试！\t\n");
                        return;
                    }
                    myTempArray.Add(myPs);
                }
                // Generated serials are joined by "я", the same separator the free text is
                // converted to below.
                mySerial = string.Join("я", myTempArray.ToArray());
                
            }
            #endregion


            #region 分隔符校验
            // RadioSelect gives 0, 1 or 2. SS names the separator for the message and stays empty
            // for any other value.
            splitChar = Convert.ToInt32(form.RadioSelect.Value);
           
            tempStr = chkSliptChar(splitChar);

            string SS = "";
            switch (splitChar)
            {
                case 0:
                    SS = "回车";
                    break;
                case 1:
                    SS = "逗号";
                    break;
                case 2:
                    SS = "分号";
                    break;
            }

            // chkSliptChar collapses each pair of separators once, so three in a row, or an entry
            // of only spaces between two separators, still leaves "яя" and is refused here.
            if (tempStr.IndexOf("яя") > -1)
            {
                Galbenia.Windows.Common.MessageBox.Show("不能连续输入多个" + SS + "作为分隔符！");
                return;
            }
            #endregion 


            #region 手动输入检查
            if (tempStr != "")
            { 
                // Duplicates are first checked within the typed list alone; then each entry gets
                // the same length checks as the generated serials.
                mInfo = chkOneArray(tempStr.Split('я'));
                if (mInfo != "")
                {
                    Galbenia.Windows.Common.MessageBox.Show("系统不允许输入相同的序列号！\n\n重复序列号：【 " + mInfo + " 】！");
                    return;
                }

                string[] myTemp1;
                myTemp1 = tempStr.Split('я');
                for (int i = 0; i < myTemp1.Length; i++)
                {
                    if (Serials.SysSerialLengthCheck(myTemp1[i]))
                    {
                        Galbenia.Windows.Common.MessageBox.Show("序列号【" + myTemp1[i] + "】位数过长，请确认后重试！\t\n");
                        return;
                    }
                    if (!chkPtypeSerialLen(myTemp1[i]))
                    {
                        Galbenia.Windows.Common.MessageBox.Show("序列号【" + myTemp1[i] + "】不符合设置长度" + n.ToString() + "，请确认后重试！\t\n");
                        return;
                    }
                }
            }
           
            // When both sources exist, they are checked against each other and the typed entries
            // are appended after the generated ones. When only one exists, mySerial becomes that
            // one.
            if (mySerial != "" && tempStr != "")
            {
                mInfo = chkTwoArray(tempStr.Split('я'), mySerial.Split('я'));
                if (mInfo != "")
                {
                    Galbenia.Windows.Common.MessageBox.Show("系统不允许输入相同的序列号！\n\n重复序列号：【 " + mInfo + " 】！");
                    return;
                }

                mySerial =mySerial+"я"+ tempStr;
            }
            else
            {
                if(mySerial=="")
                mySerial = tempStr;
            }
            #endregion


            #region 保存数据


            // The cap counts split entries, so 1000 serials pass and 1001 fail.
            if (mySerial.Split('я').Length > 1000)
            {
                Galbenia.Windows.Common.MessageBox.Show("系统每行允许输入的序列号为1000个！\n\n请重新输入序列号！");
                return;
            }

            _returnserial = mySerial;

            IHashObject returnHash = new HashObject();
            returnHash["returnserial"] = this.returnserial;
            returnHash["splitChar"] = splitChar;
            // The data source is replaced with only returnserial and splitChar, so whatever reads
            // it after DoOk gets just those two keys. splitChar is the radio index, while the
            // serials themselves are always joined by "я".
            form.DataSource = returnHash;

            form.DoOk();
            #endregion
        }

        /// <summary>
        /// 检测二数组中是否存在重复数值，存在返回数据，不存在返回为空值。
        /// </summary>
        /// <param name="p">比较数组</param>
        /// <param name="p_2">比较数组</param>
        /// <returns></returns>
        private string chkTwoArray(string[] p, string[] p_2)
        {
            // Both lists are merged, uppercased and sorted so that equal entries sit next to each
            // other, and the first adjacent match is returned in uppercase. For example, "a1"
            // typed and "A1" generated return "A1".
            string tempStr = string.Format("{0}я{1}",
                string.Join("я", p), string.Join("я", p_2));
            string[] TempArr = tempStr.Split('я');

            List<string> tempArrayList = new List<string>();
            for (int i = 0, j = TempArr.Length; i < j; i++)
            {
                tempArrayList.Add(TempArr[i].ToUpper());
            }
            tempArrayList.Sort();
            int k = tempArrayList.Count;
            string tempString = string.Empty;
            for (int i = 0; i < k; i++)
            {
                if (tempString == tempArrayList[i])
                {
                    return tempArrayList[i];
                }
                else
                {
                    tempString = tempArrayList[i];
                }       
            }
            return "";
        }

        /// <summary>
        /// Applies the same adjacent-after-sort test as chkTwoArray to a single list. ["B","b","C"]
        /// returns "B", and an empty result means no duplicate.
        /// </summary>
        private string chkOneArray(string[] p)
        {
            List<string> tempArrayList = new List<string>();
            for (int i = 0, j = p.Length; i < j; i++)
            {
                tempArrayList.Add(p[i].ToUpper());
            }
            tempArrayList.Sort();
            string tempString = "";
            for (int i = 0, j = tempArrayList.Count; i < j; i++)
            {
                if (tempString == tempArrayList[i])
                {
                    return tempArrayList[i];
                }
                tempString = tempArrayList[i];
            }
            return "";
        }

        /// <summary>
        /// Turns the free text into entries joined by "я". Tabs are removed, the chosen separator
        /// becomes "я", entries are trimmed, and one leading and one trailing "я" are cut. Blank
        /// input returns an empty string.
        /// </summary>
        private string chkSliptChar(int splitChar)
        {
            string myStr = string.Empty;
            string myText = this.Form.MultText.Text;
            if (string.IsNullOrEmpty(myText.Trim()))
                return string.Empty;

            if (myText.IndexOf("\t") != -1)
            {
                for (int i = 0, n = myText.Length; i <= n; i++)
                {
                    myText = myText.Replace("\t", "");
                }
            }


            #region switch
            switch (splitChar)
            {
                case 0: //回车
                    myText = myText.Replace("\r\n", "\r").Replace("\n", "\r");
                    // With line breaks as the separator, "\r\n", "\r" and "\n" each count as
                    // one break that marks an entry.
                    myText = myText.Replace("\r", "я");
                    myStr = "回车";
                    break;
                case 1: //逗号
                    // In comma and semicolon modes, line breaks are deleted rather than treated as
                    // separators, so "A,B\nC" yields "AяBC".
                    myText = myText.Replace("\n", "");
                    myText = myText.Replace("\r", "");
                    myText = myText.Replace(",", "я");
                    myStr = "逗号";
                    break;
                case 2: //分号
                    myText = myText.Replace("\n", "");
                    myText = myText.Replace("\r", "");
                    myText = myText.Replace(";", "я");
                    myStr = "分号";
                    break;
            }
            #endregion


            #region 去除重复序列号
            // Worked example in comma mode: "A, B,,C" becomes "Aя BяяC", then "Aя BяC", and after
            // each entry is trimmed, "AяBяC".
            myText = myText.Replace("яя", "я");
            myText = myText.Trim();
            string[] tempGs = myText.Split('я');
           
            for (int i = 0, j = tempGs.Length; i < j; i++)
            {
                tempGs[i] = tempGs[i].Trim();
            }
            myText = string.Join("я", tempGs);

            if (myText.Substring(0, 1) == "я")
                myText = myText.Substring(1);

            if (string.IsNullOrEmpty(myText.Trim()))
                return string.Empty;

            if (myText.Substring(myText.Length - 1, 1) == "я")
                myText = myText.Substring(0, myText.Length - 1);
            #endregion

            return myText;
        }

        /// <summary>
        /// A serial is accepted when the config index is among the listed codes, or when
        /// SerialCount is 0, or when IfSerial is not "1". Otherwise it must have exactly
        /// SerialCount characters: a count of 8 accepts "AB123456" and rejects "AB1234".
        /// </summary>
        private bool chkPtypeSerialLen(string tempSerial)
        {
            string PtypeConfigIdx = string.Empty;//序列号配置编号，注意这里的序列号配置与 属性中的是不一样的

            PtypeConfigIdx = "11";
            if (AppUtilsClient.ListContains("11,305,140,141,6,145,146,17,21,9,87,72,1399,16002,16102,1602,15702", PtypeConfigIdx))
            {
                return true;
            }

            int Serial_Count = Convert.ToInt32(this.Form.SerialCount.Value);
            string NeedSerial = this.Form.IfSerial.Value.ToString();

            if (Serial_Count == 0 || NeedSerial != "1")
            {
                return true;
            }
            else
            {
                if (tempSerial.Length == Serial_Count)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// With padding on, the number is left-filled with zeros up to lenString, so 7 with length
        /// 3 gives "007". A number already that long or longer is unchanged, so 1000 with length 3
        /// stays "1000".
        /// </summary>
        private string formatNumericToString(long n, long lenString, bool isStandLeng)
        {
            if (!isStandLeng)
                return n.ToString();

            string s1 = "";
            string s2 = n.ToString() == null ? "" : n.ToString();
            int s2_len = s2.Length;
            long zero_len = Convert.ToInt64(lenString) - s2_len;

            for (int i = 1; i <= zero_len; i++)
            {
                s1 = '0' + s1;
            }
            s1 += n.ToString();
            return s1;
        }

        #endregion

        #region 自定义控件的事件处理函数
        public void doFileUpload(object sender, EventArgs e)
        {
            // The upload result is placed in the free-text box as is. It is split only when Ok
            // runs, using the separator selected at that time.
            this.Form.SerialFile.Submit<string>((string result) =>
            {
                this.Form.MultText.Value = result;
            });
        }

        public void doShowHelp(object sender, EventArgs e)
        {
            // Help text only; the 1000-serial limit it mentions is the one enforced in doOk.
            string ShowMsg = "";
            ShowMsg += "通过本行的“浏览”和“载入”按钮可载入序列号文件。";
            ShowMsg += "\n\n目前系统只支持txt及dat文件，别的文件概不支持。\n同时也要求序列号数目不能超过1000个。";
            ShowMsg += "\n\n【特别注意】　在按“确定”按钮返回单据页前，请选择正确的序列号分隔符。";
            ShowMsg += "\n建议在文件或下面输入的序列号中不要包含所用分隔符以外的其他分隔符号。";
            ShowMsg += "\n\n当按“载入”按钮时，系统会提示是否与ActiveX对话，如果要载入，请按“确认”按钮！";

            Galbenia.Windows.Common.MessageBox.Show(ShowMsg);
        }
        #endregion

        #region Constructors
        public MultiInputSerialAction(MultiInputSerialForm form)
            : base(form)
        {
        }

        public MultiInputSerialAction()
        {
        }
        #endregion

        protected override MultiInputSerialForm CreateForm()
        {
            
            // This layout supplies the controls used here, such as bgnSerial, numSerial, MultText
            // and RadioSelect.
            return GamlReader.LoadForm<MultiInputSerialForm>("Serial/MultiInputSerial.gaml");
        }
    }
}
