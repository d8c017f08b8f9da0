/*
 * Shows a query dialog for a family of stock reports and sales-ranking reports, choosing the
 * report from the "durl" page parameter. Initialize fills a table that maps each durl key to a
 * title and a launch delegate, then sets the dialog title and shows or hides controls for that
 * report. DoFormLoad picks the warehouse selector's type and the product selector's parameters. On
 * confirm, doConfirm either opens a stock detail page (when checkstock is ticked) or runs the
 * mapped delegate. Most delegates save the form, add shared parameters, open the report in an MDI
 * window and close the dialog. The table must be filled before the title is built or confirm is
 * handled; Initialize does this in that order.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.Common;

namespace CarpaClient.Common
{
    /// <summary>
    /// Query-input page action; the base pager is bound to this dialog form and its service proxy,
    /// and the Service calls below go through that proxy.
    /// </summary>
    public class StockStatusInputAction: ReportBasePager<StockStatusInputForm, StockStatusInputServiceProxy>
    {
        /// <summary>
        /// Maps each durl key (a report gaml path, or one of six short ranking keys) to its title
        /// and handler. Only GetCaseValue fills it, and GetTitle and doConfirm look it up by exact
        /// string match.
        /// </summary>
        internal Dictionary<string, CaseValueStruct> dir = new Dictionary<string, CaseValueStruct>();

        public StockStatusInputAction(StockStatusInputForm form)
            : base(form)
        {
        }

        public StockStatusInputAction()
        {
        }

        /// <summary>
        /// Builds the dialog from its gaml layout; the loaded form type must match the form type
        /// parameter of the base pager.
        /// </summary>
        protected override StockStatusInputForm CreateForm()
        {
            return GamlReader.LoadForm<StockStatusInputForm>("Common/StockStatusInput.gaml");
        }

        /// <summary>
        /// Uses Dictionary.Add, so a second call on the same instance throws ArgumentException on
        /// the first repeated key; Initialize calls it once. A durl that is not a key here gets an
        /// empty title, and confirming does nothing in the unchecked branch of doConfirm.
        /// </summary>
        public void GetCaseValue()
        {
            dir.Add("~/Stock/StockStatusList.gaml", new CaseValueStruct { title = "库存状况表", method = StockstatusList });
            dir.Add("~/Stock/FactStocksList.gaml", new CaseValueStruct { title = "实物库存余量表", method = FactStocksList });
            dir.Add("~/Stock/FactStocksDiscList.gaml", new CaseValueStruct { title = "实物库存分布表", method = FactStocksDiscList });
            dir.Add("~/Stock/VirtualStockStausList.gaml", new CaseValueStruct { title = "虚拟库存状况表", method = VirtualStockStausList });
            dir.Add("~/Stock/MultiStockStatusList.gaml", new CaseValueStruct { title = "多级库存状况表", method = MultiStockStatusList });
            dir.Add("~/Service/StockStartBase.gaml", new CaseValueStruct { title = "库存期初", method = StockStartBaseFun });
            dir.Add("~/Repair/WxStockStatusList.gaml", new CaseValueStruct { title = "维修品库存状况表", method = WXStockstatusListFun });
            dir.Add("~/Stock/StockDistributingList.gaml", new CaseValueStruct { title = "库存分布表", method = StockDistributingListFun });
            dir.Add("~/Repair/WxStockDistributingList.gaml", new CaseValueStruct { title = "维修品库存分布表", method = WxStockDistributingListFun });
            dir.Add("~/QP/Base/CargoSpaceLine.gaml", new CaseValueStruct { title = "库存货位", method = CargoSpaceLine });
            dir.Add("~/Stock/KinOutStockList.gaml", new CaseValueStruct { title = "出入库汇总表", method = KinOutStockListFun });
            // These six short keys route to the sales-ranking handlers, which all open the same
            // statistics page with a different inputType; KinOutStockListSetControl tests for the
            // same six strings.
            dir.Add("product", new CaseValueStruct { title = "商品销售统计排行榜", method = productQueue });
            dir.Add("client", new CaseValueStruct { title = "客户销售统计排行榜", method = clientQueue });
            dir.Add("stock", new CaseValueStruct { title = "仓库销售统计排行榜", method = stockQueue });
            dir.Add("employee", new CaseValueStruct { title = "职员销售统计排行榜", method = employeeQueue });
            dir.Add("dep", new CaseValueStruct { title = "部门销售统计排行榜", method = depQueue });
            dir.Add("area", new CaseValueStruct { title = "地区销售统计排行榜", method = areaQueue });
        }

        public override void Initialize()
        {
            // Stores the report key in the inherited inputtype before base.Initialize runs, so
            // base initialization can already read it.
            inputtype = PageParams.GetValue<string>("durl");
            base.Initialize();
            // Must come before GetTitle below, because GetTitle scans dir and would return an
            // empty string while dir is still empty.
            GetCaseValue();
            // With no showkcinfo parameter the default "0" applies and the checkbox stays hidden;
            // any other value shows it.
            Form.showkcinfo.IsVisible = PageParams.GetValue<string>("showkcinfo", "0") == "0" ? false : true;
            // For example, durl "~/Stock/StockStatusList.gaml" gives the title "库存状况表查询"; an
            // unknown durl gives only "查询".
            string title = string.Format("{0}查询", GetTitle());
            Form.Title = title;
            Form.titleLb.Text = title;
            KinOutStockListSetControl();
            // The stype panel depends only on the system flag, not on the report.
            Form.stypePanel.IsVisible = CarpaClient.SysData.IfSType;
            // The checks below are independent ifs on exact durl strings. Each only adds the extra
            // controls its report uses, on top of what KinOutStockListSetControl already set.
            if (PageParams.GetValue<string>("durl") == "~/Stock/StockStatusList.gaml" || PageParams.GetValue<string>("durl") == "~/Stock/FactStocksList.gaml")
            {
                Form.isshowstop.IsVisible = true;
                Form.ptypecategory.IsVisible = true;
            }
            if (PageParams.GetValue<string>("durl") == "~/Stock/VirtualStockStausList.gaml")
            {
                Form.ptypecategory.IsVisible = true;
            }
            if(PageParams.GetValue<string>("durl") == "~/Stock/MultiStockStatusList.gaml" )
            {
                // Only the multi-level and repair distribution reports recolor this label, and
                // their handlers are the two that reject an empty ktypeid on confirm.
                Form.ktypeSelector.LabelTextColor = "blue";
                Form.ptypecategory.IsVisible = true;
            }
            if (PageParams.GetValue<string>("durl") == "~/Repair/WxStockDistributingList.gaml")
            {
                Form.ktypeSelector.LabelTextColor = "blue";
            }
            if (PageParams.GetValue<string>("durl") == "~/Stock/StockDistributingList.gaml")
            {
                // Showing checkstock lets the user send doConfirm to the detail page instead of
                // the mapped report handler.
                Form.checkstock.IsVisible = true;
                Form.ptypecategory.IsVisible = true;
            }
            if (PageParams.GetValue<string>("durl") == "~/Stock/FactStocksDiscList.gaml")
            {
                Form.checkstock.IsVisible = true;
                // The physical distribution report hides the whole product-category panel, unlike
                // the other stock reports, which show ptypecategory.
                Form.ptypeCategoryPanel.IsVisible = false;
            }
        }
        /// <summary>
        /// 出入库按商品、客户汇总查询
        /// </summary>
        private void KinOutStockListSetControl()
        {
            bool _isStatistic = false;
            // For example, durl "client" matches the second test and sets the flag, while
            // "~/Stock/StockStatusList.gaml" matches none of the six keys.
            _isStatistic = ((((((PageParams["durl"].ToString() == "product") || (PageParams["durl"].ToString() == "client"))
                || (PageParams["durl"].ToString() == "stock")) || (PageParams["durl"].ToString() == "employee")) ||
                (PageParams["durl"].ToString() == "dep")) || (PageParams["durl"].ToString() == "area"));

            if (_isStatistic)
            {
                Form.timePanel.IsVisible = (true);
                Form.startTime.IsVisible = (true);
                Form.endTime.IsVisible = (true);
                Form.startTime.Value = CarpaClient.SysData.MothFirstDay;
                Form.endTime.Value = CarpaClient.SysData.CruDate;
                Form.ktypeSelector.IsVisible = (false);
                // Returns early, so ranking reports skip the warehouse panel logic below.
                return;
            }
            bool _isNew = PageParams["durl"].ToString() == "~/Stock/KinOutStockList.gaml";
            if (_isNew == true)
            {
                Form.ktypePanel.IsVisible = (!_isNew);
                Form.startTime.Value = CarpaClient.SysData.MothFirstDay;
                Form.endTime.Value = CarpaClient.SysData.CruDate;
            }
            else
            {
                // In this branch _isNew is false, so each conditional yields false whatever
                // IfSType is, and the date controls stay hidden.
                Form.timePanel.IsVisible = (CarpaClient.SysData.IfSType == false ? false : _isNew);
                Form.startTime.IsVisible = (CarpaClient.SysData.IfSType == false ? false : _isNew);
                Form.endTime.IsVisible = (CarpaClient.SysData.IfSType == false ? false : _isNew);
                Form.ktypeSelector.IsVisible = (!_isNew);
            }
            // Every non-ranking path reaches these lines, so even hidden date controls hold
            // month-to-date values.
            Form.startTime.Value = CarpaClient.SysData.MothFirstDay;
            Form.endTime.Value = CarpaClient.SysData.CruDate;
        }

        /// <summary>
        /// 标题
        /// </summary>
        /// <returns></returns>
        private string GetTitle()
        {
            // Linear scan with exact string comparison; returns the first match's title, or ""
            // when durl is not a key.
            foreach (KeyValuePair<string, CaseValueStruct> pair in dir)
            {
                if (PageParams["durl"].ToString() == pair.Key) 
                {
                    return pair.Value.title;
                }
            }
            return "";
        }
        /// <summary>
        /// Confirm handler. With checkstock ticked, it opens a distribution detail page from the
        /// raw saved form data and confirms the dialog. Otherwise it runs the handler mapped to
        /// durl. In both cases it may then save the input as the default scheme.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            if (Form.checkstock.IsChecked == true)
            {
                PageAction _pageAction = null;
                // Only the physical distribution report has its own detail page; any other report
                // reaching this branch gets the generic distribution line page.
                if (PageParams.GetValue<string>("durl", "") == "~/Stock/FactStocksDiscList.gaml")
                {
                    _pageAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.FactStocksDiscDetailAction));
                }
                else
                {
                    _pageAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.NewStockDistributingLineAction));
                }
                // Hands over the saved form data itself, without AppedParams, so durl, typeid and
                // ktypename are not added for these detail pages.
                _pageAction.PageParams = Form.SaveData();

                _pageAction.ExecuteMDI();
                // This branch ends with DoOk, while the mapped handlers mostly end with Close.
                Form.DoOk();
            }
            else
            {
                // Runs at most one handler because of the break; an unmapped durl runs none and
                // leaves the dialog open.
                foreach (KeyValuePair<string, CaseValueStruct> pair in dir)
                {
                    if (PageParams["durl"].ToString() == pair.Key)
                    {
                        pair.Value.method.Invoke();
                        break;
                    }
                }
            }
            // Runs after the chosen handler has opened the report and closed or confirmed the
            // dialog, and only when the user setting asks for input to be saved.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
        }

        /// <summary>
        /// 进入建立库存
        /// </summary>
        void StockStartBaseFun()
        {
            PageAction _pageAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.StockStartBaseAction));
            IHashObject para = Form.SaveData();
            AppedParams(para);
            para.CopyTo(_pageAction.PageParams);
            _pageAction.ExecuteMDI();
            Form.Close();
        }

        /// <summary>
        /// 维修供应商库存分布表
        /// </summary>
        void WxStockDistributingListFun()
        {
            PageAction _pageAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.WxStockDistributingListAction));
            IHashObject Para = Form.SaveData();
            AppedParams(Para);
            UIUtils.CheckError(Para.GetValue<string>("ktypeid") == "", "请选择仓库");
            // Unlike the other count calls, this one reads etypeid straight from the form control
            // and defaults stypeid to MainAction.DefaultStypeId instead of "".
            Para["kcount"] = Service.CheckStockCount(Para.GetValue<string>("ktypeid"), Form.etypeid.Value.ToString(), Para.GetValue<string>("stypeid", MainAction.DefaultStypeId));
            Para.CopyTo(_pageAction.PageParams);
            _pageAction.ExecuteMDI();
            Form.Close();
        }
        /// <summary>
        /// 维修库存状况表
        /// </summary>
        void WXStockstatusListFun()
        {
            PageAction _pageAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.WxStockStatusListAction));
            IHashObject para = Form.SaveData();
            AppedParams(para);
            para.CopyTo(_pageAction.PageParams);
            _pageAction.ExecuteMDI();
            Form.Close();
        }

        /// <summary>
        /// 单据出入库反应表
        /// </summary>
        void KinOutStockListFun()
        {
            PageAction actv = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.KinOutStockListAction));
            IHashObject param = Form.SaveData();
            param.CopyTo(actv.PageParams);
            actv.ExecuteMDI();
            Form.Close();
        }

        /// <summary>
        /// 货位盘点
        /// </summary>
        void CargoSpaceLine()
        {
        }


        /// <summary>
        /// Checks ktypeid on the raw saved data before AppedParams; if SaveData leaves out the key,
        /// GetValue decides the outcome, not the "" default.
        /// </summary>
        void MultiStockStatusList()
        {
            PageAction _pageAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.MultiStockStatusListAction));
            IHashObject para = Form.SaveData();
            UIUtils.CheckError(para.GetValue<string>("ktypeid") == "", "请选择仓库");
            AppedParams(para);
            para.CopyTo(_pageAction.PageParams);
            _pageAction.ExecuteMDI();
            Form.Close();
            
        }

        void VirtualStockStausList()
        {
            PageAction _pageAction = ObjectFactory.Create<PageAction>(typeof(SelneFen.Stock.VirtualStockStausListAction));
            IHashObject para = Form.SaveData();
            AppedParams(para);
            para.CopyTo(_pageAction.PageParams);
            _pageAction.ExecuteMDI();
            Form.Close();
        }

        /// <summary>
        /// Gets the warehouse count before opening the report, using etypeid "00001" and stypeid ""
        /// when the saved data lacks them, and passes it on as kcount.
        /// </summary>
        void StockDistributingListFun()
        {
            IHashObject para = Form.SaveData();
            AppedParams(para);
            int kcount = Service.CheckStockCount(para.GetValue<string>("ktypeid"), para.GetValue<string>("etypeid", "00001"), para.GetValue<string>("stypeid", ""));
            PageAction _pageAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.StockDistributingListAction));
            para["kcount"] = kcount;
            para.CopyTo(_pageAction.PageParams);
            _pageAction.ExecuteMDI();
            Form.Close();
        }

        void FactStocksDiscList()
        {
            IHashObject para = Form.SaveData();
            AppedParams(para);
            int kcount = Service.CheckStockCount(para.GetValue<string>("ktypeid"), para.GetValue<string>("etypeid", "00001"), para.GetValue<string>("stypeid", ""));
            PageAction _pageAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.FactStocksDiscListAction));
            para["kcount"] = kcount;
            para.CopyTo(_pageAction.PageParams);
            _pageAction.ExecuteMDI();
            Form.Close();
        }

        /// <summary>
        /// Stock status report: besides the shared parameters it adds two integer flags taken from
        /// the dialog's checkboxes.
        /// </summary>
        void StockstatusList()
        {
            IHashObject para = Form.SaveData();
            AppedParams(para);
            // Gives 1 only when the checkbox is both shown (enabled by the showkcinfo page
            // parameter) and ticked; a ticked box that stays hidden gives 0.
            para["showkcinfo"] = Form.showkcinfo.IsVisible && Form.showkcinfo.IsChecked ? 1 : 0;
            para["isshowstop"] = Form.isshowstop.IsChecked ? 1 : 0;
            PageAction _pageAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.StockStatusListAction));
            para.CopyTo(_pageAction.PageParams);
            _pageAction.ExecuteMDI();
            Form.Close();
        }

        /// <summary>
        /// 实物库存余量表
        /// </summary>
        void FactStocksList()
        {
            IHashObject para = Form.SaveData();
            AppedParams(para);
            para["showkcinfo"] = Form.showkcinfo.IsVisible && Form.showkcinfo.IsChecked ? 1 : 0;
            para["isshowstop"] = Form.isshowstop.IsChecked ? 1 : 0;
            PageAction _pageAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.FactStocksListAction));
            para.CopyTo(_pageAction.PageParams);
            _pageAction.ExecuteMDI();
            Form.Close();
        }
        /// <summary>
        /// 商品销售统计
        /// </summary>
        void productQueue()
        {
            IHashObject hashTable = Form.SaveData();
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.StatTypeLineBasePhAction));
                // SaveData keys are lowercase ("startdate"), while the statistics page expects
                // camel case ("startDate"), so each value is copied across by hand.
                action.PageParams["startDate"] = hashTable["startdate"];
                action.PageParams["endDate"] = hashTable["enddate"];
                action.PageParams["stypeid"] = hashTable["stypeid"];
                // inputType picks the ranking dimension; the six ranking handlers differ only in
                // this letter and, for employees, in parid.
                action.PageParams["inputType"] = "P";
                action.PageParams["delView"] = "0";
                action.PageParams["chkRed"] = "0";
                action.PageParams["chkPf"] = "0";
                action.PageParams["chkPe"] = "0";
                action.PageParams["chkPt"] = "0";
                action.PageParams["chkXs"] = "";
                action.PageParams["chkDx"] = "0";
                action.PageParams["chkDiscountQuery"] = "0";
                // With combination products enabled, two more bill type codes are added to the end
                // of the list; the rest of the list stays the same.
                if (CarpaClient.SysData.Iscombinationproduct)
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405,12,46";
                else
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405";
                action.PageParams["parid"] = "00000";
                // Filters are cleared explicitly rather than left out, so the statistics page
                // always receives every key with no selection.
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
        /// 客户销售统计
        /// </summary>
        void clientQueue()
        {
            IHashObject hashTable = Form.SaveData();
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.StatTypeLineBasePhAction));
                action.PageParams["startDate"] = hashTable["startdate"];
                action.PageParams["endDate"] = hashTable["enddate"];
                action.PageParams["stypeid"] = hashTable["stypeid"];
                action.PageParams["inputType"] = "B";
                action.PageParams["delView"] = "0";
                action.PageParams["chkRed"] = "0";
                action.PageParams["chkPf"] = "0";
                action.PageParams["chkPe"] = "0";
                action.PageParams["chkPt"] = "0";
                action.PageParams["chkXs"] = "";
                action.PageParams["chkDx"] = "0";
                action.PageParams["chkDiscountQuery"] = "0";
                if (CarpaClient.SysData.Iscombinationproduct)
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405,12,46";
                else
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405";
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
        /// 仓库销售统计
        /// </summary>
        void stockQueue()
        {
            IHashObject hashTable = Form.SaveData();
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.StatTypeLineBasePhAction));
                action.PageParams["startDate"] = hashTable["startdate"];
                action.PageParams["endDate"] = hashTable["enddate"];
                action.PageParams["stypeid"] = hashTable["stypeid"];
                action.PageParams["inputType"] = "K";
                action.PageParams["delView"] = "0";
                action.PageParams["chkRed"] = "0";
                action.PageParams["chkPf"] = "0";
                action.PageParams["chkPe"] = "0";
                action.PageParams["chkPt"] = "0";
                action.PageParams["chkXs"] = "";
                action.PageParams["chkDx"] = "0";
                action.PageParams["chkDiscountQuery"] = "0";
                if (CarpaClient.SysData.Iscombinationproduct)
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405,12,46";
                else
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405";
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
        /// 职员销售统计
        /// </summary>
        void employeeQueue()
        {
            IHashObject hashTable = Form.SaveData();
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.StatTypeLineBasePhAction));
                action.PageParams["startDate"] = hashTable["startdate"];
                action.PageParams["endDate"] = hashTable["enddate"];
                action.PageParams["stypeid"] = hashTable["stypeid"];
                action.PageParams["inputType"] = "E";
                action.PageParams["delView"] = "0";
                action.PageParams["chkRed"] = "0";
                action.PageParams["chkPf"] = "0";
                action.PageParams["chkPe"] = "0";
                action.PageParams["chkPt"] = "0";
                action.PageParams["chkXs"] = "";
                action.PageParams["chkDx"] = "0";
                action.PageParams["chkDiscountQuery"] = "0";
                if (CarpaClient.SysData.Iscombinationproduct)
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405,12,46";
                else
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405";
                // The only ranking handler that sets parid to "00001"; the other five use "00000".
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
        /// 部门销售统计
        /// </summary>
        void depQueue()
        {
            IHashObject hashTable = Form.SaveData();
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.StatTypeLineBasePhAction));
                action.PageParams["startDate"] = hashTable["startdate"];
                action.PageParams["endDate"] = hashTable["enddate"];
                action.PageParams["stypeid"] = hashTable["stypeid"];
                action.PageParams["inputType"] = "D";
                action.PageParams["delView"] = "0";
                action.PageParams["chkRed"] = "0";
                action.PageParams["chkPf"] = "0";
                action.PageParams["chkPe"] = "0";
                action.PageParams["chkPt"] = "0";
                action.PageParams["chkXs"] = "";
                action.PageParams["chkDx"] = "0";
                action.PageParams["chkDiscountQuery"] = "0";
                if (CarpaClient.SysData.Iscombinationproduct)
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405,12,46";
                else
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405";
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
        /// 地区销售统计
        /// </summary>
        void areaQueue()
        {
            IHashObject hashTable = Form.SaveData();
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.StatTypeLineBasePhAction));
                action.PageParams["startDate"] = hashTable["startdate"];
                action.PageParams["endDate"] = hashTable["enddate"];
                action.PageParams["stypeid"] = hashTable["stypeid"];
                action.PageParams["inputType"] = "A";
                action.PageParams["delView"] = "0";
                action.PageParams["chkRed"] = "0";
                action.PageParams["chkPf"] = "0";
                action.PageParams["chkPe"] = "0";
                action.PageParams["chkPt"] = "0";
                action.PageParams["chkXs"] = "";
                action.PageParams["chkDx"] = "0";
                action.PageParams["chkDiscountQuery"] = "0";
                if (CarpaClient.SysData.Iscombinationproduct)
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405,12,46";
                else
                    action.PageParams["billType"] = "11,305,45,141,160,215,402,403,405";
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
        /// Adds the shared keys to a report's parameters in place. typeid and showptypeinfo are
        /// always overwritten. ktypeid keeps any value or becomes "". ktypename is filled from
        /// kfullname, so any existing ktypename is replaced. durl tells the opened report which
        /// query it came from.
        /// </summary>
        private void AppedParams(IHashObject _par)
        {
            _par["typeid"] = "00000";
            _par["showptypeinfo"] = "0";
            _par["ktypeid"] = _par.ContainsKey("ktypeid") ? _par["ktypeid"] : "";
            _par["ktypename"] = _par.ContainsKey("kfullname") ? _par["kfullname"] : "";
            _par["durl"] = PageParams["durl"].ToString();
        }


        /// <summary>
        /// Form-load handler: sets the warehouse selector's type name and, for three reports, the
        /// stock product selector's parameters.
        /// </summary>
        public void DoFormLoad(object sender, EventArgs e)
        {
            Dictionary<String, String> urlList = new Dictionary<String, String>();
            urlList.Add("~/QP/Base/CargoSpaceLine.gaml", "rtktype");
            String ktype;
            // For example, durl "~/QP/Base/CargoSpaceLine.gaml" gives "rtktype", while any other
            // durl, including none, gives "rmktype".
            Form.ktypeSelector.TypeName = (urlList.TryGetValue((PageParams.GetValue<String>("durl", "")), out ktype) ? ktype : "rmktype");    //初始化仓库下拉框
            if (PageParams.GetValue<String>("durl", "") == "~/Stock/FactStocksList.gaml" || 
               PageParams.GetValue<String>("durl", "") == "~/Stock/FactStocksDiscList.gaml"||
               PageParams.GetValue<String>("durl", "") == "~/Stock/StockDistributingList.gaml")
            {
                // Only the physical stock, physical distribution and stock distribution reports
                // pass these selector parameters, which point at the ptypecategory control that
                // Initialize shows or hides.
                Form.stockptype.Params = "flag=1,pcategoryname=ptypecategory";
            }
        }
        /// <summary>
        /// 勾选按数据行统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void oncheckstock(object sender, EventArgs e)
        {
            // Both checkbox handlers run the same visibility update, so their effect does not
            // depend on which event fired.
            stockchangeptype();
        }
        /// <summary>
        /// 根据库存统计改变商品选择器的可见性
        /// </summary>
        void stockchangeptype()
        {
            // Shows the stock product selector exactly while checkstock is ticked, and hides it
            // again when it is cleared.
            Form.stockptype.IsVisible = Form.checkstock.IsChecked;
        }
        /// <summary>
        /// 勾选按仓库统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ondatachckstock(object sender, EventArgs e)
        {
            stockchangeptype();
        }

        /// <summary>
        /// Reference type holding one table entry; title defaults to "" and method is left null
        /// unless set, though every entry in GetCaseValue sets it.
        /// </summary>
        internal class CaseValueStruct
        {
            internal DelegateMethod method;
            internal string title = "";
        }

        /// <summary>
        /// Handlers take no arguments, so each one reads its input from Form and PageParams.
        /// </summary>
        public delegate void DelegateMethod();
    }

}
