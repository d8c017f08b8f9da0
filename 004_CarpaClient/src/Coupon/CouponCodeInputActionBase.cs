// Written after MultInputCouponCodeAction: its code generation (prefix, start code, count, postfix and the typed codes) moved here unchanged but for reading the controls by their names, so that CouponIniAddOrEditAction, whose form has the same controls, shares it.
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// Builds coupon codes from a prefix, a zero-padded numeric range and a suffix, plus codes
    /// typed or loaded from a file; the form names its controls Prefix, Postfix, StartCode, Count,
    /// MultText and RadioSelect.
    /// </summary>
    public abstract class CouponCodeInputActionBase<TForm, TProxy> : PageAction<TForm, TProxy>
        where TForm : Form
        where TProxy : PageServiceProxy
    {
        protected CouponCodeInputActionBase(TForm form)
            : base(form)
        {
        }

        protected CouponCodeInputActionBase()
        {
        }

        protected TextEdit PrefixEdit { get { return Form.GetControl<TextEdit>("Prefix"); } }
        protected TextEdit PostfixEdit { get { return Form.GetControl<TextEdit>("Postfix"); } }
        protected TextEdit StartCodeEdit { get { return Form.GetControl<TextEdit>("StartCode"); } }
        protected NumberEdit CountEdit { get { return Form.GetControl<NumberEdit>("Count"); } }
        protected MemoEdit MultTextEdit { get { return Form.GetControl<MemoEdit>("MultText"); } }
        protected RadioButtonList RadioSelectEdit { get { return Form.GetControl<RadioButtonList>("RadioSelect"); } }

        private Func<int, int, string> FormatNumber { get; set; }

        /// <summary>
        /// 初始化。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.PrefixEdit.FilterChars = AppUtils.GetSerialFilterChars();
            this.PostfixEdit.FilterChars = AppUtils.GetSerialFilterChars();
            this.StartCodeEdit.FilterChars = AppUtils.GetSerialFilterChars();
            this.MultTextEdit.FilterChars = AppUtils.GetSerialFilterChars();

            // Pads with zeros to the typed width, e.g. (7, 3) gives "007". Longer values are not
            // cut, e.g. (1000, 3) gives "1000".
            FormatNumber = (int value, int len) =>
            {
                return value.ToString().PadLeft(len, '0');
            };
        }

        /// <summary>
        /// 确认前校验
        /// </summary>
        /// <param name="start">开始数</param>
        /// <param name="count">个数</param>
        private void GenBeforeCheck(int start, int count)
        {
            string startCode = (this.StartCodeEdit.Value ?? string.Empty).ToString().Trim();
            string genCount = (this.CountEdit.Value ?? string.Empty).ToString().Trim();

            // With both fields empty no range is generated, so the checks are skipped.
            if (string.IsNullOrEmpty(startCode) && string.IsNullOrEmpty(genCount)) { return; }

            // A round trip through the formatter rejects non-digits. "0a1" parses to 0 and formats
            // as "000", so it fails; "012" passes.
            UIUtils.CheckError(FormatNumber(start, startCode.Length) != startCode, "开始编码只能录入数字！");
            UIUtils.CheckError(FormatNumber(count, genCount.Length) != genCount, "编码数量只能录入数字！");
            // The last number must fit the start width. Start "001" with count 999 ends at 999,
            // which is fine; count 1000 ends at 1000, which is too long.
            UIUtils.CheckError((start+count-1).ToString().Length>this.StartCodeEdit.Value.ToString().Trim().Length,
                "输入数目的位数大于起始数的位数。\n\n例，起始数为001，则录入的券编码个数最大数为999；" +
                "\n\u3000\u3000起始数为 01，则录入的券编码个数最大数为 99。\n\n请调整后重新输入！");
        }

        /// <summary>
        /// 生成券码后，做内容方法校验
        /// </summary>
        protected void GenAfterCheck(List<string> codes)
        {
            // Duplicates are checked across range and custom codes together; the first repeated
            // code is reported.
            foreach (var item in codes.GroupBy(item => item))
            {
                UIUtils.CheckError(item.Count() > 1, "券编码【{0}】重复！", item.ToList().FirstOrDefault());
            }

            foreach (string item in codes)
            {
                // Codes are limited to 50 characters.
                UIUtils.CheckError(item.Length > 50, "券编码【{0}】位数过长，请确认后重试！", item);
            }
        }

        /// <summary>
        /// 生成券编码
        /// </summary>
        /// <param name="start">开始数</param>
        /// <param name="count">个数</param>
        /// <returns>生成后的券编码</returns>
        private List<string> GenCouponCode(int start, int codeLen, int count)
        {
            int position = 0;
            var Codes = new List<string>();
            // A count of zero or less yields an empty list.
            while (position < count)
            {
                Codes.Add(string.Format("{0}{1}{2}", this.PrefixEdit.Value, FormatNumber(start + position, codeLen), this.PostfixEdit.Value));
                position += 1;
            }

            return Codes;
        }

        /// <summary>
        /// 获取自定义的券编码。
        /// </summary>
        private List<string> GetCustomCouponCodes()
        {
            string multText = this.MultTextEdit.Text;
            // Blank text gives null, so the caller adds nothing.
            if (string.IsNullOrEmpty(multText.Trim()))
            {
                return null;
            }

            // 0 splits on line breaks, 1 on commas and 2 on semicolons. Other values are not split
            // on a separator, and all text stays one code.
            switch (Convert.ToInt32(this.RadioSelectEdit.Value))
            {
                case 0:

                    // Each delimiter is mapped to the marker character "я" so one Split works. A
                    // double marker is collapsed once, but empty parts are dropped later anyway.
                    multText = multText.Replace("\r\n", "\r").Replace("\n", "\r").Replace("\r", "я").Replace("\t", "").Replace("яя", "я").Trim();
                    break;
                case 1:
                    multText = multText.Replace("\n", "").Replace("\r", "").Replace("\t", "").Replace(",", "я").Replace("яя", "я").Trim();
                    break;
                case 2:
                    multText = multText.Replace("\n", "").Replace("\r", "").Replace("\t", "").Replace(";", "я").Replace("яя", "я").Trim();
                    break;
                default:
                    break;
            }

            var codes = multText.Split('я').ToList();
            codes = codes.Select(item => item.Trim()).ToList();

            // Trimmed, non-empty entries are kept in input order.
            return codes.Where(item => !string.IsNullOrEmpty(item)).ToList();
        }

        /// <summary>
        /// The range codes (prefix, zero-padded numbers from the start code, postfix), then the
        /// codes typed or loaded into the text box.
        /// </summary>
        protected List<string> GenCodes()
        {
            int startCode = 0, count = 0;
            string StartCode = (this.StartCodeEdit.Value ?? string.Empty).ToString().Trim();
            string Count = (this.CountEdit.Value ?? string.Empty).ToString().Trim();
            // Text that fails to parse leaves 0. GenBeforeCheck then reports the input as
            // non-numeric.
            int.TryParse(StartCode, out startCode); int.TryParse(Count, out count);

            GenBeforeCheck(startCode, count);
            List<string> Codes = GenCouponCode(startCode, StartCode.Length, count);

            var customCouponCodes = GetCustomCouponCodes();
            if (customCouponCodes != null)
            {
                // Custom codes are appended after the range codes, so duplicates between the two
                // are caught too.
                Codes.AddRange(customCouponCodes);
            }

            return Codes;
        }
    }
}
