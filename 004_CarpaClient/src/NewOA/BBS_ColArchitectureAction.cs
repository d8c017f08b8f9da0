namespace CarpaClient.NewOA
{
    using System;
    using Carpa.Collections;
    using CarpaClient.Plug;
    using CarpaServer.NewOA.Proxy;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;

    /// <summary>
    /// 板块结构：三个表格列出各级板块(BBS_ColMain 的【板块结构】打开)
    /// </summary>
    public class BBS_ColArchitectureAction : PageAction<BBS_ColArchitectureForm, BBS_ColArchitectureServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 【双击】板块后进入板块修改，关闭后刷新本页
        /// </summary>
        public void DoClick(object sender, EventArgs e)
        {
            IHashObject row = ((DataGrid)sender).SelectedRowData;
            if (row == null) return;
            var action = ObjectFactory.Create<PageAction>(typeof(BBS_ColModifyAction));
            action.PageParams["typeid"] = row["typeid"];
            action.Form.Closed += (sender1, e1) => { base.Form.Refresh(); };
            action.ExecuteModal();
        }

        /// <summary>
        /// 板块按自己的 fontcolor 着色
        /// </summary>
        public void DoCellRendering(Object sender, DataGridCellRenderingEventArgs e)
        {
            var data = (IHashObject)e.RowData;
            e.TextColor = data.GetValue<string>("fontcolor");
        }

        public void DoRowMouserEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipCustomerTraveler("鼠标双击修改板块").SetTipCustomer(sender, e);
        }

        public BBS_ColArchitectureAction(BBS_ColArchitectureForm form) : base(form)
        {
        }

        public BBS_ColArchitectureAction()
        {
        }

        protected override BBS_ColArchitectureForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_ColArchitectureForm>("NewOA/BBS_ColArchitecture.gaml");
        }
    }
}
