/*
 * Offers the card reader plugin installer for download through a save-file dialog.
 */
using System;
using System.Windows;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vip.Proxy;
using Carpa.Collections;
namespace CarpaClient.Vip
{
	//读卡器插件下载 Action
	public class VipCardOcxDownAction : PageAction<VipCardOcxDownForm, VipCardOcxDownServiceProxy>
	{
		//初始化
		public override void Initialize()
		{
			base.Initialize();
		}
		//下载
		internal void doDownLoad (object sender, EventArgs e)
		{
            // The installer path starts with ~ and is passed to the save dialog together with a
            // new, empty Form.
            string cur = "~/setup/示例会员卡读写卡插件.exe";
            XWSaveFileDialog dialog = new XWSaveFileDialog();
            dialog.SaveFile(new Galbenia.Windows.Controls.Form(), cur);
		}
		public VipCardOcxDownAction (VipCardOcxDownForm form) : base(form)
		{ 
		}

		public VipCardOcxDownAction ()
		{
		}

		//加载Form用的gaml文件
		protected override VipCardOcxDownForm CreateForm ()
		{
			return GamlReader.LoadForm<VipCardOcxDownForm> ("Vip/VipCardOcxDown.gaml");
		}
	}
}
