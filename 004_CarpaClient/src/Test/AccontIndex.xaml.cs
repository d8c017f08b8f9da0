/*
 * Sizes a tree and a grid from the application host size. When doShow fires, it reads the selected
 * tree node's typeid and subid, asks the service for detail rows, and refreshes the grid with
 * them. The form is loaded from a GAML file.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Test {
	/// <summary>
	/// 页面动作类
	/// </summary>
	public class AccontIndexAction : Galbenia.Windows.Controls.PageAction<AccontIndexForm, CarpaServer.Test.Proxy.AccontIndexServiceProxy> {
		#region 初始化
		public override void Initialize() {
			base.Initialize();


			Form.tree1.Height = UIUtils.ApplicationHostSize.Height - 260;


			Form.grid.Height = UIUtils.ApplicationHostSize.Height - 230;
			Form.grid.Width = UIUtils.ApplicationHostSize.Width - 400;
		}
		#endregion
		public void doShow(object sender, EventArgs e) {
			// A typeid of exactly 5 characters gives a start index of 5, anything else 6, and
			// Substring keeps the rest. A 5-character id yields an empty string; a 10-character id
			// keeps its last 4.
			int subidlengh = ((HashObject)Form.tree1.SelectedNode.Data)["typeid"].ToString().Length == 5 ? 5 : 6;
			string  typeid = ((HashObject)Form.tree1.SelectedNode.Data)["typeid"].ToString().Substring(subidlengh);
			string subid = ((HashObject)Form.tree1.SelectedNode.Data)["subid"].ToString();
			Service.getGridDetail(typeid, subid, delegate(System.Collections.IList result) {
				Form.grid.Refresh(result);
			});
		}

		#region 窗体产生方式
		/// <summary>
		/// 新建窗体产生方式
		/// </summary>
		public AccontIndexAction(AccontIndexForm form)
			: base(form) {
		}
		public AccontIndexAction() {
		}
		protected override AccontIndexForm CreateForm() {
			return GamlReader.LoadForm<AccontIndexForm>("Test/AccontIndex.gaml");		// GAML方式加载窗体

		}
		#endregion
	}
}
