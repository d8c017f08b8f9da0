/*
 * Drives the coupon side panel of a goods bill. It lists the coupon codes of the selected bill
 * row, adds codes through MultInputCouponCodeAction and removes codes, while keeping the row's
 * qty, couponcode, price and costtotal in step. A bill row stores its codes as one string joined
 * with the 'я' character, and the panel grid holds one row per code under the key "coupon". New
 * codes are first checked for repeats locally and then against the server through CheckCouponCode,
 * and only then written back.
 */
using System;
using Carpa.Silverlight;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls.Primitives;
using System.Collections.Generic;
using System.Linq;
using CarpaClient.Vch;
using System.IO;

namespace CarpaClient.Coupon
{ 
    public class CouponPanelRunner
    {
        private GoodsBillUI Pack;
        CouponPanelForm Couponform;

        /// <summary>
        /// Panel controls are cached only when Pack.CouponPanelRun exists at construction;
        /// otherwise the control fields stay null.
        /// </summary>
        public CouponPanelRunner(GoodsBillUI pack)
        {
            Pack = pack;
            if (Pack.CouponPanelRun!=null)
            {
                Couponform = (CouponPanelForm)Pack.CouponPanelRun.ChildForm;
                CouponGrid = Couponform.CouponGrid;
                CouponPfullname = Couponform.CouponPfullname;
                CouponCount = Couponform.CouponCount;
                CouponBillNumberId = Couponform.BillNumberId;
                CouponBillType = Couponform.BillType;
            }
        }

        #region 券界面方法

