/*
 * Checks whether any bills match the entered filter and opens the result page with them.
 * Initialize sets both dates to the system's current date. On confirm, the filter may first be
 * saved as the default scheme and is then sent to the service. The service's callback sorts the
 * returned bills into approved and draft id lists and passes them, with the bill type, to
 * CheckBillResultAction.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Service.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Service
{
    public class CheckBillInputAction : ReportBasePager<CheckBillInputForm, CheckBillInputServiceProxy>
    {
        public CheckBillInputAction(CheckBillInputForm form)
            : base(form)
        {
        }

        public CheckBillInputAction()
        {
        }

        protected override CheckBillInputForm CreateForm()
        {
            return GamlReader.LoadForm<CheckBillInputForm>("Service/CheckBillInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.CruDate;    //开始日期取当前日期
            this.Form.enddate.Text = SysData.CruDate;    //结束日期取当前日期
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // When the user has chosen to save input, the current filter is registered as the
            // default scheme before the query runs.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);

            IHashObject filter = this.Form.SaveData();
            this.Service.IfHaveBill(filter, delegate(IList billids)
            {
                if (billids != null && billids.Count > 0)
                {
                    HashObject param = new HashObject();

                    StringBuilder passbillids = new StringBuilder();
                    StringBuilder draftbillids = new StringBuilder();

                    foreach (IHashObject row in billids)
                    {
                        // Rows whose pass equals 1 count as approved; any other value counts as
                        // draft. For example, ids 5 (pass 1), 7 (pass 0) and 9 (pass 1) give
                        // passbillids "5,9" and draftBillIds "7".
                        if (Convert.ToInt16(row["pass"]) == 1)
                        {
                            passbillids.Append(row["billnumberid"]);
                            passbillids.Append(",");
                        }
                        else
                        {
                            draftbillids.Append(row["billnumberid"]);
                            draftbillids.Append(",");
                        }
                    }
                    // TrimEnd removes the trailing comma left by the loop.
                    param["passbillids"] = passbillids.ToString().TrimEnd(',');
                    param["draftBillIds"] = draftbillids.ToString().TrimEnd(',');
                    param["billtype"] = filter.GetValue<int>("billtype");

                    PageAction action = ObjectFactory.Create<PageAction>(typeof(CheckBillResultAction));
                    // Opens the result page and closes this input form.
                    new ActionFormEvent().doExecuteMdiClose(action, param, this.Form);
                }
                // Runs on every callback, but the alert appears only when the service returned
                // null or no bills.
                UIUtils.CheckAlert(billids == null || billids.Count == 0, "没有符合条件的单据。");
            });
        }
    }
}
