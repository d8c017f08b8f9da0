/*
 * Runs the assist-accounting entry dialog for one voucher line. It loads the settings row of the
 * account named by the ftypeid page parameter, then shows and enables the Btype, Dtype, Etype and
 * Stype selectors and the ticket inputs that row flags. Initialize calls InitForm, which must
 * fetch ftype before SetCompEnabled and DoOK read its flags; InitData then fills the inputs from
 * page parameters. The four selector edits share one selection mode, set when a selector raises
 * its event. DoOK checks the required inputs, gathers the form data, normalises the ticket date
 * and hands the result back by replacing PageParams.
 */
using System;
using System.Windows.Controls;

using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient.Utils;
using CarpaClient;
using CarpaServer.AC.Proxy;
using GraspControls;
using GraspControls.Tc;
using Galbenia.Serialization;

using CarpaClient.Controls;

namespace CarpaClient.AC
{
	/// <summary>
	/// 辅助核算
	/// </summary>
	public class VoucherAssistAction
		: PageAction<VoucherAssistForm, VoucherAssistServiceProxy>
	{

        /// <summary>
        /// Settings row of the current account. It starts empty, so every flag read defaults to 0
        /// until InitForm replaces it with the first row returned by GetVoucherTypeData.
        /// </summary>
        IHashObject ftype = new HashObject();



        /// <summary>
        /// Read from PageParams on every access with no default, so the account key must be passed
        /// in before Initialize runs.
        /// </summary>
        private string ftypeid
        {
            get { return PageParams.GetValue<string>("ftypeid"); }
        }

		/// <summary>
		/// Initialize
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

            InitForm();

            // Each of the four selector edits gets the same handler, which sets the edit's
            // selection mode when its selector raises selectorCollForTc. The casts assume each
            // input is an XWSelectorEdit whose selector is a GraspSelector.
            GraspSelector selector = (GraspSelector)((XWSelectorEdit)this.Form.Btype).Selector;
            selector.selectorCollForTc+=delegate(bool isEnterPrice) 
            {
                DoselectorCollForTc(this.Form.Btype, isEnterPrice);
            };


            GraspSelector selector1 = (GraspSelector)((XWSelectorEdit)this.Form.Dtype).Selector;
            selector1.selectorCollForTc += delegate(bool isEnterPrice)
            {
                DoselectorCollForTc(this.Form.Dtype, isEnterPrice);
            };


            GraspSelector selector2 = (GraspSelector)((XWSelectorEdit)this.Form.Etype).Selector;
            selector2.selectorCollForTc += delegate(bool isEnterPrice)
            {
                DoselectorCollForTc(this.Form.Etype, isEnterPrice);
            };


            GraspSelector selector3 = (GraspSelector)((XWSelectorEdit)this.Form.Stype).Selector;
            selector3.selectorCollForTc += delegate(bool isEnterPrice)
            {
                DoselectorCollForTc(this.Form.Stype, isEnterPrice);
            };

        }

        #region 弹出框 选单机制
        public void DoselectorCollForTc(GraspXWSelectorEdit edit, bool isEnterPrice)
        {
            // The mode turns off linked selection, allows only a single selection, hides the label
            // and hides the cancel button. It is assigned to whichever edit raised the event.
            SelectorMode selectorMode = new SelectorMode();
            selectorMode.Units.Add(SelectorUnit.NotLinkSelect);
            selectorMode.Units.Add(SelectorUnit.SoleSelect);
            selectorMode.Units.Add(SelectorUnit.NotShowLab);
            selectorMode.Units.Add(SelectorUnit.HideCancelBtn);
             
            edit.Mode = selectorMode;
        }
        #endregion
        /// <summary>
        /// 初始化form
        /// </summary>
        public void InitForm()
        {
            VoucherBillServiceProxy p = new VoucherBillServiceProxy();
            // Only the first row of the result is kept; its is* flags later drive visibility,
            // enablement and the required checks in DoOK.
            ftype = p.GetVoucherTypeData("FTYPE_INFO_ONE", this.ftypeid, "", "")[0];

            // The title joins the account's arrow-separated full name with its user code taken
            // from the base-info cache.
            this.Form.Title = "辅助核算录入 科目："+VoucherHelp.GetFFullNameArrow(this.ftypeid)+" "+ AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", this.ftypeid, "fusercode").ToString();

            // Titles over 30 characters are cut to 27 characters plus an ellipsis, so the result
            // is exactly 30. For example, a 41-character title becomes its first 27 characters
            // followed by "...".
            if (Form.Title.Length > 30)
            {
                Form.Title = Form.Title.Substring(0, 27) + "...";
            }
            // SetCompEnabled runs before InitData, so the inputs are already shown or hidden when
            // their values are filled.
            this.SetCompEnabled();
            InitData();
        }

