/*
 * Runs the year-end carry-forward for one branch, taking its parameters from the form. After the
 * user confirms that a backup exists, doConfirm checks the branch id from the form and asks the
 * server whether unposted POS drafts exist. Only after that does it call doYearEnd, which sends
 * the year-end request. Each server call reports back through a callback, so the order of the
 * steps is kept by nesting those callbacks. The integer the year-end call returns is turned into a
 * message for the user.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Controls;
using CarpaServer.Service.Proxy;
using AppUtils = CarpaClient.AppUtils;
using CarpaClient;

namespace CarpaClient.Service {
	public class YearEndJmAction : PageAction<YearEndJmForm, YearEndJmServiceProxy> {

		public YearEndJmAction(YearEndJmForm form)
			: base(form) {
		}

		public YearEndJmAction() {
		}

		protected override YearEndJmForm CreateForm() {
			return GamlReader.LoadForm<YearEndJmForm>(@"Service/YearEndJm.gaml");
		}

		public override void Initialize() {
			base.Initialize();


		}

        internal void doConfirm(object sender, EventArgs e) {
            MessageBoxConfirm.ConfirmOk("请您确定已备份好数据库、程序，并开始年结存吗？", delegate()
            {
                IHashObject PageParams = Form.SaveData();
                string branchId = PageParams.GetValue<string>("branchid", "");
                // UIUtils.CheckError is given a condition that is true for an empty branch id or
                // for one whose first five characters are not "00004", together with the branch
                // error text.
                UIUtils.CheckError(branchId == "" || AppUtils.Left(branchId, 5) != "00004", "加盟机构错误");
                // When the server reports POS drafts, a second confirmation warns that year-end
                // clears unposted POS tickets, and declining it ends the flow without calling
                // doYearEnd.
                Service.HavePosDraft(branchId, delegate(bool re)
                {
                    if (re)
                    {
                        if (UIUtils.Confirm("年结存将清除未过帐的POS小票，可能会造成帐务数据错误。是否继续"))
                        {
                            doYearEnd();
                        }
                    }
                    else
                    {
                        doYearEnd();
                    }
                });
            }
            );
        }
        private void doYearEnd()
        {
            // Reads the form again rather than taking data from doConfirm, then sets chkPtype and
            // chkVip to 0 so those two values are sent as 0 whatever the form held.
            IHashObject PageParams = Form.SaveData();
            PageParams["chkPtype"] = 0;
            PageParams["chkVip"] = 0;
            Service.ShowWaiting(Form, "正在年结存");
            Service.DoYearEnd(PageParams,
                delegate(int result)
                {
                    // 0 means success; -1, -2, -30 and -31 each get their own message, and any
                    // other value falls through to the generic unknown-error text.
                    switch (result)
                    {
                        case 0:
                            new MessageBoxDelegate().doMessageBoxDelegateOk("年结存已正确完成，确认退出！", Form);
                            break;
                        case -1:
                            new MessageBoxDelegate().doMessageBoxDelegateOk("年结存时出现未知错误！错误号：-1", Form);
                            break;
                        case -2:
                            new MessageBoxDelegate().doMessageBoxDelegateOk("本期还没有开账，不能进行年结存！", Form);
                            break;
                        case -30:
                            new MessageBoxDelegate().doMessageBoxDelegateOk("还有单据没有验收，请检查！", Form);
                            break;
                        case -31:
                            new MessageBoxDelegate().doMessageBoxDelegateOk("还有POS零售结存来的单据没有过账，请检查！", Form);
                            break;
                        default:
                            new MessageBoxDelegate().doMessageBoxDelegateOk("年结存时出现未知错误！", Form);
                            break;
                    }
                }
            );
        }
	}
}
