/*
 * Part of system management; it chooses which top-level menu groups are shown for one or more
 * account sets. The menu array names twelve checkbox controls on the form. Selecting exactly one
 * account set loads its saved template from the service and ticks the boxes to match, while
 * selecting none or several ticks every box. doOk reads all twelve boxes into rows and sends them,
 * together with the selected account sets, in one save call.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using CarpaServer.Tray.Proxy;
using System.Collections;
using CarpaClient;

namespace CarpaClient.Tray
{
    /// <summary>
    /// 做为系统管理的菜单模板配置
    /// </summary>
    public class MenuTemplateConfigAction : PageAction<MenuTemplateConfigForm, MenuTemplateConfigServiceProxy>
    {
        /// <summary>
        /// Each entry must equal a CheckBox Name in the gaml form, because FindControl looks it up
        /// by name and a missing control would make ck null.
        /// </summary>
        private readonly string[] menu = new string[] { "limit_menu_sale", "limit_menu_buy", "limit_menu_stock", "limit_menu_come", "limit_menu_finance", "limit_menu_ac", "limit_menu_te", "limit_menu_fixe", "limit_menu_vip", "limit_menu_repair", "limit_menu_mgr", "limit_menu_crm" };//菜单节点

        public override void Initialize()
        {
            base.Initialize();
        }

        public MenuTemplateConfigAction(MenuTemplateConfigForm form) : base(form) { }
        public MenuTemplateConfigAction() { }

        protected override MenuTemplateConfigForm CreateForm()
        {
            MenuTemplateConfigForm form = GamlReader.LoadForm<MenuTemplateConfigForm>("Tray/MenuTemplateConfig.gaml");
            return form;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doOk(object sender, EventArgs e)
        {
            IList list = Form.gridata.SelectedItems;
            UIUtils.CheckError(list == null || list.Count == 0, "请选择账套！");
            HashObjectList hoList = new HashObjectList();
            HashObject ho = null;
            for (int i = 0; i < menu.Length; i++)          // 菜单栏
            {
                CheckBox ck = Form.FindControl(menu[i]) as CheckBox;
                ho = new HashObject();
                ho["menuid"] = ck.Tag;
                ho["caption"] = ck.Text;
                ho["name"] = ck.Name;
                // IsChecked is nullable and only true counts as 1, so an indeterminate box is
                // saved as 0.
                ho["ischecked"] = ck.IsChecked == true ? 1 : 0;
                hoList.Add(ho);
            }

            string NameStr = "";
            // The callback reports one bool outcome for the whole save across all selected account
            // sets.
            Service.SaveMenuTemplateConfig(list, hoList, delegate(bool result)
            {
                if (result)
                    MessageBox.Show("账套" + NameStr + "模板配置成功！");
                else
                    MessageBox.Show("账套" + NameStr + "模板配置失败！");
            });
        }
        /// <summary>
        /// 主体改变执行方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSelectionChanged(object sender, EventArgs e)
        {
            IList selectedList = Form.gridata.SelectedItems;
            // A saved template is loaded only when exactly one account set is selected.
            if (selectedList != null && selectedList.Count == 1)
            {
                Service.GetTemplateConfig((selectedList[0] as HashObject).GetValue<string>("dataname"), delegate(IList result)
                {
                    for (int i = 0; i < menu.Length; i++)          // 菜单栏
                    {
                        CheckBox ck = Form.FindControl(menu[i]) as CheckBox;
                        if (result != null && result.Count > 0)
                        {
                            foreach (IHashObject ho in result)
                            {
                                // A checkbox with no row of the same name keeps its current state.
                                // Only a null or empty result resets every box to checked.
                                if (ho.GetValue<string>("name") == menu[i])
                                {
                                    ck.IsChecked = ho.GetValue<int>("ischecked") == 1 ? true : false;
                                }
                            }
                        }
                        else
                        {
                            ck.IsChecked = true;
                        }
                    }
                });
            }
            else
            {
                //菜单栏全部默认为可见
                for (int i = 0; i < menu.Length; i++)          // 菜单栏
                {
                    CheckBox ck = Form.FindControl(menu[i]) as CheckBox;
                    ck.IsChecked = true; ;
                }
            }
        }
    }
}
