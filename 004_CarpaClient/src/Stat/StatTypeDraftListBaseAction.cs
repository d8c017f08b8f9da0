/*
 * Shows a paged statistics report whose grouping depends on the inputType page parameter.
 * Initialize sets the titles, the date-range label and the default bill types from PageParams.
 * doFormLoading picks the lookup type for the typeid column and derives the grid's ConfigID from
 * inputType plus three check flags. The line, detail and bill-type handlers force Dreaft to "1" in
 * the pager's query before delegating to traveler helpers or the Stat client. doGridPagerRefresh
 * reopens the criteria dialog and, on Ok, normalizes the returned values, merges them with
 * PageParams and refreshes the grid.
 */
using System;
using System.Collections.Generic;

using Carpa;
using Galbenia.Common;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer;
using CarpaServer.Stat.Proxy;

using CarpaClient.Plug;

namespace CarpaClient.Stat
{
    public class StatTypeDraftListBaseAction : ReportBasePager<StatTypeDraftListBaseForm, StatTypeDraftListBaseServiceProxy>
    {
        /// <summary>
        /// Stat helper created in Initialize and used by doBillType, so that handler must run after
        /// Initialize.
        /// </summary>
        private Stat statClient;
        private bool showStopped = false;
        private bool showZero = false;
        public override void Initialize()
        {
            base.Initialize();
            statClient = new Stat();
            string inputType = base.PageParams.GetValue<string>("inputType", "B");
            string FormName = string.Empty;
            FormName = "商品销售草稿统计树型表";
            base.Form.grid.Columns["customassist"].IsVisible = true;
            base.Form.Title = FormName;
            base.Form.lblReport.Text = FormName;
            // The report name gets a suffix chosen by chkDiscountQuery: "(折前)" only when it is
            // "1", otherwise "(折后)". Title and lblReport keep the name without it.
            FormName += base.PageParams.GetValue<string>("chkDiscountQuery", "") == "1" ? "(折前)" : "(折后)";
            base.Form.tReport.ReportName = FormName;
            base.Form.lbldata.Text = "(" + base.PageParams.GetValue<string>("startDate", "") + "至" + base.PageParams.GetValue<string>("endDate", "") + ")";
            // An empty or missing billType falls back to the fixed list "11,141,45,305,160,215".
            base.Form.billType.Value = base.PageParams.GetValue<string>("billType", "") == "" ? "11,141,45,305,160,215" : base.PageParams.GetValue<string>("billType");
            string chkPe = base.PageParams.GetValue<string>("chkPe", "");
        }

        public override bool ExportLimit()
        {
            string inputType = base.PageParams.GetValue<string>("inputType", "B");
            var dicLimit = new Dictionary<string, bool>
            {
                { "B", Limit.LIMIT_CLIENT_SALE_STAT_PRINT },
                { "P", Limit.LIMIT_PTYPESALEDRAFT_QUERY_EXPORT}
            };

            // Type "B" or "P" selects its flag from the table; any other inputType falls through
            // to base.PrintLimit.
            if (dicLimit.TryGetValue(this.PageParams.GetValue<string>("inputType", "B"), out bool limit1))
            {
                return limit1;
            }
            return base.PrintLimit();
        }
        public override bool PrintLimit()
        {
            string inputType = base.PageParams.GetValue<string>("inputType", "B");
            var dicLimit = new Dictionary<string, bool>
            {
                { "B", Limit.LIMIT_CLIENT_SALE_STAT_PRINT },
                { "P", Limit.LIMIT_PTYPESALEDRAFT_QUERY_PRINT}
            };

            // Same lookup as ExportLimit, but with the print flag for "P".
            if (dicLimit.TryGetValue(this.PageParams.GetValue<string>("inputType", "B"), out bool limit1))
            {
                return limit1;
            }
            return base.PrintLimit();
        }

