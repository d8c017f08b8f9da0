/*
 * Builds the query form for issued-cheque entries. It fills the fiscal-year and period drop-downs
 * from the server, switches between period-based and date-based criteria, and on confirm turns the
 * form into a full set of query parameters. Initialize seeds the controls through InitialData, and
 * later account or year changes re-run the same server lookups, always years before periods.
 * Applying a saved query scheme replays that refresh chain through doBeforeSchemeDataBind. Confirm
 * either closes the dialog or hands the prepared parameters to AcTellerSignAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;
using Carpa.Collections;
using CarpaServer.AC.Proxy;
/*************************************************************************
 * 功能说明：
 *    签发支票制单序时簿 
 *************************************************************************/
namespace CarpaClient.AC
{
    public class AcTellerSignInputAction
        : ReportBasePager<AcTellerSignInputForm, AcTellerSignInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Sets the summary box to filter out the single-quote character.
            this.Form.txtSummary.FilterChars = "'";
            this.InitialData(); 
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// 账户改变，期间远程控制
        /// </summary>
        private void FyearChange()
        {
            // Asks the server, with type 0 and no year, for the years open to the current user and
            // account. It adds one combo item per year from minfyear to maxfyear inclusive, then
            // selects the returned current year.
            var param = new HashObject();
            param["etypeid"] = UserInfo.UserID;
            param["stypeid"] = this.Form.stypeid.Value;
            param["type"] = 0;
            param["fyear"] = null;
            int maxYear = 0;
            int minYear = 0;
            ListItem item;
            var result = this.Service.GetFyearOrFperiod(param);
            minYear = result.GetValue<int>("minfyear");
            maxYear = result.GetValue<int>("maxfyear");
            // Detaches any bound data source, because the items are added by hand below.
            this.Form.Fyear.DataSource = null;
            for (int i = minYear; i <= maxYear; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                this.Form.Fyear.Items.Add(item);
            }
            // Every caller shown runs FperiodChange right after this, so the period combos follow
            // the selected year.
            this.Form.Fyear.Value = result.GetValue<int>("fyear");
        }

