/*
 * A small prompt for the name of a new rights template. On OK it checks that a name was typed,
 * stores it under "tpower" in the resultdata property, and closes with OK, so whoever opened the
 * dialog can read the name afterwards.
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
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.NewOA;

namespace CarpaClient.NewOA {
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
    
    [CommonAttribute.ExtendMap]
    public class BBS_ColSaveAsRightTemplateInputNameAction : PageAction<BBS_ColSaveAsRightTemplateInputNameForm,BBS_ColSaveAsRightTemplateInputNameServiceProxy> {
        #region "业务层接口方法调用事件响应处理"

        /// <summary>
        /// Stays null until doOK succeeds. After that it holds only the "tpower" entry.
        /// </summary>
        private IHashObject _resultdata;
        public IHashObject resultdata {
            get { return _resultdata; }
            set { _resultdata = value; }
        }
        #endregion

        #region "常规事件处理"
        #endregion

     
        /// 
        /// 窗口初始化
        /// 
        public override void Initialize() {
            base.Initialize();          
        }

        public void doOK(object sender, EventArgs e) {
            IHashObject resultdata = new HashObject();
            string tpowerString = Form.tpower.Text;
            // An empty name shows a message and keeps the dialog open, and resultdata stays as it
            // was.
            if (tpowerString.Equals("")) {
                MessageBox.Show("未填写模板名称！");
                return;
            }
            resultdata["tpower"] = Form.tpower.Text;
            // The new object is set through the property, so the local variable of the same name
            // does not leave the value on the local only.
            this.resultdata = resultdata;
            Form.DoOk();
        }

        public BBS_ColSaveAsRightTemplateInputNameAction(BBS_ColSaveAsRightTemplateInputNameForm form)
            : base(form) {
        }

        public BBS_ColSaveAsRightTemplateInputNameAction() {
        }

        protected override BBS_ColSaveAsRightTemplateInputNameForm CreateForm() {
            return GamlReader.LoadForm<BBS_ColSaveAsRightTemplateInputNameForm>("NewOA/BBS_ColSaveAsRightTemplateInputName.gaml");
        }

    }
}
