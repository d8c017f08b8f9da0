/*
 * Drives the physical stock report page and the editors opened from it. Initialize copies the
 * warehouse id and caption from page parameters; when the ifline page parameter is "1", SetTitle
 * hides navigation and query buttons and adds a suffix to the title, header and print name.
 * doShowLine and doQueryCond open another instance of this same action as an MDI page, using a
 * clone of the current query parameters with ifline set, so that view is this class run with
 * different parameters. doEditStart and doEditSerial check the selected row and warehouse, then
 * open modal opening-stock or serial editors. doImport sends configuration switches with an import
 * template, and doImportMoney asks the server to overwrite opening data after a confirmation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.ImportOCX;
using CarpaClient.Utils;
using CarpaServer.Service.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Service
{
    /// <summary>
    /// 实物库存
    /// </summary>
    public class PhysicalStockAction : ReportBasePager<PhysicalStockForm, PhysicalStockServiceProxy>
    {
        public PhysicalStockAction(PhysicalStockForm form) : base(form) {

        }

        public PhysicalStockAction() {
        }

        public override void Initialize() {
            base.Initialize();
            Form.inicanmodify.Value = SysData.iniCanModify;
            Form.ktypeid.Value = PageParams.GetValue<string>("ktypeid", "");
            // Caption choice: under the A8 product name, an empty stypeid gives one fixed caption;
            // otherwise an empty ktypeid gives the branch caption and a set ktypeid shows
            // ktypename with the current suffix. Other products only look at ktypeid.
            if (AppUtilsClient.produceName == "A8")
            {
                if (this.PageParams.GetValue<string>("stypeid", "") == "")
                    this.Form.typePath.Text = "所辖仓库（当前）";
                else
                    this.Form.typePath.Text = (this.PageParams.GetValue<string>("ktypeid", "") == "" ? "当前分支机构所辖仓库（当前）" : PageParams.GetValue<string>("ktypename", "") + "（当前）");
            }
            else
            {
                this.Form.typePath.Text = (this.PageParams.GetValue<string>("ktypeid", "") == "" ? "所辖仓库（当前）" : PageParams.GetValue<string>("ktypename", "") + "（当前）");
            }
            
            if (PageParams.GetValue<string>("ifline", "") != "1")//线性表打开，不显示
            { Form.btnImportMoney.IsVisible = true; }
            else { Form.btnImportMoney.IsVisible = false; }
            SetTitle();
            // This runs after SetTitle, so in ifline mode the import button SetTitle hid becomes
            // visible again whenever the user holds the report-in right.
            Form.btnImport.IsVisible = Limit.LIMIT_INI_ENTITYGOODS_REPORTIN;
        }

        /// <summary>
        /// Export and printing are each gated by their own right.
        /// </summary>
        public override bool ExportLimit() {
            return Limit.LIMIT_INI_ENTITYGOODS_REPORT;
        }

        public override bool PrintLimit() {
            return Limit.LIMIT_INI_ENTITYGOODS_PRINT;
        }

        protected override PhysicalStockForm CreateForm() {
            return GamlReader.LoadForm<PhysicalStockForm>("Service/PhysicalStock.gaml");
        }

        /// <summary>
        /// 新增修改标题
        /// </summary>
        private void SetTitle() {
            // Only ifline mode changes anything; the same suffix goes onto the title, the query
            // header and the print report name so all three name the same view.
            if (PageParams.GetValue<string>("ifline", "") != "1") return; //不是线性表打开 
            string str = "线性表";
            Form.Title += str;//加上“线性表”
            Form.Phstock.Text += str;//查询时头部显示加上“线性表” 
            Form.PrintObject.ReportName += str;//打印报表名加上“线性表” 
            Form.btnPre.IsVisible = false;//上一条
            Form.btnNext.IsVisible = false;//下一条  
            Form.showLine.IsVisible = false;
            Form.queryCond.IsVisible = false;
            Form.btnImport.IsVisible = false;//引入
        }

        internal void doShowLine(object sender, EventArgs e) {
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row) return;
            // The row's typeid is passed to the condition picker; the callback's IsSelectAll
            // decides whether the new page filters by that typeid or by none.
            CarpaClient.Common.CommonHelper.GetLineTwoCondition("ptype", "typeid", row["typeid"].ToString(), delegate(bool IsSelectAll) {
                // Cloning keeps this page's pager parameters unchanged; dr is removed and the code
                // and name filters are cleared before ifline and frombilltype are set.
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams.Remove("dr");
                queryParams["typeid"] = IsSelectAll ? "" : row["typeid"];
                queryParams["usercode"] = "";
                queryParams["fullname"] = "";
                queryParams["ifline"] = "1";
                queryParams["frombilltype"] = "fact";

                // The parameters are copied into the new instance before it runs, so its
                // Initialize and SetTitle see ifline equal to "1".
                PageAction page = ObjectFactory.Create<PageAction>(typeof(PhysicalStockAction));
                queryParams.CopyTo(page.PageParams);
                page.ExecuteMDI();
            });
        }

        /// <summary>
        /// 编辑商品期初
        /// </summary>
        internal void doEditStart(object sender, EventArgs e) {
            

            //[实物库存查询出的库房]
            string ktypeid = Form.ktypeid.Value.ToString();
            // An empty warehouse id or one holding a comma means no single warehouse, and that is
            // refused because opening stock is entered per warehouse.
            UIUtils.CheckError((ktypeid == "" || ktypeid.IndexOf(",") > -1), "选择具体的某一个仓库才能建实物库存商品期初！");
         
            string stypeid = PageParams.GetValue<string>("stypeid", "");
            //[获取用户选择的选择行]
            IHashObject modifyData = Form.grid.SelectedRowData;
            if (modifyData == null) return;
            // Rows with sonnum above zero (product categories) and rows with ksonnum above zero
            // (warehouse categories) are both refused.
            UIUtils.CheckError((modifyData.GetValue<int>("sonnum") > 0), "大类商品不允许修改！");
            if (modifyData.GetValue<int>("ksonnum") > 0)                UIUtils.CheckError(true, "大类仓库不能修改期初！");
            

            //[先查一下这个商品是否有序列号(根据四个开关量1,系统中没有序列号为无序列号2，有三个以上开关量显示有序列号，3，正编辑主商品显示没有序列号4，没有主商品无此属性)]

            IList isItem=base.Service.GetIfSerial(modifyData["typeid"].ToString());
            //[序列号开关层]
            foreach (HashObject item in isItem) {
                item.CopyTo(modifyData);
            }
            //显示货位库存
            if (modifyData.GetValue<string>("typeid").Length > 0) {
                // Goods-number fields are merged into the row only when typeid is not empty.
                base.Service.GetItemGoodsNumber(modifyData.GetValue<string>("typeid")).CopyTo(modifyData);
            }
            int ifserial = System.Convert.ToInt32(modifyData["ifserial"]);

            int itemId = 0;
            // customitemid must be present and hold an integer string, otherwise ToString or
            // Convert.ToInt32 throws before an editor opens.
            itemId = System.Convert.ToInt32(modifyData["customitemid"].ToString());

            // 判断是否为非现存量商品
            bool ifusegoodsnum = modifyData.GetValue<bool>("ifusegoodsnum");
            //[如果系统设定没有开启序列号的话就使用EDITSTART]
            if (!UserConfig.serialRelation)
            {
                if (!UserConfig.IfUseValidDate && (itemId == 0 && !UserConfig.IfUseProduceDate && !UserConfig.mngcargospace && !ifusegoodsnum))
                {
                    PageAction edit = ObjFty.NewT<PhysicalStockEdit1Action>();
                    edit.PageParams["ktypeid"] = ktypeid;
                    edit.PageParams["ktypename"] = PageParams.GetValue<string>("ktypename", string.Empty);
                    edit.PageParams["typeid"] = modifyData["typeid"].ToString();
                    edit.ExecuteModal();
                    // The handler refreshes this page's grid whenever the editor raises Ok.
                    edit.Form.Ok += delegate(object sx, System.ComponentModel.CancelEventArgs ex) { Form.grid.Pager.RefreshPage(); };
                }
                else
                {
                    PageAction edit = ObjFty.NewT<PhysicalStockEdit2Action>();
                    edit.PageParams["ktypeid"] = ktypeid;
                    edit.PageParams["ktypename"] = PageParams.GetValue<string>("ktypename", string.Empty);
                    edit.PageParams["typeid"] = modifyData["typeid"].ToString();
                    edit.PageParams["stypeid"] = stypeid;
                    edit.ExecuteModal();
                    edit.Form.Ok += delegate(object sx, System.ComponentModel.CancelEventArgs ex) { Form.grid.Pager.RefreshPage(); };
                }
            }
            else
            {
                if (!UserConfig.IfUseValidDate && !ifusegoodsnum && !UserConfig.IfUseProduceDate && !UserConfig.mngcargospace && itemId==0)
                {
                    PageAction edit = ObjFty.NewT<PhysicalStockEdit1Action>();
                    edit.PageParams["ktypeid"] = ktypeid;
                    edit.PageParams["ktypename"] = PageParams.GetValue<string>("ktypename", string.Empty);
                    edit.PageParams["typeid"] = modifyData["typeid"].ToString();
                    edit.ExecuteModal();
                    edit.Form.Ok += delegate(object sx, System.ComponentModel.CancelEventArgs ex) { Form.grid.Pager.RefreshPage(); };
                }
                else {
                    PageAction edit = ObjFty.NewT<PhysicalStockEdit2Action>();
                    edit.PageParams["ktypeid"] = ktypeid;
                    edit.PageParams["ktypename"] = PageParams.GetValue<string>("ktypename", string.Empty);
                    edit.PageParams["typeid"] = modifyData["typeid"].ToString();
                    edit.PageParams["stypeid"] = stypeid;
                    edit.ExecuteModal();
                    edit.Form.Ok += delegate(object sx, System.ComponentModel.CancelEventArgs ex) { Form.grid.Pager.RefreshPage(); };
                }
                
            }
        }

        /// <summary>
        /// 编辑序列号期初
        /// </summary>       
        internal void doEditSerial(object sender, EventArgs e) {
            IHashObject serialData = Form.grid.SelectedRowData;
            if (serialData == null) return;
            UIUtils.CheckError((serialData.GetValue<int>("sonnum") > 0), "大类商品不允许录入序列号！！");

            //[实物库存查询出的库房]
            string ktypeid = Form.ktypeid.Value.ToString();
            // Same single-warehouse rule as opening stock, checked after the row's own category
            // check.
            UIUtils.CheckError((ktypeid == "" || ktypeid.IndexOf(",") > -1), "选择具体的某一个仓库才能建立序列号期初！");

            //判断是否为父级不允许录入
            UIUtils.CheckError((serialData.GetValue<int>("ksonnum") > 0), "大类仓库不允许录入序列号！");

            IHashObject hashGetSerial = new HashObject();
            hashGetSerial["ptypeid"] = serialData["typeid"];
            hashGetSerial["ktypeid"] = Form.ktypeid.Value.ToString();            
            hashGetSerial["dxType"] = "";
            hashGetSerial["btypeName"] = ""; 
            hashGetSerial["toKtypeid"] = "";            
            hashGetSerial["querySerial"] = "";
            // The serial editor is opened from GetSerial's callback, so it appears only after that
            // call completes.
            base.Service.GetSerial(hashGetSerial, delegate(IHashObject result) {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(SerialStartAction));
                action.PageParams["ptypeid"] = serialData["typeid"].ToString();//ptypeid
                action.PageParams["ktypeid"] = Form.ktypeid.Value.ToString();//本仓库id[查询的条件]
                action.PageParams["dxType"] = "821";
                action.PageParams["btypeName"] = "";//源仓库名称
                action.PageParams["toKtypeid"] = Form.ktypeid.Value.ToString();//源仓库ID
                action.PageParams["querySerial"] = "";
                // GetStypeid makes a further service call with the same warehouse id.
                action.PageParams["stypeid"] = this.GetStypeid(Form.ktypeid.Value.ToString());
                action.PageParams["state"] = 1;

                action.ExecuteModal();
            });
        }

        private string GetStypeid(string ktypeid)
        {
            return base.Service.GetStypeid(ktypeid);
        }

        /// <summary>
        /// 库存分布查询
        /// </summary>
        internal void ShowStockDis(object sender, EventArgs e) {
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row) return;
            // Category products are refused; the distribution page receives the product id, nType
            // "3", an empty endDate and this page's stypeid.
            UIUtils.CheckError((row.GetValue<int>("sonnum") > 0), "节点商品不允许查看库存分布！");
            PageAction stockDis = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.j_StockDistributeBaseAction));
            stockDis.PageParams["ptypeid"] = row["typeid"].ToString();
            stockDis.PageParams["nType"] = "3";
            stockDis.PageParams["endDate"] = "";
            stockDis.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", "");
            stockDis.ExecuteMDI();
        }

        /// <summary>
        /// 引入查询条件
        /// </summary>
        internal void doQueryCond(object sender, EventArgs e) {
            // The range picker returns usercode and fullname; as in doShowLine, a new instance of
            // this action opens in ifline mode, but it filters by code and name with typeid
            // cleared.
            CommonHelper.GetBasePtypeFilterRange("ptype", delegate(string usercode, string fullname) {
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams.Remove("dr");
                queryParams["typeid"] = "";
                queryParams["usercode"] = usercode;
                queryParams["fullname"] = fullname;
                queryParams["ifline"] = "1";  //显示线性表
                PageAction page = ObjectFactory.Create<PageAction>(typeof(PhysicalStockAction));
                queryParams.CopyTo(page.PageParams);
                page.ExecuteMDI();
            });
        }

        /// <summary>
        /// 引入数据
        /// </summary>
        internal void doImport(object sender, EventArgs e) {
            
            IHashObject _HashObject = new HashObject();
            // Every switch is read when the button is clicked, so the template gets the current
            // user and system settings.
            _HashObject.Add(ConfigKeyData.UserID, UserInfo.UserID);
            _HashObject.Add(ConfigKeyData.IsCargoEnabled, UserConfig.mngcargospace);//是否启用货位管理
            _HashObject.Add(ConfigKeyData.IsFreeItemEnable, SysData.IsFreeItem);//是否启用自填项
            _HashObject.Add(ConfigKeyData.IsGoodsNumberEnabled, UserConfig.IfUseGoodsNumber);//是否启用现存量
            _HashObject.Add(ConfigKeyData.IsMutliUnitEnabled, UserConfig.DoubleUnit);//是否启用双计量
            _HashObject.Add(ConfigKeyData.Costing, SysData.Costing);
            _HashObject.Add(ConfigKeyData.AllowNegativeStock, SysData.AllowNegativeStock);
            _HashObject.Add(ConfigKeyData.mngSerial, UserConfig.mngSerial);
            _HashObject.Add(ConfigKeyData.serialRelation, UserConfig.serialRelation);
            // The price rounding key receives the Price digit setting and the quantity key receives
            // the Qty setting.
            _HashObject.Add(ConfigKeyData.PriceRound, DigitConfig.GetRountDigit(DigitType.Price));
            _HashObject.Add(ConfigKeyData.QtyRound, DigitConfig.GetRountDigit(DigitType.Qty));
            _HashObject.Add(ConfigKeyData.IsInvoice, SysData.IsInvoice);
            _HashObject.Add(ConfigKeyData.IsProduceDate, UserConfig.IfUseProduceDate);//是否启用生产批号
            _HashObject.Add(ConfigKeyData.IsValidDate, UserConfig.IfUseValidDate);//是否启用有效期

            // The template name and the collected data are sent together; the grid is refreshed
            // once the call returns.
            ImportUtils.SendConfigData("实物库存期初模板.xml", ImportUtils.Add(_HashObject));

            Form.grid.Pager.Refresh();
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            // Each row hover builds a new traveler to set the tooltip.
            SetTipBaseTraveler sb = new SetTipBaseTraveler(true);
            sb.SetTipBase(sender, e);
        }

        #region 20120801

        /// <summary>
        /// 选中行改变时设置序列号按钮
        /// </summary>
        internal void OnSelectionChanged(object sender, EventArgs e) {
            IHashObject row = Form.grid.SelectedRowData;
            if (null != row)
            {
                // serialVisible from the server context must be text bool.Parse accepts; when no
                // row is selected or serialRelation is off, the button keeps its previous
                // visibility.
                if (UserConfig.serialRelation && bool.Parse(ServerContext["serialVisible"].ToString()))
                {
                    Form.btnSerial.IsVisible = true;
                    if (!UserConfig.IfUseProduceDate && !UserConfig.IfUseValidDate && !UserConfig.IfUseGoodsNumber && !UserConfig.mngcargospace)
                    {
                        #region 20150806 add 修改按钮
                        // With produce date, valid date, goods number and cargo space all off, the
                        // button is hidden for products the service reports through GetIsItemId
                        // and shown otherwise.
                        bool isItemFlag = Service.GetIsItemId(row.GetValue<string>("typeid", string.Empty));
                        if (isItemFlag)
                        {
                            Form.btnSerial.IsVisible = false;
                        }
                        else {
                            Form.btnSerial.IsVisible = true;
                        }
                        #endregion                        
                    }
                    else
                    {
                        // 启用生产日期、有效期、现存量、货位管理其中之一时，不显示序列号按钮
                        Form.btnSerial.IsVisible = false;
                    }
                }
            }         
        }
        #endregion

        #region 引入存货账面
        internal void doImportMoney(object sender, EventArgs e)
        {
            // Refused when Account returns true for this page's warehouse id; otherwise the user
            // must confirm the overwrite first.
            UIUtils.CheckError(Service.Account(PageParams.GetValue<string>("ktypeid", "")), "该系统已经开账");//开账后
            MessageBoxConfirm.ConfirmOk("引入账面库存期初,会直接覆盖现有数据，是否继续？", delegate
            {
                string ktypeid = PageParams.GetValue<string>("ktypeid", "");

                Service.UpdateData(ktypeid, delegate(int result)
                {
                    // The success alert and form refresh happen only for a negative result; zero
                    // or a positive result shows nothing.
                    if (result < 0)
                    {
                        UIUtils.CheckAlert(true, "引入成功！");
                        Form.Refresh();
                    }

                });
            });
        }
        #endregion
    }
}
