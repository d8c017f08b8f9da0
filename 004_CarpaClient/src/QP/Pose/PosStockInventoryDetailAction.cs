using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Pose.Proxy;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// POS盘点单明细：由盘点单结转主窗体（选中的盘点单）或明细查询条件打开；“查询”按新条件重查。
    /// </summary>
    public class PosStockInventoryDetailAction : PageAction<PosStockInventoryDetailForm, PosStockInventoryDetailServiceProxy>
    {
        public void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosStockInventoryDetailQueryAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                PosStockInventoryDetailQueryForm queryForm = (PosStockInventoryDetailQueryForm)action.Form;
                IHashObject data = queryForm.SaveData();
                data["posbilltype"] = queryForm.DrpBillType.Value;
                data["checkcode"] = 0;
                Form.grid.Pager.Refresh(data);
            };
        }

        public PosStockInventoryDetailAction(PosStockInventoryDetailForm form)
            : base(form)
        {
        }

        public PosStockInventoryDetailAction()
        {
        }

        protected override PosStockInventoryDetailForm CreateForm()
        {
            return GamlReader.LoadForm<PosStockInventoryDetailForm>("QP/Pose/PosStockInventoryDetail.gaml");
        }
    }
}
