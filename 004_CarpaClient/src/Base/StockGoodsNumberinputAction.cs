using System;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// Condition form of the stock batch query (menu LIMIT_STOCKBATCH_QUERY, and the query button
    /// of StockGoodsNumberAction). Like ItemClassifyInputAction it either returns to its caller or
    /// opens the batch report; its service sets "notre" to 0 when the caller gives none.
    /// </summary>
    public class StockGoodsNumberinputAction : ReportBasePager<StockGoodsNumberinputForm, StockGoodsNumberinputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(Object sender, EventArgs e)
        {
            var condition = Form.SaveData(false, true);
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);

            // "notre" 1: the caller opened this as a dialog and reads the condition itself.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                var action = Plug.ObjectFactory.Create<PageAction>(typeof(StockGoodsNumberAction));
                new ActionFormEvent().doExecuteMdiClose(action, condition, Form);
            }
        }

        public StockGoodsNumberinputAction(StockGoodsNumberinputForm form) : base(form)
        {
        }

        public StockGoodsNumberinputAction()
        {
        }

        protected override StockGoodsNumberinputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StockGoodsNumberinputForm>("Base/StockGoodsNumberinput.gaml");
        }
    }
}
