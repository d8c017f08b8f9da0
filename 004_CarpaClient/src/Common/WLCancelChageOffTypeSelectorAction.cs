/*
 * Runs a small dialog for choosing how a charge-off is reversed. Initialize fills the
 * ChargeOffBtype list according to chargeofftype from PageParams. doConfirm reads the chosen
 * option, copies either the BtypeOut or the BtypeIn value into the public retHash with an
 * ischangeout flag, and closes with DoOk. doSelectorFormClose closes without DoOk.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Carpa.Net;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    public class WLCancelChageOffTypeSelectorAction : PageAction<WLCancelChageOffTypeSelectorForm, WLCancelChageOffTypeSelectorServiceProxy>
    {
        /// <summary>
        /// Result read by the caller after DoOk. It starts empty and is filled only by doConfirm.
        /// </summary>
        public IHashObject retHash = new HashObject();
        public WLCancelChageOffTypeSelectorAction(WLCancelChageOffTypeSelectorForm form) : base(form)
        {
        }
        public WLCancelChageOffTypeSelectorAction()
            : base()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            int chargeofftype= PageParams.GetValue<int>("chargeofftype");
            // chargeofftype 0 offers options 0 and 1, and chargeofftype 1 offers options 2 and 3.
            // Any other value leaves the list empty.
            if (chargeofftype == 0)
            {
                ListItem item1 = new ListItem();
                item1.Text = "转出应收单位";
                item1.Value = 0;
                Form.ChargeOffBtype.Items.Add(item1);

                ListItem item2= new ListItem();
                item2.Text = "转出应付单位";
                item2.Value = 1;
                Form.ChargeOffBtype.Items.Add(item2);
            }
            else if (chargeofftype == 1)
            {
                ListItem item1 = new ListItem();
                item1.Text = "转出预收单位";
                item1.Value = 2;
                Form.ChargeOffBtype.Items.Add(item1);

                ListItem item2 = new ListItem();
                item2.Text = "转出预付单位";
                item2.Value = 3;
                Form.ChargeOffBtype.Items.Add(item2);
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // No choice maps to -1, which matches no branch, so retHash stays unchanged but DoOk
            // still runs.
            int outtype = (Form.ChargeOffBtype.Value == null ? -1 : Convert.ToInt32(Form.ChargeOffBtype.Value));
            // Values 0 and 2 take the outgoing unit with ischangeout true, and values 1 and 3 take
            // the incoming unit with ischangeout false. For example, chargeofftype 1 with the
            // second item gives 3, so btypeid comes from BtypeIn.
            if (outtype == 0 || outtype ==2)
            {
                retHash["btypeid"] = Form.BtypeOut.Value.ToString();
                retHash["ischangeout"] = true;
            }
            else if (outtype == 1 || outtype ==3)
            {
                retHash["btypeid"] = Form.BtypeIn.Value.ToString();
                retHash["ischangeout"] = false;
            }
            Form.DoOk();
        }


        public void doSelectorFormClose(object sender, EventArgs e)
        {
            // Closes without DoOk, so no result is handed back.
            Form.Close();
        }

        protected override WLCancelChageOffTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<WLCancelChageOffTypeSelectorForm>("Common/WLCancelChageOffTypeSelector.gaml");
        }
    }
}
