/*
 * Confirms a choice of account sets for installing or uninstalling an app. doconfig checks each
 * selected grid row against the mode in selecttype and collects the rows that pass. It then hands
 * them back through PageParams together with a whole-delete flag and closes the form with DoOk.
 */
using System.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using Carpa.Collections;
using System;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Plug
{
    public class AccountListAction : PageAction<AccountListForm, AccountListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }
        public void doconfig(object sender, System.EventArgs e)
        {
            IList gridData = Form.grid.SaveData();
            IList newGridData = new HashObjectList();
            IHashObject hashData = this.Form.SaveData();
            int oldAppCount = 0;//旧应用往年平台安装总数量
            int selAppCount = 0;//旧应用往年平台待删除总数量
            foreach (IHashObject item in gridData)
            {
                // Installed rows are counted whether or not they are selected, so oldAppCount
                // covers the whole grid.
                if (item.GetValue<int>("isinstalled") == 1) oldAppCount++;
                if (!item.GetValue<bool>("selected")) continue;
                // A selecttype of 0 means install, and any other value takes the uninstall branch.
                if (hashData.GetValue<int>("selecttype") == 0)
                {
                    DateTime d1 = Convert.ToDateTime(hashData.GetValue<string>("newversion"));
                    // A row with an empty oldversion skips the date check. Otherwise an error is
                    // raised when its old version date is later than newversion.
                    UIUtils.CheckError(!string.IsNullOrEmpty(item.GetValue<string>("oldversion"))
                         && DateTime.Compare(Convert.ToDateTime(item["oldversion"]), d1) > 0, string.Format("帐套{0}中的平台比安装的平台的版本高，请仔细核对", item.GetValue<string>("name")));
                    newGridData.Add(item);
                }
                else //卸载
                {
                    // Only installed rows may be uninstalled, and each row accepted here adds to
                    // selAppCount.
                    UIUtils.CheckError(item.GetValue<int>("isinstalled") == 0, string.Format("勾选的帐套【{0}】没有安装应用，不能卸载。", item.GetValue<string>("name")));
                    newGridData.Add(item);
                    selAppCount++;
                }
            }
            UIUtils.CheckError(newGridData.Count == 0, "请选择帐套！");
            Form.PageParams["grid"] = newGridData;
            // wholedelete is true when every installed row is selected for uninstall. With 3
            // installed rows, selecting all 3 gives 3 == 3 and true, while selecting 2 gives
            // false. In install mode selAppCount stays 0, so the flag is true only when no row is
            // installed.
            Form.PageParams["wholedelete"] = (oldAppCount == selAppCount) ? true : false;
            Form.DoOk();
        }

        public AccountListAction(AccountListForm form)
            : base(form)
        {
        }

        public AccountListAction()
        {
        }

        protected override AccountListForm CreateForm()
        {
            AccountListForm form = GamlReader.LoadForm<AccountListForm>("Plug/AccountList.gaml");
            return form;
        }
    }
}
