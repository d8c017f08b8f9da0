/*
 * Filter dialog for the receivables chart. Initialize shows the stype selector only when the
 * product name is A8. doOk closes the dialog through Form.DoOk without reading or checking any
 * field itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.NavUrl.Proxy;

namespace CarpaClient.NavUrl
{
    /// <summary>
    /// 应收账款图表过滤
    /// </summary>
    public class A8NavAr5SelectorAction
        : PageAction<A8NavAr5SelectorForm, A8NavAr5SelectorServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// <para>页面初始化的时候要做的业务可以写在这个方法里（可选）</para>
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            #region 业务数据初始化

            // This is the same product test the chart page uses, so the stype selector appears on
            // both pages or on neither.
            Form.stypeFullName.IsVisible = AppUtilsClient.produceName == "A8";
            #endregion
        }

        internal void doOk(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        public A8NavAr5SelectorAction(A8NavAr5SelectorForm form)
            : base(form)
        {
        }

        public A8NavAr5SelectorAction()
        {
        }

        #region 重写CreateForm方法
        /// <summary>
        /// 重写CreateForm方法
        /// <para>创建当前页面实例并返回</para>
        /// </summary>
        /// <returns>返回当前页面实例</returns>
        protected override A8NavAr5SelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<A8NavAr5SelectorForm>("NavUrl/A8NavAr5Selector.gaml");
        }
        #endregion

        public Carpa.Collections.IHashObject selecteddata;
    }
}
