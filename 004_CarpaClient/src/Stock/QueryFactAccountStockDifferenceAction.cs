using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 实物账面库存差异 - 条件输入: opened by the LIMIT_STORAGE_ENTITYDIFFERENCE menu with the user's
    /// branch; confirm opens the difference report (FactAccountStockDifferenceAction) with the branch,
    /// store, goods and stopped-goods choice, and closes.
    /// </summary>
    public class QueryFactAccountStockDifferenceAction : ReportBasePager<QueryFactAccountStockDifferenceForm, QueryFactAccountStockDifferenceServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(FactAccountStockDifferenceAction)), data, Form);
        }

        public QueryFactAccountStockDifferenceAction(QueryFactAccountStockDifferenceForm form)
            : base(form)
        {
        }

        public QueryFactAccountStockDifferenceAction()
        {
        }

        protected override QueryFactAccountStockDifferenceForm CreateForm()
        {
            return GamlReader.LoadForm<QueryFactAccountStockDifferenceForm>("Stock/QueryFactAccountStockDifference.gaml");
        }
    }
}
