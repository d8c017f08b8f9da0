/*
 * Shows a single-date dialog loaded from its GAML layout and closes it with OK when confirmed, so
 * the caller can read the entered date from the form.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;


using CarpaClient.Plug;
using Carpa.Collections;

using CarpaServer.Common.Proxy;
using SelneFen.Common;

namespace CarpaClient.Common
{
	public class GetSingleDateAction : PageAction<GetSingleDateForm, GetSingleDateServiceProxy>
	{

		public override void Initialize()
		{
			base.Initialize();
		}
		/// <summary>
		/// Calls SaveData before DoOk so the form's values are collected before the dialog closes
		/// with an OK result.
		/// </summary>
		public void doConfirm(object sender, EventArgs e)
        {
            Form.SaveData();
            Form.DoOk();
        }

        public GetSingleDateAction(GetSingleDateForm form) : base(form)
        {
        }

        public GetSingleDateAction()
        {
        }

        protected override GetSingleDateForm CreateForm()
        {
            return GamlReader.LoadForm<GetSingleDateForm>("Common/GetSingleDate.gaml");
        }
	}
	
}
