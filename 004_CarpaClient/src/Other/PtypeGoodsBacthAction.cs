using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Other.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.Common;


namespace CarpaClient.Other
{
  /// <summary>
  /// 商品批次查询事件类
  /// </summary>
  public class PtypeGoodsBacthAction : PageAction<PtypeGoodsBacthForm,PtypeGoodsBacthServiceProxy>
    {
        /// <summary>
        /// GoodsTemp值
        /// </summary>
        public IHashObject GoodsTemp { get; set; }
        /// <summary>
        /// 初始化事件
        /// </summary>
        public override void Initialize()
        {
            // Init runs right after the base setup so GoodsTemp exists and holds default values
            // before any row can be chosen.
            base.Initialize();
            Init();
            // A missing vchtype parameter becomes 0 cast to VchType.
            VchType vchType = (VchType)PageParams.GetValue<int>("vchtype", 0);
            // For PtypeAmortize the title changes and the location label is hidden; the stock-mode
            // branch below can show it again.
            if (vchType==VchType.PtypeAmortize)
            {
                Form.Title = Form.lblTitle.Text = "账外库存批次表";
                Form.SlfullName.IsVisible = false;
            }
            string ptypeID = PageParams.GetValue<string>("ptypeid", string.Empty).Trim();
            // The cache lookup is repeated for the text; a null result shows an empty name instead
            // of calling ToString on null.
            Form.PfullName.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeID, "pfullname")==null? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeID, "pfullname").ToString();
            string pubMode = PageParams.GetValue<string>("pubmode", string.Empty);
            // Stock modes show the warehouse label, location and batch columns; the else branch
            // shows the unit label instead.
            if (pubMode=="G" || pubMode=="P" || pubMode=="I")
            {
                Form.KBfullName.IsVisible = true;
                Form.KBfullName.Label = "仓 库：";
                string ktypeID = PageParams.GetValue<string>("ktypeid", string.Empty).Trim();
                // An empty ktypeid shows the all-warehouses text, and an id the cache cannot
                // resolve shows empty text.
                Form.KBfullName.Text = CustomString.Empty(ktypeID) ? "全部仓库" : (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeID, "kfullname") == null ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeID, "kfullname").ToString());
                string sltypeID = PageParams.GetValue<string>("sltypeid", string.Empty);
                string showText = "全部货位";
                // The location text defaults to all locations and is replaced only when sltypeid
                // is non-blank after trimming.
                if (!string.IsNullOrEmpty(sltypeID.Trim()))
                {
                    showText = AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeID,
                                                                                    "slfullname") == null ? ""
                                                   : AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeID, "slfullname").
                                                         ToString();
                }
                Form.SlfullName.Text = showText;



                // Shown only when stock locations are in use and the voucher type is a
                // stock-location type; this overrides the hide done earlier for PtypeAmortize.
                if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(vchType))//是否显示批次界面仓位信息
                {
                    Form.SlfullName.IsVisible = true;
                }
                    
                else
                {
                    Form.SlfullName.IsVisible = false;
                }
                //商品金额价格是否显示
                if (pubMode == "G")
                {
                    // Price and total columns are made visible only in mode G; the permission
                    // check at the end can still mask their values.
                    Form.Grid.Columns["price"].IsVisible = true;
                    Form.Grid.Columns["total"].IsVisible = true;
                }
                else if(pubMode == "P" || pubMode == "I")
                {
                    Form.Title = Form.lblTitle.Text = pubMode == "I" ? "期初实物库存批次表" : "实物库存批次表";
                }
                Form.Grid.Columns["outfactorydate"].IsVisible = true;
                Form.Grid.Columns["jobnumber"].IsVisible = true;
                // The pgholinqty column is shown only when TraDevVersion is 2.
                if (SysData.TraDevVersion == 2)
                {
                    Form.Grid.Columns["pgholinqty"].IsVisible = true;
                }
            }
            else
            {
                // Non-stock modes label the field as unit, show the unit name, or the all-units
                // text when btypeid is empty, and use prodate rather than outfactorydate as the
                // date column.
                Form.KBfullName.IsVisible = true;
                Form.KBfullName.Label = "单 位：";
                string btypeID = PageParams.GetValue<string>("btypeid",string.Empty).Trim();
                Form.KBfullName.Text = CustomString.Empty(btypeID) ? "所有单位" : (AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeID, "bfullname") == null ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeID, "bfullname").ToString());
                Form.Grid.Columns["prodate"].IsVisible = true;
                Form.Grid.Columns["jobnumber"].IsVisible = true;
                Form.Grid.Columns["zfullname"].IsVisible = true;
            }
            // The kw field is shown only when TraDevVersion is 4, the product passes IsKwManCode,
            // the voucher type is neither warehouse distribution nor amortize, and the KwType
            // filter platform reports filter types.
            if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(PageParams.GetValue<string>("ptypeid", string.Empty)))
            {
                if (!VchTypeHelper.CheckExists(vchType, VchType.PtypeWarehouseDistr, VchType.PtypeAmortize) && ListFilterPlat.GetListFilterPlat("KwType",null).HasFilterTypes)
                {
                    Form.KwfullName.IsVisible = true;
                    Form.KwfullName.Label = SysData.KwTypeName +"：";
                    // An empty kwtypeid shows "全部" plus the configured kw name; otherwise the
                    // cached name is shown, or empty text when the lookup returns null.
                    if (CustomString.Empty(PageParams.GetValue<string>("kwtypeid", string.Empty)))
                    {
                        Form.KwfullName.Text = "全部" + SysData.KwTypeName;
                    }
                    else
                    {
                        Form.KwfullName.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("kwtype",
                                                                                       PageParams.GetValue<string>(
                                                                                           "kwtypeid", string.Empty),
                                                                                       "kwfullname") == null? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("kwtype",
                                                                                       PageParams.GetValue<string>(
                                                                                           "kwtypeid", string.Empty),
                                                                                       "kwfullname").ToString();
                    }
                }
           }
            //是否显示成本金额
            if (!LimitUtils.Limit(403,OperatorLimit.BaseInfoCost))
            {
                // Without the permission tested by LimitUtils.Limit, the price and total cells
                // show LimitUtils.ReplaceValue in place of their values.
                Form.Grid.Columns["price"].ReplaceText = LimitUtils.ReplaceValue;
                Form.Grid.Columns["total"].ReplaceText = LimitUtils.ReplaceValue;
            }
            //关闭本地右键菜单
             ReportCommon.HideRightClick(Form.Grid, "复制");
        }
        /// <summary>
        /// 确认事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        internal void DoSelect(object sender, EventArgs e)
        {
            // Flag 1 makes SetData copy the selected row into GoodsTemp and close with OK.
            SetData(1);
        }
        /// <summary>
        /// 关闭窗体事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        internal void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The default close is cancelled and the window is closed through Form.Close(true)
            // instead.
            e.Cancel = true;
            Form.Close(true);
        }

        void SetData(int buttonFlag)
        {
            // The flag is stored before anything else, so PageParams holds 1 for confirm and 0 for
            // cancel, even when confirm returns early below.
            PageParams["buttonflag"] = buttonFlag;
            if (buttonFlag == 1)
            {
                // With no rows in the grid, confirm does nothing: the form stays open and
                // GoodsTemp keeps the values Init set.
                if (Form.Grid.SaveData().Count == 0) 
            	{
                    return;
                }
                IHashObject hashObject = Form.Grid.SelectedRowData;
                string pubMode = PageParams.GetValue<string>("pubmode");
                if (pubMode == "G" || pubMode == "P" || pubMode == "I")
                {
                    // In stock modes the row's outfactorydate is stored as prodate and jobnumber
                    // as blockno, all as strings; sltypeid is cleared first and refilled only when
                    // locations apply.
                    GoodsTemp["prodate"] = hashObject.GetValue<string>("outfactorydate", string.Empty);
                    GoodsTemp["usefulenddate"] = hashObject.GetValue<string>("usefulenddate", string.Empty);
                    GoodsTemp["blockno"] = hashObject.GetValue<string>("jobnumber", string.Empty);
                    GoodsTemp["goodsorder"] = hashObject.GetValue<string>("goodsorder", string.Empty);
                    GoodsTemp["goodsorderid"] = hashObject.GetValue<string>("goodsorderid", string.Empty);
                    GoodsTemp["goodsbatchid"] = hashObject.GetValue<string>("goodsbatchid", string.Empty);
                    GoodsTemp["ktypeid"] = hashObject.GetValue<string>("ktypeid", string.Empty);
                    GoodsTemp["sltypeid"] = "";
                    VchType vchType = (VchType)PageParams.GetValue<int>("vchtype", 0);
                    if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(vchType))//是否显示批次界面仓位信息
                    {
                        string sltypeID = hashObject.GetValue<string>("sltypeid", string.Empty);
                        // A row without its own location gets one from Service.GetSltype, using
                        // pubmode and the row's goodsorderid.
                        if (string.IsNullOrEmpty(sltypeID))
                        {
                            GoodsTemp["sltypeid"] = Service.GetSltype(pubMode, hashObject.GetValue<string>("goodsorderid", string.Empty));
                        }
                        else
                        {
                           GoodsTemp["sltypeid"] = sltypeID ;
                        }
                    }
                    //定义进货价格（数量不为空，进货金额为空的情况用于兼容草稿商品的"成本价格")
                    if (pubMode=="G")
                    {
                        // Cost price is total divided by qty, formatted by FormatData.FormatPrice;
                        // for example total 120 and qty 8 give 15 before formatting, and a zero
                        // qty gives 0 instead of dividing by zero.
                        GoodsTemp["costprice"] = hashObject.GetValue<decimal>("qty", 0) == 0 ? 0 :
                                                 FormatData.FormatPrice(hashObject.GetValue<decimal>("total", 0) /
                                                 hashObject.GetValue<decimal>("qty", 0));//成本单价
                     }
                    else
                    {
                        GoodsTemp["costprice"] = 0;
                    }
                    GoodsTemp["goodsqty"] = hashObject.GetValue<decimal>("qty", 0);
                // DoOk is called only after every GoodsTemp field for this mode has been written.
                Form.DoOk();
                }
                else
                {
                    // In unit mode prodate is converted with StringToDate instead of kept as text,
                    // and goodsorder, ktypeid, sltypeid and costprice are not written, so they
                    // keep whatever value they already held.
                    GoodsTemp["prodate"] = hashObject.GetValue<string>("prodate",string.Empty).StringToDate();
                    GoodsTemp["usefulenddate"] = hashObject.GetValue<string>("usefulenddate", string.Empty);
                    GoodsTemp["blockno"] = hashObject.GetValue<string>("jobnumber", string.Empty);
                    GoodsTemp["goodsqty"] = hashObject.GetValue<decimal>("qty", 0);
                    GoodsTemp["goodsorderid"] = hashObject.GetValue<string>("goodsorderid", string.Empty);
                    GoodsTemp["goodsbatchid"] = hashObject.GetValue<string>("goodsbatchid", string.Empty);
                    Form.DoOk();
                }
            }
            else
            {
                // Cancel closes the form without OK and leaves GoodsTemp as it was.
                Form.Close();
            }
        }
        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        internal void DoCancle(object sender, EventArgs e)
        {
            SetData(0);
        }
        /// <summary>
        /// 初试化GoodsTemp变量
        /// </summary>
        internal void Init()
        {
            // GoodsTemp is created once and then reused; each call resets the keys below, but
            // goodsbatchid, ktypeid and sltypeid are not reset and keep earlier values.
            if(GoodsTemp == null)
            {
                GoodsTemp = new HashObject();
            }
            GoodsTemp["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
            GoodsTemp["prodate"] = "";
            GoodsTemp["usefulenddate"] = "";
            GoodsTemp["blockno"] = "";
            // goodsorder and goodsorderid default to the number 0, while a chosen row stores them
            // as strings or raw row values.
            GoodsTemp["goodsorder"] = 0;
            GoodsTemp["goodsorderid"] = 0;
            GoodsTemp["costprice"] = 0;
            GoodsTemp["goodsqty"] = 0;
        }
        /// <summary>
        /// 是否显示批次界面
        /// </summary>
        /// <returns>批次标识</returns>
        public int GetShowBatchFlag()
        {
            Init();
            int batchFlag = -1;
            // Returns -1 at once unless TraDevVersion is 4, the kwmancode parameter is 1 and
            // onclick is false; only then is the service queried.
            if (!(SysData.TraDevVersion == 4 && PageParams.GetValue<int>("kwmancode", 0) == 1 && !PageParams.GetValue<bool>("onclick", false)))
            {
                return batchFlag;
            }
             string pubMode = PageParams.GetValue<string>("pubmode", string.Empty);
             string dbName = string.Empty;
             switch (pubMode)
             {
                 case "G":
                     dbName = "GoodsStocks";
                     break;
                 case "P":
                     dbName = "PhysicalGoodsStocks";
                     break;
                 case "I":
                     dbName = "IniPhysicalStocks";
                     break;
                 default:
                     dbName = "ZeroGoods";
                     break;
             }
             IHashObject reportParams = new HashObject();
              reportParams["cmode"] = "R";
              reportParams["dbname"] = dbName;
              reportParams["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
              reportParams["btypeid"] = PageParams.GetValue<string>("btypeid", string.Empty);
              reportParams["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);//仓位不为空就查询仓位的批次信息
              // Non-stock modes always query with the fixed ktypeid 00001 instead of the page's
              // warehouse.
              reportParams["ktypeid"] = (pubMode == "G" || pubMode == "P" || pubMode == "I") ? PageParams.GetValue<string>("ktypeid", string.Empty) : "00001";//只有商品数量报表才进行批次控制
              reportParams["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", string.Empty);
              reportParams["custom1"] = string.Empty;
              reportParams["operatorid"] = UserInfo.UserID;
              IList data = Service.GetDataSource(pubMode, reportParams);
              // No rows gives 0, exactly one row fills GoodsTemp and gives 1, and two or more rows
              // leave batchFlag at its starting -1.
              if (data.Count == 0)
              {
                  batchFlag = 0;
              }
              else if (data.Count == 1)
              {
                  HashObject hash = data[0] as HashObject;
                  // A single row that is not a HashObject, or has no fields, also returns 0, and
                  // GoodsTemp keeps its Init values.
                  if (hash == null || hash.Count == 0)
                  {
                      return 0;
                  }
                  // Unlike SetData, these fields are copied as the row's raw values rather than
                  // read as strings; only ktypeid is read as a string with an empty default.
                  GoodsTemp["prodate"] = hash["outfactorydate"];
                  GoodsTemp["usefulenddate"] = hash["usefulenddate"];
                  GoodsTemp["blockno"] = hash["jobnumber"];
                  GoodsTemp["goodsorder"] = hash["goodsorder"];
                  GoodsTemp["goodsorderid"] = hash["goodsorderid"];
                  GoodsTemp["goodsbatchid"] = hash["goodsbatchid"];
                  GoodsTemp["ktypeid"] = hash.GetValue<string>("ktypeid", "");
                  if (SysCon.UseStockLocation)
                  {
                      // The location comes from the service with an empty pubmode whenever stock
                      // locations are on, without the voucher-type test SetData applies.
                      GoodsTemp["sltypeid"] = Service.GetSltype("", hash.GetValue<string>("goodsorderid", ""));
                  }
                  //定义进货价格（数量不为空，进货金额为空的情况用于兼容草稿商品的"成本价格")
                  if (PageParams.GetValue<string>("pubmode") == "G")
                  {
                      // Same cost formula as in SetData: total divided by qty, formatted, or 0
                      // when qty is zero or the mode is not G.
                      GoodsTemp["costprice"] = hash.GetValue<decimal>("qty", 0) == 0 ? 0 :
                                               FormatData.FormatPrice(hash.GetValue<decimal>("total", 0) /
                                               hash.GetValue<decimal>("qty", 0));//成本单价
                  }
                  else
                  {
                      GoodsTemp["costprice"] = 0;
                  }
                  GoodsTemp["goodsqty"] = hash.GetValue<decimal>("qty", 0);
                  batchFlag = 1;
              }
              return batchFlag;
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="form">窗体</param>
        public PtypeGoodsBacthAction(PtypeGoodsBacthForm form) : base(form) {}
        /// <summary>
        /// 构造方法
        /// </summary>
        public PtypeGoodsBacthAction(){}
        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns><see cref="PtypeGoodsBacthForm"/></returns>
        protected override PtypeGoodsBacthForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeGoodsBacthForm>("Other/PtypeGoodsBacth.gaml");
        }
    }
}
