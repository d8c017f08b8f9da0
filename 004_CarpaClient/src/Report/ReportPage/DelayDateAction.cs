/*
 * Lets the user pick a date no earlier than the one held in Delay. Loading shows the current value
 * and limits the picker to it, and confirming writes the chosen date back into Delay and closes
 * the form.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

using GraspControls;
using CarpaClient;
using CarpaServer.Report.ReportPage.Proxy;


namespace CarpaClient.Report.ReportPage
{
    /// <summary>
    /// 延长期定义
    /// </summary>
    public class DelayDateAction : PageAction<DelayDateForm, DelayDateServiceProxy>
    {
        /// <summary>
        /// 初始化模块操作类
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            
        }    
      
        #region 构造函数

        public DelayDateAction(DelayDateForm form) : base(form) { }

        public DelayDateAction() : base() { }

        /// <summary>
        /// Starts at the current time and may be set before the form loads. It must not be null
        /// when DoLoading runs, because each cast to DateTime would throw.
        /// </summary>
        public Nullable<DateTime> Delay = DateTime.Now; 

       
        
        #endregion

        /// <summary>
        /// 在显示界面时对界面元素进行初始化
        /// </summary>
        /// <returns></returns>
        protected override DelayDateForm CreateForm()
        {
            return GamlReader.LoadForm<DelayDateForm>("Report/ReportPage/DelayDate.gaml");
        }
        #region 事件响应

        #region 窗体加载时的响应
        internal void DoLoading(object sender, EventArgs e)
        {

            Form.OldDate.Text = ((DateTime)Delay).Date.ToShortDateString();
            Form.DelayDate.Value = ((DateTime)Delay).Date;
            // Setting the minimum to the existing date keeps the picker from offering an earlier
            // date.
            Form.DelayDate.MinValue = ((DateTime)Delay).Date;
            Form.BtnConfirm.Click += new EventHandler(BtnConfirm_Click);

        } 
        #endregion

        #region 确认按钮
        private void BtnConfirm_Click(object sender, EventArgs e)
        {
            // The picker's date replaces Delay before DoOk closes the form, so the new value is
            // already in place when the form reports OK.
            Delay = Form.DelayDate.Date;

            Form.DoOk();
        } 
        #endregion       
 
        #endregion

    }
}
