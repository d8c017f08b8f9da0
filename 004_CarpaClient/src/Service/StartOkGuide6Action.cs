/*
 * Loads the StartOkGuide6 form and offers a button that opens the employee list. Initialize
 * enables that button only when Limit.LIMIT_EMPLOYEE_BASE is true, and doEmployee opens an
 * EmployeeListAction as an MDI page.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    public class StartOkGuide6Action: PageAction<StartOkGuide6Form, StartOkGuide6ServiceProxy>
    {
        public StartOkGuide6Action(StartOkGuide6Form form) : base(form)
        {
        }

        public StartOkGuide6Action()
        {
        }

        protected override StartOkGuide6Form CreateForm()
        {
            return GamlReader.LoadForm<StartOkGuide6Form>("Service/StartOkGuide6.gaml");
        }

        #region 初始化 Initialize
        public override void Initialize()
        {
            base.Initialize();
            // Without this permission, the button stays disabled, so doEmployee cannot be
            // triggered from it.
            this.Form.btnEmployee.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE;

        }
        #endregion

        #region 自定义方法 doXXX
        public void doEmployee(object sender, EventArgs e)
        {
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(Base.EmployeeListAction));

            // The employee list is opened with parid set to this fixed value.
            action.PageParams["parid"] = "00001";
            action.ExecuteMDI();
        }

        #endregion
    }
}
