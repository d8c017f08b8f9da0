using CarpaClient.Base;
#region Using Directives

using System;

using SelneFen;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using SelneFen.Vch;
using CarpaClient.Custom;
using SelneFen.Utils;
using System.Collections;
using System.Collections.Generic;

#endregion Using Directives

namespace SelneFen.Base
{
	/// <summary>
	/// Page action for uploading a stock-count file; the rows the server returns are handed back
	/// through the form's data field.
	/// </summary>
	public class FixedStockCheckUploadAction : PageAction<FixedStockCheckUploadForm, CarpaServer.Base.Proxy.FixedStockCheckUploadServiceProxy>
	{
		public override void Initialize()
		{
			// !!!重要，必须首先调用基类函数
			base.Initialize();
			// Defaults to an empty string when the page was opened without a "stypeid" parameter.
			Form.hfStypeid.Value = PageParams.GetValue("stypeid","");
		}

         internal void doFileUpload(object sender, EventArgs e)
        {
             Form.fileUpload.Submit<IList>(result=>
                 {
                     // An upload that yields no rows leaves the form open, so the caller never
                     // receives an empty list.
                     if (result.Count>0)
                     {
                        // The rows are stored before DoOk so the caller can read them once the
                        // form closes.
                        Form.data.Value =result;
                        Form.DoOk();
                     }
                 });
        }

        public FixedStockCheckUploadAction(FixedStockCheckUploadForm form)
            : base(form)
        {
        }

        public FixedStockCheckUploadAction()
        {
        }

        protected override FixedStockCheckUploadForm CreateForm()
        {
            return GamlReader.LoadForm<FixedStockCheckUploadForm>("Base/FixedStockCheckUpload.gaml");
        }
	}
}
