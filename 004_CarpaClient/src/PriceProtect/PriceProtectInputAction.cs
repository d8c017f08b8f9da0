/*
 * Input dialog for price protection. The user picks one of two modes, and each mode enables one
 * unit selector (kbtype or gbtype) and clears the other. On confirm the form becomes query
 * parameters. If the notre page parameter is "1", the dialog closes as accepted; otherwise the
 * parameters are copied into a new PriceProtectSetAction opened as an MDI page, and this dialog
 * then closes. Initialize, the two mode handlers and doDataBind all apply the same enable and
 * clear rules, so they must change together.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Proxy = CarpaServer.PriceProtect.Proxy;
using System.Windows;

namespace CarpaClient.PriceProtect
{
    /// <summary>
    ///价格保护录入
    /// </summary>
    public class PriceProtectInputAction : ReportBasePager<PriceProtectInputForm, Proxy.PriceProtectInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.getProtect.IsChecked = true;//确认价格保护单据类型
            Form.kbtype.IsEnabled = false;//保护仓往来单位选择不可编辑 
            Form.gbtype.IsEnabled = true;//保护往来单位类型选择可编辑
        }

        #region 命令

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        public void doConfirm(object sender, System.EventArgs e)
        {
            if (UserConfig.saveinput)//保存录入状态          
                schemeEvent.DefaultSchemeRegClick(true);

            var queryParmas = Form.SaveData();
            // Both dates are turned into strings with DateUtils.DateToStr before they leave the
            // form, so later pages get text rather than date values.
            queryParmas["startdate"] = DateUtils.DateToStr(queryParmas["startdate"]);
            queryParmas["enddate"] = DateUtils.DateToStr(queryParmas["enddate"]);
            // Note the mapping: a checked zt box is sent as "0" and an unchecked one as "1".
            queryParmas["zt"] = Form.zt.IsChecked ? "0" : "1";
            queryParmas["lx"] = Form.getProtect.IsChecked ? "151" : "149";//单据类型 公共类型里有存
            queryParmas["ename"] = Form.etypeFullName.Value;

            if (PageParams.GetValue<string>("notre") == "1")//1代表最后做的操作,不需要往下走
                Form.DoOk();
            else
            {
                // Every form value, plus the derived fields above, is copied into the next page's
                // parameters before it opens, and this dialog is closed after the new page has
                // been launched.
                var psAction = ObjectFactory.Create<PageAction>(typeof(PriceProtectSetAction)); //价格保护录入
                queryParmas.CopyTo(psAction.PageParams);
                psAction.ExecuteMDI();
                Form.Close();
            }

        }


        /// <summary>
        /// 保护仓
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        public void dogetProtect(object sender, System.EventArgs e)
        {
            Form.kbtype.IsEnabled = false;//保护仓往来单位选择不可编辑 
            Form.gbtype.IsEnabled = true;//保护往来单位类型选择可编辑
            Form.kbtype.Text = string.Empty;
            Form.kbtype.Value = string.Empty; //保护仓往来单位类型清空
        }

        /// <summary>
        /// 仓库
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        public void doqueryProtect(object sender, System.EventArgs e)
        {
            Form.gbtype.IsEnabled = false;//保护往来单位类型选择不可编辑
            Form.kbtype.IsEnabled = true;//保护仓往来单位选择可编辑
            Form.gbtype.Text = string.Empty;
            Form.gbtype.Value = string.Empty;//保护往来单位类型清空
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        public void doLoaded(object sender, System.EventArgs e)
        {

        }
        public void doDataBind(object sender, EventArgs e)
        {
            // Repeats the two mode handlers after data binding, so the getProtect state also
            // decides which selector is enabled and clears the one not in use.
            if (Form.getProtect.IsChecked)
            {
                Form.kbtype.IsEnabled = false;//保护仓往来单位选择不可编辑 
                Form.gbtype.IsEnabled = true;//保护往来单位类型选择可编辑
                Form.kbtype.Text = string.Empty;
                Form.kbtype.Value = string.Empty; //保护仓往来单位类型清空
            }
            else
            {
                Form.gbtype.IsEnabled = false;//保护往来单位类型选择不可编辑
                Form.kbtype.IsEnabled = true;//保护仓往来单位选择可编辑
                Form.gbtype.Text = string.Empty;
                Form.gbtype.Value = string.Empty;//保护往来单位类型清空
            }
           
        }
        #endregion

        public PriceProtectInputAction(PriceProtectInputForm form) : base(form)
		{
		}

		public PriceProtectInputAction() { }

		#region 实现接口

		/// <summary>
		/// 创建表单对象
		/// </summary>
		/// <returns>表单对象</returns>
		protected override PriceProtectInputForm CreateForm()
		{
			return GamlReader.LoadForm<PriceProtectInputForm>("PriceProtect/PriceProtectInput.gaml");
		}

		#endregion
	}
}
