/*
 * Page action for the forum top-ten view. Apart from the base class's setup, it only loads its
 * form layout. Its behaviour beyond loading comes from the base PageAction and the layout file.
 */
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
    public class BBS_ToptenAction : PageAction<BBS_ToptenForm,BBS_ToptenServiceProxy>
    {
        /// 
        /// 窗口初始化
        /// 
        public override void Initialize()
        {
            base.Initialize();
        }
        #region "业务层接口方法调用事件响应处理"
        #endregion

        #region "常规事件处理"
        #endregion

        #region "自有方法定义"
        #endregion

        /// <summary>
        /// Wraps a form that has already been built.
        /// </summary>
        public BBS_ToptenAction(BBS_ToptenForm form)
            : base(form)
        {
        }

        public BBS_ToptenAction()
        {
        }

        protected override BBS_ToptenForm CreateForm()
        {
            // The layout is read from the NewOA forum layout path.
            return GamlReader.LoadForm<BBS_ToptenForm>("NewOA/BBS_Topten.gaml");
        }
    }
}
