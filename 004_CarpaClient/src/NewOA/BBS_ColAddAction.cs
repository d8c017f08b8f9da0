/*
 * Dialog for adding a forum column: it collects a name, description, background colour, icon and
 * who may register, and sends them to the service's Add call. The colour drop-down paints itself
 * in its chosen colour, and icon list items render as icons only. The dialog closes only when the
 * server reports success.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Plug;

using CarpaServer.NewOA.Proxy;
using CarpaServer.NewOA;

namespace CarpaClient.NewOA 
{
    /// 
    /// 查询视图事件操作类
    /// 完成创建表单
    /// 窗体事件响应处理
    /// 窗体消息响应处理
    /// 工具条、菜单命令的响应处理
    /// 加工 DataGrid中的数据
    /// 扩展表单设计器功能等
    /// 自定义事件
    /// 
    public class BBS_ColAddAction : PageAction<BBS_ColAddForm,BBS_ColAddServiceProxy>
    {
        /// 
        /// 窗口初始化
        /// 
        public override void Initialize()
        {
            base.Initialize();
            // Called with null arguments so the colour box shows its starting value's colour as
            // soon as the form opens.
            DoBackColorChange(null, null);
        }
        /// 
        /// 背景色VALUE响应方法
        /// 
        public void DoBackColorListItemRendering(object sender, ListItemRenderingEventArgs e){
            // Each list item's value is used directly as its own background colour, so users see
            // the colour they are picking.
            e.BackColor = (string)e.Value;
        }

        /// 
        /// 背景色值改变影藏响应方法
        /// 
        public void DoBackColorChange(object sender, EventArgs e) {
            DropDownEdit edBackColor = Form.edBackColor;
            edBackColor.BackColor = (string)edBackColor.Value;
        }

        /// 
        /// 确定响应方法
        /// 
        public void DoBtnOkClick(object sender, EventArgs e){
            string catalog = Form.catalogName.Text;
            object[] purviewList = (object[])Form.purviewList.Value;
            // An empty name stops the method here before anything is sent.
            UIUtils.CheckError(catalog == "", "栏目名称不能为空");
            int reguser = 0;
            int regdept = 0;
            // One selected entry sets one flag: value 0 sets reguser and value 1 sets regdept.
            // More than one entry sets both, and an empty list leaves both at 0.
            if (purviewList.Length == 1) {
                reguser = Convert.ToInt32(purviewList[0]) == 0 ? 1 : 0;
                regdept = Convert.ToInt32(purviewList[0]) == 1 ? 1 : 0;
            }
            if (purviewList.Length > 1) {
                reguser = 1;
                regdept = 1;
            }
            // The two flags lead a fixed suffix; for example a list holding only 0 gives reguser 1
            // and regdept 0, so power is "10000001".
            string power = reguser.ToString() + regdept.ToString() + "000001";
            string icon = Form.rdioImg.Value.ToString();
            // Only the third '/'-separated part of the chosen icon value is sent; for example
            // "a/b/c.png" sends "c.png".
            string[] icons = icon.Split(new char[] { '/' });
            Service.Add(
                PageParams.GetValue<string>("s")
                , catalog, Form.menuDescrtion.Text
                , (Form.edBackColor.Value).ToString()
                , icons[2]
                , power
                , result => {
                        MessageBox.Show(result["msg"].ToString(), () => {
                            // The message is always shown, but a "re" of "0" is the only result
                            // that closes the dialog once the message is dismissed.
                            if (result["re"].ToString() == "0")
                            {
                                Form.DoOk();
                            }
                        });
                });
                
        }

        /// 
        /// 图标选择响应方法
        /// 
        public void DoListItemRendering(object sender, ListItemRenderingEventArgs e) {
            // Text is cleared so only the icon appears for each choice.
            e.Icon = e.Value.ToString();
            e.Text = null;
        }

        public BBS_ColAddAction(BBS_ColAddForm form)
            : base(form) {
        }

        public BBS_ColAddAction() {
        }

        protected override BBS_ColAddForm CreateForm() {
            return GamlReader.LoadForm<BBS_ColAddForm>("NewOA/BBS_ColAdd.gaml");
        }
    }
}
