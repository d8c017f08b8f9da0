using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Pose.Proxy;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// POS提现查询 list, opened by PosSaleCashQueryAction with its conditions as page params;
    /// doInput asks the conditions again and requeries the grid.
    /// </summary>
    public class PosSaleCashMainAction : PageAction<PosSaleCashMainForm, PosSaleCashMainServiceProxy>
    {
        public void doInput(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();
            pageParams["notre"] = 1;
            var action = ObjectFactory.Create<PosSaleCashQueryAction>(typeof(PosSaleCashQueryAction));
            action.PageParams = pageParams;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                data["posbilltype"] = action.Form.DrpBillType.Value;
                GridPagerRefresh.doGridPagerRefresh(data, null, null, this.Form.grid);
            };
        }

        public PosSaleCashMainAction(PosSaleCashMainForm form) : base(form) { }
        public PosSaleCashMainAction() { }

        protected override PosSaleCashMainForm CreateForm()
        {
            return GamlReader.LoadForm<PosSaleCashMainForm>("QP/Pose/PosSaleCashMain.gaml");
        }
    }
}
