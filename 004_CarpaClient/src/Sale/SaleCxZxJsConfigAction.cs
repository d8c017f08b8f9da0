/*
 * Returns calculation settings to the caller without calling the service. doConfirm maps the
 * checked radio button to a model code and defaults percents to 20. It then puts the result into
 * Form.DataSource and calls DoOk.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common;
using CarpaServer.Sale;
using CarpaServer.Sale.Proxy;
using CarpaClient.Sale;

namespace CarpaClient.Sale
{
    public class SaleCxZxJsConfigAction : PageAction<SaleCxZxJsConfigForm, SaleCxZxJsConfigServiceProxy>
    {
        #region 生命周期

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region OK事件

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject param = Form.SaveData();
            string model = "";
            // The buttons are tested in order r1, r2, r3, giving "1", "2" or "3"; if none of them
            // is checked, the model is "4".
            if (Form.r1.IsChecked)
            {
                model = "1";
            }
            else if (Form.r2.IsChecked)
            {
                model = "2";
            }
            else if (Form.r3.IsChecked)
            {
                model = "3";
            }
            else
            {
                model = "4";
            }
            param["model"] = model;
            // Example: leaving percents blank returns percents = 20 together with the chosen
            // model.
            if (param["percents"] == null) param["percents"] = 20;
            // The settings travel back through Form.DataSource, which is assigned before DoOk is
            // called.
            Form.DataSource = param;
            Form.DoOk();
        }

        #endregion


        #region 构造函数

        public SaleCxZxJsConfigAction(SaleCxZxJsConfigForm form)
            : base(form)
        {
        }

        public SaleCxZxJsConfigAction()
            : base()
        {
        }

        #endregion 构造函数
        
        
        #region 抽象方法实现
        protected override SaleCxZxJsConfigForm CreateForm()
        {
            return   GamlReader.LoadForm<SaleCxZxJsConfigForm>("Sale/SaleCxZxJsConfig.gaml");
        }

        #endregion

    }
}
