using System;
using System.Collections;
using System.Windows.Input;
using Carpa.Collections;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Finance
{
    /// <summary>
    /// 会计期间设置 of the finance module (menu TFPeriodConfig, F8 of the voucher, the year end and
    /// the period-end page open it): the start year (SeYear), the start period (LcPeriod) and the
    /// periods (MainGrid), twelve calendar months when NatureMonth is ticked, else the 13-period
    /// layout. It works as Service/Sys_FPeriodSetAction, the period setting of its pair, on the
    /// same service (Sys_FPeriodSetService): the stored periods load from GetSource, the grid is
    /// rebuilt as there, and OK checks the periods as there and saves them (SaveAcPeriod).
    /// </summary>
    public class FPeriodConfigAction : PageAction<FPeriodConfigForm, Sys_FPeriodSetServiceProxy>
    {
        public FPeriodConfigAction(FPeriodConfigForm form)
            : base(form)
        {
        }

        public FPeriodConfigAction()
        {
        }

        protected override FPeriodConfigForm CreateForm()
        {
            return GamlReader.LoadForm<FPeriodConfigForm>("Finance/FPeriodConfig.gaml");
        }

        private string DataName
        {
            get { return PageParams.GetValue<string>("dataname", string.Empty); }
        }

        private int Year
        {
            get { return Convert.ToInt32(Form.SeYear.Value ?? DateTime.Now.Year); }
        }

        private int StartPeriod
        {
            get { return Convert.ToInt32(Form.LcPeriod.Value ?? 1); }
        }

        public override void Initialize()
        {
            base.Initialize();
            IList periods = Service.GetSource(DataName);
            if (periods != null && periods.Count > 0)
            {
                IHashObject first = periods[0] as IHashObject;
                Form.SeYear.Value = first.GetValue<int>("fyear", DateTime.Now.Year);
                Form.LcPeriod.Value = first.GetValue<int>("fmonth", 1);
                Form.NatureMonth.IsChecked = first.GetValue<int>("isnature", 0) == 1;
                Form.MainGrid.DataSource = periods;
            }
            else
            {
                Form.SeYear.Value = DateTime.Now.Year;
                Form.NatureMonth.IsChecked = true;
                GetSource();
            }
            // Once the accounts are initialized the periods are kept (Sys_FPeriodSetAction locks
            // them the same way).
            if (Service.GetStypeIsInit(DataName))
            {
                Form.SeYear.IsReadOnly = true;
                Form.LcPeriod.IsReadOnly = true;
                Form.NatureMonth.IsReadOnly = true;
                Form.MainGrid.IsReadOnly = true;
                Form.BtnOk.IsEnabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the periods of the start year: twelve calendar months when NatureMonth is
        /// ticked, else the 13-period layout, whose period 12 ends a day early and whose period 13
        /// is the last day of December (Sys_FPeriodSetAction.GetSource).
        /// </summary>
        private void GetSource()
        {
            bool nature = Form.NatureMonth.IsChecked;
            int year = Year;
            IList list = new HashObjectList();
            for (int i = 1; i < 13; i++)
            {
                HashObject data = new HashObject();
                data["fperiod"] = i;
                DateTime begin = new DateTime(year, i, 1);
                data["fbegin"] = begin;
                data["fend"] = (i == 12 && !nature) ? begin.AddMonths(1).AddDays(-2) : begin.AddMonths(1).AddDays(-1);
                list.Add(data);
            }
            if (!nature)
            {
                HashObject data = new HashObject();
                data["fperiod"] = 13;
                data["fbegin"] = new DateTime(year, 12, 31);
                data["fend"] = new DateTime(year, 12, 31);
                list.Add(data);
            }
            Form.MainGrid.DataSource = list;
        }

        internal void DoYearChange(object sender, EventArgs e)
        {
            GetSource();
        }

        /// <summary>
        /// Enter in the year box rebuilds the periods, as a change of it does.
        /// </summary>
        internal void DoYearKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) GetSource();
        }

        internal void DoNatureMonthChange(object sender, EventArgs e)
        {
            GetSource();
        }

        /// <summary>
        /// The start period stays within the periods set (Sys_FPeriodSetAction.doFmonthChange).
        /// </summary>
        internal void DoLcPeriodChange(object sender, EventArgs e)
        {
            if (StartPeriod > Form.MainGrid.RowCount)
            {
                MessageBox.Show("启用期间不能超出表体中设置的期间数");
                Form.LcPeriod.Value = 1;
            }
        }

        /// <summary>
        /// Checks the periods as Sys_FPeriodSetAction.surebuttonclick does and saves them.
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            int fyear = Year, fperiod = StartPeriod;
            IHashObject paramdata = new HashObject();
            paramdata["dbname"] = DataName;
            paramdata["fyear"] = fyear;
            paramdata["fperiod"] = fperiod;
            int result = Service.GetTe_SetAcPeriod(paramdata);
            UIUtils.CheckError(result == 1, "分支机构有未达账数据，不能修改会计期间");
            UIUtils.CheckError(result == 2, "修改后期间与出纳系统启用期间设置中有冲突，修改失败！");
            UIUtils.CheckError(result == 3, "修改后的启用期间与固定资产卡片折旧计划表冲突，修改失败！");

            IList list = Form.MainGrid.SaveData();
            UIUtils.CheckError(list == null || list.Count == 0, "期间设置不能为空!");
            UIUtils.CheckError(list.Count < fperiod, "启用期间大于所设期间数,请调整");
            HashObjectList listdata = new HashObjectList();
            bool isthisyear = false;
            for (int i = 0; i < list.Count; i++)
            {
                HashObject data = (HashObject)list[i];
                UIUtils.CheckError(data.GetValue<int>("fperiod") != i + 1, string.Format("第{0}行会计期间不正确，应为{0}", i + 1));
                if (i + 1 != 13)
                    UIUtils.CheckError(data.GetValue<DateTime>("fend") <= data.GetValue<DateTime>("fbegin"), string.Format("第{0}行结束时间不能小于或等于开始时间，请选择", i + 1));
                if (data.GetValue<DateTime>("fbegin").Year == fyear || data.GetValue<DateTime>("fend").Year == fyear) isthisyear = true;
                data["Fyear"] = fyear;
                data["FMonth"] = fperiod;
                data["Isnature"] = Form.NatureMonth.IsChecked ? 1 : 0;
                data["isdynamic"] = 0;
                listdata.Add(data);
            }
            UIUtils.CheckError(!isthisyear, "设置的期间数据必须包含启用年度！");
            if (fperiod == 1)
            {
                UIUtils.CheckError(Service.ExistsYearTotal(DataName), "账务期初中存在本年累计发生额，请修改后再进行期间调整！");
            }
            UIUtils.CheckError((Service.GetAsset(DataName) && listdata.Count < 12), "会计期间数小于12，将不能使用固定资产卡片管理，请确认");
            Service.SaveAcPeriod(listdata, DataName, 1, delegate(int saveResult)
            {
                if (saveResult == 1)
                    MessageBox.Show("系统错误，保存失败！");
                else
                    MessageBox.Show("保存会计期间成功！", () => { Form.DoOk(); });
            });
        }
    }
}
