/*
 * Checks the add-project form and passes its data to the next setup page. On Next, the form's
 * saved data, plus the caller's projid page parameter when one was given, becomes the PageParams
 * of a modal ConfigGuidanceAction. When that page's form raises Ok, this form's DoOk runs as well.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Service {
	public class AddProjectAction : PageAction<AddProjectForm,AddProjectServiceProxy> {
		public AddProjectAction(AddProjectForm form)
			: base(form) {
		}

		public AddProjectAction() { }
		protected override AddProjectForm CreateForm() {
			return GamlReader.LoadForm<AddProjectForm>("Service/AddProject.gaml");
		}

		public override void Initialize() {
			base.Initialize();
		}

		internal void btnNext(object sender, EventArgs e) {
			UIUtils.CheckError(string.IsNullOrEmpty(Form.projName.Text), "方案名称为必填项");

			//下一页
			PageAction page = new ConfigGuidanceAction();
			IHashObject data = Form.SaveData();

			// projid is copied only when the caller supplied it; otherwise the next page gets no
			// projid key.
			if (this.PageParams.ContainsKey("projid")) {
				data["projid"] = this.PageParams["projid"];
			}

			page.PageParams = data;
			page.ExecuteModal();
			Form frm = page.Form;
			frm.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) => {
				this.Form.DoOk(); 
			};

		}
	}
}
