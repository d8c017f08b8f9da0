/*
 * Runs the options dialog for a warehouse stock check: the user picks a warehouse, a cut-off date
 * and a check mode, and Ok then opens GoodsStockCheck with those settings. Each time a warehouse
 * is chosen, GetPageParams asks the service for an existing check point. If one exists, the date
 * and mode are locked to it and only the new-check button is enabled; otherwise the date and mode
 * are editable. The update tag returned by that lookup is kept in updateTag and passed to the
 * delete and add calls, so the lookup has to run before either of them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CarpaClient;
using CarpaClient.Common;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using GraspControls;

using CarpaServer.Sale.Proxy;
using CarpaServer.Report.Proxy ;

using Carpa.Net;
using Carpa.Collections;

namespace CarpaClient.Report
{
    ///   <summary>
    /// 仓库盘点
    ///   </summary>
    public class CheckTypeAction : PageAction<CheckTypeForm, CheckTypeServiceProxy>
    {
        /// <summary>
        /// Update tag of the selected warehouse's check point, as last returned by the service; an
        /// empty value is sent as "0" on Ok.
        /// </summary>
        private string updateTag = string.Empty;

        public CheckTypeAction(CheckTypeForm form) : base(form)
        {
        }

        public CheckTypeAction()
        {
        }

        protected override CheckTypeForm CreateForm()
        {
            return GamlReader.LoadForm<CheckTypeForm>("Report/CheckType.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            base.Form.KeyDown += this.Form_KeyDown;
            base.Form.KtypeSelect.KeyDown += this.KtypeSelect_KeyDown;
            base.Form.KtypeSelect.Change += this.KtypeSelect_Change;
            base.Form.KtypeSelect.SelectorSelected += this.KtypeSelect_SelectorSelected;
            InitPage();
        }

        void KtypeSelect_SelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            base.Form.KtypeSelect.Focus(true);
        }

        void Form_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Enter:
                    {
                        if (base.Form.FocusedControl == null)
                        {
                            base.Form.KtypeSelect.Focus(true);
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// A disabled end date means the warehouse already has a check point, so Enter skips
        /// straight to the Ok button.
        /// </summary>
        void KtypeSelect_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Enter && !base.Form.EndDate.IsEnabled)
            {
                base.Form.Ok.Focus(true);
            }
        }

        //仓库项目改变
        void KtypeSelect_Change(object sender, EventArgs e)
        {
            // An empty selection leaves updateTag and the control states as they were.
            if (string.IsNullOrEmpty(base.Form.KtypeSelect.Value.ToString()))
            {
                return;
            }
            updateTag = GetPageParams(base.Form.KtypeSelect.Value.ToString(), "0");
        }  
        
        void InitPage()
        {
            base.Form.CheckMode.SelectedIndex = 0;
            base.Form.EndDate.Text = UserInfo.LoginDate;
            //初始化仓库项目
            IHashObject warehouseRight = new HashObject();
            warehouseRight["operatorid"] = UserInfo.UserID;
            warehouseRight["nisStop"] = 0;//仓库
            // The service receives the operator id and nisStop = 0 and may return a warehouse id
            // to preselect; an empty result leaves the selector blank.
            string ktypeid = Service.CheckKtype(warehouseRight);
            if (!string.IsNullOrEmpty(ktypeid))
            {
                ReportCommon.SetSelectorEditName(base.Form.KtypeSelect, ktypeid, "k");
            }

            // These defaults hold only when no warehouse is preselected; otherwise GetPageParams
            // below replaces them with the state for that warehouse.
            base.Form.NewCheck.IsEnabled = false;            
            base.Form.EndDate.IsEnabled  = true;
            base.Form.CheckMode.IsEnabled = true;
            if (!string.IsNullOrEmpty(base.Form.KtypeSelect.Value.ToString()))
            {
                updateTag = GetPageParams(base.Form.KtypeSelect.Value.ToString(), "0");
            }
       
            if (base.PageParams.GetValue<string>("pdmode", string.Empty) == "PY")
            {
                base.Form.Title = base.Form.PageTitle.Text = "实物盘点选项";
            }
        }

        // 下拉框项目改变激活新增按钮
        internal void DoCheckModeChange(object sender, EventArgs e)
        {
            // 盘点截点
            if (base.Form.NewCheck.IsEnabled)
            {
                // This only ever clears the button: with an existing check point, choosing any
                // mode other than the first disables new-check, and nothing here enables it again.
                base.Form.NewCheck.IsEnabled = base.Form.CheckMode.SelectedIndex == 0;
            }
        }

        //点击新增盘点截点
        internal void DoNewCheckClick(object sender, EventArgs e)
        {
            //判断盘点截点是否已经存在
            if (base.Form.EndDate.IsEnabled)
                return;
            // Reached only when the end date is locked, which means a check point exists whose
            // records the confirmed call below deletes.
            AppUtilsClient.CheckActiveThrowMessage();
            GraspMessageBox.Confirm("您确定要删除该盘点所有记录吗？", delegate(bool OnOK)
            {
                if (OnOK)
                {
                    Service.DeleteCheckLog(base.PageParams.GetValue<string>("ktypeid"), updateTag, base.PageParams.GetValue<string>("pdmode", string.Empty),
                        ()=>{
                            // After the service deletes the log, the date and mode unlock and the
                            // button is disabled, so the next Ok works with a fresh cut-off.
                            base.Form.EndDate.IsEnabled = true;
                            base.Form.CheckMode.IsEnabled = true;
                            base.Form.NewCheck.IsEnabled = false;                       
                    });
                    
                }
            });
        }

        internal void DoOkClick(object sender, EventArgs e)
        {          
            IHashObject results = new HashObject();
            IHashObject NewResults = new HashObject();
            if (string.IsNullOrEmpty(base.Form.KtypeSelect.Value.ToString()))
            {
                // Focus moves to the empty field before the check that reports it; the date check
                // below follows the same order.
                base.Form.KtypeSelect.Focus();
            }
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.KtypeSelect.Value.ToString()), "请先选择一个仓库！");
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.EndDate.Text), "盘点截止日期不能为空！");

            results = CarpaClient.Common.BusinessComm.YearDateInfo("0");  //获取本年的开始日期和结束日期
            // The cut-off must not fall before the current accounting year's start; DateTime.Parse
            // throws a FormatException if either date text cannot be parsed.
            if (DateTime.Parse(base.Form.EndDate.Text) < DateTime.Parse(results.GetValue<string>("startdate")))
            {
                base.Form.EndDate.Focus();
            }
            //判断当前日期是否属于当前会计年
            UIUtils.CheckError(DateTime.Parse(base.Form.EndDate.Text) < DateTime.Parse(results.GetValue<string>("startdate")), "盘点截止日期不能小于本年开始时间，请重新选择截止日期！");
            
            updateTag = string.IsNullOrEmpty(updateTag) ? "0" : updateTag;

            //新增盘点截点
            IHashObject runnumber = new HashObject();
            // Unlike the lookup in GetPageParams, this request carries the entered end date; the
            // returned @date and @updatetag are stored below for GoodsStockCheck.
            runnumber["ktypeid"]    = base.Form.PageParams["ktypeid"];
            runnumber["enddate"]    = base.Form.EndDate.Text;
            runnumber["updatetag"]  = updateTag;
            runnumber["operatorid"] = UserInfo.UserID;
            runnumber["checkmode"]  = base.Form.CheckMode.SelectedIndex.ToString();
            runnumber["pdmode"] = base.PageParams.GetValue<string>("pdmode", string.Empty);
            NewResults = Service.AddOneCheckTag(runnumber); //获取盘点结果

            //期初之后将“否使用留位”信息放入pagepara
            base.Form.PageParams["usesl"] = Service.IsKtypeUseSL(base.Form.PageParams["ktypeid"].ToString());
            base.Form.PageParams["enddate"] = NewResults.GetValue<string>("@date");
            base.Form.PageParams["updatetag"] = NewResults.GetValue<string>("@updatetag");
            base.Form.PageParams["checkmode"] = base.Form.CheckMode.SelectedIndex.ToString();

            GoodsStockCheck goodsStock = new GoodsStockCheck();

            // The form parameters, including ktypeid, kfullname, usesl, enddate, updatetag and
            // checkmode, are copied into the new page before it opens as an MDI window.
            base.Form.PageParams.CopyTo(goodsStock.PageParams);
            goodsStock.ExecuteMDI();
        }

        //仓库项目改变
        private string GetPageParams(string ktypeid, string updateTag)
        {
            IHashObject runnumber    = new HashObject();
            // Besides the lookup, this records the chosen warehouse id and name in the form
            // parameters, which DoOkClick later reads.
            base.Form.PageParams["ktypeid"]  = ktypeid;
            base.Form.PageParams["kfullname"] = base.Form.KtypeSelect.Text;
            runnumber["ktypeid"]    = ktypeid;
            runnumber["enddate"]    = "";
            // The parameter shadows the updateTag field; every caller passes "0".
            runnumber["updatetag"]  = updateTag;
            runnumber["operatorid"] = UserInfo.UserID;
            runnumber["checkmode"]  = base.Form.CheckMode.SelectedIndex.ToString();
            runnumber["pdmode"] = base.PageParams.GetValue<string>("pdmode", string.Empty);
            runnumber = Service.AddOneCheckTag(runnumber);
            
            //判断是否盘点
            bool bNull = string.IsNullOrEmpty(runnumber.GetValue<string>("@date"));
            // An empty @date means the warehouse has no check point yet. For example, a returned
            // @date with @mode 1 fills the date, selects the second mode, locks both and focuses
            // Ok.
            base.Form.EndDate.IsEnabled = bNull;
            base.Form.CheckMode.IsEnabled = bNull;
            base.Form.NewCheck.IsEnabled = !bNull;

            if (bNull)
            {
                base.Form.EndDate.Focus(true);
            }
            else //如果该仓库已经有了截点，那么直接显示第一笔的截点
            {
                base.Form.EndDate.Text = runnumber.GetValue<string>("@date");
                base.Form.CheckMode.SelectedIndex = runnumber.GetValue<int>("@mode");
                base.Form.Ok.Focus(true);
            }
            // The returned tag becomes the caller's updateTag.
            return runnumber.GetValue<string>("@updatetag");
        }
    }

}