         /// <summary>
        /// 年度改变，期间远程控制
        /// </summary>
        private void FperiodChange()
        {
            // Without a selected year there is no period range to ask for, so both period combos
            // are left unchanged.
            if (this.Form.Fyear.Value == null)
                return;
            var param = new HashObject();
            param["etypeid"] = UserInfo.UserID;
            param["stypeid"] = this.Form.stypeid.Value;
            // Type 1 with the chosen year makes the same service call return that year's period
            // range instead of the year range.
            param["type"] = 1;
            param["fyear"] = this.Form.Fyear.Value;
            int maxYear = 0;
            int minYear = 0;
            ListItem item;
            var result = this.Service.GetFyearOrFperiod(param);
            minYear = result.GetValue<int>("minfperiod");
            maxYear =result.GetValue< int>("maxfperiod");
            this.Form.dropFrom.DataSource = null;
            this.Form.dropTo.DataSource = null;
            for (int i = minYear; i <= maxYear; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                this.Form.dropFrom.Items.Add(item);
                this.Form.dropTo.Items.Add(item);
            }
            // Items start at minfperiod, so an item's index is its period number minus the
            // minimum. With minfperiod 1 and fperiod 5 the index is 4, and both From and To start
            // on the current period.
            int selectIndex= result.GetValue< int>("fperiod") - minYear ;
            this.Form.dropFrom.SelectedIndex = selectIndex;
            this.Form.dropTo.SelectedIndex = selectIndex;
        }
        #region 数据初始(定义方案)
        /// <summary>
        /// Runs before a saved query scheme is bound. It sets which criterion is editable, makes
        /// sure startfserialnum exists, and reloads the combos for the scheme's account and year.
        /// </summary>
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            #region 查询期间
            //按日期查询
            if (e.DataSource.ContainsKey("rdotime") 
                && Convert.ToBoolean(e.DataSource["rdotime"]))
                this.ColumnEnabled(true);
            else if (e.DataSource.ContainsKey("rdodate")
                && Convert.ToBoolean(e.DataSource["rdodate"]))
                this.ColumnEnabled(false);
            #endregion
            #region 起始支票号赋值
            // A scheme saved without a starting cheque number gets an empty one before binding.
            if(!e.DataSource.ContainsKey("startfserialnum"))
                e.DataSource.Add("startfserialnum","");	//起始支票号
            #endregion
            #region 账户改变，年度，期间改变，刷新年度及期间Combo
            // An empty account id skips the reload and leaves the combos as they were.
            if (e.DataSource.ContainsKey("stypeid")
                && !"".Equals(e.DataSource["stypeid"]))
            {
                this.Form.stypeid.Value = e.DataSource["stypeid"]; //账户
                this.FyearChange();
                this.FperiodChange();
            }
            //刷新年度及期间
            if (e.DataSource.ContainsKey("fyear"))
            {
                // Runs after the account reload, so the saved year overrides the current year
                // picked by FyearChange; the periods are then reloaded for it.
                this.Form.Fyear.Value = e.DataSource["fyear"];
                this.FperiodChange();
            }
            #endregion
        }
        #endregion
        #region 自定义事件
        /// <summary>
        /// Collects the form values and saves them as the default scheme when UserConfig.saveinput
        /// is set. It then fills the fixed query keys and either calls DoOk, when the page
        /// parameter notre is 1, or passes the data and this form to doExecuteMdiClose with a new
        /// AcTellerSignAction.
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            var data = this.Form.SaveData(false, true);   //获取实体
            //保存查询方案
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            //处理实体数据
            ProcessData(ref data);
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                //定义联查参数
                new ActionFormEvent().doExecuteMdiClose(
                    ObjFty.New<AcTellerSignAction>(),  //定义联查实体
                    data,       //设置联查实体的查询条件
                    this.Form); //必要参数
            }
        }
        //处理实体数据
        private void ProcessData(ref IHashObject data)
        {
            // "1" marks a date-range query and "0" a period-range query.
            data["datechoose"] = this.Form.SelectDate.IsChecked ? "1" : "0";
            data["fchecked"] = "";
            data["audited"] = "1";
            // The end cheque number copies the start, so both bounds hold the same value.
            data["endfserialnum"] = data["startfserialnum"];
            data["vouchertype"] = "";
            data["atypeid"] = "";
            data["cid"] = "";
            data["vgid"] = "";
            data["yfdc"] = "";
            data["ystarttotal"] = "";
            data["yrealtionship"] = "";
            data["yendtotal"] = "";

            data["bfdc"] = "";
            data["bstarttotal"] = "";
            data["brealtionship"] = "";
            data["bendtotal"] = "";

            data["etypeid"] = "";
            data["auditid"] = "";
            data["recheckid"] = "";
            data["tallyid"] = "";
            data["fchecked"] = "";
            // The current user is the only filter set among the person filters; the rest are
            // blank.
            data["operatorid"] = UserInfo.UserID;
            data["stypeid1"] = "";
            data["dtypeid"] = "";
            data["staftypeid"] = "";
            data["companytypeid"] = "";
            // Fixed sort order: bill date, then grfullname, then flowno, all ascending.
            data["OrderStr"] = "billdate asc,grfullname asc,flowno asc";

            data["tellerid"] = "";
            data["tellerbanktypeid"] = "";
            data["isteller"] = 1;
            data["showtype"] = 1;

            data["typeid05"] = "";
            data["typeid06"] = "";
            data["typeid07"] = "";
            data["typeid08"] = "";
            data["typeid09"] = "";

            data["injournal"] = this.Form.injournal.Value;

        }

        //控件赋初值
        private void InitialData()
        {

            // Both date bounds start at SysData.CruDate, so a date query covers one day by
            // default.
            this.Form.startDate.Text=SysData.CruDate;
            this.Form.endDate.Text = SysData.CruDate;
            #region 从当期开始到当前期结束
            this.FyearChange();
            this.FperiodChange();
            #endregion
            #region 查询期间禁用控制
            // Enables the controls of whichever criterion is checked in the loaded form. With
            // neither checked, the form's own enabled states stay.
            if (this.Form.SelectPeriod.IsChecked)
                this.ColumnEnabled(true);
            else if (this.Form.SelectDate.IsChecked)
                this.ColumnEnabled(false);
            #endregion
        }

        /// <summary>
        /// 查询期间与查询日期控制
        /// </summary>
        /// <param name="enabled"></param>
        private void ColumnEnabled(bool enabled)
        {
            // true enables the period combos and disables the date boxes, and false does the
            // reverse, so only one criterion can be edited at a time.
            this.Form.dropFrom.IsEnabled = enabled;
            this.Form.dropTo.IsEnabled = enabled;
            this.Form.startDate.IsEnabled = !enabled;
            this.Form.endDate.IsEnabled = !enabled;
        }
        #endregion

        #region 按钮事件
        //账户改变
        internal void doStypeChange(object sender, EventArgs e)
        {
            // Years are reloaded first because the period lookup reads the year selected here.
            this.FyearChange();
            this.FperiodChange();
        }
        //年度改变
        internal void doFyearChange(object sender, EventArgs e)
        {
            this.FperiodChange();
        }
        //日期查询
        internal void DateCheck(object sender, EventArgs e)
        {
            this.ColumnEnabled(false);
        }
        //期间查询
        internal void PeriodCheck(object sender, EventArgs e)
        {
            this.ColumnEnabled(true);
        }
        #endregion 
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">表单</param>
        public AcTellerSignInputAction(AcTellerSignInputForm form) : base(form) { }
        public AcTellerSignInputAction() { }

        protected override AcTellerSignInputForm CreateForm()
        {
            return GamlReader.LoadForm<AcTellerSignInputForm>("AC/AcTellerSignInput.gaml");
        }
        #endregion
    }
}
