/*
 * Builds an arithmetic formula from selectable items, the operators + - * / and parentheses. It
 * keeps two strings in step: readable text in Express and a coded form in Sql. Item selection
 * appends the item's display content to Express and its Items value to Sql, and each operator
 * button appends the same symbol to both. CheckItems screens the coded string before an item is
 * added, and doCheckExpress validates its syntax for both the check button and saving. Saving
 * passes the name, bill type, coded formula and display text to the service and closes the form
 * when the service reports success.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    public class AcTotalExpressAction : PageAction<AcTotalExpressForm, CarpaServer.Account.Proxy.AcTotalExpressServiceProxy>
    {
        public AcTotalExpressAction(AcTotalExpressForm form) : base(form) { }
        public AcTotalExpressAction() { }
        /// <summary>
        /// The handlers below read the form's Express, Sql, Items, expressContent and Content
        /// controls, all defined by this layout.
        /// </summary>
        protected override AcTotalExpressForm CreateForm()
        {
            return GamlReader.LoadForm<AcTotalExpressForm>("Account/AcTotalExpress.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();

        }
        /// <summary>
        /// 清空公式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doClearExpress(object sender, EventArgs e)
        {
            // Both strings are reset together so the readable text and the coded formula stay in
            // step.
            this.Form.Express.Text = "";
            this.Form.Sql.Value = "";
        }
        public void doCheckExpress(object sender, EventArgs e)
        {
            // Convert.ToString turns a null Sql value into an empty string, which the private
            // check rejects, so an unconfigured formula reports failure.
            string sql = Convert.ToString(this.Form.Sql.Value);
            bool flag = doCheckExpress(sql);
            if (!flag) UIUtils.CheckAlert(true, "检查失败，请重新配置公式！"); else UIUtils.CheckAlert(true, "检查成功！");
        }
        public void doSave(object sender, EventArgs e)
        {
            // If SaveData returns null, the handler stops without saving.
            IHashObject data = this.Form.SaveData(false, true);
            if (data == null) return;
            // The emptiness check reads Express.Value, while the syntax check on the next line
            // reads the coded Sql value.
            UIUtils.CheckError(string.IsNullOrEmpty(this.Form.Express.Value.ToString()), "公式配置为空，请配置公式！");
            UIUtils.CheckError(!doCheckExpress(this.Form.Sql.Value.ToString()), "检查失败，请重新配置公式！");
            // The call is asynchronous: the callback gets a success flag, closes the form through
            // DoOk on true and shows a failure message otherwise.
            this.Service.saveExpress(data["expName"].ToString(), this.Form.billtype.Value.ToString(), this.Form.Sql.Value.ToString(), this.Form.Express.Text, (r) =>
             {
                 if (r)
                 {
                     this.Form.DoOk();
                 }
                 else
                 {
                     MessageBox.Show("公式保存失败！");
                 }
             });
        }
        /// <summary>
        /// 添加参数列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddItems(object sender, EventArgs e)
        {
            // CheckItems runs only when the formula already has content, so the first item is
            // added without checks.
            string contentStr = Convert.ToString(this.Form.Sql.Value);
            if (!string.IsNullOrEmpty(contentStr))
            {
                // Both strings are lowercased so the comparisons inside CheckItems ignore case.
                CheckItems(contentStr.ToLower(), this.Form.Items.Value.ToString().ToLower());
            }
            //获取参数所对应的projectno
            string str = string.Empty;
            object[] content = (object[])this.Form.expressContent.Value;
            // There is no break, so if several records share the selected full name the last one
            // wins; with no match an empty string is appended to the display text.
            foreach (object obj in content)
            {
                IHashObject info = (HashObject)obj;
                if (info.GetValue<string>("fullname") == this.Form.Items.Text)
                {
                    str = info.GetValue<string>("content");
                }
            }
            // The display text gets the item's content while Sql gets Items.Value, so the two
            // strings grow in parallel.
            this.Form.Express.Text = this.Form.Express.Text + str;
            this.Form.Sql.Value = Convert.ToString(this.Form.Sql.Value) + Convert.ToString(this.Form.Items.Value);
        }
        /// <summary>
        /// 金额类型的公式检查
        /// </summary>
        /// <param name="contentStr"></param>
        /// <param name="addStr"></param>
        private void CheckItems(string contentStr, string addStr)
        {
            // str1 collects the letters of the current formula with a comma at each operator, and
            // str2 the letters of the new item. record holds the 1-based position of the last
            // operator, and index ends at the string length. For "ab+cd": str1 is "ab,cd", record
            // is 3 and index is 5.
            string str1 = string.Empty, str2 = string.Empty;
            int index = 0, record = 0;
            foreach (char chr in contentStr)
            {
                index++;
                // Digits, parentheses and other characters are skipped, so only letters identify
                // an item.
                if (char.IsLetter(chr))
                {
                    str1 += chr;
                }
                else
                {
                    switch (chr)
                    {
                        case '+':
                        case '-':
                        case '*':
                        case '/':
                            str1 += ",";
                            record = index;
                            break;
                    }
                }
            }
            foreach (char chr2 in addStr)
            {
                if (char.IsLetter(chr2))
                {
                    str2 += chr2;
                }
            }
            // The two letter strings go to AppUtils.CheckExists; a true result raises the message
            // that each item may be chosen only once.
            UIUtils.CheckError(AppUtils.CheckExists(str2, str1), "每个项目只能选一次！");
            // An item may follow only an operator as the last character. "ab+" gives record 3
            // equal to index 3 and passes, while "ab+cd" gives 3 against 5 and raises the message.
            // When no letters were collected, this check passes.
            UIUtils.CheckError(record != index && !string.IsNullOrEmpty(str1), "未选择运算符，无法继续选择项目！");
        }

        /// <summary>
        /// 添加加号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddAdd(object sender, EventArgs e)
        {
            // Operators are appended without checks; syntax is judged later by doCheckExpress when
            // checking or saving.
            this.Form.Express.Text = this.Form.Express.Text + "+";
            this.Form.Sql.Value = Convert.ToString(this.Form.Sql.Value) + "+";

        }
        /// <summary>
        /// 添加减号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddsubtract(object sender, EventArgs e)
        {
            this.Form.Express.Text = this.Form.Express.Text + "-";
            this.Form.Sql.Value = Convert.ToString(this.Form.Sql.Value) + "-";
        }
        private bool doCheckExpress(string sql1)
        {
            // A single pass uses the stack to count open parentheses, and perChar holds the last
            // significant character, with ' ' meaning the start. "(a+b)*c" passes, "+a" fails
            // because + follows the start, "a+" fails at the end, and "(a" fails with one
            // parenthesis left open.
            System.Collections.Stack stack1 = new System.Collections.Stack();
            char perChar = ' ';
            string sql = sql1;
            // Spaces are removed before any rule is applied.
            sql = sql.Replace(" ", "");
            if (string.IsNullOrEmpty(sql))
                return false;
            // A leading multiply or divide is rejected, while a leading minus is cut off below so
            // a unary minus is accepted.
            if (sql.IndexOf("*") == 0 || sql.IndexOf("/") == 0)
                return false;
            if (sql.IndexOf("-") == 0)
                sql = sql1.Substring(1, sql1.Length - 1);
            foreach (char chr in sql)
            {
                if (chr == '(')
                {
                    // "(" may only follow an operator, another "(" or the start. For example, "a(" fails.
                    if (perChar != '+' && perChar != '-' && perChar != '*' && perChar != '/' && perChar != ' ' && perChar != '(')
                        return false;
                    perChar = chr;
                    stack1.Push(chr);
                }
                else if (chr == ')')
                {
                    try
                    {
                        // A ')' must follow a letter or digit, so "()" and "a+)" fail. A Pop on an
                        // empty stack throws InvalidOperationException, which is caught and
                        // returned as false, so "a)" fails.
                        if (!char.IsLetterOrDigit(perChar))
                            return false;
                        perChar = chr;
                        stack1.Pop();
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                else if (char.IsLetterOrDigit(chr))
                {
                    perChar = chr;
                }
                else if (chr == '+' || chr == '-' || chr == '*' || chr == '/')
                {
                    // An operator must follow a letter, digit or ')', so "a+*b" fails. Characters
                    // matching none of these branches leave perChar unchanged.
                    if (perChar != ')' && !char.IsLetterOrDigit(perChar))
                        return false;
                    perChar = chr;
                }
            }

            // The formula is valid only if every parenthesis is closed and it does not end on an
            // operator.
            if (stack1.Count != 0 || perChar == '+' || perChar == '-' || perChar == '*' || perChar == '/')
                return false;
            return true;
        }
        /// <summary>
        /// 添加乘号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddS(object sender, EventArgs e)
        {
            this.Form.Express.Text = this.Form.Express.Text + "*";
            this.Form.Sql.Value = Convert.ToString(this.Form.Sql.Value) + "*";
        }
        /// <summary>
        /// 添加除号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddC(object sender, EventArgs e)
        {
            this.Form.Express.Text = this.Form.Express.Text + "/";
            this.Form.Sql.Value = Convert.ToString(this.Form.Sql.Value) + "/";
        }
        /// <summary>
        /// 添加左括号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddL(object sender, EventArgs e)
        {
            this.Form.Express.Text = this.Form.Express.Text + "(";
            this.Form.Sql.Value = Convert.ToString(this.Form.Sql.Value) + "(";
        }
        /// <summary>
        /// 添加右括号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddR(object sender, EventArgs e)
        {
            this.Form.Express.Text = this.Form.Express.Text + ")";
            this.Form.Sql.Value = Convert.ToString(this.Form.Sql.Value) + ")";
        }
        /// <summary>
        /// 选中科目时展示语句
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShow(object sender, EventArgs e)
        {
            object[] content = (object[])this.Form.expressContent.Value;
            // Shows the content of the record whose fullname matches the selected item; the last
            // match wins, and with no match Content keeps its text.
            foreach (object obj in content)
            {
                IHashObject info = (HashObject)obj;
                if (info.GetValue<string>("fullname") == this.Form.Items.Text)
                {
                    this.Form.Content.Text = info.GetValue<string>("content");
                }
            }
        }
        /// <summary>
        /// 初始化时执行的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoaded(object sender, EventArgs e)
        {
            object[] content = (object[])this.Form.expressContent.Value;
            // Shows the first record's content when the form loads; content[0] is read unchecked,
            // so the array needs at least one entry.
            this.Form.Content.Text = ((HashObject)content[0]).GetValue<string>("content");
        }

    }
}
