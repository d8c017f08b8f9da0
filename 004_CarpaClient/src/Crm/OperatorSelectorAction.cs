/*
 * Shows a grid of users to pick operators from. The selected rows are handed back through the
 * selectedData field, and the form closes with OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaServer.Crm.Proxy;
using CarpaServer.IMServer.Proxy;

namespace CarpaClient.Crm
{

    /// <summary>
    /// 客户、供应商业务员选择控制器类 
    /// </summary>
    public class OperatorSelectorAction : PageAction<OperatorSelectorForm, OperatorSelectorServiceProxy>
    {

        public OperatorSelectorAction(OperatorSelectorForm form) : base(form) { }

        public OperatorSelectorAction() { }
        public override void Initialize()
        {
            base.Initialize();
            // The grid is filled only when imswitch is true in the server context. The users come
            // asynchronously from MainAction's shared IM service, queried with the context's
            // connection string.
            if (Convert.ToBoolean(this.ServerContext["imswitch"]))
            {
                MainAction.iMNoSockUtils.Service.GetAllUsers(this.ServerContext["ConnectionString"].ToString(), (rs) => {   
                    this.Form.grid.DataSource = rs;
                });
            }
        }

        public void doSelect(object sender, EventArgs e)
        {
            // The selected rows are handed over as the grid's list, without copying them into
            // another collection.
            IList list = this.Form.grid.SelectedItems;
            this.Form.selectedData.Value = list;
            this.Form.DoOk();
        }

        protected override OperatorSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<OperatorSelectorForm>("Crm/OperatorSelector.gaml");
        } 

    }

}
