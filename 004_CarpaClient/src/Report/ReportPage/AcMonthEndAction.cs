/*
 * Drives the accounting month-end dialog, which either closes the current accounting period or
 * reverses the last close, depending on the selected tab. Initialize hooks the tab control and
 * fills the form. DoSelect records the chosen mode in OperateType, and DoOK reads that mode to run
 * either the close path (MonthCloseAllFile, then MonthEnd) or the reverse path (UnMonthEnd). On
 * both paths the success message's callback calls SetInitOver on the service, writes a log entry
 * and closes the form.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

using CarpaClient;

using CarpaServer.Report;
using CarpaServer.AC.Proxy;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
    /// <summary>
    /// 会计月结 定义
    /// </summary>
    public class AcMonthEndAction : PageAction<AcMonthEndForm, AcMonthEndServiceProxy>
    {
        /// <summary>
        /// Mode read by DoOK: "m" runs the month close and "u" runs the reverse close. It starts as
        /// "m" to match the first tab and is changed only by DoSelect.
        /// </summary>
        private string OperateType = "m";

        /// <summary>
        /// 初始化模块操作类
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The handler is attached before InitForm, so tab changes made after the form loads
            // update both the mode and the button caption.
            Form.PageControl.Selected += new EventHandler(DoSelect);
            InitForm();
        }      
     
        #region 构造函数

        /// <summary>
        /// 带窗体的构造函数，用于在打开模式窗体时初始化模块
        /// </summary>
        /// <param name="form">模块对应窗体类型</param>
        public AcMonthEndAction(AcMonthEndForm form) : base(form) { }

        /// <summary>
        /// 不带窗体的构造函数，在调用此构造函数时，将以反射的方式查找 GAML 文件创建窗体实例
        /// 约定：当前类为某某Action类，那么窗体资源名就是 某某Form
        /// 例如： EmployeeAction 的类，那么默认使用 EmployeeForm
        /// </summary>
        public AcMonthEndAction() : base() { }
        
        #endregion

        /// <summary>
        /// 在显示界面时对界面元素进行初始化
        /// </summary>
        /// <returns></returns>
        protected override AcMonthEndForm CreateForm()
        {
            return GamlReader.LoadForm<AcMonthEndForm>("Report/ReportPage/AcMonthEnd.gaml");
        }
        #region 事件响应

        #region 初始化
        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitForm()
        {
            Form.lable1.Text = "当前会计期间:" + SysData.AcPeriod + "月";

            Form.Message.Text = "提示：结账后，将不能处理本月业务。\n所以，结账前应该：\n1、请将本月凭证全部记账，并结转损益。\n2、如果当前会计期间是12月,请先结转损益和本年利润再进行年\n结存。";
            Form.Message2.Text = "    反月结账是月结账的反向过程，该操作将从会计本月的上月开始，\n取消有关月结账标记。\n    一次反月结账操作只能处理一个会计月的标记。反月结账不会\n对账本产生任何影响。";

            // The allowed reversal count is one less than the period count; for example, 5 periods
            // on the server gives text allowing 4 reversals.
            Int32 periodsNum = this.Service.GetPeriodNum();
            Form.times2.Text = string.Format("注:当前系统中有{0}个会计月,您可以反{1}次", periodsNum, periodsNum-1);

        }
        #endregion

        #region 反结账
        /// <summary>
        /// 会计反结账动作类方法定义
        /// 调用 web 服务 AcUnMonthClose 来做反结账功能
        /// </summary>
        public void UnMonthEnd()
        {

            // The login date is parsed and re-sent in yyyy-MM-dd form. A negative return counts as
            // failure, and -29 is the only code given a specific reason; any other negative code
            // shows the message with an empty reason.
            Int32 ret = this.Service.AcUnMonthClose(DateTime.Parse(UserInfo.LoginDate).ToString("yyyy-MM-dd"));
            UIUtils.CheckError(ret < 0, "反结账时发现错误，不能继续进行。\n原因：" + (ret == -29 ? "尚未开账或者没有结账过!" : ""));
           
        }
        #endregion 

        #region 月结账
        public void MonthCloseAllFile()
        {
            // Period 12 is refused here because, as the message states, the last month of the year
            // is handled by the year-end operation instead.
            UIUtils.CheckError(SysData.AcPeriod == 12, "当前已是本年度最后一个会计月，不需要月结，结账请进行年结存操作！");
            VoucherBillServiceProxy proxy = new VoucherBillServiceProxy();
            // The check receives a hash with fullyear set to 0. MonthEnd runs directly when the
            // check passes, and runs only after the user confirms when some business documents
            // still have no vouchers.
            Carpa.Collections.IHashObject result = new Carpa.Collections.HashObject();
            result["fullyear"] = 0;
            if (!proxy.CheckMonthVchToVou(result))
            {
                GraspMessageBox.Confirm("还有部分业务单据没有生成凭证，是否继续？",
                delegate(bool ok)
                {
                    // Declining the prompt leaves the period open and makes no close call.
                    if (!ok)
                        return;
                    MonthEnd();
                });
            }
            else
            {
                MonthEnd();
            }
        }
        

        /// <summary>
        /// 会计月结动作类方法定义
        /// 调用web服务 AcMonthClose 来做结账功能
        /// 期间如果发生错误（如：未进行进销存业务月结，当月有未记账凭证之类的）将返回，强制用户处理相关业务。
        /// </summary>
        public void MonthEnd()
        {
            Int32 ret = this.Service.AcMonthClose();
            String vErrmsg = "";
            // Codes -21, -22 and -20 map to specific reasons; any other negative value falls
            // through the switch and leaves the reason empty.
            if (ret < 0)
            {
                switch (ret)
                {
                    case -21:
                        vErrmsg = "财务结账之前，必须进行进销存业务月结！";
                        break;
                    case -22:
                        vErrmsg = "当月有未记账凭证，不能结账！";
                        break;
                    case -20:
                        vErrmsg = "数据库操作失败，请稍后重试！";
                        break;

                }
                UIUtils.CheckError(true, "结账时发现错误，不能继续进行。\n原因：" + vErrmsg);
            }

            // The follow-up work runs only when the user dismisses the success message: first
            // SetInitOver, then the log entry, then closing the form.
            GraspMessageBox.Show("结账已正确完成，请确认退出！",
                delegate
                {
                    this.Service.SetInitOver();
                    //写日志记录
                    CarpaClient.Common.BusinessComm.WriteLog("会计结账", "执行", "", 0);
                    Form.DoOk();
                });
        }
        #endregion

        #region tab页切换

        internal void DoSelect(object sender, EventArgs e)
        {
            // Tab 0 is the close tab; any other index is treated as the reverse tab, and the OK
            // button is relabelled to match.
            if (Form.PageControl.SelectedTabIndex == 0)
            {
                OperateType = "m";
                Form.OkBut.Text = "结账";
            }
            else 
            {
                OperateType = "u";
                Form.OkBut.Text = "反结账";
            }
        }
        #endregion
             

        #region 在点击确定时执行结账或反结账    
        public void DoOK(object sender, EventArgs e)
        {
            if (OperateType == "m")
            {
                MonthCloseAllFile();
            }
            else
            {
                //进行反结账操作
                UnMonthEnd();
                // Unlike the close path, the reverse path issues its success message and follow-up
                // steps here in DoOK, after UnMonthEnd returns.
                GraspMessageBox.Show("反结账操作顺利完成!", delegate
                {
                    this.Service.SetInitOver();
                    //写日志记录
                    CarpaClient.Common.BusinessComm.WriteLog("会计反结账", "执行", "", 0);
                    Form.DoOk();
                });
            }


        }

        #endregion

        #endregion

    }
}
