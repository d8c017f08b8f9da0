/*
 * Client-side page actions for four voucher dialogs: batch serial-number entry, copying a bill
 * into a draft, a coupon tracking report and cost computation. The serial dialog builds serials
 * from an optional numeric range (prefix, number, suffix) and from pasted or uploaded text split
 * by the chosen separator. It checks length rules and case-insensitive duplicates, joins the
 * result with the internal separator "я", stores it in returnserial and closes the form. The cost
 * action submits the form and, each time the server asks for a cost price, prompts the user and
 * resubmits, collecting detail rows until a result dialog can show them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CarpaClient.Plug;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 多行批量录入序列号
    /// </summary>
    [CommonAttribute.ExtendMapAttribute()]
    public class MultiInputSerialAction : PageAction<MultiInputSerialForm, MultiInputSerialServiceProxy>
    {
        /// <summary>
        /// Every serial input box gets the same filter-character set, so the range prefix, suffix,
        /// start value and pasted text are filtered the same way before doOk sees them.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            MultiInputSerialForm form = this.Form;
            string filterChar = AppUtils.GetSerialFilterChars();
            form.preSerial.FilterChars = filterChar;
            form.extSerial.FilterChars = filterChar;
            form.bgnSerial.FilterChars = filterChar;
            form.MultText.FilterChars = filterChar;
        }
        /// <summary>
        /// Holds the final serial list joined with "я", set by doOk just before the form closes; it
        /// stays at its previous value whenever doOk stops on a validation message.
        /// </summary>
        private string _returnserial;
        public string returnserial { get { return this._returnserial; } set { this._returnserial = value; } }       

        /// <summary>
        /// Two sources are merged: a generated range (only when both the start value and the count
        /// are filled) and the pasted text. Each source is validated on its own, then the two are
        /// checked against each other, with range serials placed before pasted ones. Any failed
        /// check shows a message and returns without closing the form.
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            MultiInputSerialForm form = this.Form;
            form.SaveData();
            IHashObject data = form.DataSource;
            //起始序列号
            string firstSerial = Convert.ToString(form.bgnSerial.Value).Trim();
            //连续数目
            string forNum = Convert.ToString(form.numSerial.Value).Trim();
            //标准长度
            bool isSta = Convert.ToBoolean(form.stdLeng.Value);

            //录入的序列号
            string serialArray = string.Empty;
            //控制序列长度标识符
            string TempUpp = string.Empty;
            //分割选项
            int indexSelect = -1;
            //是否出现重复序列号
            string resultVal = string.Empty;

            // Used only to build the wrong-length messages; the length check itself reads the form
            // again in chkPtypeSerialLen.
            int SerialCount = Convert.ToInt32(form.SerialCount.Value);

            if (firstSerial != "" && forNum != "")
            {
                // A comma is rejected up front, so that grouping separators cannot make a value
                // like "1,000" count as a number.
                if (firstSerial.IndexOf(",") >= 0)
                {
                    MessageBox.Show("起始数要求是数字！");
                    return;
                }

                // The padded width comes from the typed text, so leading zeros count: "001" gives
                // a width of 3.
                int lenMoney = firstSerial.Trim().Length;
                decimal checkNum;
                if (!decimal.TryParse(firstSerial, out checkNum))
                {
                    MessageBox.Show("起始数要求是数字！");
                    return;
                }

                if (Math.roundTo(checkNum, 0) != checkNum)
                {
                    MessageBox.Show("起始数要求是整数！");
                    return;
                }

                // Example: a start value of 100 and a count of 5 give a last serial of 104, so
                // five serials are generated, 100 to 104.
                long lastSerial = Convert.ToInt64(checkNum) + Convert.ToInt64(forNum) - 1;

                // Builds the largest number that fits the start value's width, such as "999" for
                // "001".
                for (int i = 1; i <= lenMoney; i++)
                {
                    TempUpp += "9";
                }
                // The width limit only applies when standard length is ticked. Example: a start
                // value of "001" with a count of 1000 gives a last serial of 1000, which is above
                // 999, so the range is refused.
                if (Convert.ToInt64(TempUpp) < lastSerial && isSta)
                {
                    MessageBox.Show("输入数目的位数大于起始数的位数。\n\n例，起始数为001，则录入的序列号个数最大数为999；\n\u3000\u3000起始数为 01，则录入的序列号个数最大数为 99。\n\n请调整后重新输入！");
                    return;
                }

                List<string> firstArray = new List<string>();

                // Each number is checked as soon as it is built, so the first serial that is too
                // long or the wrong length stops the whole range and nothing from it is kept.
                for (long i = Convert.ToInt64(checkNum); i <= lastSerial; i++)
                {
                    // Prefix and suffix come from the saved data source, not the controls, which
                    // is why SaveData runs first.
                    var tempSerial = string.Format("{0}{1}{2}", data["preserial"], formatNumericToString(i, lenMoney, isSta), data["extserial"]);
                    if (Serials.SysSerialLengthCheck(tempSerial))
                    {
                        MessageBox.Show("生成的序列号【" + tempSerial + "】位数过长，请确认后重试！\t\n");
                        return;
                    }
                    else if (!chkPtypeSerialLen(tempSerial))
                    {
                        MessageBox.Show("生成的序列号【" + tempSerial + "】不符合设置长度" + SerialCount + "，请确认后重试！\t\n");
                        return;
                    }
                    else
                    {
                        firstArray.Add(tempSerial);
                    }
                }

                // Consecutive numbers cannot repeat, so the range is not checked for duplicates
                // within itself.
                serialArray = string.Join("я", firstArray.ToArray());
            }

            //检测分割字符
            //0回车 1逗号 2分号
            indexSelect = Convert.ToInt32(form.RadioSelect.Value);
            // TempUpp is reused here to hold the cleaned pasted text, already joined with "я", or
            // an empty string when nothing usable was pasted.
            TempUpp = chkSliptChar(indexSelect);

            string strindexSelect = "";
            switch (indexSelect)
            {
                case 0:
                    strindexSelect = "回车";
                    break;
                case 1:
                    strindexSelect = "逗号";
                    break;
                case 2:
                    strindexSelect = "分号";
                    break;
            }

            // chkSliptChar merges one pair of adjacent separators per occurrence, so "яя" is still
            // left after three or more separators in a row or when an entry is only whitespace;
            // either case is refused here.
            if (TempUpp.IndexOf("яя") > -1)
            {
                MessageBox.Show("不能连续输入多个" + strindexSelect + "作为分隔符！");
                return;
            }

            // The pasted list is checked for duplicates before lengths, so a repeated serial is
            // reported even if it also has the wrong length.
            if (TempUpp != "")
            {
                //获取它相同元素
                resultVal = chkOneArray(TempUpp.Split('я'));
                if (resultVal != "")
                {
                    //有嵌套就弹出来
                    MessageBox.Show("系统不允许输入相同的序列号！" +
                        "\n\n重复序列号：【 " + resultVal + " 】！");
                    return;
                }
                string[] chkSerialLen = TempUpp.Split('я');
                for (int i = 0; i < chkSerialLen.Length; i++)
                {
                    if (Serials.SysSerialLengthCheck(chkSerialLen[i]))
                    {
                        MessageBox.Show("序列号【" + chkSerialLen[i] + "】位数过长，请确认后重试！\t\n");
                        return;
                    }
                    else if (!chkPtypeSerialLen(chkSerialLen[i]))
                    {
                        MessageBox.Show("序列号【" + chkSerialLen[i] + "】不符合设置长度" + SerialCount.ToString() + "，请确认后重试！\t\n");
                        return;
                    }
                }
            }
            // Cross-checking only happens when both sources have entries; the combined list keeps
            // range serials first.
            if (serialArray != "" && TempUpp != "")
            {
                resultVal = chkTwoArray(TempUpp.Split('я'), serialArray.Split('я'));
                if (resultVal != "")
                {
                    //有嵌套就弹出来
                    MessageBox.Show("系统不允许输入相同的序列号！" +
                        "\n\n重复序列号：【 " + resultVal + " 】！");
                    return;
                }
                else
                {
                    serialArray = serialArray + "я" + TempUpp;
                }
            }
            else
            {
                // When only the range was filled, serialArray already holds it; otherwise it
                // becomes the pasted list, which may be empty.
                if (serialArray == "")
                    serialArray = TempUpp;
            }

            // Splitting an empty string yields one element, so an empty result passes this check
            // and is returned as an empty string.
            if (serialArray.Split('я').Length > 1000)
            {
                MessageBox.Show("系统每行允许输入的序列号为1000个！" +
                    "\n\n请重新输入序列号！");
                return;
            }
            // The caller reads returnserial after DoOk closes the form, so it is assigned first.
            this.returnserial = serialArray;
            form.DoOk();
        }

        /// <summary>
        /// 连续数字的序列和粘贴文本框中的序列号
        /// 如有重复的则返回
        /// 需要将此数组再次重新组合
        /// </summary>
        /// <param name="p"></param>
        /// <param name="p_2"></param>
        /// <returns></returns>
        string chkTwoArray(string[] p, string[] p_2)
        {
            // Both lists are joined and split again, so each single serial is treated the same as
            // in chkOneArray.
            string tempVal = string.Format("{0}я{1}", string.Join("я", p), string.Join("я", p_2));

            string[] chkrepeatVal = tempVal.Split('я');
            List<string> chkrepeatList = new List<string>();
            for (int i = 0, l = chkrepeatVal.Length; i < l; i++)
            {
                // Upper-casing makes the comparison case-insensitive, so "a1" and "A1" count as a
                // repeat; the value returned is the upper-case form.
                chkrepeatList.Add(chkrepeatVal[i].ToUpper());
            }
            //排序
            chkrepeatList.Sort();
            // After sorting, equal values sit next to each other, so one pass that compares each
            // entry with the one before finds a repeat. Example: "B2", "A1", "a1" sort to "A1",
            // "A1", "B2" and "A1" is returned.
            int Count = chkrepeatList.Count;
            string j = string.Empty;
            for (int i = 0; i < Count; i++)
            {
                if (j == chkrepeatList[i])
                {
                    return chkrepeatList[i];
                }
                j = chkrepeatList[i];
            }
            return "";
        }

        /// <summary>
        /// 粘贴框中录入的数据
        /// 如有重复的则返回
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        string chkOneArray(string[] p)
        {
            // Same sort-and-compare approach as chkTwoArray, applied to the pasted list alone; it
            // returns the first repeat in sorted order or an empty string.
            List<string> chkrepeatList = new List<string>();
            for (int i = 0, l = p.Length; i < l; i++)
            {
                chkrepeatList.Add(p[i].ToUpper());
            }
            //排序
            chkrepeatList.Sort();
            string j = "";
            for (int i = 0, l = chkrepeatList.Count; i < l; i++)
            {
                if (j == chkrepeatList[i])
                {
                    return chkrepeatList[i];
                }
                j = chkrepeatList[i];
            }
            return "";
        }

        //检测粘贴框中的数据
        string chkSliptChar(int splitChar)
        {
            string strSeparete = string.Empty;
            // Reads the raw text box directly rather than the saved data, so text put there by
            // doFileUpload is included.
            string tempText = Form.MultText.Text;
            // Text that is empty or only whitespace produces an empty list, which doOk treats as
            // "nothing pasted".
            if (string.IsNullOrEmpty(tempText.Trim())) return string.Empty;

            //去掉TAB空格 
            if (tempText.IndexOf("\t") != -1)
            {
                // Tabs are removed, not treated as separators, so "A1\tB2" becomes the single
                // serial "A1B2".
                string[] temp1 = tempText.Split('\t');
                for (int i = 0, l = tempText.Length; i <= l; i++)
                { tempText = tempText.Replace("\t", ""); }
            }

            // The chosen separator is turned into "я"; any other separator characters stay inside
            // the serials. Example with commas: "A1,\r\nB2" becomes "A1яB2". An unknown option
            // leaves the text unsplit, so it is returned as one entry.
            switch (splitChar)
            {
                // With Enter as the separator, "\r\n", "\r" and "\n" each mark the split. For the
                // other options line breaks are removed entirely.
                case 0:
                    tempText = tempText.Replace("\r\n", "\r").Replace("\n", "\r");
                    tempText = tempText.Replace("\r", "я");
                    strSeparete = "回车";
                    break;
                case 1:
                    tempText = tempText.Replace("\n", "");
                    tempText = tempText.Replace("\r", "");
                    tempText = tempText.Replace(",", "я");
                    strSeparete = "逗号";
                    break;
                case 2:
                    tempText = tempText.Replace("\n", "");
                    tempText = tempText.Replace("\r", "");
                    tempText = tempText.Replace(";", "я");
                    strSeparete = "分号";
                    break;
                default:
                    break;
            }

            //先替换掉"я"
            tempText = tempText.Replace("яя", "я");
            // Trimming here only removes whitespace around the whole text; each entry is trimmed
            // in the loop that follows.
            tempText = tempText.Trim();
            //再分割一次是为了去掉"я " , " я"的空分割符
            string[] result = tempText.Split('я');
            // Trimming each entry drops spaces around separators, such as in "A1 , B2". An entry
            // that was only spaces becomes empty and leaves "яя", which doOk rejects.
            for (int i = 0, l = result.Length; i < l; i++)
            {
                result[i] = result[i].Trim();
            }
            tempText = string.Join("я", result);
            // One leading and one trailing separator are stripped, so a text that starts or ends
            // with a separator does not produce an empty serial.
            if (tempText.Substring(0, 1) == "я")
                tempText = tempText.Substring(1);
            if (string.IsNullOrEmpty(tempText.Trim())) return string.Empty;
            else
            {
                if (tempText.Substring(tempText.Length - 1, 1) == "я")
                    tempText = tempText.Substring(0, tempText.Length - 1);
            }

            return tempText;
        }

		/// <summary>
		/// 检查序列长度是否符合批量录入设置长度
		/// </summary>
		/// <returns></returns>
		private bool chkPtypeSerialLen(string tempSerial)
		{
            // Reads the bill type from the form each time it is called, once per serial checked.
            string strDocType = string.Empty;
            strDocType = Form.BillType.Value.ToString();

            // Bill types in this list skip the length rule entirely.
            if(AppUtilsClient.ListContains("11,305,140,141,6,145,146,17,21,9,87,72,202,1399,16002,16102,1602,15702",strDocType))
            {
                return true;
            }
            else
            {
                var SerialCount = Convert.ToInt32(Form.SerialCount.Value);
                string IfSerial = Form.IfSerial.Value.ToString();
                // The length rule only applies when a length is set (non-zero) and IfSerial is
                // "1"; otherwise any length passes.
                if(SerialCount == 0 || IfSerial!="1")
                {
                    return true;
                }
                else
                {
                    // The length must match exactly. Example: with SerialCount 10, both a
                    // 9-character and an 11-character serial are refused.
                    if(tempSerial.Length==SerialCount)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
		}

        /// <summary>
        /// With standard length on, the number is left-padded with zeros to lenString digits.
        /// Example: n = 7 and lenString = 3 give "007". A number with more digits than lenString is
        /// returned unpadded, because the padding count is then zero or negative and the loop does
        /// not run. With standard length off, the number is returned without any padding.
        /// </summary>
        private string formatNumericToString(long n, long lenString, bool isStandLeng)
        {
            if (!isStandLeng) return n.ToString();
            string str = "";
            string s = n.ToString() ?? "";
            long lenN = s.Length;
            long nLength = Convert.ToInt64(lenString) - lenN;
            for (int j = 1; j <= nLength; j++)
            {
                str = '0' + str;

            }
            str += n.ToString();
            return str;
        }

        /// <summary>
        /// The uploaded file's content is put into the paste box, replacing what was there; it is
        /// split and checked only later, when doOk runs.
        /// </summary>
        public void doFileUpload(object sender, EventArgs e)
        {
            this.Form.SerialFile.Submit<string>(
                (string result) =>
                {
                    this.Form.MultText.Value = result;
                }
             );
        }

        /// <summary>
        /// Shows a fixed help text about loading serial files, the 1000-serial limit and choosing
        /// the separator.
        /// </summary>
        public void doShowHelp(object sender, System.EventArgs e)
        {
            string TempHelp = "";
            TempHelp += "通过本行的“浏览”和“载入”按钮可载入序列号文件。";
            TempHelp += "\n\n目前系统只支持txt及dat文件，别的文件概不支持。\n" +
                "同时也要求序列号数目不能超过1000个。";
            TempHelp += "\n\n【特别注意】\u3000在按“确定”按钮返回单据页前，请选择正确的序列号分隔符。" +
                "\n建议在文件或下面输入的序列号中不要包含所用分隔符以外的其他分隔符号。";
            TempHelp += "\n\n当按“载入”按钮时，系统会提示是否与ActiveX对话，如果要载入，请按“确认”按钮！";
            MessageBox.Show(TempHelp);
        }

        #region 构造函数
        public MultiInputSerialAction(MultiInputSerialForm form) : base(form) { }
        public MultiInputSerialAction() { }

        /// <summary>
        /// Loads the dialog layout from its gaml file; the controls used in this class come from
        /// that layout.
        /// </summary>
        protected override MultiInputSerialForm CreateForm()
        {
            return GamlReader.LoadForm<MultiInputSerialForm>("Vch/MultiInputSerial.gaml");
        }
        #endregion
    }
    
    /// <summary>
    /// Copies an existing bill into a draft of the bill type chosen on the form and reports the
    /// server's result code.
    /// </summary>
    public class DraftBillCopyOtherBillAction : PageAction<DraftBillCopyOtherBillForm, DraftBillCopyOtherBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// billnumberid and fbilltype identify the source bill; billtype is the target type. The
        /// fourth argument sent to CopyOtherBill is "0" unless the stock-selection dialog supplies
        /// a value.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            string billnumberid = Form.billnumberid.Value.ToString();
            string billtype = Form.fbilltype.Value.ToString();
            string nbilltype = Form.billtype.Value.ToString();

            UIUtils.CheckError(nbilltype == "" || nbilltype == null, "没有选择相应的单据！");
            if (AppUtilsClient.ListContains("17,21", nbilltype))
            {
                // Target types in both lists are copied right away with "0" as the fourth
                // argument.
                if (AppUtilsClient.ListContains("17,21,141,145,143,147", nbilltype))
                {
                    Service.CopyOtherBill(billnumberid, billtype, nbilltype, "0", delegate(int intReturnValue)
                    {
                        doShowAlertMessage(intReturnValue);
                    });
                }
                else
                {
                    // In the other case a stock-selection dialog is shown, and the copy request is
                    // only sent from its Ok handler, using the value under "k" from that dialog's
                    // data.
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(DraftBillSelectStockAction));
                    action.ExecuteModal();
                    action.Form.Ok += delegate(Object sender2, CancelEventArgs e2)
                    {
                        IHashObject x = action.Form.SaveData();
                        Service.CopyOtherBill(
                            billnumberid, billtype, nbilltype, x["k"].ToString(),
                                        delegate(int intReturnValue)
                                        {
                                            doShowAlertMessage(intReturnValue);
                                        });

                    };
                }
            }
            else
            {
                Service.CopyOtherBill(billnumberid, billtype, nbilltype, "0", delegate(int intReturnValue)
                {
                    doShowAlertMessage(intReturnValue);
                });
            }
        }

        /// <summary>
        /// viewCodes and viewMessages are parallel comma lists matched by position, so -3 pairs
        /// with the fourth message. Any change to one list must keep the other in the same order.
        /// </summary>
        private void doShowAlertMessage(int intReturnValue)
        {
            string viewCodes = "0,-1,-2,-3,-4,-5";
            string viewMessages = "单据复制草稿成功,单据不存在,插入索引失败,插入明细失败,读取系统版本信息错误,试用版已到期，请换正版";
            // Success uses a separate OK/Cancel message bound to this form; all other codes go
            // through the code-to-message lookup.
            if(intReturnValue == 0)
                new ShowAlertMessage(intReturnValue, "0", "单据复制草稿成功").doShowMessageDelegateOkCancel(0, Form, true, false);
            else
            new ShowAlertMessage(intReturnValue, viewCodes, viewMessages).doShowMessage();

        }

        #region 构造函数
        public DraftBillCopyOtherBillAction(DraftBillCopyOtherBillForm form)
            : base(form) { }
        public DraftBillCopyOtherBillAction() { }

        protected override DraftBillCopyOtherBillForm CreateForm()
        {
            return GamlReader.LoadForm<DraftBillCopyOtherBillForm>("Vch/DraftBillCopyOtherBill.gaml");
        }
        #endregion
    }

    /// <summary>
    /// A paged report of coupon tracking, filled from the parameters the opening page passes in.
    /// </summary>
    public class CouponTrackAction : ReportBasePager<CouponTrackForm, CouponTrackServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty branch name shows the default label for all branches under this user
            // instead of a blank.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            // Without the cost-price permission, the cost total column has its text replaced with
            // "****".
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        internal void doShowBill(object sender, System.EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        internal void doExport(object sender, EventArgs e)
        {
        }
        #region 构造函数
        public CouponTrackAction(CouponTrackForm form) : base(form) {  }
        public CouponTrackAction() { }

        protected override CouponTrackForm CreateForm()
        {
            return GamlReader.LoadForm<CouponTrackForm>("Vch/CouponTrack.gaml");
        }
        #endregion
    }

    /// <summary>
    /// 成本计算
    /// </summary>
    public class CostComputeAction : PageAction<CostComputeForm, CostComputeServiceProxy>
    {
        /// <summary>
        /// Branch and product pickers can only be changed when the costing method is 0, and the
        /// branch picker is shown only for the "A8" product. The period is loaded once at start-up,
        /// and the method is also usable as an event handler.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.SType.IsEnabled = Form.PType.IsEnabled = SysData.Costing == 0;//移动加权平均法才 允许选
            //只有非单机才会启用门店
            Form.SType.IsVisible = AppUtilsClient.produceName == "A8";
            Form.PType.Selector.DefaultParams = "flag=1";
            DoLoadPeriod(null, null);
        }

        public void DoLoadPeriod(object sender, EventArgs e)
        {
            // Without "A8", the fixed branch id "00001" is used, so the period is always read for
            // that branch.
            string stypeid = AppUtilsClient.produceName == "A8" ? Form.SType.Value.ToString() : "00001";
            // The result fills the start date and the last date on the form when the server
            // answers.
            Service.LoadPeriodNew(stypeid, (result) =>
            {
                string label = result.GetValue<string>("startdate", string.Empty);
                string lastdata = result.GetValue<string>("lastdata", string.Empty);
                Form.lastDate.Value = lastdata;
                Form.startDate.Value = label;
            });
        }

        /// <summary>
        /// Checks permissions and the costing method first; CheckError is expected to stop the
        /// method when its condition is true.
        /// </summary>
        internal void OnCostCompute(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_INPUT_COSTPRICE, "您没有允许录入成本权限！");
            UIUtils.CheckError(!Limit.LIMIT_COSTCALCULATION, "您没有成本计算权限！");
            UIUtils.CheckError(!(SysData.Costing == 0), "成本计算仅支持移动加权平均法！");
            // These values mark the first pass: index 0, the price marker -1000 and no product or
            // stock ids. Later passes in Save replace them with what the server returns.
            IHashObject data = Form.SaveData();

            UIUtils.CheckError(AppUtilsClient.produceName == "A8" && string.IsNullOrEmpty(data.GetValue<string>("stypeid", string.Empty)),
                "分支机构不能为空！");

            ((IDictionary<string, object>)data)["currindex"] = 0;
            ((IDictionary<string, object>)data)["inputcostprice"] = -1000;
            ((IDictionary<string, object>)data)["inptypeid"] = string.Empty;
            ((IDictionary<string, object>)data)["inktypeid"] = string.Empty;

            // Non-"A8" builds always compute for branch "00001", whatever the form holds.
            if (!AppUtilsClient.IsA8Version())
            {
                ((IDictionary<string, object>)data)["stypeid"] = "00001";
            }

            // A new list is created before the first request, so results from an earlier run are
            // not mixed in; Save adds to it across every resubmit.
            StoreResults = new HashObjectList();

            ((IDictionary<string, object>)data)["isAlertPtype"] = Form.chkComputePtype.IsChecked;

            Save(data);
        }

        /// <summary>
        /// One pass of a request loop. Each response's details are added to StoreResults. If the
        /// server sends needcostprice, the user is asked for a price and Save calls itself with the
        /// price and the server's position. Otherwise the loop ends and the collected rows are
        /// shown.
        /// </summary>
        private void Save(IHashObject data)
        {
            ((WebServiceProxy)Service).ShowWaiting(Form, "正在计算...！");
            Service.HandleCostAccounting(data, (result) =>
            {
                // Details are stored before the need-price check, so rows from every pass stay in
                // the final result.
                StoreComputeResultExcludeNeedCostPrice(result.GetValue<IList>("details",null));
                //多机成本计算 时 会弹出录入成本的窗口
                IHashObject needcostprice = result.GetValue<IHashObject>("needcostprice");
                if (needcostprice != null)
                {
                    var msg = needcostprice.GetValue<string>("message", string.Empty);
                    decimal? defaultVal = new decimal?(0);
                    int roundDigit = DigitConfig.GetRountDigit(DigitType.Price);
                    //false才不会弹出余2数量的提示
                    bool iszero = true;
                    // The prompt starts at 0, rounded to the price digit setting. A missing or
                    // negative price stops that resubmit, and the loop waits at this prompt.
                    MessageBox.Prompt(msg, defaultVal, roundDigit, iszero, delegate (decimal? inputval)
                    {
                        UIUtils.CheckError(!inputval.HasValue, "请录入成本价格！");
                        //输入为负数时，因为这样无法修正余额错误，且windows客户端可能导致成本计算为负数。
                        UIUtils.CheckError(inputval < 0 && inputval.HasValue, "成本价格不能为负数！");
                        // Each resubmit is built from fresh form data. stypeid is forced to
                        // "00001" here the way it is in OnCostCompute.
                        IHashObject dataModel = Form.SaveData();
                        ((IDictionary<string, object>)dataModel)["inputcostprice"] = inputval;
                        ((IDictionary<string, object>)dataModel)["inptypeid"] = needcostprice.GetValue<string>("outptypeid");
                        ((IDictionary<string, object>)dataModel)["inktypeid"] = needcostprice.GetValue<string>("outktypeid");
                        ((IDictionary<string, object>)dataModel)["currindex"] = needcostprice.GetValue<int>("currindex");
                        if (!AppUtilsClient.IsA8Version())
                        {
                            ((IDictionary<string, object>)dataModel)["stypeid"] = "00001";
                        }
                        ((IDictionary<string, object>)dataModel)["isAlertPtype"] = Form.chkComputePtype.IsChecked;
                        // currindex and the product and stock ids come from the server's request,
                        // so the next pass can continue from where this one stopped.
                        Save(dataModel);
                    });
                }
                else
                {
                    // The result dialog gets the accumulated rows and the product name from the
                    // last response only.
                    PageAction action = ObjFty.New<CostComputeResultAction>();
                    ((IDictionary<string, object>)action.PageParams)["datasource"] = StoreResults;
                    ((IDictionary<string, object>)action.PageParams)["productname"] = ((IDictionary<string, object>)result)["productname"];
                    action.ExecuteModal();
                }
            });
        }

        /// <summary>
        /// 成本计算存储返回结果,不包含 需要录入成本的数据
        /// </summary>
        /// <param name="details"></param>
        private void StoreComputeResultExcludeNeedCostPrice(IList details)
        {
            // A missing or empty detail list adds nothing; StoreResults must already exist, as
            // OnCostCompute creates it.
            if (details == null || details.Count == 0) return;
            foreach (IHashObject item in details)
            {
                // Rows with type -100 are left out; the summary comment above calls these rows
                // that still need a cost price entered.
                if (item.GetValue<int>("type") == -100)
                {
                    continue;
                }
                StoreResults.Add(item);
            }

        }

        /// <summary>
        /// Shared by OnCostCompute, which resets it, and Save with its callbacks, which fill it; it
        /// is null until the first computation starts.
        /// </summary>
        private HashObjectList StoreResults { get; set; }

        #region 构造函数
        public CostComputeAction(CostComputeForm form) : base(form) { }
        public CostComputeAction() { }

        protected override CostComputeForm CreateForm()
        {
            return GamlReader.LoadForm<CostComputeForm>("Vch/CostCompute.gaml");
        }
        #endregion
    }
}
