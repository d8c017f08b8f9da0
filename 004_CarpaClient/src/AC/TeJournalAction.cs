/*
 * Generates journal vouchers for an account over a date range and reports the result. The field
 * endJournalDate holds the account's finish day. Initialize seeds it from the server context, and
 * it is replaced whenever the account changes. ChangeStype and TypeChange both derive the begin
 * and end dates from it according to the selected mode. DoOk sends the form data to the service,
 * then shows either a completion message or a dialog listing each reported problem.
 */
using System;
using System.Text;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Vch;
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.AC.Proxy;
using Galbenia.Windows.Common;
using System.Collections.Generic;

namespace CarpaClient.AC
{
    public class TeJournalAction : PageAction<TeJournalForm, TeJournalServiceProxy>
    {
        #region 重载
        /// <summary>
        /// Finish day kept as text. Mode 0 parses it with DateTime.Parse, so it must be in a format
        /// the current culture can read.
        /// </summary>
        string endJournalDate = string.Empty; 
        public override void Initialize()
        {
            base.Initialize();
            //初始信息
            this.Form.beginday.IsReadOnly = true;
            // Read from the beginday key of the finishday context object.
            this.endJournalDate = ((HashObject)this.ServerContext["finishday"]).GetValue<string>("beginday");
        }
        #endregion

        //生成日记账凭证
        internal void DoOk(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData(false, true);

            this.Service.Process(data, delegate(IList list)
            {
                #region 已完成
                // Success is a single result row carrying a finish key. Any other result,
                // including an empty list, is shown as a list of problems.
                if (list.Count == 1 && ((HashObject)list[0]).ContainsKey("finish"))
                {
                    new MessageBoxDelegate().doMessageBoxDelegateClose("操作完成！", this.Form);
                }
                else
                {
                    #region 有错误未生成成功的
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                    // Dialog text is built from each row's content; the raw list is passed along
                    // too.
                    action.PageParams["txt"] = this.createText(list);
                    action.PageParams["list"] = list;
                    action.PageParams["title"] = "未生成日记账凭证检查结果";
                    action.ExecuteModal();
                    #endregion
                }
                #endregion
            });
        }

        /// <summary>
        /// Writes each item's content value as its own line; a null content gives an empty line.
        /// Every item is cast to HashObject by the loop.
        /// </summary>
        private string createText(IList list)
        {
            StringBuilder txtStr = new StringBuilder();
            foreach (HashObject item in list)
            {
                txtStr.AppendLine(Convert.ToString(item["content"]));
            }
            return txtStr.ToString();
        }
        /// <summary>
        /// 修改账户后，改变日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ChangeStype(object sender, EventArgs e)
        {
            string stypeid = (string)this.Form.stype.Value;
            // The finish day arrives in a callback, and the dates are rebuilt inside it so they
            // use the new value. Mode 1 fetches the period start synchronously and runs from there
            // to the finish day. Mode 0 runs from the finish day to the following day.
            this.Service.GetFinishDay(stypeid, result =>
                {
                    this.endJournalDate = result;
                    this.Form.finishday.Text = this.endJournalDate;
                    int select = this.Form.type.SelectedIndex;
                    if (select == 1)
                    {
                        string begindate = this.Service.GetPeriodBeginDate(stypeid);
                        this.Form.beginday.Text = begindate;
                        this.Form.beginday.Value = begindate;
                        this.Form.endday.Text = this.endJournalDate;
                        this.Form.endday.Value = this.endJournalDate;
                    }
                    else if (select == 0)
                    {
                        this.Form.beginday.Text = this.endJournalDate;
                        this.Form.beginday.Value = this.endJournalDate;
                        TimeSpan ts = new TimeSpan(1, 0, 0, 0);
                        // One day after the finish day, written in the current culture's short
                        // date pattern.
                        this.Form.endday.Text = DateTime.Parse(this.endJournalDate).Add(ts).ToShortDateString();
                        this.Form.endday.Value = DateTime.Parse(this.endJournalDate).Add(ts).ToShortDateString(); 
                    }
                });
        }
        /// <summary>
        /// 判断时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void TypeChange(object sender, EventArgs e)
        {
            // Same date rules as the callback in ChangeStype, using the finish day already held.
            // Any other mode leaves both dates as they are and editable.
            string stypeid = (string)this.Form.stype.Value;
            int select = this.Form.type.SelectedIndex;
            #region 判断日期是否可以修改
            // Modes 0 and 1 both lock the start date and leave the end date editable; each mode
            // fills the dates itself.
            this.Form.beginday.IsReadOnly = (select == 0 || select == 1);
            this.Form.endday.IsReadOnly = false;
            #endregion
            #region 判断日期规则
            if (select == 1)
            {
                string begindate = this.Service.GetPeriodBeginDate(stypeid);
                this.Form.beginday.Text = begindate;
                this.Form.beginday.Value = begindate;
                this.Form.endday.Text = this.endJournalDate;
                this.Form.endday.Value = this.endJournalDate;
            }
            else if (select == 0)
            {
                this.Form.beginday.Text = this.endJournalDate;
                this.Form.beginday.Value = this.endJournalDate;
                TimeSpan ts = new TimeSpan(1, 0, 0,0);
                this.Form.endday.Text = DateTime.Parse(this.endJournalDate).Add(ts).ToShortDateString();
                this.Form.endday.Value= DateTime.Parse(this.endJournalDate).Add(ts).ToShortDateString();
            }
            #endregion
        }
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">表单</param>
        public TeJournalAction(TeJournalForm form) : base(form) { }
        public TeJournalAction() { }

        protected override TeJournalForm CreateForm()
        {
            return GamlReader.LoadForm<TeJournalForm>("AC/TeJournal.gaml");
        }
        #endregion
    }
}
