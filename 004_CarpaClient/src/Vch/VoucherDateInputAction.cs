using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Asks for the voucher date when vouchers are made with a chosen date (voucherdatetype 3);
    /// the voucher-making pages copy saveData into their request once Ok fires.
    /// </summary>
    public class VoucherDateInputAction : PageAction<VoucherDateInputForm, VoucherDateInputServiceProxy>
    {
        /// <summary>
        /// The form's data as confirmed.
        /// </summary>
        public IHashObject saveData;

        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        internal void doConfirm(object sender, EventArgs e)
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
