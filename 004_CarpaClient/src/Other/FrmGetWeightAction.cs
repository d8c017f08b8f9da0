/*
 * A small dialog that asks for a weight. On OK it converts the input control's value to decimal,
 * stores it in the public Weight field, and closes the form with an OK result through Form.DoOk,
 * so the opener can read Weight after the dialog returns.
 */
using System;
using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Other.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Other
{
    public class FrmGetWeightAction : PageAction<FrmGetWeightForm, FrmGetWeightServiceProxy>
    {
        /// <summary>
        /// Holds the weight entered at the last OK; it keeps its default of 0 if OK was never
        /// pressed.
        /// </summary>
        public decimal Weight;
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoInput(object sender, EventArgs e)
        {
            
        }
        internal void DoOK(object sender, EventArgs e)
        {
            // Weight is set before DoOk closes the form, so it is already filled in when the
            // dialog reports OK.
            Weight = Convert.ToDecimal(Form.inputWight.Value);
            Form.DoOk();
        }

        #region 构造
        public FrmGetWeightAction(FrmGetWeightForm form)
            : base(form)
        { }
        public FrmGetWeightAction()
        { }
        protected override FrmGetWeightForm CreateForm()
        {
            return GamlReader.LoadForm<FrmGetWeightForm>("Other/FrmGetWeight.gaml");
        }
        #endregion
    }
}
