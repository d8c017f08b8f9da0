/*
 * Runs a balance check as soon as the page initializes. DoOk sends the form data plus the selected
 * type index to the service. If the returned list has rows, it opens a list page with the data and
 * rows, modally or as an MDI page depending on showmodal. If the list is empty, it raises
 * DoContinue, or shows a balanced message when nothing subscribes. The form closes once the
 * service answers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Web;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Teller.Proxy;

namespace CarpaClient.Teller
{
    /// <summary>
    /// Te_CheckBalanceTeWithAcAction Class
    /// </summary>
    public class Te_CheckBalanceTeWithAcAction : PageAction<Te_CheckBalanceTeWithAcForm, Te_CheckBalanceTeWithAcServiceProxy>
    {
        /// <summary>
        /// Raised when the check finds no differences, or when the difference list page closes.
        /// </summary>
        public event EventHandler DoContinue;

        public override void Initialize()
        {
            base.Initialize();
            // Calls DoOk directly from Initialize with the form as sender, so the check starts
            // without the user pressing OK.
            DoOk(Form, new EventArgs());
        }



        internal void DoOk(object sender, EventArgs e)
        {
            var data = this.Form.SaveData(false, true);
            // type carries the selected index number, not the selected value.
            data["type"] = this.Form.type.SelectedIndex;
            Service.CheckBalance(data, delegate(IList dt)
            {
                //如果有差异,则打开差异执行界面
                if (dt.Count > 0)
                {
                    //关闭OK按钮界面,打开差异操作界面
                    var acAction = ObjectFactory.Create<PageAction>(typeof(Te_CheckBalanceTeWithAcListAction));
                    IHashObject resultData = new HashObject();
                    // A clone of the data gets the difference rows under details and goes to the
                    // list page as PageParams["data"], so the details key is set only on the copy.
                    resultData = data.Clone(true);
                    resultData["details"] = dt;
                    acAction.PageParams["data"] = resultData;
                    // DoContinue is raised only when the list page closes, and it receives the
                    // EventArgs that DoOk was called with.
                    acAction.Form.Closed += (sender1, e1) =>
                    {
                        if (DoContinue != null)
                            DoContinue(this, e);
                    };
                    if (data.GetValue<int>("showmodal") == 1)
                        acAction.ExecuteModal();
                    else
                        acAction.ExecuteMDI();
                }
                else
                {
                    //没有差异,底层执行保存操作
                    if (DoContinue != null)
                    {
                        DoContinue(this, e);
                    }
                    else
                    {
                        MessageBox.Show("出纳系统与总账期初数据平衡");
                    }
                }
                // Closes this form in both branches, right after the list page is opened or the
                // balanced result is handled.
                this.Form.Close();
            });
        }

        public Te_CheckBalanceTeWithAcAction(Te_CheckBalanceTeWithAcForm form)
            : base(form)
        {

        }

        public Te_CheckBalanceTeWithAcAction()
        {

        }


        /////////////////////////////////////////////////////////////////
        //    * @Attribute  : Abstract Method
        /////////////////////////////////////////////////////////////////

        protected override Te_CheckBalanceTeWithAcForm CreateForm()
        {
            string url = "Teller/Te_CheckBalanceTeWithAc.gaml";

            return GamlReader.LoadForm<Te_CheckBalanceTeWithAcForm>(url);
        }

    }
}
