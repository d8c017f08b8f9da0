/*
 * Edits one bill configuration value in a dialog whose behaviour depends on the acMode page
 * parameter. In mode A the text is capped and must not be blank. A save sends the mode, the text
 * and szTypeID to the service, and the dialog closes once the reply arrives.
 */
using System;
using CarpaClient.Base;
using Carpa.Collections;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.BillCodeSet.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaClient.BillCodeSet 
{
    public class BillConfigModifyAction : PageAction<BillConfigModifyForm, BillConfigModifyServiceProxy>
    {
        public BillConfigModifyAction(BillConfigModifyForm form) : base(form)
        {
        }

        public BillConfigModifyAction()
        {
        }

        protected override BillConfigModifyForm CreateForm()
        {
            return GamlReader.LoadForm<BillConfigModifyForm>("BillCodeSet/BillConfigModify.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            IHashObject Param = (IHashObject)this.Form.PageParams;
            // PageParams must be an IHashObject that carries acMode, and in mode A the input is
            // limited to 50 bytes.
            if (Param["acMode"].ToString() == "A")
            {
                Form.NewValue.MaxByteLength = 50;
            }
        }
        internal void ModifyInfo(object sender, EventArgs e)
        {

            IHashObject Param = (IHashObject)this.Form.PageParams;
            // Blank means empty after trimming, but the untrimmed text is what gets saved. On a
            // blank entry the prompt appears as the field's watermark instead of a message box,
            // and nothing is sent.
            if (Param["acMode"].ToString() == "A" && (Form.NewValue.Text).ToString().Trim() == "")
            {

                Form.NewValue.Watermark = "列名不能为空！";
            }
            else
                Service.SaveNewValue(Param["acMode"].ToString(), (Form.NewValue.Text).ToString(), Param["szTypeID"].ToString(), result =>
                {
                    // DoOk runs only in the service callback, so the dialog stays open until the
                    // save returns.
                    Form.DoOk();
                });

        }

        
 
    }
}
