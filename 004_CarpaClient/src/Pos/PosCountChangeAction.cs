/*
 * Runs a POS settlement for items chosen by the caller. The page parameters must hold
 * SelectedItems plus ctypeid when vchtype is 10, or ctypeid1 otherwise. PosCountChange shows a
 * progress text and calls the matching server method. When the server answers, it shows the
 * returned text and disables b_poscount.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.SysUtils;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Selector;
using CarpaServer.Pos.Proxy;

namespace CarpaClient.Pos
{
    public class PosCountChangeAction : PageAction<PosCountChangeForm, PosCountChangeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void PosCountChange(object sender, EventArgs e)
        {
            IHashObject objData = this.Form.SaveData().Clone();
            this.Form.mesMemo.Text = string.Concat("正在结存，请稍候......");
            // A missing vchtype reads as 0, which routes to OtherPosBillJC.
            int vchtype = this.PageParams.GetValue<int>("vchtype", 0);
            if (vchtype == 10)
            {
                // The casts throw if SelectedItems is not an IList, and the ToString throws if the
                // ctypeid key is absent or null.
                this.Service.PosBillJC(((IList)this.PageParams["SelectedItems"]), ((IDictionary<string, object>)this.PageParams)["ctypeid"].ToString(), delegate(string result)
                {
                    this.Form.mesMemo.Text = result;
                    // Disabling the button after any result keeps the same selection from being
                    // settled twice from this form.
                    this.Form.b_poscount.IsEnabled = false;
                });
            }
            else
            {
                this.Service.OtherPosBillJC(((IList)this.PageParams["SelectedItems"]), ((IDictionary<string, object>)this.PageParams)["ctypeid1"].ToString(), delegate(string result)
                {
                    this.Form.mesMemo.Text = result;
                    this.Form.b_poscount.IsEnabled = false;
                });
            }
        }
        public PosCountChangeAction(PosCountChangeForm form)
            : base(form)
        {
        }
        public PosCountChangeAction()
			: base()
		{
			
		}
        protected override PosCountChangeForm CreateForm()
        {
            return GamlReader.LoadForm<PosCountChangeForm>("Pos/PosCountChange.gaml");
		}
    }
}
