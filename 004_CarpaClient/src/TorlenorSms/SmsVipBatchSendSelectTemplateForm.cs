/*
 * Binds the template picker to SmsVipBatchSendSelectTemplateAction. Both a grid row double-click
 * and a click on the unnamed __button1 run doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;

namespace CarpaClient.TorlenorSms
{
    public class SmsVipBatchSendSelectTemplateForm : Form
    {
        /// <summary>
        /// returnData and printPannel are fetched into fields with no handler attached here.
        /// </summary>
        internal HiddenField returnData;
        internal CarpaClient.Controls.RFGrid grid;
        internal HSpacer printPannel;

        protected override void InitializeAction()
        {
            returnData = this.GetControl<HiddenField>("returnData");
            grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            Button button = this.GetControl<Button>("__button1");
            printPannel = this.GetControl<HSpacer>("printPannel");
            SmsVipBatchSendSelectTemplateAction action = (SmsVipBatchSendSelectTemplateAction)Action;

            this.grid.RowDoubleClick += action.doConfirm;
            button.Click += action.doConfirm;

        }
    }

}
