/*
 * Collects conditions for the combination-product sales order detail report, then either closes
 * with OK for the caller or opens CombinationSaleOrderBillAction with them. Initialize reads the
 * bill type from the page parameters ahead of base initialization and sets the dates, title and
 * selector type names. doConfirm copies the form data into PageParams, normalizes the stop flag
 * and bill type, and branches on the notre parameter.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.Windows.Gaml;

using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Vch.Combination.Proxy;
using CarpaClient.Plug;
using System.Windows;
using System.Windows.Controls;

namespace CarpaClient.Vch.Combination
{
    public class CombinationSaleOrderBillInputAction : ReportBasePager<CombinationSaleOrderBillInputForm, CombinationSaleOrderBillInputServiceProxy>
    {
        public override void Initialize()
        {
            // Read ahead of base.Initialize; an absent billtype gives an empty string.
            inputtype = PageParams.GetValue<string>("billtype", string.Empty);
            base.Initialize();

            Form.startdate.Text = Form.enddate.Text = SysData.CruDate;

            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.Title = "组合品销售订单明细表";
            Form.repLabel.Text = "组合品销售订单明细表";
            Form.ptypeFullName.TypeName = "sfavptype";
            Form.btypeFullName.TypeName = "rmbtype";
            Form.etypeFullName.TypeName = "rmetype";
            Form.ktypeFullName.TypeName = "rmktype";
            Form.ptypeFullName.TypeName = "sfavptype";
            // Replaces the rmbtype set above whenever UserConfig.BtypeAll is false, which gives
            // rmjtype instead.
            Form.btypeFullName.TypeName = UserConfig.BtypeAll == true ? "rmbtype" : "rmjtype";
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject hashData = Form.SaveData();
            // Form values overwrite same-named page parameters, and the lines below then adjust
            // the copied values in place.
            hashData.CopyTo(PageParams);
            // isstop becomes "1" or "0"; Convert.ToBoolean of a null value gives false, so a null
            // value yields "0".
            PageParams["isstop"] = Convert.ToBoolean(hashData["isstop"]) == true ? "1" : "0";  //是否停止单据
            // billtype is taken from the control's Value rather than from the saved data.
            PageParams["billtype"] = Form.billtype.Value.ToString();
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(CombinationSaleOrderBillAction));
                // All of PageParams, including the parameters this page was opened with, goes to
                // the report action, which opens as an MDI window as this dialog closes.
                PageParams.CopyTo(pageAction.PageParams);
                pageAction.ExecuteMDI();
                Form.Close();
            }
        }

        public CombinationSaleOrderBillInputAction(CombinationSaleOrderBillInputForm form)
            : base(form)
        {
        }

        public CombinationSaleOrderBillInputAction()
        {
        }

        protected override CombinationSaleOrderBillInputForm CreateForm()
        {
            return GamlReader.LoadForm<CombinationSaleOrderBillInputForm>("Vch/Combination/CombinationSaleOrderBillInput.gaml");
        }
    }
}
