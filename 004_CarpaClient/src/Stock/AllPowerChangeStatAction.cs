/*
 * Runs a report over a date range whose grid shows amount columns per product row, either as
 * retail-price figures or as the plain figures, chosen by the RetailOrCost check box. Showing data
 * checks the dates and rebinds every amount column to the matching field set. It then refreshes
 * the grid pager with a copy of the form values. Three handlers open further MDI pages: one with
 * the form values, one with the form values plus the selected row's product, and one with the last
 * query's parameters plus the selected row's product. When AppUtils.IsJmOperator is true,
 * Initialize fixes the branch filter to the operator's own branch.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Stock
{
    public class AllPowerChangeStatAction : PageAction<AllPowerChangeStatForm, AllPowerChangeStatServiceProxy>
    {
        public AllPowerChangeStatAction(AllPowerChangeStatForm form) : base(form)
        {
        }

        public AllPowerChangeStatAction()
        {
        }

        protected override AllPowerChangeStatForm CreateForm()
        {
            return GamlReader.LoadForm<AllPowerChangeStatForm>("Stock/AllPowerChangeStat.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The branch is written to the control and also to the DataController, so SaveData,
            // which feeds the queries below, carries it. Disabling the control keeps the operator
            // from choosing another branch.
            if (AppUtils.IsJmOperator)
            {
                string _branchid = AppUtils.branchid;
                string _branchname = AppUtils.branchname;

                Form.Branch.Value = _branchid;
                Form.Branch.Text = _branchname;
                Form.DataController.SetValue(Form.Branch.DataField, _branchid);
                Form.DataController.SetValue(Form.Branch.DisplayField, _branchname);
                Form.Branch.IsEnabled = false;
            }
        }
        internal void ShowData(object sender,EventArgs e)
        {
            // Missing dates stop the query with a message. A start date equal to the end date
            // passes, since only start later than end is rejected.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            
            // Bindings must be set before the refresh so that the returned rows show through the
            // retail or plain fields chosen now.
            ChengeColumnDataField();
            // A clone, so the pager keeps its own parameter object; DetailAccount later clones the
            // pager's QueryParams again.
            IHashObject param = Form.SaveData().Clone();
            // The same "grid" control is fetched as XWGrid to clear the old rows and as DataGrid
            // to reach its pager.
            Form.GetControl<XWGrid>("grid").Clear();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(param);
        }
        internal void ShowList(object sender,EventArgs e)
        {
            // The list page receives the current form values, not the parameters of the last
            // query.
            PageAction action = new AllPowerChangeStatListAction();            
            IHashObject param=Form.SaveData().Clone();
            action.PageParams = param;
            action.ExecuteMDI();
        }
        internal void DetailAccount(object sender, EventArgs e)
        {
            PageAction action = new AllPowerChangeStatForBillDetailAction();
            IHashObject curPageData = Form.grid.SelectedRowData;
            // With no selected row, nothing opens.
            if (curPageData == null) return;
            // This reuses the parameters of the last grid query, not the current form values, so
            // the detail matches the rows on screen even if filters were changed since. A clone,
            // so the product keys added below do not stay in the pager's own object.
            IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["ptypeid"] = curPageData["ptypeid"];
            // The row's display name, stored under ptypeid_pfullname, is passed on as pfullname
            // next to the id.
            param["pfullname"] = curPageData["ptypeid_pfullname"];

            action.PageParams = param;
            action.ExecuteMDI();
        }
        internal void SingleDetail(object sender, EventArgs e)
        {
            
            IHashObject curPageData = Form.grid.SelectedRowData;
            if (curPageData == null) return;
            // A row whose SonNumField count is above 0 has child rows, so only rows without
            // children open a detail page.
            if (curPageData.GetValue<int>(Form.grid.SonNumField)>0)
            {
                MessageBox.Show("不能查看一类商品的明细！");
                return;
            }
            // Unlike DetailAccount, this takes the current form values, so filters changed since
            // the last query apply to the detail.
            IHashObject param = Form.SaveData().Clone();
            param["ptypeid"] = curPageData["ptypeid"];
            PageAction action = new AllPowerChangeStatDetailAction();
            action.PageParams = param;
            action.ExecuteMDI();
        }

        /// <summary>
        /// Rebinds each amount column to retail or plain fields and sets its ReplaceText; ShowData
        /// calls it before every query.
        /// </summary>
        void ChengeColumnDataField()
        {
            bool _checkResult = Form.RetailOrCost.IsChecked;
            string _tag="";
            // In retail mode the tag is empty; otherwise it is the text entered in the ReplaceText
            // control.
            if (_checkResult)
                _tag = "";
            else
                _tag = Form.ReplaceText.Value.ToString();
            
            // The tag is written to every amount column on every call, in both modes, so text left
            // from an earlier run in plain mode is cleared once retail is chosen.
            Form.grid.Columns["SQJE"].ReplaceText =_tag;
            Form.grid.Columns["JHJE"].ReplaceText =_tag;
            Form.grid.Columns["XSTHJE"].ReplaceText =_tag;
            Form.grid.Columns["SCRKJE"].ReplaceText =_tag;
            Form.grid.Columns["BYJE"].ReplaceText =_tag;
            Form.grid.Columns["HZJE"].ReplaceText =_tag;
            Form.grid.Columns["TJDBRKJE"].ReplaceText =_tag;
            Form.grid.Columns["BJDBRKJE"].ReplaceText =_tag;
            Form.grid.Columns["XSHHRKJE"].ReplaceText =_tag;
            Form.grid.Columns["CBTZRKJE"].ReplaceText =_tag;
            Form.grid.Columns["LSTHJE"].ReplaceText =_tag;
            Form.grid.Columns["ZYDPHRKJE"].ReplaceText =_tag;
            Form.grid.Columns["ZYDTHRKJE"].ReplaceText = _tag;            
            Form.grid.Columns["JMDPHTHJE"].ReplaceText =_tag;
            Form.grid.Columns["CETZRKJE"].ReplaceText =_tag;
            Form.grid.Columns["RKHJJE"].ReplaceText =_tag;

            Form.grid.Columns["XSJE"].ReplaceText =_tag;
            Form.grid.Columns["JHTHJE"].ReplaceText =_tag;
            Form.grid.Columns["SCCKJE"].ReplaceText =_tag;
            Form.grid.Columns["ZSJE"].ReplaceText =_tag;
            Form.grid.Columns["TJDBCKJE"].ReplaceText =_tag;
            Form.grid.Columns["BSJE"].ReplaceText =_tag;
            Form.grid.Columns["ZYDTHCKJE"].ReplaceText =_tag;
            Form.grid.Columns["BJDBCKJE"].ReplaceText =_tag;
            Form.grid.Columns["XSHHCKJE"].ReplaceText =_tag;
            Form.grid.Columns["CBTZCKJE"].ReplaceText =_tag;
            Form.grid.Columns["LSJE"].ReplaceText =_tag;
            Form.grid.Columns["ZYDPHCKJE"].ReplaceText =_tag;

            Form.grid.Columns["JMDPHJE"].ReplaceText =_tag;
            
            Form.grid.Columns["CETZCKJE"].ReplaceText =_tag;
            Form.grid.Columns["CKHJJE"].ReplaceText =_tag;

            Form.grid.Columns["CBJJ"].ReplaceText =_tag;
            Form.grid.Columns["BQJE"].ReplaceText =_tag;
            Form.grid.Columns["QTCKJE"].ReplaceText =_tag;
            Form.grid.Columns["QTRKJE"].ReplaceText =_tag;

            //如果是零售价，则改变列的数据字段进行数据列转换
            if (_checkResult)
            {
                // Each retail field is "Retail" put in front of the plain field name used in the
                // else branch; JHJE, for example, binds to RetailTOTAL101 here and to TOTAL101
                // there.
                Form.grid.Columns["SQJE"].DataField = "RetailTOTAL301";
                Form.grid.Columns["JHJE"].DataField = "RetailTOTAL101";
                Form.grid.Columns["XSTHJE"].DataField = "RetailTOTAL102";
                Form.grid.Columns["SCRKJE"].DataField = "RetailTOTAL103";
                Form.grid.Columns["BYJE"].DataField = "RetailTOTAL104";
                Form.grid.Columns["HZJE"].DataField = "RetailTOTAL105";
                Form.grid.Columns["TJDBRKJE"].DataField = "RetailTOTAL106";
                Form.grid.Columns["ZYDTHRKJE"].DataField = "RetailTOTAL118";
                Form.grid.Columns["BJDBRKJE"].DataField = "RetailTOTAL107";
                Form.grid.Columns["XSHHRKJE"].DataField = "RetailTOTAL108";
                Form.grid.Columns["CBTZRKJE"].DataField = "RetailTOTAL109";
                Form.grid.Columns["LSTHJE"].DataField = "RetailTOTAL112";
                Form.grid.Columns["ZYDPHRKJE"].DataField = "RetailTOTAL113";
                Form.grid.Columns["JMDPHTHJE"].DataField = "RetailTOTAL115";
                Form.grid.Columns["CETZRKJE"].DataField = "RetailTOTAL116";
                Form.grid.Columns["QTRKJE"].DataField = "RetailTOTAL121";
                Form.grid.Columns["RKHJJE"].DataField = "RetailTOTALRKHJ";

                Form.grid.Columns["XSJE"].DataField = "RetailTOTAL201";
                Form.grid.Columns["JHTHJE"].DataField = "RetailTOTAL202";
                Form.grid.Columns["SCCKJE"].DataField = "RetailTOTAL203";
                Form.grid.Columns["ZSJE"].DataField = "RetailTOTAL204";
                Form.grid.Columns["TJDBCKJE"].DataField = "RetailTOTAL205";
                Form.grid.Columns["BSJE"].DataField = "RetailTOTAL206";
                Form.grid.Columns["ZYDTHCKJE"].DataField = "RetailTOTAL218";
                Form.grid.Columns["BJDBCKJE"].DataField = "RetailTOTAL207";
                Form.grid.Columns["XSHHCKJE"].DataField = "RetailTOTAL208";
                Form.grid.Columns["CBTZCKJE"].DataField = "RetailTOTAL209";
                Form.grid.Columns["LSJE"].DataField = "RetailTOTAL212";
                Form.grid.Columns["ZYDPHCKJE"].DataField = "RetailTOTAL213";
                Form.grid.Columns["JMDPHJE"].DataField = "RetailTOTAL215";
                Form.grid.Columns["CETZCKJE"].DataField = "RetailTOTAL216";
                
                Form.grid.Columns["QTCKJE"].DataField = "RetailTOTAL221";
                Form.grid.Columns["CKHJJE"].DataField = "RetailTOTALCKHJ";
                
                // The caption is set in both branches, so switching modes back and forth always
                // shows the heading that matches the field.
                Form.grid.Columns["CBJJ"].Caption = "零售均价";
                Form.grid.Columns["CBJJ"].DataField = "RetailCBJJ";//RetailCBJJ 零售均价
                // BQJE is the exception to the naming pattern: "Retail" goes after the "new"
                // prefix, giving newRetailTOTAL401 against newTOTAL401.
                Form.grid.Columns["BQJE"].DataField = "newRetailTOTAL401";
            }
            else
            { 
                // This branch must bind the same columns as the retail branch. A column set in
                // only one of them would keep the binding from the previous run after the mode
                // changes.
                Form.grid.Columns["SQJE"].DataField = "TOTAL301";
                Form.grid.Columns["JHJE"].DataField = "TOTAL101";
                Form.grid.Columns["XSTHJE"].DataField = "TOTAL102";
                Form.grid.Columns["SCRKJE"].DataField = "TOTAL103";
                Form.grid.Columns["BYJE"].DataField = "TOTAL104";
                Form.grid.Columns["HZJE"].DataField = "TOTAL105";
                Form.grid.Columns["TJDBRKJE"].DataField = "TOTAL106";
                Form.grid.Columns["ZYDTHRKJE"].DataField = "TOTAL118";
                Form.grid.Columns["BJDBRKJE"].DataField = "TOTAL107";
                Form.grid.Columns["XSHHRKJE"].DataField = "TOTAL108";
                Form.grid.Columns["CBTZRKJE"].DataField = "TOTAL109";
                Form.grid.Columns["LSTHJE"].DataField = "TOTAL112";
                Form.grid.Columns["ZYDPHRKJE"].DataField = "TOTAL113";
                Form.grid.Columns["JMDPHTHJE"].DataField = "TOTAL115";
                Form.grid.Columns["CETZRKJE"].DataField = "TOTAL116";
                Form.grid.Columns["QTRKJE"].DataField = "TOTAL121";
                Form.grid.Columns["RKHJJE"].DataField = "TOTALRKHJ";

                Form.grid.Columns["XSJE"].DataField = "TOTAL201";
                Form.grid.Columns["JHTHJE"].DataField = "TOTAL202";
                Form.grid.Columns["SCCKJE"].DataField = "TOTAL203";
                Form.grid.Columns["ZSJE"].DataField = "TOTAL204";
                Form.grid.Columns["TJDBCKJE"].DataField = "TOTAL205";
                Form.grid.Columns["BSJE"].DataField = "TOTAL206";
                Form.grid.Columns["ZYDTHCKJE"].DataField = "TOTAL218";
                Form.grid.Columns["BJDBCKJE"].DataField = "TOTAL207";
                Form.grid.Columns["XSHHCKJE"].DataField = "TOTAL208";
                Form.grid.Columns["CBTZCKJE"].DataField = "TOTAL209";
                Form.grid.Columns["LSJE"].DataField = "TOTAL212";
                Form.grid.Columns["ZYDPHCKJE"].DataField = "TOTAL213";
                Form.grid.Columns["JMDPHJE"].DataField = "TOTAL215";
                Form.grid.Columns["CETZCKJE"].DataField = "TOTAL216";
                
                Form.grid.Columns["QTCKJE"].DataField = "TOTAL221";
                Form.grid.Columns["CKHJJE"].DataField = "TOTALCKHJ";
                
                Form.grid.Columns["CBJJ"].Caption= "成本均价";
                Form.grid.Columns["CBJJ"].DataField = "CBJJ";
                Form.grid.Columns["BQJE"].DataField = "newTOTAL401";
            }
        }

        /// <summary>
        /// Asks the service to truncate its cached data; the grid is not cleared or refreshed here.
        /// </summary>
        internal void  TruncateData(object sender,EventArgs e) 
        {
            // A waiting text is shown on the form, and AutoDisableOwningForm is set on the
            // service, before the truncate request is sent.
            Service.ShowWaiting(Form,"正在清空缓存");
            Service.AutoDisableOwningForm = true;
            Service.TruncateData(delegate(bool result)
            {
                // Only a false result produces a message asking the user to run it again; success
                // passes silently.
                if (!result)
                    MessageBox.Show("清空缓存出现异常，请重新执行清空，如多次未能清空，请联系管理员");
            });
        }
    }
}
