/*
 * Collects the conditions for the stock check report. doConfirm builds a parameter set from the
 * saved form data: dates as strings, chkPf, a Range code and a type code. If the start date is
 * later than the end date, it shows an alert instead. Otherwise it may save the inputs as the
 * default scheme, then passes the parameters, a new UnStockCheckListAction and this form to
 * ActionFormEvent.doExecuteMdiClose.
 */
using System;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using SelneFen.Stock;


namespace CarpaClient.Stock
{
    /// <summary>
    /// 报表库存盘点输入条件
    /// </summary>
    public class UnStockCheckInputAction : ReportBasePager<UnStockCheckInputForm, UnStockCheckInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 确认事件函数
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject dt = Form.SaveData();
            IHashObject pm = dt.Clone();
            // Both dates are parsed from the form's string values only so they can be compared
            // below. The parameters carry string forms of the dates instead.
            DateTime dtstart = DateUtils.StrToDate(Form.strStartDate.Value.ToString()).Value;
            DateTime dtend = DateUtils.StrToDate(Form.strEndDate.Value.ToString()).Value;
            pm["startDate"] = DateUtils.DateToStr(Form.strStartDate.Value);
            pm["endDate"] = DateUtils.DateToStr(Form.strEndDate.Value);
            pm["chkPf"] = dt.GetValue<int>("chkPf");
            // Range is 0 when notzero is checked, 1 when allinout is checked, and 2 otherwise.
            // notzero takes precedence if both are checked.
            if (Form.notzero.IsChecked)
                pm["Range"] = 0;
            else if (Form.allinout.IsChecked)
                pm["Range"] = 1;
            else
                pm["Range"] = 2;
            // When the start date is after the end date, only the alert appears; nothing opens and
            // this form stays open.
            if (dtstart > dtend)
            {
                UIUtils.CheckAlert(true, "起始日期不能大于截止日期！");
            }
            else
            {
                // When zc is visible, type is 0 if zc is checked and 1 otherwise. When zc is
                // hidden, type is always 0.
                if(Form.zc.IsVisible)
                {
                    pm["type"] = Form.zc.IsChecked ? 0 : 1;
                }
                else
                {
                    pm["type"] = 0;
                }                         
                if (UserConfig.saveinput)
                {
                    schemeEvent.DefaultSchemeRegClick(true);
                }
                ActionFormEvent evt = new ActionFormEvent();
                PageAction action = ObjectFactory.Create<PageAction>(typeof(UnStockCheckListAction));
                // The new list action, the parameter set built above and this form are handed
                // together to ActionFormEvent.doExecuteMdiClose.
                evt.doExecuteMdiClose(action, pm, Form);
            }
        }

        #region 构造函数
        public UnStockCheckInputAction(UnStockCheckInputForm form)
            : base(form)
        {
        }

        public UnStockCheckInputAction()
        {
        }
        #endregion

        /// <summary>
        /// 创建表单
        /// </summary>
        /// <returns></returns>
        protected override UnStockCheckInputForm CreateForm()
        {
            return GamlReader.LoadForm<UnStockCheckInputForm>("Stock/UnStockCheckInput.gaml");
        }
    }
}
