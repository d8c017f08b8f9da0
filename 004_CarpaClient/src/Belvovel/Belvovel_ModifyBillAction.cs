/*
 * Backs the modal page that edits the lines of one return application; the calling page reads this
 * grid's rows on Ok and sends them to the service.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.Belvovel.Proxy;

namespace CarpaClient.Belvovel
{
    /// <summary>
    /// 品牌化-修改单据
    /// </summary>
    public class Belvovel_ModifyBillAction : PageAction<Belvovel_ModifyBillForm, Belvovel_ModifyBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void dochange(object sender, ColumnChangeEventArgs e)
        {
            // Any column change marks the selected row with state 1, flagging it as edited among
            // the rows the calling page collects.
            IHashObject item = Form.grid.SelectedRowData;

            //修改标记
            item["state"] = 1;
        }

        #region Constructors

        public Belvovel_ModifyBillAction(Belvovel_ModifyBillForm form)
            : base(form)
        {
        }

        public Belvovel_ModifyBillAction()
            : base()
        {
        }

        protected override Belvovel_ModifyBillForm CreateForm()
        {
            return GamlReader.LoadForm<Belvovel_ModifyBillForm>("Belvovel/Belvovel_ModifyBill.gaml");
        }

        #endregion
    }
}
