/*
 * Collects filters for a monthly POS sales report and opens PosMonthSaleDetailAction with them.
 * Initialize shows the branch fields only when SysData.IfSType is set and ticks all three
 * bill-kind boxes. doConfirm turns the chosen year and month into a start date, an end date and a
 * day count and adds the form's selections and the page's incoming params. It then either only
 * closes the form (notre 1) or opens the detail page in an MDI window first and then closes it.
 */
using SelneFen.QP.Pose;
namespace CarpaClient.QP.Pose
{
    using System;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Init;
    using CarpaClient.Plug;
    using CarpaClient.QP.Pose;
    using CarpaClient.Utils;
    using CarpaServer.QP.Pose.Proxy;
    
    public class PosMonthSaleInputAction : ReportBasePager<PosMonthSaleInputForm, PosMonthSaleInputServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
            this.Form.stypeFullName.IsVisible = SysData.IfSType;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            this.Form.CheckRetail.IsChecked = true;
            this.Form.CheckRetailBack.IsChecked = true;
            this.Form.CheckPosBill.IsChecked = true;
        }
        
        internal void doConfirm(object sender, EventArgs e)
        {
            PageAction params1 = ObjectFactory.Create<PageAction>(typeof(PosMonthSaleDetailAction), new object[0]);
            IHashObject saveData = this.Form.SaveData();
            IHashObject hashObject = new HashObject();
            hashObject["chooseyear"] = this.Form.ChooseYear.Value;
            hashObject["choosemonth"] = this.Form.ChooseMonth.Value;
            hashObject["ktypeid"] = this.Form.ktypeFullName.Value;
            // An empty warehouse or branch text is replaced by a fixed display label, so the
            // detail page always receives a name.
            hashObject["kfullname"] = (string.IsNullOrEmpty(this.Form.ktypeFullName.Text) ? "全部仓库" : this.Form.ktypeFullName.Text);
            // Without branch support the branch id is always "00001", whatever the picker holds.
            hashObject["stypeid"] = SysData.IfSType ? this.Form.stypeFullName.Value : "00001";
            hashObject["sfullname"] = (string.IsNullOrEmpty(this.Form.stypeFullName.Text) ? "全部分支机构" : this.Form.stypeFullName.Text);
            hashObject["posid"] = this.Form.posFullName.Value;
            hashObject["ptypeid"] = this.Form.ptypeFullName.Value;
            // Year and month are passed as strings and parsed again by the helpers. A value
            // Convert can't parse makes them throw.
            hashObject["startdate"] = this.CalMonthFirstDay(this.Form.ChooseYear.Value.ToString(), this.Form.ChooseMonth.Value.ToString());
            hashObject["enddate"] = this.CalMonthLastDay(this.Form.ChooseYear.Value.ToString(), this.Form.ChooseMonth.Value.ToString());
            // Each bill-kind checkbox becomes "1" or "0".
            hashObject["isretail"] = (this.Form.CheckRetail.IsChecked ? "1" : "0");
            hashObject["isretailback"] = (this.Form.CheckRetailBack.IsChecked ? "1" : "0");
            hashObject["isposbill"] = (this.Form.CheckPosBill.IsChecked ? "1" : "0");
            hashObject["daycount"] = System.DateTime.DaysInMonth(Convert.ToInt32(this.Form.ChooseYear.Value.ToString()), Convert.ToInt32(this.Form.ChooseMonth.Value.ToString()));
            hashObject["ptypecategoryid"] = saveData.GetValue<string>("ptypecategoryid");
            hashObject["ptypecategoryfullname"] = saveData.GetValue<string>("ptypecategoryfullname");
            // The page's incoming params are merged in after the filter values and before the set
            // is copied to the detail page.
            this.PageParams.CopyTo(hashObject);
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            hashObject.CopyTo(params1.PageParams);
            // With notre 1 the form only closes and no detail page is opened. Otherwise the detail
            // page opens first.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                params1.ExecuteMDI();
                this.Form.DoOk();
            }
        }
        
        private string CalMonthFirstDay(string year, string month)
        {
            // Builds "year-month-01" and parses it with Convert.ToDateTime. The short date string
            // returned follows the current culture's format.
            return Convert.ToDateTime(year+"-"+month+"-01").ToShortDateString();
        }
        
        private string CalMonthLastDay(string year, string month)
        {
            // The last day comes from DaysInMonth. Month 2 of a leap year gives 29, so the parsed
            // string is year-2-29.
            int yearvalue = Convert.ToInt32(year);
            int monthvalue = Convert.ToInt32(month);
            int daycount = System.DateTime.DaysInMonth(yearvalue, monthvalue);
            return Convert.ToDateTime(year+"-"+month+"-"+daycount.ToString()).ToShortDateString();
        }
        
        internal void doTimeEnableClick(object sender, EventArgs e)
        {
        }
        
        public PosMonthSaleInputAction(PosMonthSaleInputForm form) : 
                base(form)
        {
        }
        
        public PosMonthSaleInputAction()
        {
        }
        
        protected override PosMonthSaleInputForm CreateForm()
        {
            return GamlReader.LoadForm<PosMonthSaleInputForm>("QP/Pose/PosMonthSaleInput.gaml");
        }
    }
}
