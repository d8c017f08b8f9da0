/*
 * Fills a sale bill form from a chosen computer assembly (DIY) order. afterSelectdiyorder asks the
 * service for the order's rows. Its callback copies header fields from the first row and resets
 * promotion state. It then turns each returned row into a grid record with warehouse, cargo, unit
 * and price fields. Next it sends the form data through doAccountQty and rebinds the grid. Last,
 * it may request a new bill code and, when the cost checkbox is ticked, recalculates each Pack
 * grid row with DataCalc.
 */
using System;
using System.Collections;
using System.ComponentModel;
using CarpaClient.Common;
using CarpaClient.Logistics;
using CarpaClient.QP.Stat;
using CarpaClient.Utils;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.PromoForBill;
using System.Windows.Controls;
using System.Windows;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 销售出库单 Action
    /// </summary>
    public partial class SaleBillAction : GoodsBillAction<SaleBillForm, SaleBillServiceProxy>, IPromoBill
    {
        /// <summary>
        /// Runs after the DIY order picker closes; ReturnRowData must hold billnumberid, which is
        /// used both for the service query and as diyid on every imported row.
        /// </summary>
        private void afterSelectdiyorder(CarpaClient.Common.SelectDiyOrderBillAction action)
        {
            // The delegate runs when the service answers, so every form change below happens
            // asynchronously.
            Service.SelectDiyOrderBill(action.ReturnRowData.GetValue<int>("billnumberid"), delegate(IList result)
            {
                // Header fields are set only when rows come back; with an empty result the grid is
                // still replaced by an empty list.
                if (result.Count > 0)
                {
                    var returnOrder = result[0] as IHashObject;
                    // The employee is filled from the order only when the field is blank, so an
                    // employee already chosen is kept.
                    if (Form.Employee.Text.ToString().Equals(""))
                    {
                        Form.Employee.Value = returnOrder.GetValue<string>("etypeid");
                        Form.Employee.Text = returnOrder.GetValue<string>("username");
                    }
                    Form.Comment.Text = string.Format("由编号{0}电脑装机配置单生成", returnOrder.GetValue<string>("indexorderid"));
                    Form.Explain.Text = returnOrder.GetValue<string>("base");
                    Form.IsDiyBill.Text = "1";
                    Form.DiyBillId.Text = action.ReturnRowData.GetValue<string>("billnumberid");
                    // Clears any promotion applied earlier: both promotion ids are reset to 0, the
                    // close button is hidden and the promo button is shown again.
                    Form.BeforePromoBillnumberId.Value = 0;
                    Form.PromoRuleId.Value = 0;
                    Form.PromoCloseBtn.IsVisible = false;
                    Form.PromoBtn.IsVisible = true;
                    ClientBillUtils.SetPromoControlReadOnly(Form, true, ServerContext);
                    var sysrowcid = (IHashObject)ServerContext["sysrowcid"];
                    // Compares the form currency with the cid in ServerContext["sysrowcid"]; any
                    // other currency disables both the VIP and coupon inputs, and an existing
                    // coupon note also disables the VIP input.
                    if (Form.Currency.Value.ToString() != sysrowcid["cid"].ToString() || !string.IsNullOrEmpty(Form.CouponNote.Text))
                        Form.VipInput.IsEnabled = false;
                    if (Form.Currency.Value.ToString() != sysrowcid["cid"].ToString())
                        Form.CouponInput.IsEnabled = false;
                    Form.PromonIds.Value = "";
                    Form.PromonNames.Text = "";
                    Form.PromonIds.Value = "";
                }
                // The warehouse is read once so that every imported row gets the same one.
                var ktypeid = Form.Stock.Value.ToString();
                var ktype = Form.Stock.Text.ToString();
                var newRecord = new HashObjectList();
                for (var i = 0; i < result.Count; i++)
                {
                    var temp = result[i] as IHashObject;
                    #region 处理无法识别别名的字段
                    temp = new StatUtils().doImportBillRowData(temp);
                    #endregion
                    #region 获取ifConvert String
                    new BillUnitHelper().GetUnitField(Pack, temp).CopyTo(temp);
                    #endregion
                    //初始化
                    GridCalcRunner.QtyChange(temp);
                    GridCalcRunner.SetAssistantUnit(temp);
                    GridCalcRunner.PriceChange(temp);
                    var obj = new HashObject();
                    _initDetailData(obj);
                    var data = StringHelper.CombineHash(obj, temp);
                    data["pricesource"] = "来自电脑装机配置单";
                    // Without a warehouse the cargo is reset to 0; the warehouse fields are
                    // cleared only for a non-empty row.
                    if (string.IsNullOrEmpty(ktypeid))
                    {
                        if (temp.Count != 0)
                        {
                            data["ktypeid"] = "";
                            data["kfullname"] = "";
                        }
                        data["cargoid"] = 0;
                        data["cargofullname"] = "";
                    }
                    else
                    {
                        data["ktypeid"] = ktypeid;
                        data["kfullname"] = ktype;
                        // Makes one service call per row and uses only the first cargo entry,
                        // falling back to 0 and an empty name when the keys are missing.
                        IHashObject cargoObj = Service.GetKtypeCargo(ktypeid)[0] as IHashObject;
                        data["cargoid"] = cargoObj.GetValue<int>("cargoid", 0);
                        data["cargofullname"] = cargoObj.GetValue<string>("fullname", string.Empty);
                    }
                    //数量与单价

                    data["discount"] = Convert.ToDecimal("1");
                    data["tax"] = Convert.ToDecimal("0");
                    data["price"] = Convert.ToDecimal(temp["price"]);
                    data["total"] = Convert.ToDecimal(temp["total"]);
                    data["munitid"] = temp["munitid"];
                    data["nunitid"] = temp["nunitid"];
                    data["unitid"] = temp["unitid"];
                    data["munit"] = temp["munit"];
                    data["nunit"] = temp["nunit"];
                    data["unit"] = temp["unit"];
                    data["curmsaleprice"] = temp["curmsaleprice"];
                    data["nsaleprice"] = temp["nsaleprice"];
                    data["munitrate"] = temp["munitrate"];
                    data["unitrate"] = temp["unitrate"];
                    data["ifusegoodsnum"] = temp["ifusegoodsnum"];
                    data["accountqty"] = null;
                    data["diyid"] = action.ReturnRowData.GetValue<string>("billnumberid");
                    // Only when SysData.IfSType is set and pricetype is "1" is the settlement
                    // price tried first; for example sreferprice 0 and preferprice 120 gives 120.
                    // Every other case uses preferprice.
                    if (SysData.IfSType)
                    {
                        if (temp.GetValue<string>("pricetype") == "1")
                        {
                            data["referprice"] = (temp.GetValue<decimal>("sreferprice") > 0) ? temp["sreferprice"] : temp["preferprice"]; //取结算价 若结算价 为空 则取建议价
                        }
                        else
                            data["referprice"] = temp.GetValue<decimal>("preferprice");
                    }
                    else
                        data["referprice"] = temp.GetValue<decimal>("preferprice");

                    newRecord.Add(data);
                }
                // The rows are bound first so that SaveData can gather them into submitData.
                // doAccountQty then fills accountqty, which was nulled above, and the updated
                // details are bound back to the grid.
                Form.Grid.DataSource = newRecord;
                IHashObject submitData = Form.SaveData();
                doAccountQty(submitData);
                Form.Grid.DataSource = submitData.GetValue<IList>("details");
                // The employee goes into submitData so the bill code service can use it; a new
                // code is requested only when the form has none.
                submitData["efullname"] = Form.Employee.Text.ToString();
                submitData["etypeid"] = Form.Employee.Value.ToString();
                //得到新的单据
                if (string.IsNullOrEmpty(Form.BillCode.Text.ToString()))
                    Service.ChangeEtypeKtypeGetNewBillCode(submitData, delegate(IHashObject results)
                    {
                        //如果无返回值，则表示该功能没有被开启
                        if (string.IsNullOrEmpty(results.GetValue<string>("billcode")))
                            return;
                        Form.BillCode.Text = results.GetValue<string>("billcode");
                    });
                #region 判断是否中间包含价格变动记录，有则生成成本，没有则不回算成本

                // Cost recalculation runs only when costSaleCheck is ticked. It does not wait for
                // the bill code callback.
                if (!((bool)Form.costSaleCheck.IsChecked))
                    return;

                // A null SaveData result counts as an empty list, which ends the method.
                IList mf_gridData = Pack.Grid.SaveData() ?? new ArrayList();
                if (!(mf_gridData.Count > 0))
                    return;
                // Each non-null Pack row is recalculated by DataCalc and written back with
                // ModifyRowData.
                for (int i = 0; i < Pack.Grid.RecordCount; i++)
                {
                    if (Pack.Grid.GetRowData(i) == null)
                        continue;
                    DataCalc(Pack.Grid.GetRowData(i));
                    Pack.Grid.ModifyRowData(i, Pack.Grid.GetRowData(i), true);
                }
                #endregion
            });
        }
    }
}
