/*
 * Drives an input form that collects an accounting unit, fiscal year, period range and auxiliary
 * accounting category before the auxiliary account detail report is opened. FyearChange asks the
 * service for the unit's year range and fills the year list. FperiodChange then uses the chosen
 * year to fill both period lists, so years must be loaded before periods; Initialize, scheme
 * binding and the unit-change callback call them in that order. The category handlers turn a
 * numeric category code into the type the item picker opens. Confirming passes the saved form data
 * to a new report page unless the caller set notre.
 */
using System;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

using CarpaClient.SelectScheme;
using CarpaClient.Vch;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

namespace CarpaClient.Account
{
    public class AuxiliaryAccountDetailedInputAction : ReportBasePager<AuxiliaryAccountDetailedInputForm, AuxiliaryAccountDetailedInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            FyearChange();
            FperiodChange();
        }
        #region 方法
        /// <summary>
        /// Requests the year bounds with type 0 and no year. It then adds one list item per year
        /// from minfyear through maxfyear inclusive, so bounds 5 and 7 give items 5, 6 and 7, and
        /// selects the year the service returns as current.
        /// </summary>
        private void FyearChange()
        {
            IHashObject hashGet = new HashObject();
            hashGet["etypeid"] = UserInfo.UserID;
            hashGet["stypeid"] = this.Form.StypeId.Value;
            hashGet["type"] = 0;
            hashGet["fyear"] = null;

            int minfyear = 0;
            int maxfyear = 0;
            ListItem item;
            IHashObject hash;
            hash = base.Service.GetFyearOrFperiod(hashGet);
            minfyear = hash.GetValue<int>("minfyear");
            maxfyear = hash.GetValue<int>("maxfyear");
            base.Form.Fyear.DataSource = null;
            for (int i = minfyear; i <= maxfyear; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                base.Form.Fyear.Items.Add(item);
            }
            base.Form.Fyear.Value = hash.GetValue<int>("fyear");
        }
        /// <summary>
        /// Returns early until a year is chosen, because the period query (type 1) is scoped to
        /// that year.
        /// </summary>
        private void FperiodChange()
        {
            if (this.Form.Fyear.Value == null)
            {
                return;
            }
            IHashObject hashGet = new HashObject();
            hashGet["etypeid"] = UserInfo.UserID;
            hashGet["stypeid"] = this.Form.StypeId.Value;
            hashGet["type"] = 1;
            hashGet["fyear"] = this.Form.Fyear.Value;

            int minfperiod = 0;
            int maxfperiod = 0;
            ListItem item;
            IHashObject hash;
            hash = base.Service.GetFyearOrFperiod(hashGet);
            minfperiod = hash.GetValue<int>("minfperiod");
            maxfperiod = hash.GetValue<int>("maxfperiod");
            base.Form.FPeriodStart.DataSource = null;
            base.Form.FPeriodEnd.DataSource = null;
            // Each period from minfperiod to maxfperiod inclusive becomes one ListItem, and that
            // same instance is added to both the start and end lists.
            for (int i = minfperiod; i <= maxfperiod; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                base.Form.FPeriodStart.Items.Add(item);
                base.Form.FPeriodEnd.Items.Add(item);
            }

            // Items start at minfperiod, so the returned current period is turned into a
            // zero-based index by subtracting it. With periods 1 to 12 and current period 4, index
            // 3 is selected in both lists, giving a one-period range by default.
            int fperiod = hash.GetValue<int>("fperiod")-minfperiod;
            base.Form.FPeriodStart.SelectedIndex = fperiod;
            base.Form.FPeriodEnd.SelectedIndex = fperiod;
        }
        #endregion
        #region 事件方法



        /// <summary>
        /// Stops with the "choose an independently accounted unit" error when IsSelfVerify returns
        /// true for the unit id. Without the notre parameter, the saved form data plus flag 0 and
        /// leveal 9 becomes the parameters of a report page opened as an MDI child; with notre only
        /// DoOk runs. The input is stored as the default scheme only when UserConfig.saveinput is
        /// set.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            if (base.Service.IsSelfVerify(this.Form.StypeId.Value.ToString()))
                UIUtils.CheckError(true, "请选择独立核算单位！");
            if (!this.PageParams.ContainsKey("notre"))
            {
                IHashObject data = this.Form.SaveData(false, true);
                data["flag"] = 0;
                data["leveal"] = 9;
                PageAction action = ObjectFactory.Create<PageAction>(typeof(AuxiliaryAccountDetailedReportAction));
                action.PageParams = data;
                action.ExecuteMDI();
            }
            base.Form.DoOk(); 
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
        }
        /// <summary>
        /// Keeps the range ordered. If one end is empty it is copied from the other; otherwise both
        /// are compared as integers, and a start after the end shows an alert and raises the end,
        /// so start 6 and end 3 becomes 6 to 6.
        /// </summary>
        public void PeriodChange(object sender, EventArgs e)
        {
            DropDownEdit NewObject = (DropDownEdit)sender;
            if (NewObject.Name.Equals("FPeriodStart") && string.IsNullOrEmpty(base.Form.FPeriodEnd.Text))
            {
                base.Form.FPeriodEnd.Text = base.Form.FPeriodStart.Text;
            }
            else if (NewObject.Name.Equals("FPeriodEnd") && string.IsNullOrEmpty(base.Form.FPeriodStart.Text))
            {
                base.Form.FPeriodStart.Text = base.Form.FPeriodEnd.Text;
            }
            else
            {
                // Returns while either text is empty, because Convert.ToInt32 below cannot parse
                // an empty string.
                if (base.Form.FPeriodStart.Text == string.Empty || base.Form.FPeriodEnd.Text == string.Empty) return;
                UIUtils.CheckAlert(Convert.ToInt32(base.Form.FPeriodStart.Text) > Convert.ToInt32(base.Form.FPeriodEnd.Text), "结束期间不能小于起始期间！");
                if (Convert.ToInt32(base.Form.FPeriodStart.Text) > Convert.ToInt32(base.Form.FPeriodEnd.Text))
                {
                    base.Form.FPeriodEnd.Text = base.Form.FPeriodStart.Text;
                }
            }

        }
        /// <summary>
        /// 辅助核算类别
        /// </summary> 
        public void doAacategorytypeChange(object sender, EventArgs e)
        {
            int code;
            SelectorEdit edit = sender as SelectorEdit;
            // An empty category leaves the item picker unchanged.
            if (edit.Value.ToString() == "")
            {                
                return;                
            }
            // Codes 1 to 4 pick tabTypes[code - 1], so 2 gives rmdtype. Any larger code switches
            // the picker to assistcheckitemsdetail, with the raw value in Tag and type=2 as
            // parameters.
            code = Convert.ToInt32(edit.Value);
            string[] tabTypes = { "rmstype", "rmdtype", "rmetype", "rmbtype", "tebankaccount" };
            //代码为rmstype，rmdtype，rmetype，rmbtype，tebankaccount依次对应代码为1-5
            if (code > 4)
            {
                this.Form.aacategorypro.TypeName = "assistcheckitemsdetail";
                this.Form.aacategorypro.Tag = edit.Value;
                this.Form.aacategorypro.Params = "type=2";
            }
            else
                this.Form.aacategorypro.TypeName = tabTypes[code - 1];
            // The rmstype picker gets its detail-page parameter here, replacing whatever Params
            // held.
            if (this.Form.aacategorypro.TypeName.Equals("rmstype"))
            {
                this.Form.aacategorypro.Params = "durl=AcBalanceStypeItem.gaml";
            }
        }
        /// <summary>
        /// 辅助项目，根据代码选择对应的编辑类型
        /// </summary>
        public void doAacategoryproClick(object sender, EventArgs e)
        {
            // Applies the same code-to-picker mapping when the item field is clicked, but first
            // stops with an error if no category is chosen. Here Tag receives the converted int
            // rather than the raw value.
            UIUtils.CheckError(this.Form.aacategory.Value.ToString() == "", "请先填写辅助核算类别！");
            int code = Convert.ToInt32(this.Form.aacategory.Value);
            string[] tabTypes = { "rmstype", "rmdtype", "rmetype", "rmbtype", "tebankaccount" };
            //代码为rmstype，rmdtype，rmetype，rmbtype，tebankaccount依次对应代码为1-5
            if (code > 4)
            {
                this.Form.aacategorypro.TypeName = "assistcheckitemsdetail";
                this.Form.aacategorypro.Tag = code;
                this.Form.aacategorypro.Params = "type=2";
            }
            else
                this.Form.aacategorypro.TypeName = tabTypes[code - 1];
            if (this.Form.aacategorypro.TypeName.Equals("rmstype"))
            {
                this.Form.aacategorypro.Params = "durl=AcBalanceStypeItem.gaml";
            }
        }
        #region 方案启用


        /// <summary>
        /// Applies a saved scheme. Picker parameters are reset to the rmstype detail page first.
        /// When the scheme carries a unit, year and period lists are rebuilt for it, and a saved
        /// year then replaces the current year that FyearChange selected, after which its periods
        /// are reloaded.
        /// </summary>
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            this.Form.aacategorypro.Params = "durl=AcBalanceStypeItem.gaml";
            if (e.DataSource.ContainsKey("stypeid") && e.DataSource["stypeid"] != (object)"")
            {
                this.Form.StypeId.Value = e.DataSource["stypeid"];
                FyearChange();
                FperiodChange();
            }
            if (e.DataSource.ContainsKey("fyear"))
            {
                this.Form.Fyear.Value = e.DataSource["fyear"];
                FperiodChange();
            }


        }
        #endregion

        /// <summary>
        /// Reapplies the category-to-picker mapping when data is bound, so the picker matches a
        /// restored category; an empty category returns early.
        /// </summary>
        public void doDataBind(object sender, EventArgs e)
        {
            if (this.Form.aacategory.Value.ToString() == "")
            {                
                return;                
            }
            int code = Convert.ToInt32(this.Form.aacategory.Value);
            string[] tabTypes = { "rmstype", "rmdtype", "rmetype", "rmbtype", "tebankaccount" };
            //代码为rmstype，rmdtype，rmetype，rmbtype，tebankaccount依次对应代码为1-5
            if (code > 4)
            {
                this.Form.aacategorypro.TypeName = "assistcheckitemsdetail";
                this.Form.aacategorypro.Tag = code;
                this.Form.aacategorypro.Params = "type=2";
            }
            else
                this.Form.aacategorypro.TypeName = tabTypes[code - 1];
            if (this.Form.aacategorypro.TypeName.Equals("rmstype"))
            {
                this.Form.aacategorypro.Params = "durl=AcBalanceStypeItem.gaml";
            }
        }

        /// <summary>
        /// When the category text is the branch-office category, the chosen auxiliary item is
        /// cleared.
        /// </summary>
        public void doClearData(object sender, EventArgs e)
        {

            if (this.Form.aacategory.Text.Equals("分支机构"))
            {
                this.Form.aacategorypro.Text = "";
                this.Form.aacategorypro.Value = "";
            }


            // Passes a callback that checks ishasperiod. When it is 1, the year and period lists
            // are rebuilt for the unit; otherwise both period texts and the unit text are cleared
            // and the service message is shown.
            base.Service.GetCurrentPeroidDate((string)this.Form.StypeId.Value, delegate(IHashObject data)
            {
                if (data.GetValue<int>("ishasperiod")==1)
                {
                    FyearChange();
                    FperiodChange();
                }
                else
                {
                    this.Form.FPeriodStart.Text = "";
                    this.Form.FPeriodEnd.Text = "";
                    MessageBox.Show(data.GetValue<string>("msg"));
                    this.Form.StypeId.Text="";
                }
            });



        }


        /// <summary>
        /// Reloading periods on a year change keeps the period lists within the chosen year.
        /// </summary>
        public void doFyearChange(object sender, EventArgs e)
        {
            FperiodChange();
        }




        #endregion
        public AuxiliaryAccountDetailedInputAction(AuxiliaryAccountDetailedInputForm form)
            : base(form)
        {
        }

        public AuxiliaryAccountDetailedInputAction()
        {
        }

        protected override AuxiliaryAccountDetailedInputForm CreateForm()
        {
            return GamlReader.LoadForm<AuxiliaryAccountDetailedInputForm>("Account/AuxiliaryAccountDetailedInput.gaml");//gaml/Account/AuxiliaryAccountDetailedInput.gaml
        }

    }
}
