/*
 * Drives the input dialog for the auxiliary accounting balance report. The user picks an
 * accounting unit (stype), a fiscal year, a start and end period, and an auxiliary category with
 * its item. The year list and both period lists are filled through Service.GetFyearOrFperiod:
 * years first, then the periods of the selected year. That order repeats on Initialize, after a
 * unit change, and when scheme data is bound. A year change reloads only the periods. Category
 * changes map the category id to a selector type name. Confirm opens the balance report unless
 * notre is present, then calls DoOk and may save the default scheme.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;
using CarpaServer.Account;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    /// 辅助核算录入窗体执行程序类
    /// </summary>
    public class AuxiliaryAccountInputAction : ReportBasePager<AuxiliaryAccountInputForm, AuxiliaryAccountInputServiceProxy>
    {
        #region 初始化

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Years must load before periods, because FperiodChange reads Form.Fyear.Value, which
            // FyearChange sets.
            FyearChange();
            FperiodChange();
        }

        /// <summary>
        /// 年字段赋值
        /// </summary>
        private void FyearChange()
        {
            //年
            IHashObject dict = new HashObject();
            // type 0 with a null fyear is the year request. FperiodChange sends type 1 together
            // with the chosen year.
            dict["etypeid"] = UserInfo.UserID;
            dict["stypeid"] = Form.stype.Value;
            dict["type"] = 0;
            dict["fyear"] = null;

            int minFyear = 0;
            int maxFyear = 0;
            ListItem item;
            IHashObject retObj = Service.GetFyearOrFperiod(dict);
            minFyear = retObj.GetValue<int>("minfyear");
            maxFyear = retObj.GetValue<int>("maxfyear");
            
            // The data source is cleared, then one item is added per year. With minfyear 10 and
            // maxfyear 12 the list gets 10, 11 and 12, each with an int Value and its digits as
            // Text. If maxfyear is below minfyear, no items are added.
            Form.Fyear.DataSource = null;
            for (int i = minFyear; i <= maxFyear; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                Form.Fyear.Items.Add(item);
            }

            // The selected year is the fyear the service returns, which need not be the last item
            // in the list.
            Form.Fyear.Value = retObj.GetValue<int>("fyear");
        }

        /// <summary>
        /// 期间起始、期间结束字段赋值
        /// </summary>
        private void FperiodChange()
        {
            //期间起始
            //期间结束
            if (Form.Fyear.Value == null)
                return;

            // This point is reached only with a year selected; without one, the period lists keep
            // their current items.
            IHashObject dict = new HashObject();
            dict["etypeid"] = UserInfo.UserID;
            dict["stypeid"] = Form.stype.Value;
            dict["type"] = 1;
            dict["fyear"] = Form.Fyear.Value;

            int minFperiod = 0;
            int maxFperiod = 0;
            ListItem item;
            IHashObject retObj = Service.GetFyearOrFperiod(dict);
            minFperiod = retObj.GetValue<int>("minfperiod");
            maxFperiod = retObj.GetValue<int>("maxfperiod");

            Form.FPeriodStart.DataSource = null;
            Form.FPeriodEnd.DataSource = null;

            // The same ListItem object is added to both the start list and the end list.
            for (int i = minFperiod; i <= maxFperiod; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                Form.FPeriodStart.Items.Add(item);
                Form.FPeriodEnd.Items.Add(item);
            }

            // The index is the returned fperiod minus minfperiod, which works because the lists
            // run from minfperiod upward with no gaps. With periods 1 to 12 and fperiod 5, both
            // lists select index 4, the item for period 5.
            int fperiodIndex = (retObj.GetValue<int>("fperiod") - minFperiod);
            Form.FPeriodStart.SelectedIndex = fperiodIndex;
            Form.FPeriodEnd.SelectedIndex = fperiodIndex;
        }
        #endregion

        #region 事件


        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件附带参数</param>
        public void doConfirm(object sender, EventArgs e)
        {
            // When IsSelfVerify returns true for the chosen unit, CheckError receives true with
            // the message asking for an independent accounting unit.
            if (Service.IsSelfVerify(Form.stype.Value.ToString()))
                UIUtils.CheckError(true, "请选择独立核算单位！");
            // This tests only whether a notre key exists, not its value. With any notre entry the
            // report page is skipped and only DoOk runs.
            if (!PageParams.ContainsKey("notre"))
            {//不再查询报表
                // The saved form data becomes the report page's parameters directly, plus the flag
                // below.
                IHashObject dataSource = Form.SaveData(false, true);
                dataSource["flag"] = 0;//进入辅助核算余额表
                PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(AuxiliaryAccountRepotAction));
                pageAction.PageParams = dataSource;
                pageAction.ExecuteMDI();
            }
            Form.DoOk();
            // The default scheme is saved only when UserConfig.saveinput is on, and only after
            // DoOk.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
        }

        /// <summary>
        /// [显示所有的级次]
        /// </summary>
        public void CheckAll(object sender, EventArgs e)
        {
            // Checking the box fixes the level at 9 and locks the field. Unchecking unlocks it and
            // resets it to 1, so a level typed in before checking is not restored.
            Form.Leveal.IsEnabled = Form.LevealCheck.IsChecked ? false : true;
            Form.Leveal.Text = Form.LevealCheck.IsChecked ? "9" : "1";
        }

        /// <summary>
        /// 期间值变化
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件附带参数</param>
        public void PeriodChange(object sender, EventArgs e)
        {
            // Both period selectors share this handler, and the sender's Name tells which one
            // changed.
            DropDownEdit edit = (DropDownEdit)sender;
            // If the other end is empty it is copied from the changed one. Picking start 3 with an
            // empty end sets the end to 3 as well.
            if (edit.Name.Equals("FPeriodStart") && string.IsNullOrEmpty(Form.FPeriodEnd.Text))
            {
                Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
            }
            else if (edit.Name.Equals("FPeriodEnd") && string.IsNullOrEmpty(Form.FPeriodStart.Text))
            {
                Form.FPeriodStart.Text = Form.FPeriodEnd.Text;
            }
            else
            {
                // Both ends must be filled before they are compared. With start 5 and end 3,
                // CheckAlert receives a true condition and the end is then raised to 5.
                if (Form.FPeriodStart.Text == string.Empty || Form.FPeriodEnd.Text == string.Empty)
                    return;
                UIUtils.CheckAlert(Convert.ToInt32(Form.FPeriodStart.Text) > Convert.ToInt32(Form.FPeriodEnd.Text),
                                   "结束期间不能小于起始期间！");
                if (Convert.ToInt32(Form.FPeriodStart.Text) > Convert.ToInt32(Form.FPeriodEnd.Text))
                {
                    Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
                }
            }
        }

        /// <summary>
        /// [辅助核算类别变更事件]
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件附带参数</param>
        public void doAacategorytypeChange(object sender, EventArgs e)
        {
            // An empty category value leaves the item selector unchanged.
            int cateid;
            SelectorEdit panel = sender as SelectorEdit;
            if (panel.Value.ToString() == "")
                return;
            cateid = Convert.ToInt32(panel.Value);
            // Ids 1 to 4 index this table, so id 3 gives rmetype. Ids above 4 use
            // assistcheckitemsdetail, with the id in Tag and type=2 as Params.
            string[] _vTypeName = new string[] { "rmstype", "rmdtype", "rmetype", "rmbtype", "tebankaccount" };
            if (cateid > 4)
            {
                Form.aacategorypro.TypeName = "assistcheckitemsdetail";
                Form.aacategorypro.Tag = cateid;
                Form.aacategorypro.Params = "type=2";
            }
            else
                Form.aacategorypro.TypeName = _vTypeName[cateid - 1];

            // For rmstype, Params becomes the durl setting. The other ids from 1 to 4 keep
            // whatever Params was last set.
            if (Form.aacategorypro.TypeName.Equals("rmstype"))
            {
                Form.aacategorypro.Params = "durl=AcBalanceStypeItem.gaml";
            }
        }

        /// <summary>
        /// [类别细目值变更事件]
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件附带参数</param>
        public void doAacategoryproClick(object sender, EventArgs e)
        {
            // This uses the same mapping as doAacategorytypeChange, but reads the category control
            // and requires it to be filled first.
            UIUtils.CheckError(Form.aacategory.Value.ToString() == "", "请先填写辅助核算类别！");

            int cateid = Convert.ToInt32(Form.aacategory.Value);
            string[] _vTypeName = new string[] { "rmstype", "rmdtype", "rmetype", "rmbtype", "tebankaccount" };
            if (cateid > 4)
            {
                Form.aacategorypro.TypeName = "assistcheckitemsdetail";
                Form.aacategorypro.Tag = cateid;
                Form.aacategorypro.Params = "type=2";
            }
            else
                Form.aacategorypro.TypeName = _vTypeName[cateid - 1];

            if (Form.aacategorypro.TypeName.Equals("rmstype"))
            {
                Form.aacategorypro.Params = "durl=AcBalanceStypeItem.gaml";
            }
        }
        #endregion

        #region 构造方法

        /// <summary>
        /// 初始化辅助核算录入执行程序类
        /// </summary>
        /// <param name="form">辅助核算录入窗体</param>
        public AuxiliaryAccountInputAction(AuxiliaryAccountInputForm form)
            : base(form)
        { }

        /// <summary>
        /// 初始化辅助核算录入执行程序类
        /// </summary>
        public AuxiliaryAccountInputAction()
            : base()
        { }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns>窗体</returns>
        protected override AuxiliaryAccountInputForm CreateForm()
        {
            return GamlReader.LoadForm<AuxiliaryAccountInputForm>(@"Account/AuxiliaryAccountInput.gaml");
        }

        #endregion

        #region 委托

        /// <summary>
        /// 期间赋值委托
        /// </summary>
        /// <param name="data">期间信息</param>
        private void OnCurrentPeriodLoaded(IHashObject data)
        {
            // When ishasperiod is 1, years and then periods are reloaded. Otherwise both period
            // texts are cleared, the service's msg is shown, and the unit text is emptied.
            if (data.GetValue<int>("ishasperiod") == 1)
            {
                FyearChange();
                FperiodChange();
            }
            else
            {
                Form.FPeriodStart.Text = "";
                Form.FPeriodEnd.Text = "";
                MessageBox.Show(data.GetValue<string>("msg"));
                Form.stype.Text = "";
            }
        }
        #endregion
        /// <summary>
        /// [方案数据绑定前]
        /// </summary>
        /// <param name="e">方案应用程序事件参数</param>
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            // levealcheck is compared as the string "True". When it matches, the level in the
            // scheme data is set to 9 before binding and the level field is locked.
            if (e.DataSource.ContainsKey("levealcheck") && e.DataSource.GetValue<string>("levealcheck").Equals("True"))
            {
                e.DataSource["leveal"] = 9;
                Form.Leveal.IsEnabled = false;
            }
            else
            {
                Form.Leveal.IsEnabled = true;
            }

            // Params is reset to the durl setting on every scheme bind, before the category
            // handlers run.
            Form.aacategorypro.Params = "durl=AcBalanceStypeItem.gaml";
            // A stored unit reloads years and periods. A stored fyear then overrides the service's
            // year and reloads the periods again, so the order of these two blocks matters.
            if (e.DataSource.ContainsKey("stypeid") && e.DataSource["stypeid"] != "")
            {
                Form.stype.Value = e.DataSource["stypeid"];
                FyearChange();
                FperiodChange();
            }

            if (e.DataSource.ContainsKey("fyear"))
            {
                Form.Fyear.Value = e.DataSource["fyear"];
                FperiodChange();
            }
        }

        /// <summary>
        /// Repeats the category-to-type mapping against the current category value, returning early
        /// when that value is empty.
        /// </summary>
        public void doDataBind(object sender, EventArgs e)
        {
            if (Form.aacategory.Value.ToString() == "")
                return;

            int cateid = Convert.ToInt32(Form.aacategory.Value);
            string[] _vTypeName = new string[] { "rmstype", "rmdtype", "rmetype", "rmbtype", "tebankaccount" };
            if (cateid > 4)
            {
                Form.aacategorypro.TypeName = "assistcheckitemsdetail";
                Form.aacategorypro.Tag = cateid;
                Form.aacategorypro.Params = "type=2";
            }
            else
                Form.aacategorypro.TypeName = _vTypeName[cateid - 1];

            if (Form.aacategorypro.TypeName.Equals("rmstype"))
            {
                Form.aacategorypro.Params = "durl=AcBalanceStypeItem.gaml";
            }
        }
        public void doStypeChange(object sender, EventArgs e)
        {
            //当辅助核算类别为分支结构的时候  辅助核算细目置空
            if (Form.aacategory.Text.Equals("分支机构"))
            {
                Form.aacategorypro.Text = "";
                Form.aacategorypro.Value = "";
            }
            // The period check is asynchronous, and the delegate runs when the service replies.
            // When ishasperiod is 1 it reloads years then periods. Otherwise it clears the period
            // texts, shows msg and empties the unit text.
            Service.GetCurrentPeroidDate((string)Form.stype.Value, delegate(IHashObject data)
            {
                if (data.GetValue<int>("ishasperiod") == 1)
                {
                    FyearChange();
                    FperiodChange();
                }
                else
                {
                    Form.FPeriodStart.Text = "";
                    Form.FPeriodEnd.Text = "";
                    MessageBox.Show(data.GetValue<string>("msg"));
                    Form.stype.Text = "";
                }
            }
           );//期间赋值
        }

        public void doFyearChange(object sender, EventArgs e)
        {
            // Only the periods reload on a year change; the year list stays as it is.
            FperiodChange();
        }
    }
}
