/*
 * Runs a small dialog for postponing a balance reminder, either by a number of days or to a chosen
 * date. The two radio handlers clear the input that belongs to the other mode. doConfirm then
 * checks the active mode, packs it into a dictionary with a delayType code, and sets that
 * dictionary as the form's data source before calling DoOk.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
namespace CarpaClient.Vch
{
    /// <summary>
    /// 余额提醒延期明细设置动作类
    /// </summary>
    public class DelayAlertSetAction : PageAction<DelayAlertSetForm, DelayAlertSetServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// When the day option is unchecked, its value is cleared and focus moves to the date
        /// option. When it is checked, any typed date is cleared so only one delay value remains.
        /// </summary>
        public void doChangeDay(Object sender, EventArgs e)
        {
            if (Form.dayRadio.IsChecked==false)
            {
                Form.dayRadio.Value = null;
                Form.dateRadio.Focus();
            }
            else
            {
                Form.delayDate.Text = "";
            }
        }
        /// <summary>
        /// Works like doChangeDay for the date option: when it is checked, the typed day count is
        /// cleared.
        /// </summary>
        public void doChangeDate(Object sender, EventArgs e)
        {
            if (Form.dateRadio.IsChecked==false)
            {
                Form.dateRadio.Value=null;
                Form.dateRadio.Focus();
            }
            else
            {
                Form.delayDay.Text = "";
            }
        }
        /// <summary>
        /// delayType 1 carries a day count and delayType 2 a target date; the date mode also adds
        /// today, taken from SysData.CruDate, for the comparison below.
        /// </summary>
        public void doConfirm(Object sender, EventArgs e)
        {
            if (Form.dateRadio.IsChecked == false&&Form.dayRadio.IsChecked==false)
                UIUtils.CheckError(true, "请选择一种延期方式！");
            IHashObject o = new HashObject();
            
            if (Form.dayRadio.IsChecked == true)//按天延期
            {
                o["delayValue"] = Form.delayDay.Value;
                o["delayType"] = 1;

                // A day count of 0 or a negative number hits this check, while 3 passes with
                // delayType 1.
                if (o.GetValue<int>("delayValue") < 1)
                    UIUtils.CheckError(true, "请输入大于或等于1的整数！");
                       
                
            }
            else
            {
                o["delayValue"] = Form.delayDate.Value;
                
                if (o.GetValue<DateTime>("delayValue",DateTime.Now) == DateTime.Now)
                    UIUtils.CheckError(true, "无效日期！");
                o["delayType"] = 2;
                o["today"] = SysData.CruDate;
                DateTime a,b;
                a = o.GetValue<DateTime>("today");
                b= o.GetValue<DateTime>("delayValue");
                // Compare is negative when the chosen date is before today, for example one day
                // earlier, which is rejected; the same day gives 0 and passes.
                if (DateTime.Compare(b, a)<0)
                    UIUtils.CheckError(true, "延期日期不能小于当前日期！");
            }
            Form.DataSource = o;
            Form.DoOk();

        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="form"></param>
        public DelayAlertSetAction(DelayAlertSetForm form)
            : base(form)
        {

        }

        /// <summary>
        /// 构造器
        /// </summary>
        public DelayAlertSetAction()
        {
        }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
        protected override DelayAlertSetForm CreateForm()
        {
            return GamlReader.LoadForm<DelayAlertSetForm>("Vch/DelayAlertSet.gaml");
        }

    }
}
