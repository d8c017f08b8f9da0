/*
 * Drives a small input form that collects a date range and query conditions and hands them to
 * QuotePriceBillGoodsUsedHistory_DisplayAction. Initialize runs the base setup, then prefills the
 * start date with SysData.MonthProcDate and the end date with SysData.CruDate. doConfirm copies
 * the form data into the display action's PageParams. Depending on the notre page parameter, it
 * then either ends this form through DoOk, or opens the display action as an MDI window and closes
 * this one.
 */
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using CarpaServer.Vch.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Browser;


namespace CarpaClient.Vch
{
    public class QuotePriceBillGoodsUsedHistory_InputAction : PageAction<QuotePriceBillGoodsUsedHistory_InputForm, QuotePriceBillGoodsUsedHistory_InputServiceProxy>
    {
        #region 基本操作

        /// <summary>
        /// 将窗体和构造窗体需要的数据填充到指定的参数容器(类似WebForm的事件PageLoad)
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            //启用月开始时间
            Form.startdate.Text = SysData.MonthProcDate;
            //当前日期
            Form.enddate.Text = SysData.CruDate;
        }

        #endregion

        #region 自定义方法
        /// <summary>
        /// 应该确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject headParam = Form.SaveData(false, true); //获取查询的条件
            // The display action is created and filled on both branches, but only the else branch
            // executes it.
            PageAction formDetails = ObjectFactory.Create<PageAction>(typeof(QuotePriceBillGoodsUsedHistory_DisplayAction));
            headParam.CopyTo(formDetails.PageParams);

            // Only the exact value 1 takes the DoOk path; any other value opens the display
            // window.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                //如果标记 notre = 1
                Form.DoOk();
            }
            else
            {
                //如果标记 notre = !1， 否则返回为打开新窗口

                formDetails.ExecuteMDI(); //打开新窗口跳转到另一个 设置单价时间段
                Form.Close();
            }
        }

        #endregion

        #region 生命周期
        public QuotePriceBillGoodsUsedHistory_InputAction(QuotePriceBillGoodsUsedHistory_InputForm form) : base(form) { }
        public QuotePriceBillGoodsUsedHistory_InputAction() : base() { }
        protected override QuotePriceBillGoodsUsedHistory_InputForm CreateForm() { return GamlReader.LoadForm<QuotePriceBillGoodsUsedHistory_InputForm>("Vch/QuotePriceBillGoodsUsedHistory_Input.gaml"); }
        #endregion
    }
}
