/*
 * Collects parameters for a business statistics report whose period kind comes from
 * PageParams["ntype"]: "m" for month, "y" for any period, and anything else for daily. Initialize
 * sets the title and default dates, chooses which date panel is visible, and fills the period list
 * from the service for the selected stype. Changing the stype refills that list. doConfirm parses
 * the chosen list entry into mstartdate and menddate and adds ntype. For "y" it also checks the
 * date order, then hands everything to a new StatReportAction.
 */
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Common;
using CarpaServer.QP.Stat;
using CarpaServer.QP.Stat.Proxy;

namespace CarpaClient.QP.Stat
{
	/// <summary>
	/// 营业统计月报表录入参数界面
	/// </summary>
	/// <remarks>营业统计月报表录入参数界面</remarks>
	public class StatReportInputAction : ReportBasePager<StatReportInputForm, StatReportInputServiceProxy>
	{
		#region 生命周期
		public override void Initialize()
		{
			// Assigned before base.Initialize, so the inherited inputtype already holds the query
			// kind while the base setup runs.
			inputtype = PageParams["ntype"].ToString();         // 查询类型（按月 m ，按年 y 按日 d)
			base.Initialize();
            // Example: ntype "y" gives "营业任意时间报表"; any value other than "m" or "y" falls through
            // to "营业日报表".
            string title = PageParams["ntype"].ToString() == "m" ? "营业月报表" : PageParams["ntype"].ToString() == "y" ? "营业任意时间报表" : "营业日报表"; 
            Form.startdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;
			Form.singledate.Value = SysData.CruDate;
			Form.Title = title;
			Form.repLabel.Text = title;
            // One of the three date panels is visible for "y", "d" or "m"; any other ntype hides
            // all three.
            Form.showYear.IsVisible = PageParams["ntype"].ToString() == "y";
            Form.showDay.IsVisible = PageParams["ntype"].ToString() == "d";
            Form.showMonth.IsVisible=PageParams["ntype"].ToString()=="m";
            Form.stypePanel.IsVisible = SysData.IfSType;
            doMonthProcChange();
		}
		
		#endregion

        #region OK事件

        public void doConfirm(object sender, System.EventArgs e)
        {
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // An empty period selection is rejected with an error instead of opening the report.
            if (!string.IsNullOrEmpty(Form.DataList.Text))
            {
                var xjbs = Form.DataList.Text;
                // The list text has the form "X到Y(Z)". mstartdate is the trimmed text before "到",
                // and menddate is the trimmed text between "到" and the first "(".
                var mstartdate = xjbs.Substring(0, xjbs.IndexOf("到")).Trim();
                //取得日期区间
                var menddate = xjbs.Substring(xjbs.IndexOf("到") + 1, xjbs.IndexOf("(") - xjbs.IndexOf("到") - 1).Trim();
                IHashObject param = Form.SaveData();
                param["mstartdate"] = mstartdate;
                param["menddate"] = menddate;
                param["ntype"] = this.PageParams["ntype"];   //把统计类型保存共享
                if (param.GetValue<string>("ntype") == "y")
                {
                    var startDateT = System.DateTime.Parse(param.GetValue<string>("startdate"));
                    var endDateT = System.DateTime.Parse(param.GetValue<string>("enddate"));
                    // Only the "y" kind uses the free start and end dates, so only it checks that
                    // the start is not later than the end.
                    if (startDateT > endDateT)
                    {
                        UIUtils.CheckError(true, "‘开始日期’不能大于‘截止日期’！");
                    }
                }
                ActionFormEvent af = new ActionFormEvent();
                // The new StatReportAction, the collected parameters and this form all go to
                // doExecuteMdiClose.
                af.doExecuteMdiClose(ObjectFactory.Create<StatReportAction>(), param, Form);

            }
            else
            {
                UIUtils.CheckError(true, "请选择月报时间！");
            }
        }

        public void doMonthProcChange(object sender, System.EventArgs e)
        {
            doMonthProcChange();
        }

        public void doMonthProcChange()
        {
            // A null stype selection is sent as an empty string, so the service always receives a
            // string.
            var param= Form.stypeselect.Value==null?"":Form.stypeselect.Value.ToString() ;
            Form.DataList.DataSource = Service.GetListDataSource(param);

            
        }
		#endregion 事件分发

		#region 构造函数

		public StatReportInputAction(StatReportInputForm form)
			: base(form)
		{
		}

        public StatReportInputAction()
            : base()
        {
        }

		#endregion 构造函数


		#region 抽象方法实现
		protected override StatReportInputForm CreateForm()
		{
			return GamlReader.LoadForm<StatReportInputForm>("QP/Stat/StatReportInput.gaml");
		}

		#endregion

	}
}
