/*
 * The input form for a sale summary report. Initialize shows the sales-type panel only when
 * SysData.IfSType is set. Confirming sets ntype and btypeid, then asks the service whether any
 * rows match. If some do, it either closes with OK or opens SaleHzFxAction with the same
 * parameters and closes itself.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Sale.Proxy;
using CarpaClient.Plug;
using Carpa.Net;



namespace CarpaClient.Sale
{
    /// <summary>二级自选报表查询条件录入影子类动作</summary>
    public class SaleHzFxInputAction : ReportBasePager<SaleHzFxInputForm, SaleHzFxInputServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;

        }
        #endregion
       
        #region 确定

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject pdata = this.Form.SaveData();
            // A checked spl gives ntype 0; otherwise ntype is 1 (出库).
            if (Form.spl.IsChecked)
                pdata["ntype"] = 0;
            else//1出库
                pdata["ntype"] = 1;
            // Users without UserConfig.BtypeAll are sent btypeid 00001; the rest are sent 00000.
            if(!UserConfig.BtypeAll)
                pdata["btypeid"] = "00001";
            else
            pdata["btypeid"] = "00000";
            Service.QuerySaleData(pdata, result=>
                {
                    // A result of 0 means no matching records, and CheckError is called with the
                    // message.
                    UIUtils.CheckError(result == 0, "对不起，没有符合条件的记录！程序将返回，请重新选择！");
                    // When UserConfig.saveinput is on, the current inputs are saved as the default
                    // scheme.
                    if(UserConfig.saveinput)
                    {
                        schemeEvent.DefaultSchemeRegClick(true);
                    }
                    // A notre of 1 in this page's parameters means the form only closes with OK
                    // and opens no report page.
                    if (this.PageParams.GetValue<int>("notre") == 1)
                    {
                        Form.DoOk();
                    }
                    else
                    {
                        PageAction sonpage = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(SaleHzFxAction));
                        // The report page gets the same query values through a copy into its
                        // PageParams.
                        pdata.CopyTo(sonpage.PageParams);
                        sonpage.ExecuteMDI();
                        Form.Close();

                    }
                });

        }
        #endregion


        #region 构造函数

        public SaleHzFxInputAction(SaleHzFxInputForm form)
            : base(form)
        {
        }

        public SaleHzFxInputAction()
        {
        }

        protected override SaleHzFxInputForm CreateForm()
        {
            return GamlReader.LoadForm<SaleHzFxInputForm>("Sale/SaleHzFxInput.gaml");
        }
        #endregion 构造函数


    }
}
