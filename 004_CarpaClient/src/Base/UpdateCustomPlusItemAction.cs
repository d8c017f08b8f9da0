// Written after its twin CustomPlusItemAction (the same controls; its save sends flag "a" with no pid), its form (UpdateCustomPlusItemForm) and its caller (CustomPlusItemEditAction, which gives pid and itemids).
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// 修改组合项：编号、名称与所选基本项，经 CustomPlusItemService.SaveNewPulsItem 以 pid、原 itemids 保存
    /// </summary>
    public class UpdateCustomPlusItemAction : PageAction<UpdateCustomPlusItemForm, UpdateCustomPlusItemServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // 组合项的编号与名称
            Service.GetCustomPlusInfo(PageParams.GetValue<string>("pid"), delegate(IList list)
            {
                if (list == null || list.Count == 0) return;
                IHashObject row = (IHashObject)list[0];
                Form.txtUserCode.Text = row.GetValue<string>("usercode", "");
                Form.txtName.Text = row.GetValue<string>("fullname", "");
            });
        }

        /// <summary>
        /// 保存（同新增组合项，至少两个基本项）
        /// </summary>
        public void btnOk(object sender, System.EventArgs e)
        {
            Form.SaveData();
            var rows = Form.BaseItemList.SelectedItems;
            if (rows.Count == 0)
            {
                MessageBox.Show("请先选择基本项信息!");
                return;
            }
            if (rows.Count == 1)
            {
                MessageBox.Show("选择的基本项信息至少为两个!");
                return;
            }
            List<string> nsIds = new List<string>();
            foreach (IHashObject row in rows)
                nsIds.Add(row["_id"].ToString());
            string baseItems = string.Join("я", nsIds.ToArray());
            // flag: "a" adds (CustomPlusItemAction); "u" updates the item pid, whose former base items are itemids
            new CustomPlusItemServiceProxy().SaveNewPulsItem(Form.txtUserCode.Text.Trim(), Form.txtName.Text.Trim(), nsIds, baseItems, "u",
                PageParams.GetValue<string>("itemids"), PageParams.GetValue<string>("pid"), (int res) =>
                {
                    if (res == 0)
                        MessageBox.Show("保存失败!");
                    else if (res == 1)
                    {
                        MessageBox.Show("保存成功!");
                        Form.DoOk();
                    }
                    else if (res == 2)
                        MessageBox.Show("不能存在相同编号或名称的自由项!");
                    else
                        MessageBox.Show("已经存在相同的基本项!");
                });
        }

        public UpdateCustomPlusItemAction(UpdateCustomPlusItemForm form) : base(form) { }

        public UpdateCustomPlusItemAction() { }

        protected override UpdateCustomPlusItemForm CreateForm()
        {
            return GamlReader.LoadForm<UpdateCustomPlusItemForm>("Base/UpdateCustomPlusItem.gaml");
        }
    }
}