        /// <summary>
        /// Controls of the panel form, copied in the constructor; each row of CouponGrid holds one
        /// code under "coupon".
        /// </summary>
        private Galbenia.Windows.Controls.DataGrid CouponGrid;
        private Galbenia.Windows.Controls.TextLabel CouponPfullname;
        private Galbenia.Windows.Controls.Label CouponCount;
        private Galbenia.Windows.Controls.HiddenField CouponBillType;
        private Galbenia.Windows.Controls.HiddenField CouponBillNumberId;
        /// <summary>
        /// 打开优惠券录入窗口
        /// </summary>
        /// <param name="grid"></param>
        public void MultInputCoupon(Galbenia.Windows.Controls.DataGrid grid)
        {
            if (grid == null) 
            {
                return;
            }
            //不可编辑
            if (grid.IsReadOnly) 
            {
                return;
            }
            var data = grid.SelectedRowData;
            // A bill row must be selected, because the confirmed codes are written back into that
            // row.
            UIUtils.CheckError(data == null, "请先选择优惠券券名称！");
            var action = ObjectFactory.Create<MultInputCouponCodeAction>(typeof(MultInputCouponCodeAction));
            action.ExecuteModal();
            // The bill grid is snapshotted before the dialog closes. Rows without couponcode are
            // treated as having no codes.
            var parentFormGridData = grid.SaveData() ?? new List<IHashObject>();
            // All checks run in the dialog's Ok handler; setting e_.Cancel keeps the dialog open
            // so the user can correct the codes.
            action.Form.Ok += (sender_, e_) =>
            {
                var billService = new CarpaServer.Vch.Proxy.BillPublicServiceProxy();
                var gridDataSource = (System.Collections.IList)this.CouponGrid.DataSource ?? new List<IHashObject>();//明细
                // The codes are lower-cased and the query is deferred, so comparisons ignore case:
                // "AB1" entered against "ab1" already in the panel counts as a repeat.
                var codes = action.GenResult.Select(item => item.ToLower());
                var repeatCodes = new List<string>();  
                IList<string> errorCouponCodes = new List<string>();                

                // First check: codes already listed in the panel grid for this row.
                repeatCodes = gridDataSource.Cast<IHashObject>().Where(row => codes.Contains(row.GetValue<string>("coupon").ToLower())).Select(row => row.GetValue<string>("coupon")).ToList();

                //录入的优惠券重复
                if (repeatCodes.Count > 0)
                {
                    UIUtils.CheckAlert(true, string.Format("本行已有券编码【{0}】！", string.Join(",", repeatCodes)));
                    e_.Cancel = true;
                    return;
                }

                //其他行的优惠券重复
                foreach (IHashObject row in parentFormGridData)
                {
                    (row.GetValue<string>("couponcode") ?? "").Split('я').ToList().ForEach(item =>
                    {
                        // Each bill row's couponcode string is split on 'я', and every piece that
                        // matches an entered code, ignoring case, is collected.
                        if (codes.Contains(item.ToLower()))
                        {
                            repeatCodes.Add(item);
                        }
                    });
                }
                if (repeatCodes.Count > 0)
                {
                    UIUtils.CheckAlert(true, string.Format("其他行已有券编码【{0}】！", string.Join(",", repeatCodes)));
                    e_.Cancel = true;
                    return;
                }

                // Server check. The message depends on the bill type: inbound bills fail on codes
                // that already exist, dispatch return bills on codes that were not dispatched, and
                // the other types on codes not in stock.
                BillType billType = Pack.BillType;
                //是否检查优惠券《如果检查不通过则取消关闭录入优惠券窗口》
                if (!CheckCouponCode(billType, grid, billService, action.GenResult, ref errorCouponCodes))
                {
                    if (billType == BillType.优惠券入库单)
                    {
                        UIUtils.CheckAlert(true, string.Format("系统中已存在券编码【{0}】！", string.Join(",", errorCouponCodes)));
                    }
                    else if (billType == BillType.优惠券发放退货录入单)
                    {
                        UIUtils.CheckAlert(true, string.Format("{1}，券编码【{0}】不存在或未出库，请先出库！", string.Join(",", errorCouponCodes), this.CouponPfullname.Text));
                    }
                    else
                    {
                        UIUtils.CheckAlert(true, string.Format("{1}，券编码【{0}】不存在或未入库，请先入库！", string.Join(",", errorCouponCodes), this.CouponPfullname.Text));
                    }
                    e_.Cancel = true;
                    return;
                }
                else
                {                    
                    // All checks passed: each entered code becomes a new panel row, and the grid
                    // is rebound so that the count shows the new total.
                    action.GenResult.ForEach(item =>
                    {
                        HashObject row = new HashObject(new string[] { "coupon" }, new object[] { item });
                        gridDataSource.Add(row);
                    });
                    this.CouponGrid.DataSource = gridDataSource;
                    this.CouponCount.Text = gridDataSource.Count.ToString();
                    //主表赋值
                    data["qty"] = gridDataSource.Count;
                    // The row's couponcode is rebuilt from every panel row, so codes A and B give
                    // "AяB", and qty takes the panel row count.
                    data["couponcode"] = string.Join("я", gridDataSource.Cast<IHashObject>().Select(item => item.GetValue<string>("coupon")).ToList());
                        
                    // With a nonzero price, costtotal follows the count: 4 codes at 2.5 give 10.
                    // With price 0 and a costtotal set, the price is derived instead: 10 over 4
                    // codes gives 2.5.
                    decimal cost = data.GetValue<decimal>("price", 0);
                    if (cost != 0)
                    {
                        data["costtotal"] = ((decimal)gridDataSource.Count) * cost;
                    }
                    else if (!string.IsNullOrEmpty(data.GetValue<string>("costtotal")))
                    {
                        data["price"] = data.GetValue<decimal>("costtotal") / (decimal)gridDataSource.Count ;
                    }                                         
                    // Writes the changed values back to the selected bill row.
                    grid.ModifySelectedRowData(data);
                }
            };
        }

