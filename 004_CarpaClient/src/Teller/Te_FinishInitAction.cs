/*
 * Runs teller system initialization from a dialog. Initialize enables the finish button by
 * permission and, depending on SysData.IfSType, shows either the branch selection or a status line
 * taken from Service.IfV3Init. DoOk sends the form data to Service.Process and closes the form
 * after the completion message.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.Teller.Proxy;

namespace CarpaClient.Teller
{
	public class Te_FinishInitAction : PageAction<Te_FinishInitForm,Te_FinishInitServiceProxy>
	{
		#region 构造器
		public Te_FinishInitAction(Te_FinishInitForm form) : base (form) { }
		public Te_FinishInitAction() { }
		#endregion
		
		protected override Te_FinishInitForm CreateForm()
        {
            return GamlReader.LoadForm<Te_FinishInitForm>("Teller/Te_FinishInit.gaml");
        }
		
		public override void Initialize()
        {
        	base.Initialize();
        	Form.finish.IsEnabled = Limit.LIMIT_TELLER_UNSYSINI;
        	Form.stype.IsVisible = SysData.IfSType;
        	Form.explain.IsVisible = SysData.IfSType;
        	Form.stypeexplain.Caption = SysData.IfSType?"请选择分支机构进行初始化":"系统初始化信息";
        	Form.state.IsVisible = !SysData.IfSType;
        	Form.state.Text = Service.IfV3Init()?"●系统处于已初始化状态":"●系统处于未初始化状态";
        }
        
        internal void DoOk(object sender, EventArgs e)
        {
        	// SaveData(false, true) collects the form fields, and the form closes only once the
        	// Process callback runs.
        	IHashObject data = Form.SaveData(false,true);
        	FinishInit(data);
        }
        private void FinishInit(IHashObject data)
        {
            Service.Process(data, () =>
            {
                MessageBox.Show("操作完成", delegate() { Form.Close(); });
            });
        }
	}
}
