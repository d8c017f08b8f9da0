/*
 * Backs a paged price-information report grid. It sets button visibility from permissions and
 * turns user choices into query parameters for the grid's pager. Filter pages, price edits, batch
 * price updates and bill generation open as modal pages, and most of them refresh the grid when
 * their form confirms. Search state lives in the pager's QueryParams: some handlers overwrite keys
 * there directly, and others pass a hash to Refresh. A price edit is saved through the service,
 * and the page reloads on success. An import can start automatically on load when the page params
 * ask for it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Carpa.Collections;
using CommonAttribute;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaClient.Plug;

namespace CarpaClient.PriceInfo
{
    public class PmPriceInfoAction : ReportBasePager<CarpaClient.PriceInfo.PmPriceInfoForm, CarpaServer.PriceInfo.Proxy.PmPriceInfoServiceProxy>
    {
        /// <summary>
        /// Filled from the server context in Initialize.
        /// </summary>
        private string title = "";

        public PmPriceInfoAction(CarpaClient.PriceInfo.PmPriceInfoForm form) : base(form)
        {
        }

        public PmPriceInfoAction()
        {
        }

        protected override CarpaClient.PriceInfo.PmPriceInfoForm CreateForm()
        {
            return GamlReader.LoadForm<CarpaClient.PriceInfo.PmPriceInfoForm>("PriceInfo/PmPriceInfo.gaml");
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // ToString is called on the context value directly, so a title entry must be present.
            title = ServerContext["title"].ToString();
            Form.grid.RefreshExpressionColumns();
            Form.GeneratePriceBill.IsEnabled = Limit.LIMIT_PRICE_DATANEW;
            Form.btnImport.IsVisible = Limit.LIMIT_PRICE_MANAGE_INFO_EXPORTIN;
            Form.modifyprice.IsVisible = Limit.LIMIT_SALEREPORT_PRICEMODIFY;
        }

        /// <summary>
        /// 导出权限
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_PRICE_MANAGE_INFO_EXPORT;
        }

        /// <summary>
        /// 打印权限
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_PRICE_MANAGE_INFO_PRINT;
        }
       
        /// <summary>
        /// 按价格筛选商品信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShaiXuan(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PmPriceInfoFilterInfoAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                // A missing bound is replaced by a wide default, so a one-sided range still works.
                // For example, a minimum of 10 with no maximum becomes 10 to 999999999.
                data["minprice"] = data["minprice"] == null ? "-999999999" : data["minprice"];
                data["maxprice"] = data["maxprice"] == null ? "999999999" : data["maxprice"];
                string pricetype = data.GetValue<string>("pricetype");
                decimal minprice, maxprice;
                // A pricetype of "0" means no price condition at all.
                if (pricetype == "0")
                {
                    data["othercon"] = "";
                }
                else if (pricetype == null || !Regex.IsMatch(pricetype, "^[A-Za-z_][A-Za-z0-9_]*$")
                    || !decimal.TryParse(data.GetValue<string>("minprice"), NumberStyles.Number, CultureInfo.CurrentCulture, out minprice)
                    || !decimal.TryParse(data.GetValue<string>("maxprice"), NumberStyles.Number, CultureInfo.CurrentCulture, out maxprice))
                {
                    // If any check fails, the condition is cleared instead of the action stopping,
                    // so the refresh below still runs without a price range.
                    data["othercon"] = "";
                }
                else
                {
                    // Here pricetype matched an identifier pattern and both bounds parsed in the
                    // current culture. They are written back in invariant form. For example,
                    // retailprice with 10 and 20 gives (ISNULL(retailprice,0)>=10 AND
                    // ISNULL(retailprice,0)<=20). Null prices count as 0.
                    data["othercon"] = "(ISNULL(" + pricetype + ",0)>=" + minprice.ToString(CultureInfo.InvariantCulture) + " AND ISNULL(" + pricetype + ",0)<=" + maxprice.ToString(CultureInfo.InvariantCulture) + ")";
                }
                // The whole saved filter form is passed to the refresh, including othercon.
                Form.grid.Pager.Refresh(data);
            };
        }

        public void doFilterPType(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PmPriceInfoFilterPTypeAction));
            action.PageParams["typename"] = "rmptype";
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    IHashObject hashObjects = new HashObject();
                    // Text search keys and othercon are blanked directly in QueryParams, and the
                    // price range is widened. This way the type selection replaces earlier
                    // filters, and only ptypeid goes to Refresh.
                    ClearParams(new object[] { "usercode", "fullname", "entrycode", "standard", "type", "area", "unit", "othercon" });
                    Form.grid.Pager.QueryParams["min"] = "-999999999";
                    Form.grid.Pager.QueryParams["max"] = "999999999";
                    // The filter form's data must contain hptypeid, because ToString is called on
                    // it.
                    hashObjects["ptypeid"] = action.Form.SaveData()["hptypeid"].ToString();
                    Form.grid.Pager.Refresh(hashObjects);
                };
        }

        /// <summary>
        /// 清空搜索参数
        /// </summary>
        /// <param name="obj"></param>
        private void ClearParams(object[] obj)
        {
            // Each element is cast to string, so every item passed in must be a string.
            foreach (string str in obj)
            {
                Form.grid.Pager.QueryParams[str] = "";
            }
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows with deleted equal to 1 are drawn in the stop colour, and all other rows keep
            // the default text colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = Base.BaseUtilsClient.stopColor();
            }
        }

        /// <summary>
        /// 不显示零库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            IHashObject hash = new HashObject();
            hash["showzeroqty"] = 1;
            // The hide button is swapped for the show button only after the refresh completes.
            // doShowZeroQty reverses this with showzeroqty 0.
            Form.grid.Pager.Refresh(hash, delegate()
            {
                Form.btnHiddenZero.IsVisible = false;
                Form.btnShowZero.IsVisible = true;
            });
        }

        /// <summary>
        /// 显示零库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject hash = new HashObject();
            hash["showzeroqty"] = 0;
            Form.grid.Pager.Refresh(hash, delegate()
            {
                Form.btnHiddenZero.IsVisible = true;
                Form.btnShowZero.IsVisible = false;
            });
        }

        /// <summary>
        /// 修改价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doModifyPrice(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PmPriceInfoModifyAction));
            // The whole selected row is copied into the modify page's params.
            row.CopyTo(action.PageParams);
            action.ExecuteModal();
            
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                // The row's typeid is sent as ptypeid. unitid comes from the action's PageParams,
                // which may have changed while the page was open, and defaults to empty.
                data["ptypeid"] = row["typeid"].ToString();
                data["unitid"] = action.PageParams.GetValue<string>("unitid", "");
                Service.ShowWaiting(Form, "请稍候...");
                Service.SavePTypeInfo(data,delegate(int r){
                    // A nonzero result reports failure. Zero shows success, and the page reloads
                    // once that message is closed.
                    if (r != 0)
                        UIUtils.CheckError(true, "数据修改失败！");
                    else {
                        Galbenia.Windows.Common.MessageBox.Show("数据修改成功！", delegate()
                        {
                            this.Form.grid.Pager.RefreshPage();
                        });
                    }
                });
            };
        }


        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBatchModify(object sender, EventArgs e)
        {
            List<string> filters = Form.grid.Filters;
            // More than 10 right-click filters are rejected before anything opens.
            if (filters != null && filters.Count > 10)
            {
                UIUtils.CheckError(true, "右键过滤条件不能大于10个！");
                return;
            }

            // Each filter is lowercased and matched against these names by substring. For example,
            // "RetailPrice>5" matches retailprice. A filter containing "costom" is rejected first,
            // and any filter matching none of these names is rejected after it.
            string[] CanUseFilterColumns = new string[] { "typeid_", "cost", "recprice", "prebuyprice1", "prebuyprice2", "prebuyprice3", "prebuyprice4", "prebuyprice5", "presaleprice1", "presaleprice2", "presaleprice3", "presaleprice4", "presaleprice5", "presaleprice6", "presaleprice7", "presaleprice8", "presaleprice9", "presaleprice10", "referprice", "retailprice", "topsaleprice", "lowsaleprice", "topbuyprice" };

            // Filters from the grid may be null; the count check above guards for null and so
            // does this loop.
            foreach (string f in filters ?? new List<string>())
            {
                if (f.ToLower().Contains("costom"))
                {
                    UIUtils.CheckError(true, "右键过滤条件包含自定义字段, 请删除后重试！");
                    return;
                }
                bool iscanuse = false;
                foreach (string c in CanUseFilterColumns)
                {
                    if (f.ToLower().Contains(c))
                    {
                        iscanuse = true;
                        break;
                    }
                }
                if (!iscanuse)
                {
                    UIUtils.CheckError(true, "右键过滤条件包含自定义公式, 请删除后重试！");
                    return;
                }
            }

            // A selected row is required, although only the query parameters and the filters are
            // passed to the update page.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ProductPriceUpdateAction));
            IHashObject hashObj = Form.grid.Pager.QueryParams.Clone();
            hashObj["platformfilters"] = filters;
            action.PageParams = hashObj;
            action.ExecuteModal();
            // The grid is refreshed when the update form confirms.
            new ActionFormEvent().doOkRefreshPage(Form.grid, action);
        }


        /// <summary>
        /// 获取列名
        /// </summary>
        /// <returns></returns>
        public IHashObject GetAllColumsName()
        {
            // Maps each visible column's DataField to its caption, and a null caption becomes an
            // empty string.
            IHashObject hashObject = new HashObject();
            for (int i = 0; i < Form.grid.Columns.Count; i++)
            {
                if (Form.grid.Columns[i].IsVisible)
                {
                    hashObject.Add(Form.grid.Columns[i].DataField, Form.grid.Columns[i].Caption == null ? "" : Form.grid.Columns[i].Caption);
                }

            }
            return hashObject;
        }

        /// <summary>
        /// 生成价格表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGeneratePriceBill(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_PRICE_BASEINFO, "没有价格表录入权限");
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ProductPriceUpdateForBillAction));
            IHashObject hashObj = Form.grid.Pager.QueryParams.Clone();
            // The generatetype value of ptype is added to a clone of the current query parameters
            // for the bill page.
            hashObj["generatetype"] = "ptype";
            action.PageParams = hashObj;
            action.ExecuteModal();
        }
        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doImport(object sender, EventArgs e)
        {
            // The template name goes to the import utility. The cache is then updated and the grid
            // reloaded, so imported data shows.
            CarpaClient.ImportOCX.ImportUtils.SendConfigData("物价信息导入模版.xml", null);

            Service.UpdateCache();//刷新缓存
            Form.grid.Pager.Refresh();//刷新数据
        }

        internal void OnLoaded(object sender, EventArgs e)
        {
            // Page params holding dr with the value "dr" start an import as soon as the page
            // loads.
            if (this.PageParams.ContainsKey("dr") && this.PageParams.GetValue<string>("dr") == "dr")
            {
                doImport(sender, e);
            }
        }

        internal void btnZeroToggleClick(object sender, EventArgs e)
        {
            // Any value other than 1 is treated as 0. So 1 becomes 0 with the button reading show
            // zero stock, and 0 becomes 1 with the opposite text. The new value is then sent as
            // displayzero.
            int DisplayZero = Convert.ToInt32(Form.DisplayZero.Value);
            if (DisplayZero == 1)
            {
                Form.DisplayZero.Value = 0;
                Form.btnZeroToggle.Text = "显示0库存商品";
            }
            else
            {
                Form.DisplayZero.Value = 1;
                Form.btnZeroToggle.Text = "不显示0库存商品";
            }

            IHashObject hash = new HashObject();
            hash["displayzero"] = Convert.ToInt32(Form.DisplayZero.Value);
            Form.grid.Pager.Refresh(hash);
        }
	}
}