        /// <summary>
        /// 检查优惠券是否重号
        /// 主表入库，售卖，入库退货，售卖退货类型各不一样
        /// </summary>
        /// <param name="couponCodeList">待查检的券编码</param>
        /// <param name="errorCouponCodes">重号的券编码</param>
        /// <returns></returns>
        private bool CheckCouponCode(
            BillType billType, 
            Galbenia.Windows.Controls.DataGrid grid,
            CarpaServer.Vch.Proxy.BillPublicServiceProxy billService, 
            IList<string> couponCodes, 
            ref IList<string> errorCouponCodes
            )
        {
            //取出已经售卖或未入库的券
            var param = new HashObject();
            // The entered codes go to the server as one 'я'-joined string along with the bill
            // type. Inbound bills send nothing else; the other types also send the row's couponid,
            // or -1 when there is no row or id.
            param["billtype"] = (int)billType;
            param["inputcouponcodes"] = string.Join("я", couponCodes);
            if (billType == BillType.优惠券入库单)
            {
            }
            else
            {
                param["couponid"] = grid.SelectedRowData == null ? -1 : grid.SelectedRowData.GetValue<int>("couponid", -1);
                if (billType == BillType.优惠券发放退货录入单)
                {
                    param["state"] = 2;//发放退货， 只能录存在的券 
                }
                else
                {
                    // Inbound return bills take the warehouse from stockOutEdit and the remaining
                    // types take it from stockEdit. An empty warehouse value stops with an error,
                    // and state 1 is sent.
                    Galbenia.Windows.Controls.XWSelectorEdit stockEdit = billType == BillType.优惠券入库退货单 ? Pack.stockOutEdit : Pack.stockEdit;
                    UIUtils.CheckError(stockEdit != null && stockEdit.Value.ToString() == "", "请先选择仓库！");
                    param["ktypeid"] = stockEdit.Value;
                    param["state"] = 1;//售卖or入库退货
                }
            }
            // Each returned row carries a couponcode. For inbound bills those codes are reported
            // as errors; for the other types, the entered codes missing from the result are
            // reported.
            var validCouponCode = billService.GetCouponCodes(param);

            if (validCouponCode != null)
            {
                var selectedCodeList = validCouponCode.Cast<IHashObject>().Select(code => code.GetValue<string>("couponcode")).ToList();
                // For an inbound bill, any non-null result fails the check, with the returned
                // codes as the error list.
                if (billType == BillType.优惠券入库单)
                {
                    errorCouponCodes = selectedCodeList;
                    return false;
                }
                else if (validCouponCode.Count == couponCodes.Count)
                {
                    return true;
                }
                else
                {
                    if (billType == BillType.优惠券发放退货录入单)
                    {
                        errorCouponCodes = couponCodes.Where(item => !selectedCodeList.Contains(item)).ToList();
                    }
                    else
                    {
                        errorCouponCodes = couponCodes.Where(item => !selectedCodeList.Contains(item)).ToList();
                    }
                    return false;
                }                
            }
            else
            {
               //没有可售卖和入库的券
               if(billType==BillType.优惠券入库单)
               {
                   // A null result lets an inbound bill pass, but for every other type it reports
                   // all the entered codes.
                   return true;
               }else
                {
                    errorCouponCodes = couponCodes;
                    return false;
                }
            }
        }
               
        /// <summary>
        /// 优惠券删除数据后刷新当前行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="DealedGrid"></param>
        public void DoGridRowDeleted(object sender, Galbenia.Windows.Controls.DataGrid DealedGrid)
        {
            // sender is the panel grid after the delete, and DealedGrid is the bill grid whose
            // selected row is updated. Nothing happens when no bill row is selected.
            if (DealedGrid == null) return;
            var data = DealedGrid.SelectedRowData;
            if (data == null) return;

            var grid = (Galbenia.Windows.Controls.DataGrid)sender;
            this.CouponCount.Text = grid.RecordCount.ToString();
            var dataAfterDelete = grid.SaveData();
            var text = string.Empty;
            // Rejoins the remaining codes with 'я': rows A and C give "AяC", and no rows give an
            // empty string.
            for (var i = 0; i < dataAfterDelete.Count; i++)
            {
                if (i == 0)
                {
                    text = string.Format("{0}", ((IHashObject)dataAfterDelete[i])["coupon"]);
                }
                else
                {
                    text = string.Format("{0}я{1}", text, ((IHashObject)dataAfterDelete[i])["coupon"]);
                }
            }

            data["qty"] = grid.RecordCount;
            data["couponcode"] = text;
            
            decimal cost = data.GetValue<decimal>("price", 0) ;
            // costtotal is recomputed only when price is nonzero. Price itself is left unchanged,
            // so with price 0 the old costtotal stays.
            if (cost != 0)
            {
                data["costtotal"] = cost * (decimal)grid.RecordCount;
            }
            DealedGrid.ModifySelectedRowData(data);
        }

