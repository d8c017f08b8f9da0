/*
 * Collects criteria for the stock batch detail report and shows the stype panel only when
 * SysData.IfSType is set. On confirm it either closes with OK for a caller that passed notre = 1,
 * or hands the values with a new StockBatchDetailAction to doExecuteMdiClose.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Stock
{
    public class StockBatchDetailInputAction : ReportBasePager<StockBatchDetailInputForm, StockBatchDetailInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject o = Form.SaveData(false,true);
            // With UserConfig.saveinput on, the entered criteria are registered as the default
            // scheme before the form closes or hands off.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(StockBatchDetailAction)), o, Form);                            
            }
        }

        public StockBatchDetailInputAction(StockBatchDetailInputForm form) : base(form)
        {
        }

        public StockBatchDetailInputAction()
        {
        }

        protected override StockBatchDetailInputForm CreateForm()
        {
            return GamlReader.LoadForm<StockBatchDetailInputForm>("Stock/StockBatchDetailInput.gaml");
        }

    }

}
