// Written after QP/Stat/ImportProduceModelAction (the other picker of production templates): the query, and the unite and disassembly buttons its form wires.
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 配方选择(~/Vch/ProduceModelSelector.gaml, FillLoadModelBill)：按配方名称、商品查询配方；组装、拆卸
    /// 返回选中的配方行与套数(num)；拆卸另带 type "c"(PacketBillService.LoadProduceModel 只按它分组装、拆卸)。
    /// </summary>
    public class ProduceModelSelectorAction : PageAction<ProduceModelSelectorForm, ProduceModelSelectorServiceProxy>
    {
        public ProduceModelSelectorAction(ProduceModelSelectorForm form)
            : base(form)
        {
        }

        public ProduceModelSelectorAction() { }

        protected override ProduceModelSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<ProduceModelSelectorForm>("Vch/ProduceModelSelector.gaml");
        }

        /// <summary>
        /// 确认时选中的配方行，带套数 num(拆卸另带 type "c")。
        /// </summary>
        public IHashObject ReturnRowData { get; private set; }

        //查询
        internal void doQuery(object sender, EventArgs e)
        {
            IHashObject para = new HashObject();
            para["TempName"] = Form.modelName.Text;
            para["PtypeId"] = Form.ptypeFullName.Value;
            Form.grid.Pager.Refresh(para);
        }

        //组装
        internal void doUnite(object sender, EventArgs e)
        {
            ReturnModel(false);
        }

        //拆卸
        internal void doDisassembly(object sender, EventArgs e)
        {
            ReturnModel(true);
        }

        private void ReturnModel(bool disassembly)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null || row.Count == 0) return;
            ReturnRowData = new HashObject();
            row.CopyTo(ReturnRowData);
            ReturnRowData["num"] = Form.modelNum.Value;
            if (disassembly)
                ReturnRowData["type"] = "c";
            Form.DoOk();
        }
    }
}
