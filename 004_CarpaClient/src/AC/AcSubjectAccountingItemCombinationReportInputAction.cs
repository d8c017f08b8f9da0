/*
 * Runs the input form for a report that combines subjects with auxiliary accounting items, and
 * turns the user's choices into one query for the report page. Initialize and the branch-set
 * change handler load the year list first and then the period lists, because FperiodChange does
 * nothing while no year is selected. The check-box handlers keep each item's order field and
 * selector in step with its check box, and they lock the summary option when one item or none is
 * checked. doConfirm checks the selections and order numbers, builds the query hash, limits the
 * subject count to 40 and stores the result in QueryData. It then either finishes the form through
 * DoOk or opens the report action with that query.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Vch;
using CarpaClient.Plug;

using CarpaServer.AC.Proxy;
using ListItem = Galbenia.Windows.Controls.ListItem;
namespace CarpaClient.AC
{
	public class AcSubjectAccountingItemCombinationReportInputAction : ReportBasePager<AcSubjectAccountingItemCombinationReportInputForm, AcSubjectAccountingItemCombinationReportInputServiceProxy>
	{
        public AcSubjectAccountingItemCombinationReportInputAction(AcSubjectAccountingItemCombinationReportInputForm form)
			: base(form)
		{
		}
        /// <summary>
        /// 默认构造函数
        /// </summary>
		public AcSubjectAccountingItemCombinationReportInputAction()
			: base()
		{
		}

        /// <summary>
        /// Set only by doConfirm, to a clone of the finished query, just before the report page is
        /// opened or the form finishes.
        /// </summary>
        private IHashObject _QueryData = null;
        public IHashObject QueryData
        {
            get { return _QueryData; }
            set { _QueryData = value; }
        }
        /// <summary>
        /// Clears the branch selector stype1 and limits its choices to the branch set in Stype
        /// through the "verifyid" selector parameter. It then loads the years before the periods,
        /// because FperiodChange needs a selected year.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.stype1.Value = null;
            Form.stype1.Text = null;
            Form.stype1.SelectorPageParams["verifyid"] = Form.Stype.Value;
            FyearChange();
            FperiodChange();
            // The branch-set fields are shown only when produceName is "A8". The branch item can
            // only be counted in doConfirm when SubjectStype is visible.
            Form.Stype.IsVisible = AppUtilsClient.produceName == "A8";
            Form.SubjectStype.IsVisible = AppUtilsClient.produceName == "A8";
            // Shifts the default order numbers down by one outside "A8". With "A8", jj is 0 and
            // the orders run 1 to 9 with branch first. Otherwise jj is 1, so branch gets 0,
            // department 1 and the fifth custom item 8.
            int jj = AppUtilsClient.produceName == "A8" ? 0 : 1;
            Form.StypeOrder.Value = 1 - jj;
            Form.DtypeOrder.Value = 2 - jj;
            Form.EtypeOrder.Value = 3 - jj;
            Form.BtypeOrder.Value = 4 - jj;
            Form.CustomItemOrder1.Value = 5 - jj;
            Form.CustomItemOrder2.Value = 6 - jj;
            Form.CustomItemOrder3.Value = 7 - jj;
            Form.CustomItemOrder4.Value = 8 - jj;
            Form.CustomItemOrder5.Value = 9 - jj;
        }
        /// <summary>
        /// Runs when a saved scheme is applied. A non-empty stypeid is applied first so that the
        /// year and period lists are rebuilt for that branch set. A stored fyear is applied next
        /// and reloads only the periods, so both branches may rebuild the period lists.
        /// </summary>
        protected override void doBeforeSchemeDataBind(SelectScheme.SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            if (e.DataSource.ContainsKey("stypeid") && e.DataSource["stypeid"] != "")
            {
                Form.Stype.Value = e.DataSource["stypeid"];
                FyearChange();
                FperiodChange();
            }
            if (e.DataSource.ContainsKey("fyear"))
            {
                Form.Fyear.Value = e.DataSource["fyear"];
                FperiodChange();
            }
        }
		internal void doConfirm(object sender, EventArgs e)
		{
            // At least one of the nine auxiliary items must be checked, or the query is not built.
            if (!Form.StypeCheck.IsChecked 
                && !Form.DtypeCheck.IsChecked  
                && !Form.EtypeCheck.IsChecked  
                && !Form.BtypeCheck.IsChecked  
                && !Form.CustomItemCheck1.IsChecked  
                && !Form.CustomItemCheck2.IsChecked 
                && !Form.CustomItemCheck3.IsChecked 
                && !Form.CustomItemCheck4.IsChecked 
                && !Form.CustomItemCheck5.IsChecked )
            {
                Galbenia.Windows.Common.MessageBox.Show("必须勾选至少一个辅助核算！");
                return;
            }
			// Adds derived values to the saved form data. periodrange joins the start and end
			// periods, so periods 1 and 3 give "1 - 3". containallvoucher is 1 when checked.
			// showall and showsummary are inverted, giving 0 when checked and 1 when not.
			IHashObject ho = Form.SaveData();
			ho["periodrange"] = ho.GetValue<string>("startfperiod", "")+" - "+ho.GetValue<string>("endfperiod", "");
            ho["cidfullname"] = Form.AccountCurrency.Text;
            ho["containallvoucher"] = Form.ContainAllVoucher.IsChecked?1:0;
            ho["showall"] = Form.ShowAll.IsChecked?0:1;
            ho["showsummary"] = Form.ShowSummary.IsChecked ? 0 : 1;

            // orders and fullnames are filled by slot, with the order number as the index.
            // orderissv collects each used order number, shifted by jj, as a string of digits, and
            // every later item is checked against it with Contains to reject a repeated order.
            int assistcheckitemsnum = 0;
            string orderissv = string.Empty;
            string[] fullnames = new string[10] { "", "", "", "", "", "", "", "", "", "" };
            string[] orders = new string[10] { "", "", "", "", "", "", "", "", "", "" };
            int jj = AppUtilsClient.produceName == "A8" ? 0 : 1;
            string issv = string.Empty;
            // The branch item counts only when it is checked and SubjectStype is visible.
            // Otherwise stypeid1 is set to empty, so that no branch filter reaches the query.
            if (Form.StypeCheck.IsChecked && Form.SubjectStype.IsVisible)
            {
                issv = (Convert.ToInt32(Form.StypeOrder.Value) +jj).ToString();
                orderissv = orderissv + issv;
                // Item code 1 goes into the slot for its order number, and the selection is
                // prefixed with the code, so a stypeid1 of "5" becomes "1:5".
                orders[Convert.ToInt32(Form.StypeOrder.Value)] = "1,";
                fullnames[Convert.ToInt32(Form.StypeOrder.Value)] = "分支机构,";
                ho["stypeid1"] = "1:" + ho.GetValue<string>("stypeid1", "");
                assistcheckitemsnum++;
            }
            else
            {
                ho["stypeid1"] = "";
            }
            // Department uses code 2, staff code 3 and trading unit code 4. Each one follows the
            // same pattern: duplicate check, slot fill, prefixed id and count.
            if (Form.DtypeCheck.IsChecked)
            {
                issv = (Convert.ToInt32(Form.DtypeOrder.Value) + jj).ToString();
                // When CheckAlert reports that the order number is already used,
                // CursorControl.CheckControl is called on this order field and confirm stops
                // before the query is stored.
                if (UIUtils.CheckAlert(orderissv.Contains(issv), "不同核算项目的排序不能填写一样的顺序号！"))
                {
                    CursorControl.CheckControl(Form.DtypeOrder);
                    return;
                }
                else
                {
                    orderissv = orderissv + issv;
                    orders[Convert.ToInt32(Form.DtypeOrder.Value)] = "2,";
                    fullnames[Convert.ToInt32(Form.DtypeOrder.Value)] = "部门,";
                    ho["dtypeid"] = "2:" + ho.GetValue<string>("dtypeid", "");
                    assistcheckitemsnum++;
                }
            }
            if (Form.EtypeCheck.IsChecked)
            {
                issv = (Convert.ToInt32(Form.EtypeOrder.Value) + jj).ToString();
                if (UIUtils.CheckAlert(orderissv.Contains(issv), "不同核算项目的排序不能填写一样的顺序号！"))
                {
                    CursorControl.CheckControl(Form.EtypeOrder);
                    return;
                }
                else
                {
                    orderissv = orderissv + issv;
                    orders[Convert.ToInt32(Form.EtypeOrder.Value)] = "3,";
                    fullnames[Convert.ToInt32(Form.EtypeOrder.Value)] = "职员,";
                    ho["etypeid"] = "3:" + ho.GetValue<string>("etypeid", "");
                    assistcheckitemsnum++;

                }
            }
            if (Form.BtypeCheck.IsChecked)
            {
                issv = (Convert.ToInt32(Form.BtypeOrder.Value) + jj).ToString();
                if (UIUtils.CheckAlert(orderissv.Contains(issv), "不同核算项目的排序不能填写一样的顺序号！"))
                {
                    CursorControl.CheckControl(Form.BtypeOrder);
                    return;
                }
                else
                {
                    orderissv = orderissv + issv;
                    orders[Convert.ToInt32(Form.BtypeOrder.Value)] = "4,";
                    fullnames[Convert.ToInt32(Form.BtypeOrder.Value)] = "往来单位,";
                    ho["btypeid"] = "4:" + ho.GetValue<string>("btypeid", "");
                    assistcheckitemsnum++;

                }
            }
            // Custom items take their code from the selector's Tag and their display name from the
            // matching name field. The code is also the prefix of checkitemsdetailN.
            if (Form.CustomItemCheck1.IsChecked)
            {
                issv = (Convert.ToInt32(Form.CustomItemOrder1.Value) + jj).ToString();
                if (UIUtils.CheckAlert(orderissv.Contains(issv), "不同核算项目的排序不能填写一样的顺序号！"))
                {
                    CursorControl.CheckControl(Form.CustomItemOrder1);
                    return;
                }
                else
                {
                    orderissv = orderissv + issv;
                    orders[Convert.ToInt32(Form.CustomItemOrder1.Value)] = Convert.ToString(Form.CustomItemSelector1.Tag) + ",";
                    fullnames[Convert.ToInt32(Form.CustomItemOrder1.Value)] = Form.CustomItemName1.Text + ",";
                    ho["checkitemsdetail1"] = Convert.ToString(Form.CustomItemSelector1.Tag) + ":" + ho.GetValue<string>("checkitemsdetail1", "");
                    assistcheckitemsnum++;

                }
            }
            if (Form.CustomItemCheck2.IsChecked)
            {
                issv = (Convert.ToInt32(Form.CustomItemOrder2.Value) + jj).ToString();
                if (UIUtils.CheckAlert(orderissv.Contains(issv), "不同核算项目的排序不能填写一样的顺序号！"))
                {
                    CursorControl.CheckControl(Form.CustomItemOrder2);
                    return;
                }
                else
                {
                    orderissv = orderissv + issv;
                    orders[Convert.ToInt32(Form.CustomItemOrder2.Value)] = Convert.ToString(Form.CustomItemSelector2.Tag) + ",";
                    fullnames[Convert.ToInt32(Form.CustomItemOrder2.Value)] = Form.CustomItemName2.Text + ",";
                    ho["checkitemsdetail2"] = Convert.ToString(Form.CustomItemSelector2.Tag) + ":" + ho.GetValue<string>("checkitemsdetail2", "");
                    assistcheckitemsnum++;

                }
            }
            if (Form.CustomItemCheck3.IsChecked)
            {
                issv = (Convert.ToInt32(Form.CustomItemOrder3.Value) + jj).ToString();
                if (UIUtils.CheckAlert(orderissv.Contains(issv), "不同核算项目的排序不能填写一样的顺序号！"))
                {
                    CursorControl.CheckControl(Form.CustomItemOrder3);
                    return;
                }
                else
                {
                    orderissv = orderissv + issv;
                    orders[Convert.ToInt32(Form.CustomItemOrder3.Value)] = Convert.ToString(Form.CustomItemSelector3.Tag) + ",";
                    fullnames[Convert.ToInt32(Form.CustomItemOrder3.Value)] = Form.CustomItemName3.Text + ",";
                    ho["checkitemsdetail3"] = Convert.ToString(Form.CustomItemSelector3.Tag) + ":" + ho.GetValue<string>("checkitemsdetail3", "");
                    assistcheckitemsnum++;

                }
            }
            if (Form.CustomItemCheck4.IsChecked)
            {
                issv = (Convert.ToInt32(Form.CustomItemOrder4.Value) + jj).ToString();
                if (UIUtils.CheckAlert(orderissv.Contains(issv), "不同核算项目的排序不能填写一样的顺序号！"))
                {
                    CursorControl.CheckControl(Form.CustomItemOrder4);
                    return;
                }
                else
                {
                    orderissv = orderissv + issv;
                    orders[Convert.ToInt32(Form.CustomItemOrder4.Value)] = Convert.ToString(Form.CustomItemSelector4.Tag) + ",";
                    fullnames[Convert.ToInt32(Form.CustomItemOrder4.Value)] = Form.CustomItemName4.Text + ",";
                    ho["checkitemsdetail4"] = Convert.ToString(Form.CustomItemSelector4.Tag) + ":" + ho.GetValue<string>("checkitemsdetail4", "");
                    assistcheckitemsnum++;

                }
            }
            if (Form.CustomItemCheck5.IsChecked)
            {
                issv = (Convert.ToInt32(Form.CustomItemOrder5.Value) + jj).ToString();
                if (UIUtils.CheckAlert(orderissv.Contains(issv), "不同核算项目的排序不能填写一样的顺序号！"))
                {
                    CursorControl.CheckControl(Form.CustomItemOrder5);
                    return;
                }
                else
                {
                    orderissv = orderissv + issv;
                    orders[Convert.ToInt32(Form.CustomItemOrder5.Value)] = Convert.ToString(Form.CustomItemSelector5.Tag) + ",";
                    fullnames[Convert.ToInt32(Form.CustomItemOrder5.Value)] = Form.CustomItemName5.Text + ",";
                    ho["checkitemsdetail5"] = Convert.ToString(Form.CustomItemSelector5.Tag) + ":" + ho.GetValue<string>("checkitemsdetail5", "");
                    assistcheckitemsnum++;

                }
            }
            // The slots are read from index 1 up to index 9, so the items come out in ascending
            // order and slot 0 is never read. For example, under "A8" with staff at order 1 and
            // department at order 2, assistcheckitems becomes "3,2".
            string assistcheckitems = string.Empty;
            string assistcheckitemsfullname = string.Empty;
            for (int i = 1; i < 10; i++)
            {
                assistcheckitems += orders[i];
                assistcheckitemsfullname += fullnames[i];
            }
            // Only the code list has its trailing comma removed. The full-name list keeps its
            // final comma.
            ho["assistcheckitems"] = assistcheckitems.TrimEnd(',');
            ho["assistcheckitemcount"] = assistcheckitemsnum;
            ho["assistcheckitemsfullname"] = assistcheckitemsfullname;
            
            //计算科目个数
            if (ho.GetValue<string>("atypeid") != "")
            {
                UIUtils.CheckError(((System.Collections.Generic.IDictionary<string, object>)ho)["atypeid"].ToString().Split(',').Length > 40, "所查科目超过了40个科目，列数过多无法显示，请重新选择科目！");
            }
            else
            {
                // When no subjects were chosen, the service is asked for the largest subject count
                // for this branch set, currency, user and item list, and that count is held to the
                // same limit of 40.
                IHashObject hoAcc = new HashObject();
                hoAcc["stypeid"] = ho["stypeid"];
                hoAcc["cid"] = ho["cid"];
                hoAcc["chvoperatorid"] = UserInfo.UserID;
                hoAcc["assistcheckitems"] = ho.GetValue<string>("assistcheckitems", "");
                hoAcc["assistcheckitemcount"] = ho.GetValue<int>("assistcheckitemcount", 1);
                IHashObject ho1 = Service.GetAtypeMaxCount(hoAcc);
                UIUtils.CheckError(ho1.GetValue<int>("count") > 40, "所查科目超过了40个科目，列数过多无法显示，请重新选择科目！");
            }


            QueryData = ho.Clone(true);
            // With the user's saveinput setting on, the current inputs are also saved as the
            // default scheme before the form moves on.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // A page parameter notre of 1 finishes this form with DoOk. Any other value opens the
            // combination report action with QueryData through doExecuteMdiClose, and this form is
            // passed along with it.
            if (PageParams.GetValue<int>("notre") == 1)
                Form.DoOk();
            else
            {
                ActionFormEvent actionFormEvent = new ActionFormEvent();
                actionFormEvent.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(AcSubjectAccountingItemCombinationReportAction)), QueryData, Form);
            }
        }
        /// <summary>
        /// Sends request type 0 with no year and reads minfyear, maxfyear and the current fyear
        /// from the result. The year list gets one item for each year in the inclusive range, and
        /// the current year is selected. When maxfyear is below minfyear the loop adds no items.
        /// </summary>
        private void FyearChange()
        {
            IHashObject paraho = new HashObject();
            paraho["etypeid"] = UserInfo.UserID;
            paraho["stypeid"] = Form.Stype.Value;
            paraho["type"] = 0;
            paraho["fyear"] = null;
            int minfyear = 0, maxfyear = 0;
            ListItem item;
            var ret = Service.GetFyearOrFperiod(paraho);
            minfyear = ret.GetValue<int>("minfyear");
            maxfyear = ret.GetValue<int>("maxfyear");
            // The DataSource is cleared before the items are added.
            Form.Fyear.DataSource = null;
            for (int i = minfyear; i <= maxfyear; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                Form.Fyear.Items.Add(item);
            }
            Form.Fyear.Value = ret.GetValue<int>("fyear");
        }
        /// <summary>
        /// Sends request type 1 for the selected year and reads minfperiod, maxfperiod and the
        /// current fperiod. Both period lists get the same item objects for the inclusive range.
        /// </summary>
        private void FperiodChange()
        {
            if (Form.Fyear.Value == null)
                return;
            IHashObject paraho = new HashObject();
            paraho["etypeid"] = UserInfo.UserID;
            paraho["stypeid"] = Form.Stype.Value;
            paraho["type"] = 1;
            paraho["fyear"] = Form.Fyear.Value;
            int minfperiod = 0, maxfperiod = 0;
            ListItem item;
            var ret = Service.GetFyearOrFperiod(paraho);
            minfperiod = ret.GetValue<int>("minfperiod");
            maxfperiod = ret.GetValue<int>("maxfperiod");
            Form.dropFrom.DataSource = null;
            Form.dropTo.DataSource = null;
            for (int i = minfperiod; i <= maxfperiod; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                Form.dropFrom.Items.Add(item);
                Form.dropTo.Items.Add(item);
            }
            // The selection is made by index, not by value. With minfperiod 1 and fperiod 4, n is
            // 3, so both lists select period 4.
            int n = ret.GetValue<int>("fperiod") - minfperiod;
            Form.dropFrom.SelectedIndex = n;
            Form.dropTo.SelectedIndex = n;
        }
        /// <summary>
        /// A new year changes only the periods, so the year list is kept.
        /// </summary>
        public void doFyearChange(object sender, EventArgs e)
        {
            FperiodChange();
        }
        /// <summary>
        /// The branch selector, the year and period lists and the subject selection all depend on
        /// the branch set, so all of them are reset or rebuilt together. This is the same order as
        /// Initialize.
        /// </summary>
        public void doStypeChange(object sender, EventArgs e)
        {
            Form.stype1.Value = null;
            Form.stype1.Text = null;
            Form.stype1.SelectorPageParams["verifyid"] = Form.Stype.Value;
            FyearChange();
            FperiodChange();
            Form.Atype.Value = null;
            Form.Atype.Text = null;
        }

        /// <summary>
        /// Changing which items are checked changes the subject count check in doConfirm, so any
        /// chosen subjects are cleared as well.
        /// </summary>
        internal void doCheckClick(object sender, EventArgs e)
        {
            setAccountingItem();
            Form.Atype.Value = null;
            Form.Atype.Text = null;
        }
        /// <summary>
        /// Each of the nine check boxes enables its own order field and selector. An unchecked item
        /// also has its selection cleared and is counted in n.
        /// </summary>
        private void setAccountingItem()
        {
            Form.StypeOrder.IsEnabled = Form.StypeCheck.IsChecked ;
            Form.stype1.IsEnabled = Form.StypeCheck.IsChecked ;
            Form.DtypeOrder.IsEnabled= Form.DtypeCheck.IsChecked;
            Form.SDepartment.IsEnabled= Form.DtypeCheck.IsChecked;
            Form.EtypeOrder.IsEnabled= Form.EtypeCheck.IsChecked ;
            Form.SStaf.IsEnabled= Form.EtypeCheck.IsChecked ;   
            Form.BtypeOrder.IsEnabled= Form.BtypeCheck.IsChecked ;
            Form.Scustomerc.IsEnabled= Form.BtypeCheck.IsChecked ;       
            Form.CustomItemOrder1.IsEnabled= Form.CustomItemCheck1.IsChecked ;
            Form.CustomItemSelector1.IsEnabled= Form.CustomItemCheck1.IsChecked ;
            Form.CustomItemOrder2.IsEnabled= Form.CustomItemCheck2.IsChecked ;
            Form.CustomItemSelector2.IsEnabled= Form.CustomItemCheck2.IsChecked ;        
            Form.CustomItemOrder3.IsEnabled= Form.CustomItemCheck3.IsChecked ;
            Form.CustomItemSelector3.IsEnabled= Form.CustomItemCheck3.IsChecked ;
            Form.CustomItemOrder4.IsEnabled= Form.CustomItemCheck4.IsChecked ;
            Form.CustomItemSelector4.IsEnabled= Form.CustomItemCheck4.IsChecked ;        
            Form.CustomItemOrder5.IsEnabled= Form.CustomItemCheck5.IsChecked ;
            Form.CustomItemSelector5.IsEnabled= Form.CustomItemCheck5.IsChecked ;
            int n = 0;
            if (!Form.StypeCheck.IsChecked)
            {
                Form.stype1.Text = null;
                Form.stype1.Value = null;
                n++;
            }
            if (!Form.DtypeCheck.IsChecked)
            {
                Form.SDepartment.Text = null;
                Form.SDepartment.Value = null;
                n++;
            }
            if (!Form.EtypeCheck.IsChecked)
            {
                Form.SStaf.Text = null;
                Form.SStaf.Value = null;
                n++;
            }
            if (!Form.BtypeCheck.IsChecked)
            {
                Form.Scustomerc.Text = null;
                Form.Scustomerc.Value = null;
                n++;
            }
            if (!Form.CustomItemCheck1.IsChecked)
            {
                Form.CustomItemSelector1.Text = null;
                Form.CustomItemSelector1.Value = null;
                n++;
            }
            if (!Form.CustomItemCheck2.IsChecked)
            {
                Form.CustomItemSelector2.Text = null;
                Form.CustomItemSelector2.Value = null;
                n++;
            }
            if (!Form.CustomItemCheck3.IsChecked)
            {
                Form.CustomItemSelector3.Text = null;
                Form.CustomItemSelector3.Value = null;
                n++;
            }
            if (!Form.CustomItemCheck4.IsChecked)
            {
                Form.CustomItemSelector4.Text = null;
                Form.CustomItemSelector4.Value = null;
                n++;
            }
            if (!Form.CustomItemCheck5.IsChecked)
            {
                Form.CustomItemSelector5.Text = null;
                Form.CustomItemSelector5.Value = null;
                n++;
            }
            // n above 7 means one item or none is checked. With only department checked, n is 8,
            // and the summary option is then forced on and locked. A locked summary option is
            // unlocked and unchecked only when more items are checked again.
            if (n > 7)
            {
                Form.ShowSummary.IsChecked = true;
                Form.ShowSummary.IsEnabled = false;
            }
            else if (!Form.ShowSummary.IsEnabled)
            {
                Form.ShowSummary.IsEnabled = true;
                Form.ShowSummary.IsChecked = false;
            }
        }

        /// <summary>
        /// Applies the same enable and clear rules after the form's data is bound, so restored
        /// check states match their fields.
        /// </summary>
        internal void doCheckDataBind(object sender, EventArgs e)
        {
            setAccountingItem();
        }

        /// <summary>
        /// 开始月份大于结束月份时的自动填写
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQStarChange(object sender, EventArgs e)
        {
            // Acts only when an end period has been chosen. The two lists hold the same range, so
            // their indexes are compared. A start after the end moves the end up to the start
            // without any message.
            if ((Form.dropTo.Value != null) && (Form.dropTo.Value.ToString() != ""))
            {
                if (Form.dropFrom.SelectedIndex > Form.dropTo.SelectedIndex)
                {

                    Form.dropTo.SelectedIndex = Form.dropFrom.SelectedIndex;
                }
            }
        }
        /// <summary>
        /// Same comparison as doQStarChange, but here the user is told that the end cannot come
        /// before the start before the end is reset to the start.
        /// </summary>
        public void doQEndChange(object sender, EventArgs e)
        {
            if ((Form.dropTo.Value != null) && (Form.dropTo.Value.ToString() != ""))
            {
                if (Form.dropFrom.SelectedIndex > Form.dropTo.SelectedIndex)
                {

                    Galbenia.Windows.Common.MessageBox.Show("结束期间不能小于开始期间");
                    Form.dropTo.SelectedIndex = Form.dropFrom.SelectedIndex;
                }
            }
        }
		/// <summary>
		/// The form layout is loaded from the gaml file at the AC path given here.
		/// </summary>
		protected override AcSubjectAccountingItemCombinationReportInputForm CreateForm()
		{
			return GamlReader.LoadForm<AcSubjectAccountingItemCombinationReportInputForm>("AC/AcSubjectAccountingItemCombinationReportInput.gaml");
		}
	}
}
