/*
 * Collects a price-protection choice in a modal form. Initialize shows the branch panel according
 * to SysData.IfSType. doConfirm stores the form's data plus three decimal prices in selecteddata
 * and then closes the form with OK, so a caller reads selecteddata once the form has returned OK.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceProtect.Proxy;

namespace CarpaClient.PriceProtect
{
    public class SelectPriceProtectorAction : PageAction<SelectPriceProtectorForm, SelectPriceProtectorServiceProxy>
    {
        /// <summary>
        /// Stays null until doConfirm runs. It then holds the object built there.
        /// </summary>
        private IHashObject selectData;
        public IHashObject selecteddata
        {
            set { selectData = value; }
            get { return selectData; }
        }  

        public override void Initialize()
        {
            base.Initialize();

            Form.StypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData().Clone();
            // Convert.ToDecimal turns a null control value into 0 and throws on text that is not a
            // number.
            data["oldprice"] = Convert.ToDecimal(Form.holdprice.Value);
            data["newprice"] = Convert.ToDecimal(Form.hnewprice.Value);
            data["ljtotal"] = Convert.ToDecimal(Form.ljtotal.Value);
            // This is assigned before Form.DoOk, so the data is in place by the time the form
            // closes with OK.
            selecteddata = data;
            Form.DoOk();
        }      
  
        public SelectPriceProtectorAction(SelectPriceProtectorForm form)
          : base(form) { }

        public SelectPriceProtectorAction() { }

        protected override SelectPriceProtectorForm CreateForm()
        {
            return GamlReader.LoadForm<SelectPriceProtectorForm>("PriceProtect/SelectPriceProtector.gaml");
        }
    }
}
