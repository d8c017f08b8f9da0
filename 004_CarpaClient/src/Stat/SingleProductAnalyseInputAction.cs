/*
 * Handles the input dialog for single-product analysis. On confirm it requires a product or
 * product class, copies the form data plus the product's display text into a new analysis page,
 * optionally saves the input as the default scheme, opens the analysis page in the MDI area and
 * closes this dialog.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Base;
namespace CarpaClient.Stat
{
    public class SingleProductAnalyseInputAction : ReportBasePager<SingleProductAnalyseInputForm, CarpaServer.Stat.Proxy.SingleProductAnalyseInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            // An empty product value only shows an alert, and the dialog stays open.
            if (Form.ptypeFullName.Value.ToString() == string.Empty)
            {
                UIUtils.CheckAlert(true, "请您选择具体的商品或商品类别进行查询！");
            }
            else
            {
                IHashObject values = Form.SaveData();
                // The display text is added next to the saved value, so the analysis page receives
                // both.
                values["ptypefullname"] = Form.ptypeFullName.Text;
                // The default query scheme is saved only when the user setting to keep input is
                // on.
                if (UserConfig.saveinput)
                {
                    schemeEvent.DefaultSchemeRegClick(true);
                }
                PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(SingleProductAnalyseAction), new object[0]);
                // The form values are copied into the new page's parameters before it is executed,
                // so the page has them when it starts.
                values.CopyTo(pageAction.PageParams);
                pageAction.ExecuteMDI();
                Form.Close();
            }
        }
        #region 构造
        public SingleProductAnalyseInputAction(SingleProductAnalyseInputForm form)
            : base(form)
        {

        }
        public SingleProductAnalyseInputAction()
            : base()
        { }
        #endregion
        protected override SingleProductAnalyseInputForm CreateForm()
        {
            return GamlReader.LoadForm<SingleProductAnalyseInputForm>("Stat/SingleProductAnalyseInput.gaml");
        }
    }
}
