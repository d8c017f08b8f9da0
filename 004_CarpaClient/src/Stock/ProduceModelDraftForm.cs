using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Stock
{
    public class ProduceModelDraftForm : Form
    {
        internal HiddenField nid;
        internal TextEdit mb;
        internal TextEdit sp;
        internal NumberEdit qty;
        /// <summary>
        /// Nothing in this method sets or reads zz or cz; they are only looked up.
        /// </summary>
        internal RadioButton zz;
        internal RadioButton cz;
        protected override void InitializeAction()
        {
            nid = GetControl<HiddenField>("nid");
            mb = GetControl<TextEdit>("mb");
            sp = GetControl<TextEdit>("sp");
            qty = GetControl<NumberEdit>("qty");
            zz = GetControl<RadioButton>("zz");
            cz = GetControl<RadioButton>("cz");
            Button _Button1;
            _Button1 = GetControl<Button>("__button1");
            ProduceModelDraftAction _ProduceModelDraftAction = (ProduceModelDraftAction)this.Action;
            _Button1.Click += new EventHandler(_ProduceModelDraftAction.doConfirm);
        }
    }
}
