/*
 * Collects a period and four selector values from a dialog and exposes them in the public Result
 * hash after OK. Initialize fills the years from ServerContext["YearList"] and starts the month
 * box disabled, holding one "全部" entry with period -1. The months are reloaded from the service
 * whenever the year changes. initpage switches three selector controls from the Name unit to
 * Field6. DoOKClick builds Result through GetData and adds the selector values before closing the
 * form.
 */
using System.Collections;
using System.Windows;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

using CarpaServer.Report.Proxy;

using CarpaClient.Tc;
using GraspControls;
using GraspControls.Tc;

namespace CarpaClient.Report
{
	/// <summary>
	/// 设置固定查询条件,目前主要是固定资产盘点时的过滤。（可以参考用法）
	/// </summary>
	public class SelectFixedConditionAction : PageAction<SelectFixedConditionForm, SelectFixedConditionServiceProxy>
	{
		/// <summary>
		/// Empty until DoOKClick runs; each OK replaces it with a new hash, which callers read
		/// after the dialog closes.
		/// </summary>
		public IHashObject Result = new HashObject();

		public SelectFixedConditionAction(SelectFixedConditionForm form)
			: base(form)
		{ }
        public SelectFixedConditionAction()
            : base()
        {
        }
		protected override SelectFixedConditionForm CreateForm()
		{
			return GamlReader.LoadForm<SelectFixedConditionForm>("Report/SelectFixedCondition.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
			IList yearlist = ServerContext["YearList"] as IList;
			Form.Year.DataSource = yearlist;
            Form.Year.SelectedIndex = 0;

            // Period -1 on the placeholder entry is the "all months" value that GetData checks
            // for.
            Form.Month.IsEnabled = false;
            IHashObjectList list1 = new HashObjectList();
            IHashObject hash = new HashObject();
            hash["monthname"] = "全部";
            hash["period"] = "-1";
            hash["startdate"] = "";
            hash["enddate"] = "";
            list1.Add(hash);
            Form.Month.DataSource = list1;
            Form.Month.SelectedIndex = 0;
            // The handler is attached after the first selection is made, so that selection does
            // not trigger a month load.
            Form.Year.Change += new System.EventHandler(DoYearChange);
            initpage();
		}

        private void DoYearChange(object sender, System.EventArgs e)
        {
            IHashObject rowdata = Form.Year.SelectedItem as IHashObject;
            int ayearperiod = rowdata.GetValue<int>("yearperiod");
            System.Collections.IList list = Service.LoadMonth(ayearperiod);
            Form.Month.DataSource = list;
            Form.Month.SelectedIndex = 0;
            // A yearperiod of -1 still loads months but leaves the month box disabled; GetData
            // then ignores the month.
            Form.Month.IsEnabled = ayearperiod != -1;
        }

        private void initpage()
        {
            // Removing Name and adding Field6 changes the units the selector uses; the same change
            // is applied to all three controls.
            GraspXWSelectorEdit gd = Form.FindControl<GraspXWSelectorEdit>("FixedChangeTypeid");
            gd.Mode = GraspSelectorManager.FindSelector(gd.TypeName, gd.ModeName);
            gd.Mode.Units.Remove(SelectorUnit.Name);
            gd.Mode.Units.Add(SelectorUnit.Field6);

            GraspXWSelectorEdit gd1 = Form.FindControl<GraspXWSelectorEdit>("Fixedtypeid");
            // gd1 and gd2 are looked up with their own TypeName and ModeName.
            gd1.Mode = GraspSelectorManager.FindSelector(gd1.TypeName, gd1.ModeName);
            gd1.Mode.Units.Remove(SelectorUnit.Name);
            gd1.Mode.Units.Add(SelectorUnit.Field6);
            GraspXWSelectorEdit gd2 = Form.FindControl<GraspXWSelectorEdit>("Fixeduseofid");
            gd2.Mode = GraspSelectorManager.FindSelector(gd2.TypeName, gd2.ModeName);
            gd2.Mode.Units.Remove(SelectorUnit.Name);
            gd2.Mode.Units.Add(SelectorUnit.Field6);
        }
		internal void DoOKClick(object sender, System.EventArgs e)
		{
			Result = GetData();
			// The selector values are added to the same hash as monthname, startdate and enddate
			// from GetData.
			Result["fixedtypeid"] = Form.Fixedtypeid.Value;
			Result["fixeduseofid"] = Form.Fixeduseofid.Value;
			Result["fixedchangetypeid"] = Form.FixedChangeTypeid.Value;
            Result["dtypeid"] = Form.Dtype.Value;
            Form.DoOk();
        }

        /// <summary>
        /// Builds the period part of the result. A yearperiod of -1 gives the year name and empty
        /// dates. A real year with month period -1 gives the year's startdate and an empty enddate.
        /// A specific month gives its own start and end dates, and monthname becomes the year name
        /// followed by the month name.
        /// </summary>
        private IHashObject GetData()
        {
            IHashObject item = new HashObject();
            IHashObject year = Form.Year.SelectedItem as IHashObject;
            string yearname = year.GetValue<string>("yearname", string.Empty);
            item["monthname"] = yearname;
            int ayear = year.GetValue<int>("yearperiod");
            if (ayear == -1)
            {
                item["startdate"] = "";
                item["enddate"] = "";
            }
            else
            {
                IHashObject rowdata = Form.Month.SelectedItem as IHashObject;
                int period = rowdata.GetValue<int>("period");
                item["monthname"] = yearname + rowdata.GetValue<string>("monthname", string.Empty);
                if (period == -1)
                {
                    item["startdate"] = year.GetValue<string>("startdate", string.Empty);
                    item["enddate"] = string.Empty;
                }
                else
                {
                    item["startdate"] = rowdata.GetValue<string>("startdate", string.Empty);
                    item["enddate"] = rowdata.GetValue<string>("enddate", string.Empty);
                }
            }
            return item;
        }
	}
}
