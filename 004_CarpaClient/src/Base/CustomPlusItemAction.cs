/*
 * Creates a combined custom item from base items picked in a list. The save handler collects the
 * _id of each selected row and requires at least two. It then sends the code, the name, the id
 * list and a joined id string to the service. The integer reply chooses the outcome: 1 clears the
 * inputs, calls Form.DoOk and unticks every list row. Other replies only show a message. Cancel
 * calls Form.DoCancel.
 */
using System.Windows.Controls;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
namespace CarpaClient.Base
{
    public class CustomPlusItemAction : PageAction<CustomPlusItemForm, CarpaServer.Base.Proxy.CustomPlusItemServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        public void onSaveClick(object sender, System.EventArgs e)
        {
            Form.SaveData();
            List<string> nsIds = new List<string>();
            string baseItems = string.Empty;
            var rows = Form.BaseItemList.SelectedItems;
            // No selection or a single selected row is rejected with a message, because a
            // combination needs at least two base items.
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
            foreach (IHashObject row in rows)
            {
                nsIds.Add(row["_id"].ToString());
                // Appends a separator after each id. For example, ids "3" and "7" give "3я7я", and
                // the trailing separator is removed below to leave "3я7".
                baseItems += row["_id"].ToString() + "я";
            }
            if (baseItems.Length > 0)
            {
                baseItems = baseItems.Remove(baseItems.Length - 1);
            }
            // A new proxy instance is created for this call instead of using the page's Service
            // property.
            CarpaServer.Base.Proxy.CustomPlusItemServiceProxy Proxy = new CarpaServer.Base.Proxy.CustomPlusItemServiceProxy();
            Proxy.SaveNewPulsItem(Form.txtUserCode.Text.Trim(), Form.txtName.Text.Trim(), nsIds, baseItems, "a", "", "", (int res) =>
                {
                    // Reply codes: 0 is failure, 1 is success, 2 is a duplicate code or name, and
                    // any other value means an item with the same base items already exists.
                    if (res == 0)
                    {
                        MessageBox.Show("保存失败!");
                        return;
                    }
                    if (res == 1)
                    {
                        MessageBox.Show("保存成功!");
                        Form.txtName.Text = string.Empty;
                        Form.txtUserCode.Text = string.Empty;
                        Form.DoOk();
                        // Clears __selected on every row. The data source is then assigned back to
                        // itself so the list shows the rows unticked.
                        for (int i = 0; i < Form.BaseItemList.DataSource.Count; i++)
                        {
                            ((HashObject)Form.BaseItemList.DataSource[i])["__selected"] = false;
                        }
                        Form.BaseItemList.DataSource = Form.BaseItemList.DataSource;
                    }
                    else if (res == 2)
                    {
                        MessageBox.Show("不能存在相同编号或名称的自由项!");
                    }
                    else
                    {
                        MessageBox.Show("已经存在相同的基本项!");
                    }
                });
        }

        public void onCannelClick(object sender, System.EventArgs e)
        {
            Form.DoCancel();

        }
        public CustomPlusItemAction(CustomPlusItemForm form) : base(form)
        {
        }

        public CustomPlusItemAction()
        {
        }

        protected override CustomPlusItemForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CustomPlusItemForm>("Base/CustomPlusItem.gaml");
        }
    }
}
