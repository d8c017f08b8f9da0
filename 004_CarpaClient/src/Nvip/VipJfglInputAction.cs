/*
 * Turns the points-management filter dialog into a parameter hash and opens the points list page
 * with it. Two handlers drive the vip card selector. The init handler passes a typed card code to
 * the selector page. The selected handler writes the chosen code and id back into the selector and
 * the form data. doConfirm adds type, staff, warehouse, the comma-separated state codes and a
 * zero-display flag to the form's saved data. It then either just closes or opens
 * VipJfglListAction as an MDI page. doCheckState keeps at least one state checkbox checked.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows;

using System;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.IO;

using Galbenia.Common;
using CarpaServer.Nvip.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Nvip
{
    /// <summary>
    /// 积分管理查询条件
    /// </summary>
    public class VipJfglInputAction : ReportBasePager<VipJfglInputForm, VipJfglInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();


        }

        public void doBillDataSelectorInitV(object sender, EventArgs e)
        {
            string vipcardcode = "";
            SelectorEdit selector = (SelectorEdit)sender;
            // Typed text becomes the search code only when Enter was pressed after editing;
            // otherwise the selector page opens with an empty code.
            if (selector.IsEnterPressed == true && selector.IsTextChanged == true)
                vipcardcode = selector.Text;
            
            selector.SelectorPageParams["vipcardcode"] = vipcardcode;
            selector.SelectorPage = @"~/QP/Nvip/VipSelector.gaml";

        }

        public void doBillDataSelectorSelectedV(object sender, SelectorSelectedEventArgs e)
        {
            // Reads the row chosen in the selector page, which must hold vipcardcode and
            // vipcardid.
            IHashObject ihash = e.Form.SaveData();

            SelectorEdit selector = (SelectorEdit)sender;
            // The display field and Text get the card code while Value gets the card id, so the
            // text shows the code and the value carries the id.
            selector.Form.DataController.SetValue(selector.DisplayField, ihash["vipcardcode"].ToString());
            selector.Text = ihash["vipcardcode"].ToString();
            selector.Value = ihash["vipcardid"].ToString();
        }

        #region 确定
        internal void doConfirm(object sender, EventArgs e)
        {

            IHashObject ihash = Form.SaveData();

            ihash["viptype"] = Form.vipcardtypename.Value;
            ihash["fketypeid"] = Form.etypeFullName.Value;
            ihash["ckname"] = Form.CkName.Value;

            string viewType = string.Empty;
            if (Form.Open.IsChecked)
            {
                viewType += ",0";
            }
            if (Form.Stop.IsChecked)
            {
                viewType += ",2";
            }
            if (Form.Loss.IsChecked)
            {
                viewType += ",3";
            }
            // Drops the leading comma; with Stop and Loss checked ",2,3" becomes "2,3", and with
            // none checked it stays "".
            viewType = viewType == "" ? "" : viewType.Substring(1, viewType.Length - 1);

            ihash["vipstate"] = viewType;

            // A checked ZeroFlag sends "1", anything else "0".
            ihash["showFlag"] = Form.ZeroFlag.IsChecked == true ? "1" : "0";

            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            // A "notre" page parameter of "1" only closes the dialog; any other value opens the
            // list page first.
            if (PageParams.GetValue<string>("notre", "") == "1")
            {
                Form.DoOk();
            }
            else
            {

                Galbenia.Windows.Controls.PageAction pa = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(VipJfglListAction));

                // The entries are copied into the list page's existing parameter collection rather
                // than replacing it.
                ihash.CopyTo(pa.PageParams);

                pa.ExecuteMDI();

                Form.DoOk();

            }

            
        }
        #endregion

        #region 函数库
        /// <summary>
        /// 检查查询条件   必须选择一个状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCheckState(object sender, EventArgs e)
        {
            // Runs on a state checkbox change; if that uncheck left none checked, the sender is
            // checked again and a warning is shown.
            if (Form.Open.IsChecked == false &&
               Form.Stop.IsChecked == false &&
               Form.Loss.IsChecked == false
                )
            {
                (sender as Galbenia.Windows.Controls.CheckBox).IsChecked = true;
                Galbenia.Windows.Common.MessageBox.Show("必须至少选择一个状态！");
            }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">活动对话框上下文</param>
        public VipJfglInputAction(VipJfglInputForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public VipJfglInputAction()
        {
        }

        /// <summary>
        /// 工厂方法，创建活动对话框 
        /// </summary>
        protected override VipJfglInputForm CreateForm()
        {
            // Builds the dialog from the Nvip/VipJfglInput.gaml layout.
            return GamlReader.LoadForm<VipJfglInputForm>("Nvip/VipJfglInput.gaml");
        }

    }
}
