/*
 * Confirms a batch removal of price-protection records, using options picked in a small dialog.
 * Three radio buttons choose the scope, sent as state "1", "2" or "3". The radio handler enables
 * or disables the check box and the date pickers to match that scope, and the confirm handler then
 * packs every field and calls the service. A -1 reply reports that records are linked to notices;
 * any other reply closes the dialog as OK.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;

using CarpaServer.PriceProtect.Proxy;
using CarpaClient.Plug;
using Galbenia.Common;

namespace CarpaClient.PriceProtect
{
    public class PriceProtectSetDelAction : PageAction<
        PriceProtectSetDelForm,
        PriceProtectSetDelServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // Only the date-range choice (r3) requires both dates. The other scopes send whatever
            // the pickers hold.
            if (this.Form.r3.IsChecked)
            {
                if (this.Form.startdate.Value == null || this.Form.enddate.Value == null)
                    Galbenia.Windows.Common.UIUtils.CheckError(true, "日期输入错误，请检查！");
            }
            IHashObject datavalue = new HashObject();
            datavalue["nid"] = this.Form.nid.Value.ToString();
            // The state is "1" for r1 and "2" for r2. Anything else, including r3, is "3".
            datavalue["state"] = (this.Form.r1.IsChecked) ? "1" : ((this.Form.r2.IsChecked) ? "2" : "3");
            datavalue["chk"] = (this.Form.chk.IsChecked) ? "1" : "0";
            datavalue["startdate"] = DateUtils.DateToStr(this.Form.startdate.Value);
            datavalue["enddate"] = DateUtils.DateToStr(this.Form.enddate.Value);

            this.Service.ShowWaiting(this.Form, "请稍候...");

            this.Service.DelPriceProtect(datavalue, delegate(int r)
            {
                // Only -1 is treated as a refusal. Any other value, including 0, goes down the
                // success path.
                if (r == -1)
                {
                    Galbenia.Windows.Common.UIUtils.CheckError(true, "有包含价保通知的单据，不能批量删除！");
                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show("删除数据成功！", delegate()
                    {
                        // The form finishes with OK only after the user dismisses the success
                        // message.
                        this.Form.DoOk();
                    });
                }
            });
           
        }

        public void doChangeRad(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.RadioButton rad = (Galbenia.Windows.Controls.RadioButton)sender;
            // The radio button's Tag picks the scope. A Tag other than 1, 2 or 3 leaves the
            // controls as they are.
            switch (Convert.ToInt32(rad.Tag))
            {
                case 1:
                    // Scope 1 clears and locks the check box and disables both dates.
                    this.Form.chk.IsChecked = false;
                    this.Form.chk.IsEnabled = false;
                    this.Form.startdate.IsEnabled = false;
                    this.Form.enddate.IsEnabled = false;
                    break;
                case 2:
                    // Scope 2 allows the check box but keeps the dates disabled.
                    this.Form.chk.IsEnabled = true;
                    this.Form.startdate.IsEnabled = false;
                    this.Form.enddate.IsEnabled = false;
                    break;
                case 3:
                    // Scope 3 clears and locks the check box and enables the date range instead.
                    this.Form.chk.IsChecked = false;
                    this.Form.chk.IsEnabled = false;
                    this.Form.startdate.IsEnabled = true;
                    this.Form.enddate.IsEnabled = true;
                    break;

            }
        }




        public PriceProtectSetDelAction(PriceProtectSetDelForm form) : base(form) { }
        public PriceProtectSetDelAction() { }

        protected override PriceProtectSetDelForm CreateForm()
        {
            return GamlReader.LoadForm<PriceProtectSetDelForm>("PriceProtect/PriceProtectSetDel.gaml");
        }

    }
}
