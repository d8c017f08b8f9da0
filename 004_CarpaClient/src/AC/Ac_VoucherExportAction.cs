/*
 * Exports voucher data in one step: as soon as data binding finishes, the voucher control exports
 * its data and the form closes itself.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.AC.Proxy;
using CarpaClient.AC;
namespace CarpaClient.AC
{
    public class Ac_VoucherExportAction : PageAction<Ac_VoucherExportForm, Ac_VoucherExportServiceProxy>
    {


        public override void Initialize()
        {
            base.Initialize();
        }

        public void doAfterDataBind(object sender, EventArgs e)
        {
            Form.voucher.ExportData();
            Form.Close();

        }

 



        #region 构造方法
        public Ac_VoucherExportAction(Ac_VoucherExportForm form)
            : base(form)
        {

        }
        public Ac_VoucherExportAction()
        {

        }
        #endregion


        // 创建Form
        protected override Ac_VoucherExportForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_VoucherExportForm>("AC/Ac_VoucherExport.gaml");
        }


    }
}
