// Written after its form (AccountTeamNoSortForm) and its caller (ArApCx_DetailQhAction.doSortTeamNo, which reads FormParams["radvalue"] on Ok).
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    /// 组号排序：选中的排序方式（单选按钮的数据字段，如 teamno）交给打开者
    /// </summary>
    public class AccountTeamNoSortAction : PageAction<AccountTeamNoSortForm, AccountTeamNoSortServiceProxy>
    {
        internal void doConfirm(object sender, EventArgs e)
        {
            RadioButton rad = Form.rad0.IsChecked ? Form.rad0 : (Form.rad1.IsChecked ? Form.rad1 : Form.rad2);
            Form.FormParams["radvalue"] = rad.DataField;
            Form.DoOk();
        }

        public AccountTeamNoSortAction(AccountTeamNoSortForm form) : base(form) { }

        public AccountTeamNoSortAction() { }

        protected override AccountTeamNoSortForm CreateForm()
        {
            return GamlReader.LoadForm<AccountTeamNoSortForm>("Account/AccountTeamNoSort.gaml");
        }
    }
}
