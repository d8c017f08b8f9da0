using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.Windows.Gaml;

using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Vch.Proxy;
using CarpaClient.Plug;
using System.Windows.Controls;
using System.Windows;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Condition screen for the scale connection settings; the chosen values are left in retParam
    /// for the caller.
    /// </summary>
    public class BalanceConnectionInterFaceConditionAction : ReportBasePager<BalanceConnectionInterFaceConditionForm, BalanceConnectionInterFaceConditionServiceProxy>
    {
        public IHashObject retParam;
        public override void Initialize()
        {
            base.Initialize();
            // retParam starts as an empty object, so a caller that reads it after a cancel never
            // gets null.
            retParam = new Carpa.Collections.HashObject();
            Form.startdate.Value = SysData.CruDate;
            Form.enddate.Value = SysData.CruDate;
        }

        /// <summary>
        /// 确定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfirm(object sender, System.EventArgs e)
        {
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            // retParam holds the form data only after confirm; the scheme is saved first when
            // saving input is turned on.
            retParam = Form.SaveData();
            Form.DoOk();
        }

        /// <summary>
        /// 切换折算方式要改变条码前缀类型值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doScaleTypeChange(object sender, System.EventArgs e)
        {
            int SiValue = -1;
            // A null or non-numeric scale type leaves SiValue at -1 or 0; TryParse sets 0 when
            // parsing fails, so a bad value still loads the list for 0.
            int.TryParse((Form.ScaleType.Value ?? "-1").ToString(), out SiValue);
            if (SiValue > -1)
            {
                Form.EntryCodeFormat.DataSource = Service.GetEntryCodeFormat(SiValue);
            }
        }

        /// <summary>
        /// 切换条码前缀类型值改变售价方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doEntryCodeChange(object sender, System.EventArgs e)
        {

            // A 13-character barcode format fixes the price to retail price and locks the field.
            // Other lengths enable the field again, so another price mode can be chosen.
            if ((Form.EntryCodeFormat.Text ?? "").Length == 13)
            {
                Form.SendPrice.Text = "零售价";
                Form.SendPrice.Value = "retailprice";
                Form.SendPrice.IsEnabled = false;
            }
            else
            {
                Form.SendPrice.IsEnabled = true;
            }
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="form"></param>
        public BalanceConnectionInterFaceConditionAction(BalanceConnectionInterFaceConditionForm form) : base(form) { }

        public BalanceConnectionInterFaceConditionAction() { }

        /// <summary>
        /// 返回窗体
        /// </summary>
        /// <returns></returns>
        protected override BalanceConnectionInterFaceConditionForm CreateForm()
        {
            return GamlReader.LoadForm<BalanceConnectionInterFaceConditionForm>("Vch/BalanceConnectionInterFaceCondition.gaml");
        }
    }
}