        public void InitData() {

           // Each selector is filled from its own id parameter, which defaults to an empty string
           // when the parameter is absent.
           ReportCommon.SetSelectorEditName(this.Form.Btype, this.PageParams.GetValue<string>("btypeid", ""), "b");
           ReportCommon.SetSelectorEditName(this.Form.Dtype, this.PageParams.GetValue<string>("dtypeid", ""), "d");
           ReportCommon.SetSelectorEditName(this.Form.Etype, this.PageParams.GetValue<string>("etypeid", ""), "e");
           ReportCommon.SetSelectorEditName(this.Form.Stype, this.PageParams.GetValue<string>("stypeid", ""), "s");        

           this.Form.Ticket.Text = this.PageParams.GetValue<string>("ticket", "");
           // A missing or whitespace-only ticketdate falls back to the login date. DateTime.Parse
           // throws FormatException if either string is not a valid date.
           string ticketDate = this.PageParams.GetValue<string>("ticketdate", "").Trim();
           if (ticketDate == "")
           {               
               this.Form.TicketDate.Value = DateTime.Parse(UserInfo.LoginDate);
           }
           else
           {               
               this.Form.TicketDate.Value = DateTime.Parse(ticketDate);
           }
        }
        #region 组件启用关系
        public void SetCompEnabled() {

            // At first, visibility follows only the account flags; Stype and the ticket panel both
            // depend on the isbank flag.
            this.Form.Btype.IsVisible = ftype.GetValue<int>("isbtype", 0) == 1;
            this.Form.Dtype.IsVisible = ftype.GetValue<int>("isdtype", 0) == 1;
            this.Form.Etype.IsVisible = ftype.GetValue<int>("isetype", 0) == 1;
            this.Form.Stype.IsVisible = ftype.GetValue<int>("isbank", 0) == 1;
            this.Form.TicketPan.IsVisible = ftype.GetValue<int>("isbank", 0) == 1;

            // Every input starts disabled and is re-enabled only when rowedit is 1, which is also
            // its default when absent. For example, rowedit 0 leaves all six inputs disabled
            // whatever the flags say.
            this.Form.Btype.IsEnabled = false;
            this.Form.Dtype.IsEnabled = false;
            this.Form.Etype.IsEnabled = false;
            bool isEnt = false;

            this.Form.Stype.IsEnabled = false;
            this.Form.Ticket.IsEnabled = false;
            this.Form.TicketDate.IsEnabled = false;


            if(this.Form.PageParams.GetValue<int>("rowedit", 1) == 1) {
                this.Form.Btype.IsEnabled = ftype.GetValue<int>("isbtype", 0) == 1;
                this.Form.Dtype.IsEnabled = ftype.GetValue<int>("isdtype", 0) == 1;
                this.Form.Etype.IsEnabled = ftype.GetValue<int>("isetype", 0) == 1;
                isEnt = ftype.GetValue<int>("isbank", 0) == 1;

                this.Form.Stype.IsEnabled = isEnt;
                this.Form.Ticket.IsEnabled = isEnt;
                this.Form.TicketDate.IsEnabled = isEnt;

            }

            // specobj is upper-cased, so matching ignores case. A non-empty value hides every
            // input, then reveals only the named one and focuses it if it can take focus; an
            // unrecognised value leaves all inputs hidden.
            string specObj = this.PageParams.GetValue<string>("specobj","").ToUpper();

            if (specObj != "")
            {
                this.Form.Btype.IsVisible = false;
                this.Form.Dtype.IsVisible = false;
                this.Form.Etype.IsVisible = false;
                this.Form.Stype.IsVisible = false;
                this.Form.TicketPan.IsVisible = false;

                if (specObj == "BTYPE")
                {
                    this.Form.Btype.IsVisible = true;
                    if (this.Form.Btype.CanFocus)
                    {
                        this.Form.Btype.Focus();
                    }
                }
                else if (specObj == "DTYPE")
                {
                    this.Form.Dtype.IsVisible = true;
                    if (this.Form.Dtype.CanFocus)
                    {
                        this.Form.Dtype.Focus();
                    }
                }
                else if (specObj == "ETYPE")
                {

                    this.Form.Etype.IsVisible = true;
                    if (this.Form.Etype.CanFocus)
                    {
                        this.Form.Etype.Focus();
                    }
                }
                else if (specObj == "TICKET")
                {
                    // Both ticket cases show Stype and the ticket panel together. They differ only
                    // in which input receives focus.
                    this.Form.Stype.IsVisible = true;
                    this.Form.TicketPan.IsVisible = true;
                    if (this.Form.Ticket.CanFocus)
                    {
                        this.Form.Ticket.Focus();
                    }
                }
                else if (specObj == "TICKETDATE")
                {
                    this.Form.Stype.IsVisible = true;
                    this.Form.TicketPan.IsVisible = true;
                    if (this.Form.TicketDate.CanFocus)
                    {
                        this.Form.TicketDate.Focus();
                    }
                }

            }           

            // OK is enabled when any input is enabled. This reads IsEnabled, not IsVisible, so an
            // input hidden by specobj can still keep OK enabled.
            this.Form.Okbtn.IsEnabled = this.FormReadonly();

        }
        #endregion

