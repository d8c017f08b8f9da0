/*
 * Runs a paged report over a goods tracking query. It loads the form from GAML, turns on row
 * numbering, shows the stypeid column only when SysData.IfSType is set, and gates export and print
 * on two tracking permissions. Its buttons open an input page modally, show the selected bill
 * through ShowBillTraveler in audit mode, or add a sort option to the grid.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient;
using Galbenia.Windows.Common; 
using Carpa.Collections;
using System.Windows;
using CarpaServer.Stock;
using CarpaServer.Nvip;
using System.IO;
using Carpa.Silverlight;



namespace CarpaClient.Stock
{
    public class PTypePcGzCxAction : ReportBasePager<PTypePcGzCxForm, CarpaServer.Stock.Proxy.PTypePcGzCxServiceProxy>
    {
        /// <summary>
        /// Initialize
        /// </summary>
        public override void Initialize()
        {
            // CsShowIndex is set before base.Initialize, so the flag is already in place while the
            // base class sets up.
            this.CsShowIndex = true;
            base.Initialize();
            this.Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODSNUMBER_TRACK_EXPORT;
        }
        /// <summary>
        /// 打印报表
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODSNUMBER_TRACK_PRINT;
        }
  
        public void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PTypePcGzInputAction));
            action.ExecuteModal();
        }
       
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid);
        }
        
        public void doSort(object sender, EventArgs e)
        {
            // The sort option is labelled by real posting order and targets field b.posttime. It
            // passes the values 0 and 1 with a tip, and SortNormalTraveler does the sorting on the
            // grid.
            string label, field, value, tip;
            tip = "选中即按升序排列";
            label = "按真实过账顺序排序";
            field = "b.posttime";
            value = "0";
            string value2 = "1";
            new SortNormalTraveler(label, field, value, tip, value2).Sort(this.Form.grid);
        }
  
        #region  override
        public PTypePcGzCxAction(PTypePcGzCxForm form)
            : base(form)
        {

        }

        public PTypePcGzCxAction()
        {

        }

        protected override PTypePcGzCxForm CreateForm()
        {
            return GamlReader.LoadForm<PTypePcGzCxForm>("Stock/PTypePcGzCx.gaml");
        }
        #endregion
    }
}
