/*
 * Lists total formulas in a paged grid. A double-click copies the row's fullname, express and
 * content into the form and closes it with OK. The user can also open the expression editor for
 * the same bill type, which refreshes the grid when it closes with OK, or delete the selected
 * formula through the service. The add button is disabled when bound data has at most one row, but
 * only until the pager has changed page once.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Linq;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Account;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Carpa.Net;


namespace CarpaClient.Account
{
    /// <summary>
    /// 「AcTotalFrom页面Action类」
    /// </summary>
    public class AcTotalFromAction : PageAction<AcTotalFromForm, AcTotalFromServiceProxy>
    {
        /// <summary>
        /// Set by PagerChange and never cleared here. Once it is set, later data binds no longer
        /// disable the add button.
        /// </summary>
        private bool changeFlag = false;
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;

            this.Form.fullname.Value = data["fullname"].ToString();
            this.Form.express.Value = data["express"].ToString();
            this.Form.content.Value = data["content"].ToString();
            this.Form.DoOk();
        }


        public void doExpress(object sender, EventArgs e)
        {
            // The editor is given this page's billtype. Its Ok handler refreshes the grid pager.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcTotalExpressAction));
            action.PageParams["billtype"] = this.PageParams["billtype"];
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                this.Form.grid.Pager.Refresh();
            };
        }

        public void DoDel(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            // The hidden billtype field must hold integer text, because Convert.ToInt32 throws on
            // anything else.
            Int32 tabledesknum = Convert.ToInt32(Form.billtype.Value);

            // The server deletes by the row's fullname within this bill type. The callback
            // refreshes the form whatever bool comes back.
            this.Service.Del(data.GetValue<string>("fullname"), tabledesknum, delegate(bool result)
            {
                this.Form.Refresh();
            } );
        }
        public void OnAtferDataBind(object sender, EventArgs e)
        {
            // For example, a first bind with 1 row disables the add button. After PagerChange has
            // run, a bind with 1 row leaves the button as it is. Nothing here enables it again.
            if (Form.grid.DataSource.Count <= 1&&!changeFlag) Form.addexp.IsEnabled = false;
        }
        public void PagerChange(object sender, System.ComponentModel.CancelEventArgs e)
        {
            changeFlag = true;
        }
        #region 方法
        public AcTotalFromAction(AcTotalFromForm form)
            : base(form)
        {
        }
        public AcTotalFromAction()
        { }
        protected override AcTotalFromForm CreateForm()
        {
            return GamlReader.LoadForm<AcTotalFromForm>("Account/AcTotalFrom.gaml");
        }
        #endregion
    }
}
