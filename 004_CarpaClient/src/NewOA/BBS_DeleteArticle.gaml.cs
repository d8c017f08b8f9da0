/*
 * Deletes a bulletin-board article. DoDelete puts the form's id, F, pid and aid values into a
 * HashObject as strings and sends it through the service proxy's DoDel, whose callback reports the
 * result.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.NewOA.Proxy;

namespace CarpaClient.NewOA {

	public class BBS_DeleteArticleAction : PageAction<BBS_DeleteArticleForm, BBS_DeleteArticleServiceProxy> {
		#region IAction 成员

		public override void Initialize() {
			base.Initialize();
		}
		
		public void DoDelete(Object sender, EventArgs e) {
			Carpa.Collections.HashObject obj = new Carpa.Collections.HashObject();
			obj["id"] = Form.id.Value.ToString();
			obj["flag"] = Form.F.Value.ToString();
			obj["pid"] = Form.pid.Value.ToString();
			obj["aid"] = Form.aid.Value.ToString();
            // The callback runs when DoDel answers. Its boolean picks the success or failure
            // wording, and the form closes in either case.
            this.Service.DoDel(obj, result1 =>
                {
                    MessageBox.Show(string.Format("删除{0}", result1 ? "成功" : "失败"));
                    Form.Close();
                });
		}

		#endregion

		public BBS_DeleteArticleAction(BBS_DeleteArticleForm form) : base(form) { }

		public BBS_DeleteArticleAction() { }

		protected override BBS_DeleteArticleForm CreateForm() {
			return GamlReader.LoadForm<BBS_DeleteArticleForm>("NewOA/BBS_DeleteArticle.gaml");
		}
	}
}
