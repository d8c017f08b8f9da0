/*
 * Drives the multi-column account query dialog: it fills the scheme, year and period lists from
 * the service and opens the result page on confirm. FyearChange fills Fyear and selects a year,
 * and FperiodChange then reads that year to fill both period lists. Changing the branch reloads
 * the schemes and, through an asynchronous callback, either rebuilds years and periods or clears
 * them. Restoring a saved scheme follows the same order before it applies a saved year.
 */
using System;
using System.Windows.Controls;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;
using CarpaServer.Account.Proxy;


 

namespace CarpaClient.Account
{
    /// <summary>
    /// 多栏账查询
    /// </summary>
    public class AcMulColQueryAction : ReportBasePager<AcMulColQueryForm, AcMulColQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            //加载多栏账方案数据下拉列表
            Form.MulCol.DataSource = ServerContext["mulcol"] as System.Collections.IList;

            //未设置启用外币核算，则隐藏外币核算选项
            if (!SysData.IsForeignCurrency)
                Form.isori.IsVisible = false;

            //V3代码不显示分支机构
            if (AppUtilsClient.produceName == "V3")
                Form.StypeId.IsVisible = false;

            // FyearChange runs first because FperiodChange reads Form.Fyear.Value and returns
            // without doing anything while it is null.
            FyearChange();
            FperiodChange();
        }

        #region 获取会计年期间方法

        /// <summary>
        /// 获取年份平台事件
        /// </summary>
        private void FyearChange()
        {
            IHashObject req = new HashObject();
            req["etypeid"] = UserInfo.UserID;
            req["stypeid"] = this.Form.StypeId.Value;
            // Type 0 asks GetFyearOrFperiod for the year range with no year; FperiodChange sends
            // type 1 together with the selected year.
            req["type"] = 0;
            req["fyear"] = null;

            int minYear = 0;
            int maxYear = 0;
            ListItem item;

            IHashObject data = Service.GetFyearOrFperiod(req);
            minYear = data.GetValue<int>("minfyear");
            maxYear = data.GetValue<int>("maxfyear");
            // One item is appended for each year from minfyear to maxfyear inclusive, so equal
            // bounds give a single year and a maximum below the minimum gives an empty list.
            Form.Fyear.DataSource = null;

            for (int i = minYear; i <= maxYear; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();

                Form.Fyear.Items.Add(item);
            }
            this.Form.Fyear.Value = data.GetValue<int>("fyear");
        }
        /// <summary>
        /// 获取当前会计年的期间
        /// 月从此处得到
        /// </summary>
        private void FperiodChange()
        {
            // Without a selected year there is no range to ask for, so both period lists keep
            // their current items.
            if (Form.Fyear.Value == null)
                return;

            IHashObject req = new HashObject();
            req["etypeid"] = UserInfo.UserID;
            req["stypeid"] = this.Form.StypeId.Value;
            req["type"] = 1;
            req["fyear"] = Form.Fyear.Value;

            int minFperiod = 0;
            int maxFperiod = 0;
            ListItem item;

            IHashObject response = Service.GetFyearOrFperiod(req);
            minFperiod = response.GetValue<int>("minfperiod");
            maxFperiod = response.GetValue<int>("maxfperiod");

            Form.FPeriodStart.DataSource = null;
            Form.FPeriodEnd.DataSource = null;

            for (int i = minFperiod; i <= maxFperiod; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();

                Form.FPeriodStart.Items.Add(item);
                // The same ListItem instance is added to both the start and end lists, so both
                // offer the same periods.
                Form.FPeriodEnd.Items.Add(item);
            }
            // The index is the period's offset from the first item: with minfperiod 1 and fperiod
            // 5 it is 4, so both lists start on period 5.
            int selectIndex = response.GetValue<int>("fperiod") - minFperiod;
            Form.FPeriodStart.SelectedIndex = selectIndex;
            Form.FPeriodEnd.SelectedIndex = selectIndex;
        }
        #endregion

        /// <summary>
        /// 点击确认号打开
        /// 并填充多栏账数据
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            //点确定时check多栏账方案是否为空
            UIUtils.CheckError(string.IsNullOrEmpty(this.Form.MulCol.Text),"请选择多栏账方案！");

            // When the user configuration says to save input, the current conditions become the
            // default scheme before the query runs.
            if(UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            IHashObject data = Form.SaveData(false, true);
            // The service checks the saved conditions' assistid before any result page is opened.
            UIUtils.CheckError(Service.IsVerify(data.GetValue<string>("assistid")), "该方案查询条件不符合配置中的'独立分支间只允许存在买卖关系'，请调整后进行查询");
            // A caller that sets 'notre' in PageParams uses this page only to collect conditions;
            // otherwise AcMulColumnAction opens with the saved data as its parameters.
            if (!PageParams.ContainsKey("notre"))
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(AcMulColumnAction));
                action.PageParams = data;
                action.ExecuteMDI();
            }
        }

        /// <summary>
        /// 选择起始期间或结束期间改变时触发该方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PeriodChange(object sender, EventArgs e)
        {
            DropDownEdit drop = (DropDownEdit)sender;

            if (drop.Name.Equals("FPeriodStart") && string.IsNullOrEmpty(this.Form.FPeriodEnd.Text))
            {//选择起始期间,如果查询结束期间为空，则默认为起始期间
                Form.FPeriodEnd.Text = this.Form.FPeriodStart.Text;
            }
            else if (drop.Name.Equals("FPeriodEnd") && string.IsNullOrEmpty(this.Form.FPeriodStart.Text))
            {//选择结束期间,如果起始期间为空，则默认为结束期间
                Form.FPeriodStart.Text = this.Form.FPeriodEnd.Text;
            }
            else
            {
                //如果起始期间大于结束期间，将结束期间改为起始期间
                if (drop.Name.Equals("FPeriodStart") && Convert.ToInt32(Form.FPeriodStart.Text) > Convert.ToInt32(this.Form.FPeriodEnd.Text))
                    Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
                
                // Example: with start 5, changing end to 3 sets end back to 5 and reports the
                // error; changing start to 7 with end 4 has already raised end to 7 above, so this
                // check finds them equal and reports nothing.
                if (Convert.ToInt32(Form.FPeriodStart.Text) > Convert.ToInt32(this.Form.FPeriodEnd.Text))
                {
                    Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
                    //如果起始期间大于结束期间，不允许执行查询
                    UIUtils.CheckError(true, "结束期不能小于起始期！");
                }
            }



        }

        public void AcNameChange(object sender, EventArgs e)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(this.Form.StypeId.Text), "请选择分支机构！");
        }

        public void doChangeAcName(object sender, EventArgs e)
        {
            string stypeid = this.Form.StypeId.Value.ToString();
            Form.MulCol.DataSource = Service.GetMulCol(stypeid);
            // The scheme list for the new branch is reloaded at once, while the current period is
            // fetched asynchronously and handled in OnCurrentPeriodLoaded.
            Service.GetCurrentPeroidDate(this.Form.StypeId.Value as string, this.OnCurrentPeriodLoaded);
        }

        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            // Under V3 the branch field is hidden, so schemes are loaded for the user's own branch
            // rather than the one stored in the scheme.
            if (AppUtilsClient.produceName == "V3")
                Form.MulCol.DataSource = Service.GetMulCol(UserInfo.StypeID);
            else
                Form.MulCol.DataSource = Service.GetMulCol(e.DataSource.GetValue<string>("stypeid"));
            //初始化 分支机构
            if (e.DataSource.ContainsKey("stypeid") && !"".Equals(e.DataSource["stypeid"]))
            {
                // Setting the branch rebuilds years and periods first; the saved year is applied
                // afterwards because FyearChange selects the server's current year and would
                // overwrite it.
                this.Form.StypeId.Value = e.DataSource["stypeid"];
                FyearChange();
                FperiodChange();
            }

            //初始化 会计年度
            if (e.DataSource.ContainsKey("fyear"))
            {
                // Rebuilding periods for the restored year also resets both periods to the one the
                // response reports.
                this.Form.Fyear.Value = e.DataSource["fyear"];
                FperiodChange();
            }
        }

        #region Constructors

        public AcMulColQueryAction(AcMulColQueryForm form)
            : base(form)
        {
        }

        public AcMulColQueryAction()
            : base()
        {
        }

        protected override AcMulColQueryForm CreateForm()
        {
            return GamlReader.LoadForm<AcMulColQueryForm>("Account/AcMulColQuery.gaml");
        }

        #endregion

        /// <summary>
        /// 某年修改后触发该方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doYearChange(object sender, EventArgs e)
        {
            FperiodChange();
        }

        private void OnCurrentPeriodLoaded(IHashObject data)
        {
            // When the branch has periods (ishasperiod 1), years and periods are rebuilt for it;
            // otherwise both periods and the branch are cleared and the service's message is
            // shown.
            if (data.GetValue<int>("ishasperiod") == 1)
            {
                FyearChange();
                FperiodChange();
            }
            else
            {
                Form.FPeriodStart.Text = "";
                Form.FPeriodEnd.Text = "";
                Galbenia.Windows.Common.MessageBox.Show(data.GetValue<string>("msg"));
                Form.StypeId.Text = "";
            }
        }
    }
}
