/*
 * Page action that loads the AC/ShowResultMsg.gaml form; when the confirm button fires doOk, it
 * has the form's voucher control export its data.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.AC.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.AC
{
    public class ShowResultMsgAction : PageAction<ShowResultMsgForm, ShowResultMsgServiceProxy>
    {
        #region 构造函数

        public ShowResultMsgAction(ShowResultMsgForm form)
            : base(form)
        { }

        public ShowResultMsgAction()
        { }
        #endregion

        #region 方法

        protected override ShowResultMsgForm CreateForm()
        {
            return GamlReader.LoadForm<ShowResultMsgForm>("AC/ShowResultMsg.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 确定按钮事件，导出数据
        /// </summary>       
        public void doOk(object sender, EventArgs e)
        {
            // Export is left entirely to the voucher control, and the action adds no checks of its
            // own.
            Form.voucher.ExportData();
        }
        #endregion
    }
} 
