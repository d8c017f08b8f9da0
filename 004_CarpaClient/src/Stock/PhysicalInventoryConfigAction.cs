/*
 * Lets the user choose which inbound and outbound bill types are included, using checkboxes named
 * "ckbox_rk_" or "ckbox_ck_" followed by the bill type. Initialize ticks the boxes for the bill
 * types listed in the server context under "indata" and "outdata". Two select-all handlers set
 * every box with one prefix to match the sender. doConfirm collects the ticked bill types into
 * comma lists, saves them through the service, and then closes the form. This naming convention is
 * the only link between the layout and these methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 保存设置界面
    /// </summary>
    public class PhysicalInventoryConfigAction : PageAction<PhysicalInventoryConfigForm, CarpaServer.Stock.Proxy.PhysicalInventoryConfigServiceProxy>
    {
        #region 控件事件
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            CheckBox checkBox;
            // When a list is missing or empty, the boxes keep their state from the layout.
            IList inDataList = ServerContext["indata"] as IList;
            IHashObject curData;
            //加载入库单数据
            if (inDataList != null && inDataList.Count > 0)
            {
                foreach (object input in inDataList)
                {
                    curData = input as IHashObject;
                    // Bill types that have no matching checkbox are skipped.
                    checkBox = Form.FindControl<CheckBox>("ckbox_rk_" + curData.GetValue<string>("billtype"));
                    if (checkBox != null)
                        checkBox.IsChecked = true;
                }
            }
            IList outDataList = ServerContext["outdata"] as IList;
            //加载出库单数据
            if (outDataList != null && outDataList.Count > 0)
            {
                foreach (object output in outDataList)
                {
                    curData = output as IHashObject;
                    checkBox = Form.FindControl<CheckBox>("ckbox_ck_" + curData.GetValue<string>("billtype"));
                    if (checkBox != null)
                        checkBox.IsChecked = true;
                }
            }
            return;
        }
        #region 入库单全选按钮单击
        internal void doCheckInAll(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            CheckBox inner;
            foreach (IControl conner in Form.Controls)
            {
                inner = conner as CheckBox;
                // Only boxes whose state differs from the sender are changed; the prefix test uses
                // Contains, not StartsWith.
                if (inner != null
                    && inner.Name.Contains("ckbox_rk_")
                    && inner.IsChecked != cb.IsChecked)
                {
                    inner.IsChecked = cb.IsChecked;
                }
            }
            // The sender's caption flips to "全清" (clear all) when checked and to "全选" (select all)
            // when unchecked.
            cb.Text = (cb.IsChecked ? "全清" : "全选");
        }
        #endregion
        #region 出库单全选按钮单击
        internal void doCheckOutAll(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            CheckBox inner;
            foreach (IControl conner in Form.Controls)
            {
                inner = conner as CheckBox;
                if (inner != null
                    && inner.Name.Contains("ckbox_ck_")
                    && inner.IsChecked != cb.IsChecked)
                {
                    inner.IsChecked = cb.IsChecked;
                }
            }
            cb.Text = (cb.IsChecked ? "全清" : "全选");
        }
        #endregion
        #region 控件单击事件
        /// <summary>
        /// 单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doClick(object sender, EventArgs e)
        {

        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            StringBuilder sbIn = new StringBuilder();
            StringBuilder sbOut = new StringBuilder();
            CheckBox checkbox;
            foreach (IControl control in Form.Controls)
            {
                checkbox = control as CheckBox;
                if (checkbox != null && checkbox.Name.Contains("ckbox_rk_") && checkbox.IsChecked)
                {
                    // Both prefixes are 9 characters long, so Substring(9) leaves only the bill
                    // type; e.g. ckbox_rk_11 adds "11,". The resulting string keeps a trailing
                    // comma and is empty when nothing is ticked.
                    sbIn.Append(checkbox.Name.Substring(9) + ",");
                }
                if (checkbox != null && checkbox.Name.Contains("ckbox_ck_") && checkbox.IsChecked)
                {
                    sbOut.Append(checkbox.Name.Substring(9) + ",");
                }
            }
            param["inbilltypes"] = sbIn.ToString();
            param["outbilltypes"] = sbOut.ToString();
            // A waiting indicator is shown because the save reports back through a callback.
            Service.ShowWaiting(Form, "请稍候...");
            // A false result raises the error message; Form.DoOk comes after that check in the
            // callback.
            Service.SaveConfig(param,result =>
                {
                    UIUtils.CheckError(!result, "配置保存失败！");
                    Form.DoOk();
                    }
                );
        }
        #endregion
        #endregion
        #region  扩展
        /// <summary>
        /// 实物盘点保存设置构造1
        /// </summary>
        /// <param name="form"></param>
        public PhysicalInventoryConfigAction(PhysicalInventoryConfigForm form)
            : base(form)
        {
        }
        /// <summary>
        /// 实物盘点保存设置构造2
        /// </summary>
        public PhysicalInventoryConfigAction()
        {

        }
        protected override PhysicalInventoryConfigForm CreateForm()
        {
            return GamlReader.LoadForm<PhysicalInventoryConfigForm>("Stock/PhysicalInventoryConfig.gaml");
        }

        #endregion
    }
}