        /// <summary>
        /// 删除所有行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="DealedGrid"></param>
        public void DoDeletAllCoupon(object sender, Galbenia.Windows.Controls.DataGrid DealedGrid)
        {
            if (DealedGrid == null) return;
            var data = DealedGrid.SelectedRowData;
            if (data == null) return;
            // Clears the panel and resets the row to zero codes and zero cost whatever its price,
            // and sets ischangecouponsel to 1.
            CouponGrid.DataSource = null;
            this.CouponCount.Text = "0";

            //一但删除完，不论原先是否有券都默认为不校验
            data["qty"] = 0;
            data["couponcode"] = ""; 
            data["ischangecouponsel"] = 1;
            data["costtotal"] = 0;//券成本
            DealedGrid.ModifySelectedRowData(data);
        }
        #endregion

        #region 优惠券清单

        /// <summary>
        /// 优惠券清单量刷新
        /// </summary>
        /// <param name="data"></param>
        public void CouponPanelLoadData(IHashObject data)
        {
            // Does nothing when Pack.CouponPanel is null. A null row clears the panel; a row with
            // no couponcode shows only its fullname and a count of 0.
            if (Pack.CouponPanel == null) return;
            if (data == null)
            {
                CouponGrid.DataSource = null;
                CouponPfullname.Text = "";
                CouponCount.Text = "0";
            }else if(string.IsNullOrEmpty(data.GetValue<string>("couponcode","")))
            {
                CouponGrid.DataSource = null;
                CouponPfullname.Text =   data.GetValue<string>("fullname","");
                CouponCount.Text = "0";
            }
            else
            {
                var str = data.GetValue<string>("couponcode","");
                var errorstr = data.GetValue<string>("errorCoupon", "");
                var coupon = str.Split('я');
                var redC = errorstr.Split('я');
                var gridCouponPanel=new Carpa.Collections.HashObjectList();
                var count = 0;
				 
				// Empty pieces from the split are skipped, so "AяяB" gives two rows and a count of
				// 2.
				for (var i = 0; i < coupon.Length; i++)
				{
                    var data_= new Carpa.Collections.HashObject();
					if(!string.IsNullOrEmpty(Convert.ToString(coupon[i])))
					{
						count++;//统计坐标和个数
                        data_["coupon"] = coupon[i];
                        gridCouponPanel.Add(data_);
					}
				}

				 
				// Codes that are also listed in errorCoupon get ifred set on their panel row.
				// Codes that appear in errorCoupon but not in couponcode are ignored.
				for (var i = 0; i < redC.Length; i++)
				{
                     if(!string.IsNullOrEmpty(redC[i]))//剔除空对象
					 {
                         foreach (var item in gridCouponPanel)
					     {
                             if (item.GetValue<string>("coupon") == redC[i]) item["ifred"] = true; 
						 }   
					 }
				}

                // This branch writes through the form taken from Pack.CouponPanelRun rather than
                // through the cached fields. It also copies the bill number id and the bill type
                // into the panel's hidden fields.
                var couponPanelForm = (CouponPanelForm)Pack.CouponPanelRun.ChildForm;
                couponPanelForm.CouponGrid.DataSource = gridCouponPanel;
                couponPanelForm.CouponPfullname.Text = data.GetValue<string>("fullname");
                couponPanelForm.CouponCount.Text = count.ToString();
                couponPanelForm.BillNumberId.Value = Pack.BillNumberId.Value;
                couponPanelForm.BillType.Value = Pack.BillTypeEdit.Value;
            }
        }

        public void DoLoadCouponCode(object sender,int rowindex)
        {
            // Looks up the record by index in the grid's DataSource, not by the current selection,
            // and shows its codes in the panel.
            var grid = (Galbenia.Windows.Controls.DataGrid)sender;
            var data1 = grid.DataSource;
            var record = (IHashObject)data1[rowindex];           
            CouponPanelLoadData(record);
        }

        #endregion

    }

}
