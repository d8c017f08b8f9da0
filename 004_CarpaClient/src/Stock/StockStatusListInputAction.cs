/*
 * Drives a stock query input form. The page parameter durl, read at start-up, selects which report
 * the form serves. That one value decides the form title, which filter controls are shown and
 * which report page opens on confirm. Initialize fills the dir table of titles and handler
 * delegates keyed by durl, then adjusts the controls. On confirm, doConfirm either opens a
 * distribution detail page when checkstock is ticked, or looks up durl in dir and runs its
 * handler. Most handlers pass the saved form data plus shared keys to a report opened in an MDI
 * window and close this form, while the six sales ranking handlers build a fixed parameter set for
 * one ranking page.
 */
using System;
using SelneFen.Stock;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Stock
{
    /// <summary>
    /// Form, Service, PageParams, inputtype and schemeEvent used below are inherited from the
    /// generic pager base, with the form type and service proxy fixed by the type arguments.
    /// </summary>
    public class StockStatusListInputAction : ReportBasePager<StockStatusListInputForm, StockStatusListInputServiceProxy>
    {
        /// <summary>
        /// 1.标题
        /// 2.并发执行的方法体
        /// </summary>
        internal Dictionary<string, CaseValueStruct> dir = new Dictionary<string, CaseValueStruct>();
        /// <summary>
        /// Pairs a report's display title with the parameterless handler that opens it; the title
        /// defaults to empty and the method to null until GetCaseValue fills them in.
        /// </summary>
        internal class CaseValueStruct
        {
            //页面查询标题
            internal string title = "";
            //委托查询执行具体逻辑
            internal DelegateMethod method;
        }
        //委托方法体实体
        public delegate void DelegateMethod();

        /// <summary>
        /// Used when a form instance already exists; the base receives it instead of loading one.
        /// </summary>
        public StockStatusListInputAction(StockStatusListInputForm form)
            : base(form)
        {
        }

        /// <summary>
        /// Sets no state of its own; dir stays empty until Initialize runs GetCaseValue.
        /// </summary>
        public StockStatusListInputAction()
        {
        }

        protected override StockStatusListInputForm CreateForm()
        {
            // Loads the layout from the gaml resource path; the durl-dependent control changes
            // happen later in Initialize and DoFormLoad.
            return GamlReader.LoadForm<StockStatusListInputForm>("Stock/StockStatusListInput.gaml");
        }

        /// <summary>
        /// 逻辑执行并发
        /// </summary>
        public void GetCaseValue()
        {
            //执行执行具体方法前添加
            dir.Add("~/Stock/StockStatusList.gaml", new CaseValueStruct { title = "库存状况表", method = StockstatusList });
            // Dictionary.Add throws when a key is already present, so GetCaseValue must run only
            // once per instance; Initialize is its only caller in this class.
            dir.Add("~/Stock/FactStocksList.gaml", new CaseValueStruct { title = "实物库存余量表", method = FactStocksList });
            dir.Add("~/Stock/FactStocksDiscList.gaml", new CaseValueStruct { title = "实物库存分布表", method = FactStocksDiscList });
            dir.Add("~/Stock/VirtualStockStausList.gaml", new CaseValueStruct { title = "虚拟库存状况表", method = VirtualStockStausList });

            // Keys are compared verbatim with durl, including the ~/ prefix and letter case, so a
            // key must match the durl string character for character.
            dir.Add("~/Stock/MultiStockStatusList.gaml", new CaseValueStruct { title = "多级库存状况表", method = MultiStockStatusList });
            dir.Add("~/Service/StockStartBase.gaml", new CaseValueStruct { title = "库存期初", method = StockStartBaseFun });
            dir.Add("~/Repair/WxStockStatusList.gaml", new CaseValueStruct { title = "维修品库存状况表", method = WXStockstatusListFun });
            dir.Add("~/Stock/StockDistributingList.gaml", new CaseValueStruct { title = "库存分布表", method = StockDistributingListFun });
            dir.Add("~/Repair/WxStockDistributingList.gaml", new CaseValueStruct { title = "维修品库存分布表", method = WxStockDistributingListFun });

            // This key's handler has an empty body, so confirming for it opens nothing and only
            // the scheme-saving step in doConfirm runs.
            dir.Add("~/QP/Base/CargoSpaceLine.gaml", new CaseValueStruct { title = "库存货位", method = CargoSpaceLine });
            dir.Add("~/Stock/KinOutStockList.gaml", new CaseValueStruct { title = "出入库汇总表", method = KinOutStockListFun });
            // The six short keys select the ranking handlers, and KinOutStockListSetControl tests
            // the same six strings to switch to the date-range layout, so a new ranking must be
            // added in both places.
            dir.Add("product", new CaseValueStruct { title = "商品销售统计排行榜", method = productQueue });
            dir.Add("client", new CaseValueStruct { title = "客户销售统计排行榜", method = clientQueue });
            dir.Add("stock", new CaseValueStruct { title = "仓库销售统计排行榜", method = stockQueue });
            dir.Add("employee", new CaseValueStruct { title = "职员销售统计排行榜", method = employeeQueue });
            dir.Add("dep", new CaseValueStruct { title = "部门销售统计排行榜", method = depQueue });
            dir.Add("area", new CaseValueStruct { title = "地区销售统计排行榜", method = areaQueue });
        }


        /// <summary>
        /// Order matters: GetCaseValue must fill dir before GetTitle looks up the title, and
        /// because GetCaseValue uses Add, running Initialize twice on one instance throws on the
        /// duplicate keys.
        /// </summary>
        public override void Initialize()
        {
            //从查询收集date值
            inputtype = PageParams.GetValue<string>("durl");
            //初始化一些查询控件如“操作员”。。。等等
            base.Initialize();
            //动态初始化查询信息
            GetCaseValue();
  
            //根据参数判断是否显示库存信息
            this.Form.showkcinfo.IsVisible = PageParams.GetValue<string>("showkcinfo", "0") != "0";

            // For durl ~/Stock/StockStatusList.gaml the title becomes 库存状况表查询; an unknown durl
            // gives just 查询, because GetTitle returns an empty string.
            var title = string.Format("{0}查询", GetTitle());
            Form.Title = title;
            Form.titleLb.Text = title;

            // KinOutStockListSetControl sets the date and warehouse controls first; the durl
            // checks below only switch further controls on or off on top of that layout.
            KinOutStockListSetControl();
            // stypePanel follows the system-wide IfSType switch, whatever durl is.
            Form.stypePanel.IsVisible = SysData.IfSType;

            // Each block below compares durl exactly and only changes visibility or label colour.
            // Since durl holds one value, at most one block applies. ptypecategory is shown for
            // five reports and checkstock for the two distribution reports.
            if (PageParams.GetValue<string>("durl") == "~/Stock/StockStatusList.gaml" || PageParams.GetValue<string>("durl") == "~/Stock/FactStocksList.gaml")
            {
                //isshowstop.
                Form.isshowstop.IsVisible = true;
                //包含子商品
                Form.ptypecategory.IsVisible = true;
            }

            if (PageParams.GetValue<string>("durl") == "~/Stock/VirtualStockStausList.gaml")
            {
                //包含子商品
                Form.ptypecategory.IsVisible = true;
            }
            if (PageParams.GetValue<string>("durl") == "~/Stock/MultiStockStatusList.gaml")
            {
                // The multi-level report colours the warehouse label blue; its handler
                // MultiStockStatusList also rejects an empty ktypeid on confirm.
                Form.ktypeSelector.LabelTextColor = "blue";
                Form.ptypecategory.IsVisible = true;
            }
            if (PageParams.GetValue<string>("durl") == "~/Repair/WxStockDistributingList.gaml")
            {
                // The same blue label is used for repair-item distribution, whose handler also
                // stops with 请选择仓库 when no warehouse is chosen.
                Form.ktypeSelector.LabelTextColor = "blue";
            }
            if (PageParams.GetValue<string>("durl") == "~/Stock/StockDistributingList.gaml")
            {
                //包含子商品
                Form.checkstock.IsVisible = true;
                // Showing checkstock here makes the detail branch of doConfirm reachable for this
                // report.
                Form.ptypecategory.IsVisible = true;
            }
            if (PageParams.GetValue<string>("durl") == "~/Stock/FactStocksDiscList.gaml")
            {
                //包含子商品
                Form.checkstock.IsVisible = true;
                //关闭商品大类关键字2014-11-7
                Form.ptypeCategoryPanel.IsVisible = false;
            }


            //显示地区
            Form.itypeselector.IsVisible = SysData.UseAtypeFrom;
        }

        /// <summary>
        /// 出入库汇总表设置控件
        /// </summary>
        private void KinOutStockListSetControl()
        {
            // isSaleTop is true only when durl is one of the six ranking keys registered in
            // GetCaseValue.
            bool isSaleTop = false;
            isSaleTop = PageParams["durl"].ToString() == "product" ||
                        PageParams["durl"].ToString() == "client" ||
                        PageParams["durl"].ToString() == "stock" ||
                        PageParams["durl"].ToString() == "employee" ||
                        PageParams["durl"].ToString() == "dep" ||
                        PageParams["durl"].ToString() == "area";

            //首先判断是否是销售统计排行榜那边转过来的
            if (isSaleTop)
            {
                // Ranking layout: the date range is shown and preset from SysData.MothFirstDay to
                // SysData.CruDate. The warehouse selector is hidden, and the ranking handlers
                // blank ktypeid in any case.
                Form.timePanel.IsVisible = true;

                this.Form.startTime.IsVisible = true;
                this.Form.endTime.IsVisible = true;
                this.Form.startTime.Value = SysData.MothFirstDay;
                this.Form.endTime.Value = SysData.CruDate;
                this.Form.ktypeSelector.IsVisible = false;
            }
            else
            {
                // For the in/out summary, isKinout is true, so ktypePanel gets !isKinout, which is
                // false and hides the warehouse panel; the dates are preset to month start through
                // the current date.
                var isKinout = PageParams["durl"].ToString() == "~/Stock/KinOutStockList.gaml";
                if (isKinout)
                {
                    Form.ktypePanel.IsVisible = !isKinout;
                    this.Form.startTime.Value = SysData.MothFirstDay;
                    this.Form.endTime.Value = SysData.CruDate;
                }
                else
                {
                    // In this branch isKinout is always false, so both sides of each conditional
                    // yield false. The time panel and date pickers are hidden whatever IfSType is,
                    // and the warehouse selector is shown.
                    Form.timePanel.IsVisible =SysData.IfSType?isKinout:false;
                    this.Form.startTime.IsVisible = SysData.IfSType ? isKinout : false;
                    this.Form.endTime.IsVisible = SysData.IfSType ? isKinout : false;
                    this.Form.ktypeSelector.IsVisible = !isKinout;
                }
                // Both non-ranking paths end with the date range preset to month start through the
                // current date.
                this.Form.startTime.Value = SysData.MothFirstDay;
                this.Form.endTime.Value = SysData.CruDate;
            }
        }
        //获取当前单据标题
        private string GetTitle()
        {
            // Linear scan of dir: the first key equal to durl returns its title, and no match
            // returns an empty string.
            foreach (var item in this.dir)
            {
                if (PageParams["durl"].ToString() == item.Key) return item.Value.title;
            }
            return "";
        }
        public void doConfirm(object sender, EventArgs e)
        {
            // A ticked checkstock takes the place of the dir dispatch. The saved form data goes
            // straight to a detail page without AppedParams, and the form ends through DoOk rather
            // than Close.
            if (this.Form.checkstock.IsChecked)
            {
                PageAction _action = null;
                if (PageParams.GetValue<string>("durl", "") == "~/Stock/FactStocksDiscList.gaml")
                {
                    // FactStocksDiscList opens its own detail action; any other durl opens the
                    // distributing line action, and StockDistributingList is the only other durl
                    // for which Initialize shows checkstock.
                    _action = ObjectFactory.Create<PageAction>(typeof(FactStocksDiscDetailAction));
                }
                else
                {
                    _action = ObjectFactory.Create<PageAction>(typeof(NewStockDistributingLineAction));    
                }
                
                // Assigns the SaveData result as PageParams directly, where the handlers copy it
                // in with CopyTo.
                _action.PageParams = this.Form.SaveData();
                _action.ExecuteMDI();
                Form.DoOk();
            }
            else
            {
                // Runs the first handler whose key equals durl and stops; with no match no report
                // opens.
                foreach (var item in this.dir)
                {
                    if (PageParams["durl"].ToString() == item.Key)
                    {
                        item.Value.method.Invoke();
                        break;
                    }
                }
            }
            //如果开启记忆功能
            if (UserConfig.saveinput)
            {
                // With input memory on, the current inputs are saved as the default scheme after
                // either branch, which runs after the handler has already closed or confirmed the
                // form.
                schemeEvent.DefaultSchemeRegClick(true);
            }
        }
        /// <summary>
        /// 库存期初
        /// </summary>
        private void StockStartBaseFun()
        {
            // Standard handler flow: SaveData takes the form values, AppedParams adds the shared
            // keys, CopyTo moves them into the new action's PageParams, then the report opens in
            // an MDI window and this form closes.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.StockStartBaseAction));
            IHashObject hash = Form.SaveData();
            this.AppedParams(hash);
            hash.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        }
        /// <summary>
        /// 维修品库存分布表
        /// </summary>
        private void WxStockDistributingListFun()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.WxStockDistributingListAction));
            IHashObject hash = Form.SaveData();
            this.AppedParams(hash);

            //检查库存是否有此商品
            UIUtils.CheckError(hash.GetValue<string>("ktypeid") == "", "请选择仓库");
            // kcount comes from the service. Here the employee id is read straight from the
            // etypeid control and stypeid falls back to MainAction.DefaultStypeId, while
            // StockDistributingListFun falls back to 00001 and an empty string.
            hash["kcount"] = base.Service.CheckStockCount(hash.GetValue<string>("ktypeid"), Form.etypeid.Value.ToString(), hash.GetValue<string>("stypeid", MainAction.DefaultStypeId));

            hash.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        }
        
        /// <summary>
        /// 维修品库存状况
        /// </summary>
        private void WXStockstatusListFun()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.WxStockStatusListAction));
            IHashObject hash = Form.SaveData();
            this.AppedParams(hash);
            hash.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        } 
        
        /// <summary>
        /// 出入库汇总表
        /// </summary>
        private void KinOutStockListFun()
        {
            // Skips AppedParams, so durl, typeid, showptypeinfo and ktypename are not added for
            // this report; only the raw form values go along.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(KinOutStockListAction));
            IHashObject hash = Form.SaveData();
            hash.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        }

        /// <summary>
        /// 库存货位
        /// </summary>
        private void CargoSpaceLine()
        {

        }
        /// <summary>
        /// 多级库存状况表
        /// </summary>
        private void MultiStockStatusList()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(MultiStockStatusListAction));
            IHashObject hash = Form.SaveData();
            // The check runs on the raw SaveData result before AppedParams, so IsNullOrEmpty
            // catches both a missing key and an empty value.
            UIUtils.CheckError(string.IsNullOrEmpty(hash.GetValue<string>("ktypeid")), "请选择仓库");
            this.AppedParams(hash);
            hash.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        }
        /// <summary>
        /// 虚拟库存状况表
        /// </summary>
        private void VirtualStockStausList()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VirtualStockStausListAction));
            IHashObject hash = Form.SaveData();
            this.AppedParams(hash);
            hash.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        }
        /// <summary>
        /// 库存分布表 
        /// </summary>
        private void StockDistributingListFun()
        {
            IHashObject hash = Form.SaveData();
            this.AppedParams(hash);
            // kcount is fetched before the action is created. etypeid falls back to 00001 and
            // stypeid to an empty string when SaveData lacks them.
            int count = base.Service.CheckStockCount(hash.GetValue<string>("ktypeid"), hash.GetValue<string>("etypeid", "00001"), hash.GetValue<string>("stypeid", ""));

            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockDistributingListAction));
            hash["kcount"] = count;
            hash.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        }
        /// <summary>
        /// 实物库存分布表
        /// </summary>
        private void FactStocksDiscList()
        {
            IHashObject hash = Form.SaveData();
            this.AppedParams(hash);
            // Same stock count lookup as StockDistributingListFun, passed on as kcount.
            int count = base.Service.CheckStockCount(hash.GetValue<string>("ktypeid"), hash.GetValue<string>("etypeid", "00001"), hash.GetValue<string>("stypeid", ""));
            PageAction action = ObjectFactory.Create<PageAction>(typeof(FactStocksDiscListAction));
            hash["kcount"] = count;
            hash.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        }
        /// <summary>
        /// 库存状况表
        /// </summary>
        private void StockstatusList()
        {
            IHashObject hash = Form.SaveData();
            this.AppedParams(hash);
            // showkcinfo is 1 only when Initialize showed the box and it is ticked. For example,
            // with the page parameter showkcinfo absent, its default 0 hides the box, and 0 is
            // sent even if the box is checked.
            hash["showkcinfo"] = (this.Form.showkcinfo.IsVisible && this.Form.showkcinfo.IsChecked) ? 1 : 0;
            hash["isshowstop"] = this.Form.isshowstop.IsChecked ? 1 : 0;
            // isstopIn is sent only by this handler; FactStocksList sends showkcinfo and
            // isshowstop but not isstopIn.
            hash["isstopIn"] = this.Form.isstopIn.IsChecked ? 1 : 0;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockStatusListAction));
            hash.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        }

        /// <summary>
        /// 实物库存余量表
        /// </summary>
        private void FactStocksList()
        {
            IHashObject hash = Form.SaveData();
            this.AppedParams(hash);
            hash["showkcinfo"] = (this.Form.showkcinfo.IsVisible && this.Form.showkcinfo.IsChecked) ? 1 : 0;
            hash["isshowstop"] = this.Form.isshowstop.IsChecked ? 1 : 0;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(FactStocksListAction));
            hash.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        }
        /// <summary>
        /// 商品销售统计排行榜
        /// </summary>
        private void productQueue()
        {
            IHashObject hash = Form.SaveData();
            // With page parameter notre equal to 1, the form ends through DoOk and no report
            // opens; otherwise a ranking page is built from scratch.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(Stat.StatTypeLineBasePhAction));
                // Only the date range and stypeid come from the form, mapped from the lowercase
                // startdate and enddate keys to startDate and endDate; every other filter below is
                // fixed or blanked.
                action.PageParams["startDate"] = hash["startdate"];
                action.PageParams["endDate"] = hash["enddate"];
                action.PageParams["stypeid"] = hash["stypeid"];
                // inputType is the main value that differs between the ranking handlers: P here, B
                // in clientQueue, K in stockQueue, E in employeeQueue, D in depQueue and A in
                // areaQueue.
                action.PageParams["inputType"] = "P";//销售、退货
                action.PageParams["delView"] = "0";//按停用判断
                action.PageParams["chkRed"] = "0";//按正负判断
                action.PageParams["chkPf"] = "0";//批发
                action.PageParams["chkPe"] = "0";//预订
                action.PageParams["chkPt"] = "0";//拆卸
                action.PageParams["chkXs"] = "";//按小计
                action.PageParams["chkDx"] = "0";//按单项
                action.PageParams["chkDiscountQuery"] = "0";//折扣查询
                // The billType list gets two extra codes when SysData.Iscombinationproduct is set;
                // the same pair of lists is repeated in every ranking handler, so a change must be
                // made in all six.
                if (SysData.Iscombinationproduct)
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405,12,46";//单据类型
                else
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405";//单据类型
                // parid is 00000 here and in every ranking handler except employeeQueue, which
                // sends 00001.
                action.PageParams["parid"] = "00000";
                action.PageParams["ptypeid"] = "";
                action.PageParams["btypeid"] = "";
                action.PageParams["dealbtypeid"] = "";
                action.PageParams["etypeid"] = "";
                action.PageParams["etypeid1"] = "";
                action.PageParams["ktypeid"] = "";
                action.PageParams["dtypeid"] = "";
                action.PageParams["atypeid"] = "";
                action.PageParams["comment"] = "";
                action.PageParams["explain"] = "";
                // The ranking page receives only the keys set above, since no CopyTo from the form
                // data is done.
                action.ExecuteMDI();
                Form.Close();
            }
        }

        /// <summary>
        /// 客户销售统计排行榜
        /// </summary>
        private void clientQueue()
        {
            // Same flow as productQueue, with inputType B.
            IHashObject hash = Form.SaveData();
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(Stat.StatTypeLineBasePhAction));
                action.PageParams["startDate"] = hash["startdate"];
                action.PageParams["endDate"] = hash["enddate"];
                action.PageParams["stypeid"] = hash["stypeid"];
                action.PageParams["inputType"] = "B";//销售、退货
                action.PageParams["delView"] = "0";//按停用判断
                action.PageParams["chkRed"] = "0";//按正负判断
                action.PageParams["chkPf"] = "0";//批发
                action.PageParams["chkPe"] = "0";//预订
                action.PageParams["chkPt"] = "0";//拆卸
                action.PageParams["chkXs"] = "";//按小计
                action.PageParams["chkDx"] = "0";//按单项
                action.PageParams["chkDiscountQuery"] = "0";//折扣查询
                if (SysData.Iscombinationproduct)
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405,12,46";//单据类型
                else
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405";//单据类型
                action.PageParams["parid"] = "00000";
                action.PageParams["ptypeid"] = "";
                action.PageParams["btypeid"] = "";
                action.PageParams["dealbtypeid"] = "";
                action.PageParams["etypeid"] = "";
                action.PageParams["etypeid1"] = "";
                action.PageParams["ktypeid"] = "";
                action.PageParams["dtypeid"] = "";
                action.PageParams["atypeid"] = "";
                action.PageParams["comment"] = "";
                action.PageParams["explain"] = "";
                action.ExecuteMDI();
                Form.Close();
            }
        }

        /// <summary>
        /// 仓库销售统计排行榜
        /// </summary>
        private void stockQueue()
        {
            // Same flow as productQueue, with inputType K; ktypeid is still blanked, so no single
            // warehouse is preselected.
            IHashObject hash = Form.SaveData();
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(Stat.StatTypeLineBasePhAction));
                action.PageParams["startDate"] = hash["startdate"];
                action.PageParams["endDate"] = hash["enddate"];
                action.PageParams["stypeid"] = hash["stypeid"];
                action.PageParams["inputType"] = "K";//销售、退货
                action.PageParams["delView"] = "0";//按停用判断
                action.PageParams["chkRed"] = "0";//按正负判断
                action.PageParams["chkPf"] = "0";//批发
                action.PageParams["chkPe"] = "0";//预订
                action.PageParams["chkPt"] = "0";//拆卸
                action.PageParams["chkXs"] = "";//按小计
                action.PageParams["chkDx"] = "0";//按单项
                action.PageParams["chkDiscountQuery"] = "0";//折扣查询
                if (SysData.Iscombinationproduct)
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405,12,46";//单据类型
                else
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405";//单据类型
                action.PageParams["parid"] = "00000";
                action.PageParams["ptypeid"] = "";
                action.PageParams["btypeid"] = "";
                action.PageParams["dealbtypeid"] = "";
                action.PageParams["etypeid"] = "";
                action.PageParams["etypeid1"] = "";
                action.PageParams["ktypeid"] = "";
                action.PageParams["dtypeid"] = "";
                action.PageParams["atypeid"] = "";
                action.PageParams["comment"] = "";
                action.PageParams["explain"] = "";
                action.ExecuteMDI();
                Form.Close();
            }
        }

        /// <summary>
        /// 职员销售统计排行榜
        /// </summary>
        private void employeeQueue()
        {
            // Same flow as productQueue, with inputType E.
            IHashObject hash = Form.SaveData();
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(Stat.StatTypeLineBasePhAction));
                action.PageParams["startDate"] = hash["startdate"];
                action.PageParams["endDate"] = hash["enddate"];
                action.PageParams["stypeid"] = hash["stypeid"];
                action.PageParams["inputType"] = "E";//销售、退货
                action.PageParams["delView"] = "0";//按停用判断
                action.PageParams["chkRed"] = "0";//按正负判断
                action.PageParams["chkPf"] = "0";//批发
                action.PageParams["chkPe"] = "0";//预订
                action.PageParams["chkPt"] = "0";//拆卸
                action.PageParams["chkXs"] = "";//按小计
                action.PageParams["chkDx"] = "0";//按单项
                action.PageParams["chkDiscountQuery"] = "0";//折扣查询
                if (SysData.Iscombinationproduct)
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405,12,46";//单据类型
                else
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405";//单据类型
                // The only ranking handler that sends parid 00001 instead of 00000.
                action.PageParams["parid"] = "00001";
                action.PageParams["ptypeid"] = "";
                action.PageParams["btypeid"] = "";
                action.PageParams["dealbtypeid"] = "";
                action.PageParams["etypeid"] = "";
                action.PageParams["etypeid1"] = "";
                action.PageParams["ktypeid"] = "";
                action.PageParams["dtypeid"] = "";
                action.PageParams["atypeid"] = "";
                action.PageParams["comment"] = "";
                action.PageParams["explain"] = "";
                action.ExecuteMDI();
                Form.Close();
            }
        }

        /// <summary>
        /// 部门销售统计排行榜
        /// </summary>
        private void depQueue()
        {
            // Same flow as productQueue, with inputType D.
            IHashObject hash = Form.SaveData();
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(Stat.StatTypeLineBasePhAction));
                action.PageParams["startDate"] = hash["startdate"];
                action.PageParams["endDate"] = hash["enddate"];
                action.PageParams["stypeid"] = hash["stypeid"];
                action.PageParams["inputType"] = "D";//销售、退货
                action.PageParams["delView"] = "0";//按停用判断
                action.PageParams["chkRed"] = "0";//按正负判断
                action.PageParams["chkPf"] = "0";//批发
                action.PageParams["chkPe"] = "0";//预订
                action.PageParams["chkPt"] = "0";//拆卸
                action.PageParams["chkXs"] = "";//按小计
                action.PageParams["chkDx"] = "0";//按单项
                action.PageParams["chkDiscountQuery"] = "0";//折扣查询
                if (SysData.Iscombinationproduct)
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405,12,46";//单据类型
                else
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405";//单据类型
                action.PageParams["parid"] = "00000";
                action.PageParams["ptypeid"] = "";
                action.PageParams["btypeid"] = "";
                action.PageParams["dealbtypeid"] = "";
                action.PageParams["etypeid"] = "";
                action.PageParams["etypeid1"] = "";
                action.PageParams["ktypeid"] = "";
                action.PageParams["dtypeid"] = "";
                action.PageParams["atypeid"] = "";
                action.PageParams["comment"] = "";
                action.PageParams["explain"] = "";
                action.ExecuteMDI();
                Form.Close();
            }
        }

        /// <summary>
        /// 地区销售统计排行榜
        /// </summary>
        private void areaQueue()
        {
            // Same flow as productQueue, with inputType A.
            IHashObject hash = Form.SaveData();
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(Stat.StatTypeLineBasePhAction));
                action.PageParams["startDate"] = hash["startdate"];
                action.PageParams["endDate"] = hash["enddate"];
                action.PageParams["stypeid"] = hash["stypeid"];
                action.PageParams["inputType"] = "A";//销售、退货
                action.PageParams["delView"] = "0";//按停用判断
                action.PageParams["chkRed"] = "0";//按正负判断
                action.PageParams["chkPf"] = "0";//批发
                action.PageParams["chkPe"] = "0";//预订
                action.PageParams["chkPt"] = "0";//拆卸
                action.PageParams["chkXs"] = "";//按小计
                action.PageParams["chkDx"] = "0";//按单项
                action.PageParams["chkDiscountQuery"] = "0";//折扣查询
                if (SysData.Iscombinationproduct)
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405,12,46";//单据类型
                else
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405";//单据类型
                action.PageParams["parid"] = "00000";
                action.PageParams["ptypeid"] = "";
                action.PageParams["btypeid"] = "";
                action.PageParams["dealbtypeid"] = "";
                action.PageParams["etypeid"] = "";
                action.PageParams["etypeid1"] = "";
                action.PageParams["ktypeid"] = "";
                action.PageParams["dtypeid"] = "";
                action.PageParams["atypeid"] = "";
                action.PageParams["comment"] = "";
                action.PageParams["explain"] = "";
                action.ExecuteMDI();
                Form.Close();
            }
        }
        /// <summary>
        /// Adds the keys that every handler except KinOutStockListFun passes on: fixed typeid and
        /// showptypeinfo, ktypeid forced to exist (empty when absent), ktypename copied from
        /// kfullname (empty when absent), and the current durl.
        /// </summary>
        private void AppedParams(IHashObject _par)
        {
            _par["typeid"] = "00000";
            //自己定义显示商品的那里
            _par["showptypeinfo"] = "0";
            //选择中的仓库编码
            _par["ktypeid"] = _par.ContainsKey("ktypeid") ? _par["ktypeid"] : "";
            _par["ktypename"] = _par.ContainsKey("kfullname") ? _par["kfullname"] : "";
            _par["durl"] = PageParams["durl"].ToString();
        }

        public void DoFormLoad(object sender, EventArgs e)
        {
            // Maps durl to the selector type name. Only CargoSpaceLine has an entry, so it gets
            // rtktype, and every other durl, including a missing one read as an empty string, gets
            // rmktype.
            Dictionary<string, string> d = new Dictionary<string, string>();
            d.Add("~/QP/Base/CargoSpaceLine.gaml", "rtktype");

            string tval = "";
            Form.ktypeSelector.TypeName = d.TryGetValue(PageParams.GetValue<string>("durl", ""), out tval) ? tval : "rmktype";


            if (PageParams.GetValue<string>("durl", "") == "~/Stock/FactStocksList.gaml" ||
                PageParams.GetValue<string>("durl", "") == "~/Stock/FactStocksDiscList.gaml" ||
                PageParams.GetValue<string>("durl", "") == "~/Stock/StockDistributingList.gaml")
            {
                // These three reports pass flag=1 and the name of the category control to the
                // stockptype selector.
                Form.stockptype.Params = "flag=1,pcategoryname=ptypecategory";
            }
        }

        /// <summary>
        /// Keeps stockptype shown exactly while checkstock is ticked.
        /// </summary>
        internal void oncheckstock(object sender, System.EventArgs e)
        {
            stockchangeptype();
        }
        private void stockchangeptype()
        {
            this.Form.stockptype.IsVisible = this.Form.checkstock.IsChecked;
        }
        /// <summary>
        /// Second entry point that runs the same visibility sync as oncheckstock.
        /// </summary>
        internal void ondatachckstock(object sender, System.EventArgs e)
        {
            stockchangeptype();
        }
    }
}
