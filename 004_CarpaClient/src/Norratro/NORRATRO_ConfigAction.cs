/*
 * Card configuration page: doConfirm sends the form values to the service and reports the result
 * in a message box from the service callback.
 */
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Norratro.Proxy;

namespace CarpaClient.Norratro {
	/// <summary>
	/// 卡配置操作类
	/// </summary>
	public class NORRATRO_ConfigAction : PageAction<NORRATRO_ConfigForm, NORRATRO_ConfigServiceProxy> {

		public NORRATRO_ConfigAction(NORRATRO_ConfigForm form) : base(form) {
		}

		public NORRATRO_ConfigAction() {
		}

		protected override NORRATRO_ConfigForm CreateForm() {
			return GamlReader.LoadForm<NORRATRO_ConfigForm>("Norratro/NORRATRO_Config.gaml");
		}
        
		#region Override Methods
		public override void Initialize() {
			base.Initialize();
		}
		#endregion
		internal void doConfirm(object sender, System.EventArgs e) {
			var frmData = this.Form.SaveData(false,true);
            Service.saveData(frmData, delegate(int retValue)
            {
                // A return of -1 means the selected employee is not an operator; every other value
                // is reported as a successful save.
                if (retValue == -1)
                {
                    MessageBox.Show("当前选择的职员不是操作员，请确认！");    
                }
                else
                {
                    MessageBox.Show("数据保存成功！");
                }
            });
		
		}
	}
}
