/*
 * Input page built on PageAction rather than ReportBasePager, with its layout loaded from
 * Stock/SotckAlarmSetByStockInput.gaml. Confirming only closes the form with DoOk. No scheme is
 * saved and no other page is opened, so the form's values are left for whoever opened it.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Init;
    using CarpaClient.Stock;
    using CarpaClient.Utils;
    using CarpaServer.Stock.Proxy;
    
    public class SotckAlarmSetByStockInputAction : PageAction<SotckAlarmSetByStockInputForm, SotckAlarmSetByStockInputServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
        }
        
        /// <summary>
        /// Closes with DoOk and does nothing else.
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            this.Form.DoOk();
        }
        
        public SotckAlarmSetByStockInputAction(SotckAlarmSetByStockInputForm form) : 
                base(form)
        {
        }
        
        public SotckAlarmSetByStockInputAction()
        {
        }
        
        protected override SotckAlarmSetByStockInputForm CreateForm()
        {
            return GamlReader.LoadForm<SotckAlarmSetByStockInputForm>("Stock/SotckAlarmSetByStockInput.gaml");
        }
    }
}