        public bool FormReadonly()
        {

            // Returns true when at least one of the six inputs is enabled; with rowedit 0 all are
            // disabled and it returns false.
            bool bl = this.Form.Btype.IsEnabled || this.Form.Etype.IsEnabled
            || this.Form.Dtype.IsEnabled || this.Form.Stype.IsEnabled 
            || this.Form.Ticket.IsEnabled || this.Form.TicketDate.IsEnabled;

            return bl;
        }

        #region 确定
        public void DoOK(object sender, EventArgs e)
        {
            // A required check applies only when the input is visible and its account flag is 1.
            // The input is focused before UIUtils.CheckError is called, so the user lands on the
            // empty field. Stype, Ticket and TicketDate have no required check here.
            if (this.Form.Btype.IsVisible && ftype.GetValue<int>("isbtype", 0) == 1 && this.Form.Btype.Text == "")
            {
                this.Form.Btype.Focus();
                UIUtils.CheckError(true, "往来单位不能为空！");
            }

            if (this.Form.Dtype.IsVisible && ftype.GetValue<int>("isdtype", 0) == 1 && this.Form.Dtype.Text == "")
            {
                this.Form.Dtype.Focus();
                UIUtils.CheckError(true, "部门不能为空！");
            }

            if (this.Form.Etype.IsVisible && ftype.GetValue<int>("isetype", 0) == 1 && this.Form.Etype.Text == "")
            {
                this.Form.Etype.Focus();
                UIUtils.CheckError(true, "职员不能为空！");
            }


            IHashObject p = this.Form.SaveData();


            // The ticket date is rewritten only when its input is visible. A missing date, or the
            // fixed placeholder date parsed below, is stored as an empty string; any other date is
            // stored as yyyy-MM-dd.
            if (this.Form.TicketDate.IsVisible)
            {
                DateTime? tdate= this.Form.TicketDate.Date;
               

                if(!tdate.HasValue || tdate.Value.Date == DateTime.Parse("1900-01-01"))
                {
                    p["TicketDate"] = "";                
                }
                else
                {
                    p["TicketDate"] = tdate.Value.ToString("yyyy-MM-dd");
                }           
            }

            // The saved data replaces the page parameters wholesale, so any key not returned by
            // SaveData is gone afterwards.
            this.PageParams = p;

        }
        #endregion

        #region 构造函数

        /// <summary>
        /// VoucherAssistAction
        /// </summary>
        /// <param name="form"></param>
        public VoucherAssistAction(VoucherAssistForm form)
            : base(form)
        {
        }

        /// <summary>
        /// VoucherAssistAction
        /// </summary>
        public VoucherAssistAction()
        {
        }

        #endregion

        #region 重载方法

        /// <summary>
        /// CreateForm
        /// </summary>
        /// <returns></returns>
        protected override VoucherAssistForm CreateForm()
        {
            // The form layout is loaded from the AC/VoucherAssist.gaml definition.
            return GamlReader.LoadForm<VoucherAssistForm>("AC/VoucherAssist.gaml");
        }

        #endregion
    }
}
