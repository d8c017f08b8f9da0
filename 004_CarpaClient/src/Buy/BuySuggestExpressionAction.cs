/*
 * Lets the user build an expression by clicking buttons, inserting numbers and loading a default,
 * then saves it through the service. The button handlers append the clicked button's caption, so
 * the caption text is what enters the expression. Number insertion and saving both send the form
 * data to the service and act on its answer in a callback, and the page closes only when the save
 * returns 0.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Buy.Proxy;
using Carpa.Net;

namespace CarpaClient.Buy
{
    /// <summary>
    /// 购货单默认数量来源表达式设置动作
    /// </summary>
    public class BuySuggestExpressionAction : PageAction<BuySuggestExpressionForm, BuySuggestExpressionServiceProxy>
    {
        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="form">页面对象</param>
        public BuySuggestExpressionAction(BuySuggestExpressionForm form)
            : base(form)
        { }

        /// <summary>
        /// 构造
        /// </summary>
        public BuySuggestExpressionAction()
        { }
        #endregion

        #region 继承内容
        /// <summary>
        /// 从GAML装载页面对象
        /// </summary>
        /// <returns>页面对象</returns>
        protected override BuySuggestExpressionForm CreateForm()
        {
            return GamlReader.LoadForm<BuySuggestExpressionForm>("Buy/BuySuggestExpression.gaml");
        }

        /// <summary>
        /// 页面初始化操作
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The expression box rejects these characters when they are typed.
            string specialChars = "'\"\\~#$%^&<>?|`×[]§";
            Form.ExpressionContent.FilterChars = specialChars;
        }
        #endregion

        #region 操作内容
        /// <summary>
        /// 变量类运算符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBianliang(object sender, EventArgs e)
        {
            // The cast requires every control wired here to be a Button; its caption is appended
            // with no separator, so clicking A, + and B gives "A+B".
            Button btn = (Button)sender;
            Form.ExpressionContent.Text = Form.ExpressionContent.Text + btn.Text;
        }

        /// <summary>
        /// 运算类运算符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doYunsuanfu(object sender, EventArgs e)
        {
            // Appends the operator button's caption in the same way doBianliang appends variable
            // captions.
            Button btn = (Button)sender;
            Form.ExpressionContent.Text = Form.ExpressionContent.Text + btn.Text;
        }

        /// <summary>
        /// 运算类设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSetIn(object sender, EventArgs e)
        {
            IHashObject loVchIDStyleConfig = Form.SaveData();// 得到页面上的表达式数据
            // numbervalue is read as a float with a default of 0, so a missing, zero or negative
            // number is rejected before any service call; the server then decides whether the
            // number may follow the current text, and only on true is txtNumber's text appended.
            if (loVchIDStyleConfig != null && loVchIDStyleConfig.GetValue<float>("numbervalue", 0) > 0)
            {
                this.Service.SetInCheck(loVchIDStyleConfig, bl => 
                {
                    if (bl)
                    {
                        Form.ExpressionContent.Text = Form.ExpressionContent.Text + Form.txtNumber.Text;
                    }
                    else
                    {
                        MessageBox.Show("表达式格式错误,运算值必须在+，-，*，/ 后面, 且格式有效");
                    }
                });
            }
            else
            {
                MessageBox.Show("数据无效");
            }
        }

        /// <summary>
        /// 默认点击按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDefault(object sender, EventArgs e)
        {
            // The server's default expression replaces the current text instead of being appended
            // to it.
            this.Service.GetSystemExpressionString(expre => { Form.ExpressionContent.Text = expre; });
        }

        /// <summary>
        /// 清除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doClear(object sender, EventArgs e)
        {
            Form.ExpressionContent.Text = "";
        }

        /// <summary>
        /// 保存表达式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSave(object sender, EventArgs e)
        {
            IHashObject loBuySuggestExpression = Form.SaveData();
            if (loBuySuggestExpression != null)
            {
                // A result of 0 closes the page, while -1 and -2 show the format and update
                // errors; any other code leaves the page open with no message, as does a null
                // result from SaveData.
                this.Service.SaveData(loBuySuggestExpression, ret =>
                {
                    if (ret == 0)
                    {
                        Form.DoOk();
                    }
                    else if (ret == -1)
                    {
                        MessageBox.Show("表达式格式不符合，请确认");
                    }
                    else if (ret == -2)
                    {
                        MessageBox.Show("更新失败");
                    }
                });
            }
        }
        #endregion
    }
}
