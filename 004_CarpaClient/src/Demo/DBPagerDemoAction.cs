/*
 * Minimal pager demo page. It adds nothing to base initialization and only supplies the
 * DBPagerDemo.gaml layout, either for a given form or through CreateForm.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaServer.Demo.Proxy;

namespace CarpaClient.Demo
{
    public class DBPagerDemoAction : PageAction<DBPagerDemoForm, DBPagerDemoServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region  构造函数和CreateForm

        public DBPagerDemoAction(DBPagerDemoForm form) : base(form)
        {
        }

        public DBPagerDemoAction()
        {
        }

        protected override DBPagerDemoForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DBPagerDemoForm>("Demo/DBPagerDemo.gaml");
        }

        #endregion
    }
}
