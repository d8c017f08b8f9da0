/*
 * Drives the allot-bill query condition dialog. Initialize sets the date range and the stypePanel
 * visibility from SysData. doConfirm turns the form's saved values into page parameters for
 * AllotQueryListAction, opens that list as an MDI page and then closes the dialog. Before the
 * hand-off, dates become strings and the gl checkbox becomes "1" or "0", so the list page receives
 * plain text values.
 */
using CarpaClient;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;
using SelneFen.Sale;
using CarpaClient.Stock;

namespace SelneFen.Stock
{
	/// <summary>
	/// 业务查询-供应链-商品调拨单-业务动作
	/// </summary>
	public class AllotQueryConditionAction : ReportBasePager<AllotQueryConditionForm, AllotQueryConditionServiceProxy>
	{
        /// <summary>
        /// 初始化方法
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            // Only when the LIMIT_AUDITING_BILL_BTYPE permission is off does the etype selector
            // get the islimit=0 parameter; otherwise its Params stay as loaded.
            if (!CarpaClient.Limit.LIMIT_AUDITING_BILL_BTYPE)
                Form.etype.Params = "islimit=0";
        }

        /// <summary>
        /// 确定
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject h = Form.SaveData();
            //保存过滤值
            if (UserConfig.saveinput)
                this.schemeEvent.DefaultSchemeRegClick(true);
            // SaveData returns the form's values. The two date entries in h are replaced by their
            // DateUtils.DateToStr text before h is copied to the list page.
            h["startdate"] = DateUtils.DateToStr(h["startdate"]);
            h["enddate"] = DateUtils.DateToStr(h["enddate"]);
            // Convert.ToBoolean turns a null IsChecked into false, so an unset checkbox sends "0".
            h["gl"] = Convert.ToBoolean(Form.gl.IsChecked) ? "1" : "0";
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AllotQueryListAction));
            // Every key in h, including the converted ones, must be copied into PageParams before
            // ExecuteMDI runs the list page.
            h.CopyTo(action.PageParams);
            action.ExecuteMDI();
            // The condition dialog closes only after the list page has been launched.
            Form.Close();
        }

		public AllotQueryConditionAction(AllotQueryConditionForm form )
			: base(form)
		{
		}
		public AllotQueryConditionAction()
		{
		}
		protected override AllotQueryConditionForm CreateForm()
		{
			return GamlReader.LoadForm<AllotQueryConditionForm>( "Stock/AllotQueryCondition.gaml" );
		}
	}
}
