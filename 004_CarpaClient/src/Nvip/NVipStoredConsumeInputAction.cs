/*
 * Input form for querying VIP stored-value consumption. On confirm it collects the form data and
 * saves the input as the default scheme when UserConfig.saveinput is set. A caller that set notre
 * to 1 then gets the dialog's Ok raised. Otherwise NVipStoredConsumeListAction is opened with the
 * collected data through doExecuteMdiClose.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Nvip.Proxy;

namespace CarpaClient.Nvip
{
    public class NVipStoredConsumeInputAction : ReportBasePager<NVipStoredConsumeInputForm, NVipStoredConsumeInputServiceProxy>
    {
        #region 公开成员

        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 事件
        internal void doConfirm(object sender, EventArgs e)
        {
            var h = Form.SaveData(false,true);
            // Saving the scheme happens before either branch, so it applies whether or not a list
            // window is opened.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // When notre is 1, DoOk returns the input to the caller instead of opening a new list
            // window.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                var action2 = ObjectFactory.Create<PageAction>(typeof(NVipStoredConsumeListAction));
                // h, the data collected above, becomes the list action's query input, and this
                // form is passed along with it.
                new ActionFormEvent().doExecuteMdiClose(action2, h, Form);
            }
        }

        internal void doBillDataSelectorInitV(object sender, EventArgs e)
        {
            
        }
        internal void doBillDataSelectorSelectedV(object sender, SelectorSelectedEventArgs e)
        {
            
        }
        #endregion

        #region 构造函数
        public NVipStoredConsumeInputAction(NVipStoredConsumeInputForm form) : base(form) { }
        public NVipStoredConsumeInputAction() { }
        #endregion
        protected override NVipStoredConsumeInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<NVipStoredConsumeInputForm>("Nvip/NVipStoredConsumeInput.gaml");
        }
        #endregion
    }
}
