/*
 * Collects the query parameters for batch tracking and hands them to the result page. Initialize
 * sets both dates to SysData.CruDate and shows the stype panel and goods number field according to
 * system and user settings. doConfirm reads the form, turns both dates into strings, copies every
 * field into the PageParams of a new PTypePcGzCxAction, opens it as an MDI page and closes this
 * form.
 */
using System;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
	/// <summary>
	/// 商品批次跟踪->参数->确认
	/// </summary>
    public class PTypePcGzInputAction : ReportBasePager<PTypePcGzInputForm,PTypePcGzInputServiceProxy>
	{
		/// <summary>
		/// 初始化
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			Form.startTime.Text = Form.endTime.Text = SysData.CruDate;
			Form.stypePanel.IsVisible = SysData.IfSType;
			Form.goodsnumber.IsVisible = UserConfig.IfUseGoodsNumber;
		}

		/// <summary>
		/// 确认
		/// </summary>
		public void doConfirm(object sender, EventArgs e)
		{
			// When saveinput is on, the current input is stored as the default scheme before the
			// query runs.
			if (UserConfig.saveinput)
				schemeEvent.DefaultSchemeRegClick(true);

			IHashObject p = Form.SaveData();
            p["startdate"] = DateUtils.DateToStr(p["startdate"]);
            p["enddate"] = DateUtils.DateToStr(p["enddate"]);
			PageAction cxaction = ObjectFactory.Create<PageAction>(typeof(PTypePcGzCxAction));
			// Every key from the form data is copied, so any field added to the gaml reaches the
			// result page without a code change here.
			p.CopyTo(cxaction.PageParams);
			cxaction.ExecuteMDI();
			Form.Close();
		}

		public PTypePcGzInputAction(PTypePcGzInputForm form)
			: base(form)
		{
		}

		public PTypePcGzInputAction()
		{
		}

		protected override PTypePcGzInputForm CreateForm()
		{
			return GamlReader.LoadForm<PTypePcGzInputForm>("Stock/PTypePcGzInput.gaml");
		}
	}
}
