/*
 * Collects the filter choices of a report condition dialog and returns them as a hash of named
 * values. Initialize runs the base setup and then InitForm, which shows or hides some bill check
 * boxes based on SysData settings and selects the starting list type from the page's mode
 * parameter. DoOK checks the dates, calls the service's SavaData, and then fills the public result
 * hash. That hash gets ids, display names, one chk entry per check box and a combined vchtype
 * list. ListTypeChange enables the four selectors whenever the list type takes a value from "0" to
 * "3".
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Report
{
    public class PStutasCondsAction : PageAction<PStutasCondsForm, PStutasCondsServiceProxy>
    {
        /// <summary>
        /// DoOK fills this hash and the action keeps it. Every key is overwritten on each OK, so a
        /// second OK replaces the first set of values instead of adding to them.
        /// </summary>
        public IHashObject result = new HashObject();

        public PStutasCondsAction(PStutasCondsForm form) : base(form) { }

        public PStutasCondsAction() { }


        protected override PStutasCondsForm CreateForm()
        {
            return GamlReader.LoadForm<PStutasCondsForm>("Report/PStutasConds.gaml");
        }


        public override void Initialize()
        {
            base.Initialize();
            InitForm();
        }


        private void InitForm()
        {

            // BillIsoSale is shown only when TraDevVersion is 0 or 4, and any other value hides
            // it. Hiding it does not clear its checked state, so DoOK still reads that state.
            if (SysData.TraDevVersion == 0 || SysData.TraDevVersion == 4)
            {
                Form.BillIsoSale.IsVisible = true;
            }
            else {
                Form.BillIsoSale.IsVisible = false;
            }
            //非酒店POS版和̶D独立POS版隐藏双单位销售和双单位销售换货
            if (SysData.MenType == 1 || SysData.MenType == 0)
            {
                Form.BillJMDSale.IsVisible = false;//双单位销售
                // The boxes are unchecked as well as hidden because DoOK reads IsChecked whatever
                // the visibility is. A hidden box that stayed checked would still add 185 or 188
                // to chk7, chk8 and vchtype.
                Form.BillJMDSale.IsChecked = false;//双单位销售

                Form.BillJMDSaleTH.IsVisible = false;//双单位销售换货
                Form.BillJMDSaleTH.IsChecked = false;//双单位销售换货

            }


            // mode is 0 when the page opened without it. It is used directly as the list's
            // selected index, so mode 2 selects the third entry.
            int mode = base.PageParams.GetValue<int>("mode", 0);
            Form.ListType.SelectedIndex = mode;

            // Only mode 0 enables Ptype here; other modes leave its enabled state as the layout
            // set it.
            if (mode == 0)
            {
                Form.Ptype.IsEnabled = true;
            } 

        }


        internal void DoOK(object sender, EventArgs e)
        {
            // Each check is given a condition that is true for bad input, together with the
            // message to show. The date checks apply only to date boxes that are visible.
            UIUtils.CheckError(Form.BeginDate.Date == null && Form.BeginDate.IsVisible, "请输入开始时间！");
            UIUtils.CheckError(Form.EndDate.Date == null && Form.EndDate.IsVisible, "请输入结束时间！");

            // The order check also needs both boxes to be visible, so a dialog with either date
            // hidden skips it.
            UIUtils.CheckError(Form.BeginDate.Date > Form.EndDate.Date && Form.BeginDate.IsVisible && Form.EndDate.IsVisible, "开始时间不能大于结束时间！");



            // The service gets SaveData's checked state, the user id and the two date texts. The
            // callback is empty, and the result keys below are filled right after the call rather
            // than inside the callback.
            Service.SavaData(Form.SaveData.IsChecked, UserInfo.UserID, Form.BeginDate.Text, Form.EndDate.Text, () =>
            {

            });


            result["begindate"] = Form.BeginDate.Text;
            result["enddate"] = Form.EndDate.Text;
            // For each of the four selectors, an empty value becomes the id "00000" and an empty
            // text becomes a 全部… label. For example, no product picked gives ptypeid "00000" and
            // pfullname "全部商品".
            result["ptypeid"] = string.IsNullOrEmpty(Form.Ptype.Value.ToString()) ? "00000" : Form.Ptype.Value.ToString();
            result["pfullname"] = string.IsNullOrEmpty(Form.Ptype.Text) ? "全部商品" : Form.Ptype.Text;
            result["btypeid"] = string.IsNullOrEmpty(Form.Btype.Value.ToString()) ? "00000" : Form.Btype.Value.ToString();
            result["bfullname"] = string.IsNullOrEmpty(Form.Btype.Text) ? "全部单位" : Form.Btype.Text;
            result["etypeid"] = string.IsNullOrEmpty(Form.Etype.Value.ToString()) ? "00000" : Form.Etype.Value.ToString();
            result["efullname"] = string.IsNullOrEmpty(Form.Etype.Text) ? "全部职员" : Form.Etype.Text;
            result["ktypeid"] = string.IsNullOrEmpty(Form.Ktype.Value.ToString()) ? "00000" : Form.Ktype.Value.ToString();
            result["kfullname"] = string.IsNullOrEmpty(Form.Ktype.Text) ? "全部仓库" : Form.Ktype.Text;
            result["smode"] = Form.ListType.Value;
            // Each chk key holds its box's code when the box is checked and -1 when it is not, so
            // unchecked boxes still appear as keys.
            result["chk1"] = Form.BillSale.IsChecked ? 11 : -1;
            result["chk2"] = Form.BillSaleSale.IsChecked ? 45 : -1;
            result["chk4"] = Form.BillEntrustedSale.IsChecked ? 26 : -1;
            result["chk5"] = Form.BillSaleSwitch.IsChecked ? 142 : -1;
            // chk6 follows the BillIsoSale box; chk7 and chk8 follow the BillJMDSale and
            // BillJMDSaleTH boxes, as vchtype below does for 185 and 188.
            result["chk6"] = Form.BillIsoSale.IsChecked ? 161 : -1;
            result["chk7"] = Form.BillJMDSale.IsChecked ? 185 : -1;
            result["chk8"] = Form.BillJMDSaleTH.IsChecked ? 188 : -1;


            // vchtypestr joins the codes of the checked boxes, adding a comma only when the string
            // already has content. The order is 11, 45, 142, 26, 161, 185, 188, which puts 142
            // before 26, unlike the chk keys.
            string vchtypestr = string.Empty;
            string BillSales = Form.BillSale.IsChecked ? "11" : string.Empty;
            if (BillSales != string.Empty) {
                vchtypestr = vchtypestr == string.Empty ? vchtypestr + "11" : vchtypestr + ",11";
            }
            string BillSaleSales = Form.BillSaleSale.IsChecked ? "45" : string.Empty; 
            if (BillSaleSales!= string.Empty) { 
                vchtypestr = vchtypestr == string.Empty ? vchtypestr + "45" : vchtypestr +",45";
            }
            string BillSaleSwitchs = Form.BillSaleSwitch.IsChecked ? "142" : string.Empty;
            if (BillSaleSwitchs != string.Empty) { 
                vchtypestr = vchtypestr == string.Empty ? vchtypestr + "142" : vchtypestr + ",142";
            }
            string BillEntrustedSales = Form.BillEntrustedSale.IsChecked ? "26" : string.Empty;
            if (BillEntrustedSales != string.Empty) { 
                vchtypestr = vchtypestr == string.Empty ? vchtypestr + "26" : vchtypestr + ",26";
            }
            string BillIsoSales = Form.BillIsoSale.IsChecked ? "161" : string.Empty;
            if (BillIsoSales != string.Empty)
            {
                vchtypestr = vchtypestr == string.Empty ? vchtypestr + "161" : vchtypestr + ",161";
            }
            string BillJMDSales = Form.BillJMDSale.IsChecked ? "185" : string.Empty;
            if (BillJMDSales != string.Empty)
            {
                vchtypestr = vchtypestr == string.Empty ? vchtypestr + "185" : vchtypestr + ",185";
            }
            string BillJMDSaleTHs = Form.BillJMDSaleTH.IsChecked ? "188" : string.Empty;
            if (BillJMDSaleTHs != string.Empty)
            {
                vchtypestr = vchtypestr == string.Empty ? vchtypestr + "188" : vchtypestr + ",188";
            }
            // The list is wrapped in parentheses. For example, BillSale and BillJMDSale checked
            // give "(11,185)", and nothing checked gives "(0)", so vchtype always holds at least
            // one code.
            if (!CustomString.Empty(vchtypestr))
            {
                result["vchtype"] = "(" + vchtypestr + ")";
            }
            else {
                result["vchtype"] = "(0)";
            }

        }



        /// <summary>
        /// The list type's value is compared as text. Values "0" to "3" enable all four selectors,
        /// "0" also clears the Ptype selection, and any other value changes nothing.
        /// </summary>
        internal void ListTypeChange(object sender, EventArgs e)
        {
            switch (Form.ListType.Value.ToString())
            {
                case "0":
                    Form.Ptype.Value = "";
                    Form.Ptype.IsEnabled = true;
                    Form.Btype.IsEnabled = true;
                    Form.Etype.IsEnabled = true;
                    Form.Ktype.IsEnabled = true;
                    break;
                case "1":
                    Form.Ptype.IsEnabled = true;
                    Form.Btype.IsEnabled = true;
                    Form.Etype.IsEnabled = true;
                    Form.Ktype.IsEnabled = true;
                    break;
                case "2":
                    Form.Ptype.IsEnabled = true;
                    Form.Btype.IsEnabled = true;
                    Form.Etype.IsEnabled = true;
                    Form.Ktype.IsEnabled = true;
                    break;
                case "3":
                    Form.Ptype.IsEnabled = true;
                    Form.Btype.IsEnabled = true;
                    Form.Etype.IsEnabled = true;
                    Form.Ktype.IsEnabled = true;
                    break;
                default:
                    break;
            }
        }


    }
}
