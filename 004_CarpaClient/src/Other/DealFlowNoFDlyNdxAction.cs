/*
 * Shows the current accounting period on the form. On confirmation it sends the operator, year and
 * period to the service's DealFlowNoFDlyNdx call. The callback reads the returned message and
 * count, then shows one alert and closes the form on every path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;

using CarpaServer.Other.Proxy;

namespace CarpaClient.Other
{
    public class DealFlowNoFDlyNdxAction : PageAction<DealFlowNoFDlyNdxForm, DealFlowNoFDlyNdxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The period number is shown with a fixed text suffix.
            Form.Period.Text = CarpaClient.SysData.AcPeriod + "月";
        }

        internal void DoOK(object sender, System.EventArgs e)
        {
            IHashObject inparms;
            int DealCount = 0;
            string msg = string.Empty;

            inparms = new HashObject();
            inparms["OperatorID"] = CarpaClient.UserInfo.UserID;
            inparms["Year"] = CarpaClient.SysData.AcYearPeriod;
            inparms["Period"] = CarpaClient.SysData.AcPeriod;
            // RetMsg and RetDealCount are sent with empty and zero starting values. Their results
            // come back under the "@retmsg" and "@retdealcount" keys of the output.
            inparms["RetMsg"] = "";
            inparms["RetDealCount"] = 0;

            // The form is closed only inside the callback, after the outcome has been alerted.
            this.Service.DealFlowNoFDlyNdx(inparms, delegate(IHashObject outparms)
            {
                var result = CarpaClient.FormatData.GetHashObject<int>(outparms, "result", -1);
                // A nonzero result does not end the callback by itself. It only decides whether
                // the returned message is read, and a non-empty message is what selects the error
                // path.
                if (result != 0)
                {
                    msg = outparms.GetValue<string>("@retmsg", string.Empty);
                }

                // The count is read even on error, but it is used only when no message came back.
                DealCount = CarpaClient.FormatData.GetHashObject<int>(outparms, "@retdealcount", -1);
                if (!string.IsNullOrEmpty(msg))
                {
                    // After an error message the form is closed and the count check below is skipped.
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, msg);
                    this.Form.Close();
                    return;
                }


                // A count of zero shows the no-work notice, and any other count shows the success
                // notice.
                if (DealCount == 0)
                {
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, "本月无凭证，不需要整理。");
                    this.Form.Close();
                }
                else
                {
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, "凭证号整理成功！");
                    this.Form.Close();
                }
            }
            );
        }

        public DealFlowNoFDlyNdxAction(DealFlowNoFDlyNdxForm form)
            : base(form)
        {
        }

        public DealFlowNoFDlyNdxAction()
        {
        }

        protected override DealFlowNoFDlyNdxForm CreateForm()
        {
            return GamlReader.LoadForm<DealFlowNoFDlyNdxForm>("Other/DealFlowNoFDlyNdx.gaml");
        }
    }
}
