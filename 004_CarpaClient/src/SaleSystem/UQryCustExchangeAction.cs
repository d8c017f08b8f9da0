/*
 * Runs a date-range query for customer exchange data. doStat refuses a missing start date, a
 * missing end date, or a start later than the end, each with its own message, and otherwise passes
 * the form's saved data to the grid pager's refresh. Initialize only runs the base setup, and
 * CreateForm loads the page from its gaml file.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.SaleSystem
{
    public class UQryCustExchangeAction : PageAction<UQryCustExchangeForm, UQryCustExchangeServiceProxy>
    {
        #region Initialize override
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion


        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }

            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }

            // Both values go through Convert.ToDateTime, so equal dates pass; a start on the 5th
            // with an end on the 3rd stops here.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            IHashObject selectparams = Form.SaveData() as IHashObject;
            ((DataGrid)Form.grid).Pager.Refresh(selectparams);
        }

        #region constructor
        public UQryCustExchangeAction(UQryCustExchangeForm form) : base(form) { }
        public UQryCustExchangeAction() { }
        #endregion
        #region  method CreateForm
        protected override UQryCustExchangeForm CreateForm()
        {
            return GamlReader.LoadForm<UQryCustExchangeForm>(@"SaleSystem/UQryCustExchange.gaml");
        }
        #endregion
    }
}
