using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using CarpaClient.Plug;
using CarpaClient.Account;

namespace CarpaClient.Service
{
    /// <summary>
    /// Inter-branch receivable opening balances of one branch (menu LIMIT_INI_INNERAR: PageParams
    /// stypeid, sfullname). Each row is one counterpart branch (stypeid2), added, changed or viewed
    /// in STypeInnerARTotalItemAction, deleted through DelItem, or pulled in from the other
    /// branches through STypeInnerARTotalPullIntoAction.
    /// </summary>
    public class STypeInnerARTotalAction : PageAction<STypeInnerARTotalForm, STypeInnerARTotalServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.StypeName.Text = PageParams.GetValue<string>("sfullname");
        }

        /// <summary>
        /// 查询：another branch, chosen as the menu chooses it.
        /// </summary>
        public void btnSearchClick(object sender, EventArgs e)
        {
            IHashObject _params = new HashObject();
            _params.Add("SingleSel", 1);
            _params.Add("input", "inistypeinnerartotal");
            _params.Add("showstops", "0");
            AccountStypeInputAction action = ObjectFactory.Create<AccountStypeInputAction>(typeof(AccountStypeInputAction));
            action.PageParams = _params;
            action.Form.Ok += (a, b) =>
            {
                PageParams["stypeid"] = action.Form.StypeName.Value;
                PageParams["sfullname"] = action.Form.StypeName.Text;
                Form.StypeName.Text = action.Form.StypeName.Text;
                Form.grid.Pager.Refresh(PageParams);
            };
            action.ExecuteModal();
        }

        public void GridDbClick(object sender, EventArgs e)
        {
            OpenItem("chk");
        }

        public void btnItemAddClick(object sender, EventArgs e)
        {
            OpenItem("");
        }

        public void btnItemModClick(object sender, EventArgs e)
        {
            OpenItem("mod");
        }

        public void btnItemDelClick(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            Service.DelItem(PageParams.GetValue<string>("stypeid"), row.GetValue<string>("stypeid2"), delegate
            {
                Form.grid.Pager.Refresh();
            });
        }

        public void btnPullIntoClick(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(STypeInnerARTotalPullIntoAction));
            action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid");
            action.PageParams["sfullname"] = PageParams.GetValue<string>("sfullname");
            action.ExecuteModal();
            action.Form.Ok += delegate { Form.grid.Pager.Refresh(); };
        }

        /// <summary>
        /// type "" adds, "mod" changes and "chk" shows the selected counterpart's balance.
        /// </summary>
        private void OpenItem(string type)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (type != "")
            {
                if (row == null) return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(STypeInnerARTotalItemAction));
            action.PageParams["type"] = type;
            action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid");
            if (row != null && type != "") action.PageParams["stypeid2"] = row.GetValue<string>("stypeid2");
            action.ExecuteModal();
            action.Form.Ok += delegate { Form.grid.Pager.Refresh(); };
        }

        public STypeInnerARTotalAction(STypeInnerARTotalForm form) : base(form) { }
        public STypeInnerARTotalAction() { }

        protected override STypeInnerARTotalForm CreateForm()
        {
            return GamlReader.LoadForm<STypeInnerARTotalForm>("Service/STypeInnerARTotal.gaml");
        }
    }
}
