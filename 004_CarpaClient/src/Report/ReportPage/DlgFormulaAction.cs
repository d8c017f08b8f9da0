/*
 * Runs a formula-editing dialog. The caller passes a list of item names and a type. The dialog
 * fills the text box with the saved formula for that type, and the button handlers append
 * operators or item names while keeping a display-width cap. CheckExpression swaps each item name
 * for the number 1, checks characters and operator placement locally, then has the service run the
 * result as a SQL SELECT, and last checks decimal places and size. On OK the formula is stored in
 * SysData under a key chosen by type. StrLength and GetBlank are shared by every append handler,
 * so each insertion is padded and measured the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using System.ComponentModel;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.Windows;
using GraspControls;
using Carpa.Silverlight;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
    /// <summary>
    /// Holds no state beyond maxLength: the working formula lives in Form.UserFormual and the saved
    /// one in SysData.
    /// </summary>
    public class DlgFormulaAction : PageAction<DlgFormulaForm, DlgFormulaServiceProxy>
    {
        /// <summary>
        /// Upper bound on the formula's display width as measured by StrLength, so CJK item names
        /// use two units per character; the append handlers refuse to add once the padded text has
        /// reached it.
        /// </summary>
        private int maxLength = 111;

        public DlgFormulaAction(DlgFormulaForm form)
            : base(form)
        {
        }

        public DlgFormulaAction()
        {
        }

        protected override DlgFormulaForm CreateForm()
        {
            // The dialog's layout comes from this GAML resource, and the handlers below reach its
            // controls through Form.
            return GamlReader.LoadForm<DlgFormulaForm>("Report/ReportPage/DlgFormula.gaml");
        }

        /// <summary>
        /// 公式类型
        /// </summary>
        private int type
        {
            // Read from the page parameters on every access. 0 edits the virtual-stock formula and
            // 1 the replenish formula, while DoOK saves any value other than 0 under the replenish
            // key.
            get { return PageParams.GetValue<int>("type"); }
        }

        /// <summary>
        /// may be override to do something before inner form show
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Fills the item list and text box right after the base initialisation.
            this.BeforeFormShow();
        }

        #region private

        /// <summary>
        /// 显示询问单确认单的公式
        /// </summary>
        public void BeforeFormShow()
        {
            // The caller must supply a "lists" parameter. Each entry becomes a list item whose
            // text is what ItemToIndex later matches and whose value is its position.
            System.Collections.IList showLsit = this.PageParams.GetValue<System.Collections.IList>("lists");

            for (int i = 0; i < showLsit.Count; i++)
            {
                ListItem item = new ListItem();
                item.Text = showLsit[i].ToString();
                item.Value = i;
                this.Form.AbleItems.Items.Add(item);
            }
            string fm = "";
            if (type == 0)
            {
                fm = CarpaClient.SysData.Getxunikucun;
                // A stored value of "0" or an empty string means nothing has been saved yet, so
                // the default formula is used and written back, and later reads return it.
                fm = fm == "0" || fm == "" ? " 库存数量 + 进货订货 - 销售订货 + 草稿数量 " : fm;
                CarpaClient.SysData.SetSysData("xunikucun", fm);
            }
            if (type == 1)
            {
                fm = CarpaClient.SysData.Replenish;
                fm = fm == "0" || fm == "" ? " 平均销量 * 销售天数 " : fm;
                CarpaClient.SysData.SetSysData("replenish", fm);
                // Only the replenish formula shows the quick-set button and uses the narrower
                // title layout.
                Form.FindControl<GraspButton>("QuickSet").IsVisible = true;
                Form.Hblock.Width = 20;
                Form.Title = "公式设置";
                Form.LableTitle.IsVisible = false;
            }
            // For any type other than 0 or 1 the box is left empty.
            Form.UserFormual.Text = fm;
        }
        #endregion

        #region 事务处理

        /// <summary>
        /// 添加加号
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void DoAdd(object sender, EventArgs e)
        {
            // The width is measured on the padded current text before the operator is appended, so
            // the result reaches at most maxLength; a padded width of 110 still allows one more
            // symbol.
            if (StrLength(Form.UserFormual.Text) >= maxLength)
            {
                return;
            }
            // GetBlank pads the current text first, so "2" becomes " 2 " and then " 2 +".
            this.Form.UserFormual.Text = GetBlank(Form.UserFormual.Text.ToString()) + "+";
        }
        /// <summary>
        /// 添加减号
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void DoMinus(object sender, EventArgs e)
        {
            // Same cap and padding as DoAdd; only the appended symbol differs.
            if (StrLength(Form.UserFormual.Text) >= maxLength)
            {
                return;
            }
            this.Form.UserFormual.Text = GetBlank(Form.UserFormual.Text) + "-";
        }
        /// <summary>
        /// 添加乘号
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void DoTake(object sender, EventArgs e)
        {
            if (StrLength(Form.UserFormual.Text) >= maxLength)
            {
                return;
            }
            this.Form.UserFormual.Text = GetBlank(Form.UserFormual.Text) + "*";
        }
        /// <summary>
        /// 添加除号
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void DoDivide(object sender, EventArgs e)
        {
            if (StrLength(Form.UserFormual.Text) >= maxLength)
            {
                return;
            }
            this.Form.UserFormual.Text = GetBlank(Form.UserFormual.Text) + "/";
        }
        /// <summary>
        /// 添加左括号
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void DoLParentheses(object sender, EventArgs e)
        {
            if (StrLength(Form.UserFormual.Text) >= maxLength)
            {
                return;
            }
            // A left parenthesis is appended the same way, and Checkformula later rejects it if an
            // operator or parenthesis follows it directly.
            this.Form.UserFormual.Text = GetBlank(Form.UserFormual.Text) + "(";
        }
        /// <summary>
        /// 添加右括号
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void DoRParentheses(object sender, EventArgs e)
        {
            if (StrLength(Form.UserFormual.Text) >= maxLength)
            {
                return;
            }
            // Checkformula later rejects a right parenthesis placed directly after an operator or
            // a left parenthesis.
            this.Form.UserFormual.Text = GetBlank(Form.UserFormual.Text) + ")";
        }
        /// <summary>
        /// 检查输入框是否有空，没有则添加
        /// </summary>
        /// <param name="noBlankStr">原字符串</param>
        /// <returns></returns>
        private string GetBlank(string noBlankStr)
        {
            // Empty or null input gets no padding, so the first symbol added to an empty box has
            // no leading space.
            if (string.IsNullOrEmpty(noBlankStr))
            {
                return string.Empty;
            }
            // A space is added at an end only when that end is not an operator, parenthesis or
            // space; "1+2" becomes " 1+2 ", while "(1+2)" is returned unchanged.
            IList<char> noBlackChar = new List<char> { '+', '-', '*', '/', '(', ')', ' ' };
            char first = noBlankStr[0];
            char last = noBlankStr[noBlankStr.Length - 1];
            if (!noBlackChar.Contains(first))
            {
                noBlankStr = noBlankStr.Insert(0, " ");
            }
            if (!noBlackChar.Contains(last))
            {
                noBlankStr = noBlankStr.Insert(noBlankStr.Length, " ");
            }
            return noBlankStr;
        }
        /// <summary>
        /// 检查输入字符的长度，添加空格后，返回长度
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public int StrLength(string str, bool isAddBlack = true)
        {
            // With padding on, the measured width includes the spaces the append handlers would
            // add.
            if (isAddBlack)
            {
                str = GetBlank(str); //添加空串后，在计算长度
            }

            // In UTF-16 little-endian, every character's first byte counts one and its second byte
            // adds one only when non-zero, so "ab" measures 2 and each CJK character measures 2 by
            // itself.
            byte[] byteLen = System.Text.Encoding.Unicode.GetBytes(str);
            int columnBtyeCount = 0;
            for (int recI = 0; recI < byteLen.GetLength(0); recI++)
            {
                if (recI % 2 == 0)
                {
                    columnBtyeCount++;
                }
                else
                {
                    if (byteLen[recI] > 0)
                    {
                        columnBtyeCount++;
                    }
                }
            }
            return columnBtyeCount;
        }
        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoClear(object sender, EventArgs e)
        {
            this.Form.UserFormual.Text = "";
        }
        /// <summary>
        /// 检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCheck(object sender, EventArgs e)
        {
            string formual = Form.UserFormual.Text;
            // An empty formula passes CheckExpression because it is tested as SELECT 0, so the two
            // opposite alerts decide the message: "公式正确！" for text and "请输入公式！" for an empty box.
            if (CheckExpression(formual))
            {
                UIUtils.CheckAlert(formual != "", "公式正确！");
                UIUtils.CheckAlert(formual == "", "请输入公式！");
            }
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void DoOK(object sender, EventArgs e)
        {
            string formual = Form.UserFormual.Text;
            // Unlike DoCheck, an empty formula is reported as an error before validation.
            UIUtils.CheckError(formual == "", "请输入公式！");
            if (CheckExpression(formual))
            {
                // The save happens only after validation passes, and the key matches the one
                // BeforeFormShow reads for the same type.
                CarpaClient.SysData.SetSysData(type == 0 ? "xunikucun" : "replenish", formual);
                Form.DoOk();
            }
        }
        /// <summary>
        /// 項目双击
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void DoAbleItemsDoubleClick(object sender, EventArgs e)
        {
            // The selected item's text is appended after a separating space. The length check
            // covers the whole new formula, so a name that would overflow is dropped entirely
            // rather than cut.
            string formul = GetBlank(this.Form.UserFormual.Text) + " " + Form.AbleItems.Items[Form.AbleItems.SelectedIndex].Text;
            if (StrLength(formul) >= maxLength)
            {
                return;
            }
            // The trailing space lets the next operator be appended without GetBlank adding
            // another.
            this.Form.UserFormual.Text = formul + " ";
        }
        #endregion

        #region 检验算式
        /// <summary>
        /// 检验算式是否符合规则
        /// </summary>
        /// <param name="formual">公式字符串</param>
        /// <returns>返回公式是否合乎规则</returns>
        public bool CheckExpression(string formual)
        {
            // Carriage returns are removed first so they never reach the character check.
            formual = formual.Replace("\r", ""); // 替换换行符
            // The decimal-point check runs on the raw text, before item names are replaced.
            this.CheikSpot(formual);
            // Item names become the number 1 so the later checks and the SQL see plain arithmetic;
            // "库存数量 + 进货订货" becomes " 1 +  1".
            formual = this.ItemToIndex(formual);
            //检验公式是否含有非法字符
            this.CheckChar(formual);
            bool b = GetFormulaResult(formual);
            if (!b)
            {
                return false;
            }
            // IsInt runs only after GetFormulaResult has accepted the expression, so the pieces it
            // converts come from an already checked expression.
            IsInt(formual);
            return true;
        }
        /// <summary>
        /// 把项目转化成索引
        /// </summary>
        /// <param name="formual"></param>
        /// <returns></returns>
        public string ItemToIndex(string formual)
        {
            for (int i = 0; i < this.Form.AbleItems.Items.Count; i++)
            {
                string item = this.Form.AbleItems.Items[i].Text;

                // Each item's text is replaced in list order, with a leading space that keeps the
                // 1 apart from a digit before it: "2库存数量" becomes "2 1".
                formual = formual.Replace(item, " 1");
            }
            return formual;
        }
        private void CheikSpot(string formual)
        {
            // Splitting on operators and parentheses leaves the operand pieces. Any piece
            // containing a '.' must parse as a double, so "1.2.3" or a lone "." is reported.
            string[] items = formual.Split(new char[] { '+', '-', '*', '/', '(', ')' });
            double temp;
            foreach (string item in items)
            {
                if (item.Contains("."))
                    UIUtils.CheckError(!Double.TryParse(item, out temp), "字符'.'附近有错误!");
            }
        }
        /// <summary>
        /// 检查输入的公式是否含有非法字符
        /// </summary>
        /// <param name="formual"></param>
        public void CheckChar(string formual)
        {
            // After item replacement only digits, operators, parentheses, spaces and '.' are
            // allowed. Any remaining letter, CJK text or newline is reported, with one CheckError
            // call per character.
            IList<char> list = new List<char>() { '+', '-', '*', '/', '(', ')', ' ', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '.', };
            foreach (char item in formual)
            {
                UIUtils.CheckError(!list.Contains(item), "输入的公式含有非法字符，请检查后重试!");
            }
        }
        /// <summary>
        /// 检验输入公式中的数字的小数位数和大小
        /// </summary>
        /// <param name="formual"></param>
        public void IsInt(string formual)
        {
            string[] items = formual.Split(new char[] { '+', '-', '*', '/', '(', ')' });
            foreach (string item in items)
            {
                // Empty pieces come from adjacent operators or parentheses, as in "(1)" or
                // "1*(2)", and are skipped.
                if (item.Trim() == "")
                    continue;
                string[] Dot = item.Trim().Split(new char[] { '.' });
                // Pieces with exactly one '.' may have at most two decimals, so "3.14" passes and
                // "3.141" is reported.
                if (Dot.Length == 2)
                {
                    UIUtils.CheckError(Dot[1].Length > 2, "输入的公式中的数字最多含有两位小数，请检查后重试!");
                }
                // Because '-' is a split character, each converted piece is non-negative, and only
                // the upper bound is checked.
                double dbl = Convert.ToDouble(item);
                UIUtils.CheckError(dbl > 1000000000, "输入的公式中的数字不能大于1000000000，请检查后重试!");
            }
        }
        /// <summary>
        /// 用SQL语句验证公式算式的正确与否
        /// </summary>
        /// <param name="formual"></param>
        /// <returns>返回算式是否正确</returns>
        public bool GetFormulaResult(string formual)
        {
            string strsql = "";
            // A doubled minus sign is rejected before anything is sent to the service.
            UIUtils.CheckError(formual.Contains("--"), "输入的公式出错，请检查后重试!");
            // A blank formula is tested as "SELECT 0 As GS", which is why an empty box passes
            // validation.
            if (formual.Trim() == "")
                strsql = "SELECT 0 As GS";
            else
            {
                if (Checkformula(formual))
                {
                    // The formula becomes the selected expression, so " 1 +  1" gives "SELECT  1 +
                    // 1 As GS".
                    strsql = "SELECT " + formual + " As GS";
                }
                else
                    UIUtils.CheckError(true, "输入的公式出错，请检查后重试!");
            }

            try
            {
                // A non-negative return from ExecSql counts as valid. A negative value or any
                // exception from the service is reported as a formula error and yields false.
                int val = Service.ExecSql(strsql);
                if (val >= 0)
                {
                    return true;
                }
                UIUtils.CheckError(true, "输入的公式出错，请检查后重试!");
                return false;
            }
            catch (Exception)
            {
                UIUtils.CheckError(true, "输入的公式出错，请检查后重试!");
                return false;
            }
        }
        /// <summary>
        /// 检验用户输入算式是否合乎格式
        /// </summary>
        /// <param name="formual">算式</param>
        /// <returns></returns>
        public bool Checkformula(string formual)
        {
            // checklist1 holds what a formula may not end with, checklist2 what may not start it
            // or follow an operator, checklist3 what may not follow '(' or precede ')', and
            // checklist4 the four operators.
            IList<char> checklist1 = new List<char>() { '+', '-', '*', '/', '(' };
            IList<char> checklist2 = new List<char>() { '+', '-', '*', '/', ')' };
            IList<char> checklist3 = new List<char>() { '+', '-', '*', '/', '(' ,')'};
            IList<char> checklist4 = new List<char>() { '+', '-', '*', '/' };

            int length;
            int num1 = 0;
            // GetFormulaResult calls this only with non-blank text, so length is at least 1 and
            // both formual[0] and formual[length - 1] exist.
            length = formual.Length;
            //检验首尾两个字符，首字符不能是右括号,加,减,乘,除。尾字符不能是加,减,乘,除,左括号
            if (checklist1.Contains(formual[length - 1]) || checklist2.Contains(formual[0]))
            {
                return false;
            }
            //检验是否有左括号之后恰接运算符或括号，右括号之前恰接运算符或括号
            for (int i = 0; i < length - 1; i++)
            {
                // A '(' directly followed by an operator or parenthesis is rejected, as in "(+1)"
                // or "()".
                if (formual[i] == '(' && checklist3.Contains(formual[i + 1]))
                {
                    return false;
                }
                else
                {
                    num1++;
                }
                // A ')' directly after an operator or parenthesis is rejected. formual[i - 1]
                // exists here because a leading ')' was already refused by the first check.
                if (formual[i] == ')' && checklist3.Contains(formual[i - 1]))
                {
                    return false;
                }
                else
                {
                    num1--;
                }
            }
            if (num1 != 0)
            {
                return false;
            }
            //检验是否有加，减，乘，除之后恰接右括号，加，减，乘，除
            for (int i = 0; i < length - 1; i++)
            {
                // An operator followed directly by another operator or ')' is rejected, as in
                // "1+*2" or "(1+)". Only adjacent characters are compared.
                if (checklist4.Contains(formual[i]) && checklist2.Contains(formual[i + 1]))
                {
                    return false;
                }
            }
            return true;
        }
        internal void QuickSet(object sender, EventArgs e)
        {
            // Opens a separate quick-set dialog modally. Its Ok handler copies that dialog's
            // "formul" page parameter into this text box, where the user can still edit it before
            // confirming with DoOK.
            FastformulasAction action = new FastformulasAction();
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    Form.UserFormual.Text = action.PageParams.GetValue<string>("formul");
                });
            action.ExecuteModal();
        }
        #endregion
    }
}
