/*
 * Page action for the items-condition dialog: CreateForm loads its layout from
 * Base/Ac_ItemsCondititon.gaml, and Initialize adds nothing to the base setup.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using CarpaServer.Base.Proxy;
using CarpaServer.Base;
using CarpaClient.Plug;
using Carpa.Net;
using System.Windows.Controls;
using CarpaClient.ImportOCX;

using Galbenia.Windows.Gaml;
namespace CarpaClient.Base
{
	public class Ac_ItemsCondititonAction : PageAction<Ac_ItemsCondititonForm, Ac_ItemsCondititonServiceProxy>
	{
		//Page事件
		public override void Initialize()
		{
			base.Initialize();
		}
        /// <summary>
        /// Hands confirmation to the form's DoOk and uses nothing from sender or the event
        /// arguments.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        public Ac_ItemsCondititonAction(Ac_ItemsCondititonForm form)
            : base(form)
        {
        }

        public Ac_ItemsCondititonAction()
        {
        }

        protected override Ac_ItemsCondititonForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_ItemsCondititonForm>("Base/Ac_ItemsCondititon.gaml");
        }
	}
}
