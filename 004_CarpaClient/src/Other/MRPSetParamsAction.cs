/*
 * Sends the edited MRP parameter rows to the server and closes the form once the save returns.
 * DoOkClick gets the rows from the grid with SaveData and passes them to UpdateMrpParams. The form
 * closes through DoOk only inside that call's callback. The isSaved flag stops a second click from
 * sending the rows again while a save is still in progress.
 */
using System;
using System.Collections;
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Other.Proxy;
using Carpa.Net;
namespace CarpaClient.Other
{
    /// <summary>
    /// 动作类
    /// </summary>
    public class MRPSetParamsAction : PageAction<MRPSetParamsForm, MRPSetParamsServiceProxy>
    {
        /// <summary>
        /// Set by the first OK click and cleared only inside the UpdateMrpParams callback, so later
        /// clicks return at once until the server calls back.
        /// </summary>
        private bool isSaved = false;
        #region Private Methods
        /// <summary>
        /// 当前对象的初始化操作
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        /// <summary>
        /// 确定按钮 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoOkClick(object sender, EventArgs e)
        {
            if (this.isSaved) return;
            this.isSaved = true;
            // ParamGrid is cast to DataGrid, and the IList from SaveData goes to the service as it
            // is.
            IList list = (Form.ParamGrid as DataGrid).SaveData();
            Service.UpdateMrpParams(list, () =>
            {
                this.isSaved = false;
                Form.DoOk();
            });
        }
        /// <summary>
        /// PageAction构造函数
        /// </summary>
        /// <param name="form">与PageAction绑定的WinForm</param>
        public MRPSetParamsAction(MRPSetParamsForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构建PageAction
        /// </summary>
        public MRPSetParamsAction()
            : base()
        {
        }

        /// <summary>
        /// 创建与PageAction绑定的WinForm
        /// </summary>
        /// <returns>创建的WinForm实例</returns>
        protected override MRPSetParamsForm CreateForm()
        {
            // The form's layout is loaded from the gaml resource at this path.
            return GamlReader.LoadForm<MRPSetParamsForm>("Other/MRPSetParams.gaml");
        }
    }
}
