/*
 * Backs a selection form: its layout is loaded from a GAML file, and confirming copies the chosen
 * grid row's typeid and fullname into the form's fields before accepting the form.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Nvip.Proxy;
using Carpa.Collections;


namespace CarpaClient.Nvip
{
    public class VipCzKhAction : PageAction<VipCzKhForm, VipCzKhServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // Nothing happens when no row is selected; both keys must hold non-null values,
            // because ToString is called on each of them.
            IHashObject hashData = Form.grid.SelectedRowData;
            if (hashData == null) return ;

            Form.typeid.Value = hashData["typeid"].ToString();
            Form.fullname.Value = hashData["fullname"].ToString();

            Form.DoOk();
            
        }

        public VipCzKhAction(VipCzKhForm form)
            : base(form)
        {
        }

        public VipCzKhAction()
        {
        }

        protected override VipCzKhForm CreateForm()
        {
            return GamlReader.LoadForm<VipCzKhForm>("Nvip/VipCzKh.gaml");
        }

    }

}