        public void doBillType(object sender, EventArgs e)
        {
            // Remove then Add leaves Dreaft holding exactly "1", whatever the query held before.
            base.Form.grid.Pager.QueryParams.Remove("Dreaft");
            base.Form.grid.Pager.QueryParams.Add("Dreaft", "1");
            statClient.doBillType(base.Form);
        }
        public void doShowLine(object sender, EventArgs e)
        {
            IHashObject hashObject = base.Form.PageParams;
            string str = hashObject.GetValue<string>("inputType").ToUpper();
            string typeName = "ptype";
            string typeid = "00000";
            base.Form.grid.Pager.QueryParams.Remove("Dreaft");
            base.Form.grid.Pager.QueryParams.Add("Dreaft", "1");
            // The line view always starts from the ptype root "00000", keyed by parid and typeid,
            // whatever inputType is.
            new LineTwoTraveler(typeName, "parid", "typeid", typeid).ShowLine(base.Form.grid, ObjectFactory.Create<PageAction>(typeof(StatTypeLineBaseAction)));
        }
        public void doShowDetail(object sender, EventArgs e)
        {
            base.Form.grid.Pager.QueryParams.Remove("Dreaft");
            base.Form.grid.Pager.QueryParams.Add("Dreaft", "1");
            // The detail view opens from the selected row through parid and typeid, with this
            // form's Action passed along.
            new DetailTwoTraveler("parid", "typeid").ShowDetail(base.Form.grid, ObjectFactory.Create<PageAction>(typeof(StatTypeDetailBaseAction)), base.Form.Action);
        }
        internal void doShowZero(object sender, EventArgs e)
        {
            // DisplayZero toggles between 1 and 0, and the button text follows the new state.
            int chkXs = Convert.ToInt32(base.Form.DisplayZero.Value);
            if (chkXs == 1)
            {
                base.Form.DisplayZero.Value = 0;
                base.Form.btnShowZero.Text = "显示销售为零";
            }
            else
            {
                base.Form.DisplayZero.Value = 1;
                base.Form.btnShowZero.Text = "不显示销售为零";
            }
            // The refresh is given a new hash with only chkXs, set to the new DisplayZero value.
            IHashObject hash = new HashObject();
            hash["chkXs"] = Convert.ToInt32(base.Form.DisplayZero.Value);
            base.Form.grid.Pager.Refresh(hash);
        }

       
        public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
            new GetRowNoTraveler().GetRowNo(sender, e);
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // deleted == 1 is checked first, so a deleted row is blue even when its redword is 2.
            // Other rows with redword 2 are red.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = "#0000ff";
            }
            else if ((e.RowData as IHashObject).GetValue<int>("redword") == 2)
            {
                e.TextColor = "#ff0000";
            }
        }
        public void doFormLoading(object sender, EventArgs e)
        {
            string type = base.PageParams["inputType"].ToString();
            string text = string.Empty;
            int num = 0;
            // Each inputType picks the lookup type name and a base in thousands. "E" and "BR"
            // share etype with 6000, while "S" uses etype with 7000. An unmatched type leaves text
            // empty and the base at 0.
            switch (type)
            {
                case "B":
                    text = "jtype";
                    num += 1000;
                    break;
                case "P":
                    text = "ptype";
                    num += 2000;
                    break;
                case "K":
                    text = "ktype";
                    num += 3000;
                    break;
                case "S":
                    text = "etype";
                    num += 7000;
                    break;
                case "E":
                case "BR":
                    text = "etype";
                    num += 6000;
                    break;
                case "A":
                    text = "areatype";
                    num += 5000;
                    break;
                case "D":
                    text = "dtype";
                    num += 4000;
                    break;
            }
            ((XWBaseInfoColumn)base.Form.grid.Columns["typeid"]).TypeName = text;
            // For products, the lookup column shows six fields normally, but only usercode and
            // fullname when AllowXiWa is set.
            if (!base.Form.grid.AllowXiWa && type == "P") ((XWBaseInfoColumn)base.Form.grid.Columns["typeid"]).DisplayFields = "usercode,fullname,entrycode,standard,type,area";
            if (base.Form.grid.AllowXiWa && type == "P") ((XWBaseInfoColumn)base.Form.grid.Columns["typeid"]).DisplayFields = "usercode,fullname";
            // The three flags add hundreds, tens and units. For example, inputType "P" with
            // chkDiscountQuery and chkPf true and chkPe false gives 2000 + 100 + 1 = 2101.
            num += base.PageParams.GetValue<bool>("chkDiscountQuery", false) ? 100 : 0;
            num += base.PageParams.GetValue<bool>("chkPe", false) ? 10 : 0;
            num += base.PageParams.GetValue<bool>("chkPf", false) ? 1 : 0;
            base.Form.grid.ConfigID = num;
        }
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject canshu;
            // The dialog gets a copy of PageParams with notre set to 1, so editing the copy leaves
            // this page's parameters unchanged.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QueryTypeDraftInputAction));
            canshu = new HashObject();
            base.PageParams.CopyTo(canshu);
            canshu["notre"] = 1;
            action.PageParams = canshu;
            action.ExecuteModal();
            // On Ok, the dialog's data is normalized before it becomes the new query and page
            // parameters.
            action.Form.Ok+=new EventHandler<System.ComponentModel.CancelEventArgs>((object sender1, System.ComponentModel.CancelEventArgs e1)=>{
                IHashObject hashAll = action.Form.SaveData();
                base.Form.lbldata.Text = "(" + hashAll["startDate"].ToString() + "至" + hashAll["endDate"].ToString() + ")";
                // parid becomes the root id for the current inputType, taken from returnParams.
                hashAll["parid"] = returnParams(hashAll, this.PageParams.GetValue<string>("inputType", "B"));
                hashAll["chkPf"] = hashAll.GetValue<int>("chkPf", 0);
                // chkXs becomes 1 only when present and neither "0" nor "False". "1" gives 1;
                // "False" or a missing key gives 0.
                hashAll["chkXs"] = Convert.ToInt32(hashAll.ContainsKey("chkXs") && hashAll.GetValue<string>("chkXs") != "0" && hashAll.GetValue<string>("chkXs") != "False");
                // chkRed is carried over from PageParams. chkPe below comes from this form's
                // Displaydopreferencemoney box rather than from the dialog.
                hashAll["chkRed"] = base.PageParams["chkRed"];
                // Name fields missing from the dialog are set to empty strings, so every one of
                // these keys exists in the query.
                hashAll["sfullname"] = hashAll.GetValue<string>("sfullname", "");
                hashAll["pfullname"] = hashAll.GetValue<string>("pfullname", "");
                hashAll["dealbfullname"] = hashAll.GetValue<string>("dealbfullname", "");
                hashAll["bfullname"] = hashAll.GetValue<string>("bfullname", "");
                hashAll["efullname"] = hashAll.GetValue<string>("efullname", "");
                hashAll["kfullname"] = hashAll.GetValue<string>("kfullname", "");
                hashAll["dfullname"] = hashAll.GetValue<string>("dfullname", "");
                hashAll["areafullname"] = hashAll.GetValue<string>("areafullname", "");
                hashAll["chkPe"] = Convert.ToInt32(base.Form.Displaydopreferencemoney.Value);
                hashAll["Dreaft"] = 1;
                // Copying both ways merges the two sets. PageParams takes the new values first,
                // then keys that only PageParams held flow back into hashAll before the refresh.
                hashAll.CopyTo(base.PageParams);
                base.PageParams.CopyTo(hashAll);
                GridPagerRefresh.doGridPagerRefresh(hashAll, null, null, base.Form.grid);
                // After the new query, the zero toggle's text returns to its show-zero wording.
                base.Form.btnShowZero.Text = "显示销售为零";
            });
        }
        /// <summary>
        /// Maps inputType, case-insensitively, to the matching id in hashParams. An empty id
        /// becomes "00000", or "00001" for S, E and BR. For example, "p" with ptypeid "" returns
        /// "00000". An unlisted type returns "".
        /// </summary>
        private string returnParams(IHashObject hashParams, string inputType)
        {
            string returnstr = "";
            switch (inputType.ToUpper())
            {
                case "P":
                    returnstr = hashParams["ptypeid"].ToString() == "" ? "00000" : hashParams["ptypeid"].ToString();
                    break;
                case "B":
                    returnstr = hashParams["dealbtypeid"].ToString() == "" ? "00000" : hashParams["dealbtypeid"].ToString();
                    break;
                case "S":
                case "E":
                    returnstr = hashParams["etypeid"].ToString() == "" ? "00001" : hashParams["etypeid"].ToString();
                    break;
                case "BR":
                    returnstr = hashParams["etypeid1"].ToString() == "" ? "00001" : hashParams["etypeid1"].ToString();
                    break;
                case "K":
                    returnstr = hashParams["ktypeid"].ToString() == "" ? "00000" : hashParams["ktypeid"].ToString();
                    break;
                case "D":
                    returnstr = hashParams["dtypeid"].ToString() == "" ? "00000" : hashParams["dtypeid"].ToString();
                    break;
                case "A":
                    returnstr = hashParams["atypeid"].ToString() == "" ? "00000" : hashParams["atypeid"].ToString();
                    break;
            }
            return returnstr;
        }
        public void doonchange(object sender, EventArgs e)
        {
            // Re-queries with the form's current data plus unitconvert, taken as text from the
            // unit box.
            IHashObject hashAll = base.Form.SaveData();
            hashAll["unitconvert"] = (base.Form.unit.Value).ToString();
            base.Form.grid.Pager.Refresh(hashAll);
        }
        public StatTypeDraftListBaseAction(StatTypeDraftListBaseForm form) : base(form) {}
        public StatTypeDraftListBaseAction() {}
        protected override StatTypeDraftListBaseForm CreateForm()
        {
            return GamlReader.LoadForm<StatTypeDraftListBaseForm>("Stat/StatTypeDraftListBase.gaml");
        }
    }
}
