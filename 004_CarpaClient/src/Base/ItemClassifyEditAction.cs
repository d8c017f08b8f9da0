/*
 * Edits or creates a node in the item classification tree. If the server context holds "itemdata",
 * the dialog edits that row and keeps it as the baseline; otherwise it creates a new node. doOk
 * reads the form, closes early when nothing changed, applies the attribute rules, and hands the
 * data to EditItem. EditItem checks the name on the server, asks before saving a duplicate name,
 * then saves and closes with OK on success. Attribute 0 is the category kind, which may only sit
 * at the first level (parent "00000").
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class ItemClassifyEditAction
        : PageAction<ItemClassifyEditForm, ItemClassifyEditServiceProxy>
    {

        /// <summary>
        /// Baseline of the edited node, or null in create mode; doOk and IfCanEditAttribute compare
        /// the form against it.
        /// </summary>
        private IHashObject oldData;
        public override void Initialize()
        {
            base.Initialize();
            //注册快捷键
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
            //数据
            oldData = ServerContext["itemdata"] as IHashObject;
            // A missing or non-IHashObject entry leaves null, which puts doOk in create mode.
            oldData = oldData != null ? oldData.Clone() : null;
        }
        private void DoCtrlS()
        {
            Form.btnOk.DoClick();
        }
        public void doOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            //上级id 如果文本修改，会影响保存
            data["nodetypeid"] = Form.nodetypeid.Value;
            if (oldData != null)
            {
                //数据没变更
                if ((oldData.GetValue<string>("fullname", string.Empty) == data.GetValue<string>("fullname")) &&
                    (oldData.GetValue<Int32>("attribute", -1) == data.GetValue<Int32>("attribute")) &&
                    (oldData.GetValue<string>("comment", string.Empty) == data.GetValue<string>("comment")))
                {
                    // Only fullname, attribute and comment are compared, so an unchanged form
                    // closes without any server call.
                    this.Form.Close();
                    return;
                }
                // ismodify 1 marks the data as an update; both create branches set 0.
                data["ismodify"] = 1;
                //判断是否可以编辑当前属性
                IfCanEditAttribute(data);
                //修改名称
                EditItem(data);
            }
            else
            {
                // A first-level node (parent "00000") must be a category, so any other attribute
                // there is rejected.
                UIUtils.CheckError(data["nodetypeid"].ToString() == "00000" && data.GetValue<Int32>("attribute") != 0, "无法创建！第一级必须为分类！");
                //检查属性是否正确  如果是分类  给出提示警告 是否新建分类
                if (data.GetValue<int>("attribute") == 0)
                {
                    string message = "分类只能创建于第一级，确定继续？";
                    // The save for a new category runs only inside the confirmation callback, so
                    // cancelling saves nothing.
                    MessageBoxConfirm.ConfirmOk(message, delegate()
                    {
                        data["ismodify"] = 0;
                        EditItem(data);
                    });
                }
                else
                {
                    data["ismodify"] = 0;
                    EditItem(data);
                }
            }
        }

        /// <summary>
        /// 判断是否可以修改当前属性
        /// </summary>
        /// <param name="data"></param>
        private void IfCanEditAttribute(IHashObject data)
        {
            // The rules apply only when the attribute changed. A category can't become another
            // attribute, and nothing can become a category. A node with children (sonnum above 0)
            // keeps its attribute, and so does one the service reports as linked to items through
            // typeid and stypeid.
            if (!(oldData.GetValue<Int32>("attribute") == data.GetValue<Int32>("attribute")))
            {
                UIUtils.CheckError(oldData.GetValue<Int32>("attribute") == 0 && data.GetValue<Int32>("attribute") != 0, "分类无法修改为其他属性！");
                UIUtils.CheckError(oldData.GetValue<Int32>("attribute") != 0 && data.GetValue<Int32>("attribute") == 0, "无法修改为分类！");
                //判断是否已存在下级目录
                UIUtils.CheckError((int)this.Form.sonnum.Value > 0,"已存在下级目录，不能修改属性！");
                //判断是否已关联项目
                UIUtils.CheckError(Service.CheckItem(data["typeid"].ToString(), data["stypeid"].ToString()), "已关联项目，不能修改属性！");
            }
        }

        /// <summary>
        /// 编辑项目分类树
        /// </summary>
        /// <param name="data"></param>
        private void EditItem(IHashObject data)
        {
            //检测是否存在相同名称
            Service.CheckFullnameExists(data, result1 =>
            {
                if (result1)
                {
                    //询问是否继续操作
                    string message = "当前名称已存在，是否继续？";
                    MessageBoxConfirm.ConfirmOk(message, delegate()
                    {
                        // When the name already exists, saving happens only after the user
                        // confirms.
                        Service.EditItem(data, result =>
                        {
                            //提示
                            if (result)
                                MessageBox.Show("操作成功！", () =>
                                {
                                    Form.DoOk();
                                });
                            else
                                MessageBox.Show("操作失败！");
                        });
                    });
                    // Without this return, the plain save below would also run.
                    return;
                }
                Service.EditItem(data, result =>
                {
                    //提示
                    if (result)
                        MessageBox.Show("操作成功！", () =>
                        {
                            // DoOk runs after the success message is dismissed, closing the dialog
                            // with OK; a failed save only shows a message and leaves the dialog
                            // open.
                            Form.DoOk();
                        });
                    else
                        MessageBox.Show("操作失败！");
                });
            });
        }

        public ItemClassifyEditAction(ItemClassifyEditForm form)
            : base(form)
        {
        }

        public ItemClassifyEditAction()
        {
        }

        protected override ItemClassifyEditForm CreateForm()
        {
            return GamlReader.LoadForm<ItemClassifyEditForm>("Base/ItemClassifyEdit.gaml");
        }

    }
}
