using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using VoucherDateInputForm = SelneFen.Vch.VoucherDateInputForm;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Voucher date dialog (Vch/VoucherDateInput.gaml) that the voucher-making pages open when the
    /// voucher date is chosen by hand (SysData.voucherdatetype 3): on confirm it keeps the entered
    /// date in saveData, which the caller merges into its voucher request from the Ok handler.
    /// </summary>
    public class VoucherDateInputAction : PageAction<VoucherDateInputForm, VoucherDateInputServiceProxy>
    {
        /// <summary>
        /// The dialog's data once it is confirmed.
        /// </summary>
        public IHashObject saveData = null;

        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            saveData = Form.SaveData();
            Form.DoOk();
        }

        public VoucherDateInputAction(VoucherDateInputForm form) : base(form) { }

        public VoucherDateInputAction() { }

        protected override VoucherDateInputForm CreateForm()
        {
            return GamlReader.LoadForm<VoucherDateInputForm>("Vch/VoucherDateInput.gaml");
        }
    }
}
