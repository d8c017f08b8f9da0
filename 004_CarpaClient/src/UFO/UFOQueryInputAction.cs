/*
 * Collects the inputs for a UFO report query and opens the report in an MDI window. The year list
 * is filled from the range the service returns for the current user and branch. The period list is
 * filled from the range for the chosen year, so a branch change refills both lists and a year
 * change refills only the periods. A saved query scheme reapplies its branch and year and triggers
 * the same refills. doConfirm turns the form values into page parameters for UFOPageAction.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.UFO.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;
using CarpaClient.Utils;
using Carpa;
using Serializable = System.SerializableAttribute;


namespace CarpaClient.UFO
{
	// 页面行为类
	[Serializable]
	public class UFOQueryInputAction : ReportBasePager<UFOQueryInputForm, UFOQueryInputServiceProxy>
	{
		public override void Initialize()
		{
			inputtype = this.PageParams.GetValue<string>("templecategoryID");
			base.Initialize();
			this.Form.stypePanel.IsVisible = SysData.IfSType;
			// Years must be filled first, because FperiodChange returns early while no year is
			// selected.
			FyearChange();
			FperiodChange();
		}
		#region 自定义方法
		private void FyearChange()
		{
			IHashObject m = new HashObject();
			m["etypeid"] = UserInfo.UserID;
			m["stypeid"] = this.Form.Stype.Value;
			// With type 0 and no year, the reply is read for minfyear, maxfyear and fyear.
			// FperiodChange sends type 1 with the chosen year and reads the period keys instead.
			m["type"] = 0;
			m["fyear"] = null;
			int minfyear = 0;
			int maxfyear = 0;
			ListItem li;
			IHashObject obj2 = this.Service.GetFyearOrFperiod(m);
			minfyear = obj2.GetValue<int>("minfyear");
			maxfyear = obj2.GetValue<int>("maxfyear");
			// Setting DataSource to null clears the items before they are appended here, so repeated
			// calls replace whatever the list already holds.
			this.Form.Fyear.DataSource = null;
			// Adds one item per year from minfyear to maxfyear inclusive. If minfyear is greater
			// than maxfyear, the list stays empty.
			for (int i = minfyear; i <= maxfyear; i++)
			{
				li = new ListItem();
				li.Value = i;
				li.Text = i.ToString();
				this.Form.Fyear.Items.Add(li);
			}
			this.Form.Fyear.Value = obj2.GetValue<int>("fyear");
		}

		private void FperiodChange()
		{
			if (this.Form.Fyear.Value == null)
			{
				return;
			}
			IHashObject m = new HashObject();
			m["etypeid"] = UserInfo.UserID;
			m["stypeid"] = this.Form.Stype.Value;
			m["type"] = 1;
			m["fyear"] = this.Form.Fyear.Value;
			int minfperiod = 0;
			int maxfperiod = 0;
			IHashObject obj2 = this.Service.GetFyearOrFperiod(m);
			minfperiod = obj2.GetValue<int>("minfperiod");
			maxfperiod = obj2.GetValue<int>("maxfperiod");
			this.Form.FPeriod.DataSource = null;
			for (int i = minfperiod; i <= maxfperiod; i++)
			{
				ListItem li = new ListItem();
				li.Value = i;
				li.Text = i.ToString();
				this.Form.FPeriod.Items.Add(li);
			}
			// The default period is selected by index, so its value is offset by the first period.
			// For example, minfperiod 1, maxfperiod 12 and fperiod 3 give index 2, which is the
			// item 3.
			int k = obj2.GetValue<int>("fperiod") - minfperiod;
			this.Form.FPeriod.SelectedIndex = k;
		}
		#endregion

		protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
		{
			base.doBeforeSchemeDataBind(e);
			// A saved branch that is present and not empty is applied first, and then the years
			// and periods are reloaded for it.
			if (e.DataSource.ContainsKey("stypeid") && !"".Equals(e.DataSource["stypeid"]))
			{
				this.Form.Stype.Value = e.DataSource["stypeid"];
				FyearChange();
				FperiodChange();
			}
			// A saved year replaces the default year and reloads the periods for it.
			if (e.DataSource.ContainsKey("fyear"))
			{
				this.Form.Fyear.Value = e.DataSource["fyear"];
				FperiodChange();
			}
		}

		public void doConfirm(object sender, EventArgs e)
		{
			IHashObject m = this.Form.SaveData(false, true);
			// When the user setting saveinput is on, the current inputs are stored as the default
			// scheme.
			if (UserConfig.saveinput)
				this.schemeEvent.DefaultSchemeRegClick(true);
			// The shownotpost checkbox is sent as 1 or 0 rather than as a boolean.
			if (Convert.ToBoolean(m["shownotpost"]))
				m["shownotpost"] = 1;
			else
				m["shownotpost"] = 0;
			m["typeid"] = 1;
			PageAction action = ObjectFactory.Create<PageAction>(typeof(UFOPageAction));
			// The report page receives parid 00000 first, then this page's parameters, then the
			// form values.
			action.PageParams.Add("parid", "00000");
			this.PageParams.CopyTo(action.PageParams);
			m.CopyTo(action.PageParams);
			// Closing the report window stops the timer held on UFOPageAction.
			action.ExecuteMDI(); action.Form.Closed += delegate(object sender1, EventArgs e1) { UFOPageAction.Timer.Stop();};
			this.Form.DoOk();				
		}
		public void doFyearChange(object sender, EventArgs e)
		{
			FperiodChange();
		}
		public void doStypeChange(object sender, EventArgs e)
		{
			FyearChange();
			FperiodChange();
		}
		#region 构造函数
		public UFOQueryInputAction(UFOQueryInputForm form)
			: base(form)
		{
		}
		public UFOQueryInputAction()
		{
		}
		#endregion

		protected override UFOQueryInputForm CreateForm()
		{
			return GamlReader.LoadForm<UFOQueryInputForm>("UFO/UFOQueryInput.gaml");
		}
	}
}
