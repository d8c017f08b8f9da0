/*
 * Runs month-end processing for a selected type. DoConfirm sends the form's saved data to the
 * service, and the reply decides what happens next: a completion message, a dialog for the new
 * period, or a list of check results. DoStypeChange asks the service for the selected type's
 * current period and fills the form with it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using Carpa.Collections;
using CarpaServer.AC.Proxy;
using System.Text;
using Galbenia.Windows.Common;

namespace CarpaClient.AC
{
    public class Te_MonthProcAction : PageAction<Te_MonthProcForm, Te_MonthProcServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The rb control is enabled only when this limit flag is true.
            this.Form.rb.IsEnabled = Limit.LIMIT_TELLER_UNFINALCHECKOUT;
        }

        internal void DoConfirm(object sender, EventArgs e)
        {
            var data = Form.SaveData(false, true);
            Service.Process(data, (list) =>
            {
                // A reply of exactly one item with a "finish" key counts as done. Any other reply,
                // including an empty list, is shown as a list of check results.
                if (list.Count == 1 && ((HashObject)list[0]).ContainsKey("finish"))
                {
                    MessageBox.Show("操作完成！", () =>
                            {
                                // When finish is 1, the form stays open while the period dialog
                                // runs, using the same fyear, and closes only when that dialog
                                // closes.
                                if (((HashObject)list[0]).GetValue<int>("finish") ==1)
                                {
                                    var act = ObjectFactory.Create<PageAction>(typeof(SetNewAcPeriodAction));
                                    act.PageParams["fyear"] = data["fyear"];
                                    act.Form.Closed += delegate
                                    {
                                        Form.Close();
                                    };
                                    act.ExecuteModal();
                                }
                                else
                                    this.Form.Close();
                            });
                }
                else
                {
                    var act = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                    act.PageParams["txt"] = createText(list);
                    act.PageParams["list"] = list;
                    act.PageParams["title"] = "未生成日记账凭证检查结果";
                    act.ExecuteModal();
                }
            });
        }

        /// <summary>
        /// Builds one line per item from its "content" value.
        /// </summary>
        private string createText(IList list)
        {
            StringBuilder sb = new StringBuilder();
            foreach (HashObject item in list)
            {
                sb.AppendLine(Convert.ToString(item["content"]));
            }
            return sb.ToString();
        }
        internal void DoStypeChange(object sender, EventArgs e)
        {
            // The callback copies the returned period text and fyear into the form.
            Service.GetCurrentPeriod((string)Form.stypeFullName.Value, (data) =>
                {
                    Form.stypeState.Text = data.GetValue<string>("passperiod");
                    Form.Fyear.Value = data["fyear"];
                });
        }

        #region 构造方法
        public Te_MonthProcAction(Te_MonthProcForm form)
            : base(form)
        { }

        public Te_MonthProcAction()
        { }
        #endregion
        protected override Te_MonthProcForm CreateForm()
        {
            // The form's layout is loaded from a gaml file rather than built in code.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<Te_MonthProcForm>("AC/Te_MonthProc.gaml");
        }
    }
}
