/*
 * Applies a quantity-based gift promotion to an open sales, combination-sales or retail bill. When
 * the promotion detail step fires, GetRuleData takes the rule row selected on the
 * EnoughGiftShowAction page. If no row is selected, it asks EnoughGiftShowServiceProxy for the
 * rule and builds a default gift list with GetDefaultPromoDetail. doRetailData then tags the bill
 * rows that triggered gifts, fills stock, cargo, customer-code, pricing and employee fields on
 * each gift, and appends the gifts through AppendDataToGrid, which recalculates each new row.
 * Every form-specific step branches on the full type name of OwningForm.Action, so only
 * SaleBillAction, RetailBillAction and CombinationSaleBillAction receive those steps.
 */
using Carpa;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaClient.Vch.Extensions;
using CarpaServer.PromoForBill.Proxy;
using Galbenia.Windows.Controls;
using System.Collections;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.PromoForBill
{
    public class EnoughGiftPager : PromoTypeExecuteBasePager
    {
        public EnoughGiftPager(IHashObject pageParams, PromoListReturnParams listParams)
            : base(pageParams, listParams)
        {
        }

        public override PromoType PromoType
        {
            get { return PromoType.满数量送赠品; }
        }

        private IHashObject GetRule()
        {
            IHashObject rule = GetRuleData();
            return rule;
        }

        /// <summary>
        /// Resolves the rule through GetRuleData, writes its gifts into the bill, and only then
        /// keeps the rule's promotionmsg as promoDesc.
        /// </summary>
        protected override void PromoDetailsExecuteResult(object sender, System.ComponentModel.CancelEventArgs e)
        {
            IHashObject rule = GetRule();

            doRetailData(rule);

            promoDesc = rule.GetValue<string>("promotionmsg");
              
            
        }
        /// <summary>
        /// The page shown for this pager is an EnoughGiftShowAction, and GetRuleData later reads
        /// the row selected on it.
        /// </summary>
        protected override PageAction PageAction()
        {
            return ObjectFactory.Create<PageAction>(typeof(EnoughGiftShowAction), new object[0]);
        }



        /// <summary>
        /// selectedData must carry ptypelist (the gift rows) and calculatestyle. The list is passed
        /// through GetPtypeInfoByCombination, and each gift row is mutated in place before it is
        /// appended to the bill grid.
        /// </summary>
        private void doRetailData(IHashObject selectedData)
        {
            IList ptypeList = selectedData.GetValue<IList>("ptypelist");
            // If the action is none of the three bill types, the runner built with null is kept.
            // The checks compare exact runtime type names, so a subclass of these actions matches
            // none of them.
            GridCalcRunnerNew GridCalcRunner = new GridCalcRunnerNew(null);
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                GridCalcRunner = ((SaleBillAction)OwningForm.Action).GridCalcRunner;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                GridCalcRunner = ((RetailBillAction)OwningForm.Action).GridCalcRunner;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                GridCalcRunner = ((CombinationSaleBillAction)OwningForm.Action).GridCalcRunner;
                     
            // Sale bills use Grid and combination sales always use GridCombination, while retail
            // bills choose between GridCombination and Grid by IsCombination. For any other
            // action, grid stays null.
            DataGrid grid = null;
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                grid = ((SaleBillForm)OwningForm).Grid;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                grid = ((CombinationSaleBillForm)OwningForm).GridCombination;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && !IsCombination)
                grid = ((RetailBillForm)OwningForm).Grid;
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && IsCombination)
            {
                grid = ((RetailBillForm)OwningForm).GridCombination;
            }
            // In per-product mode, each bill row whose typeid equals a gift's fromptypeid is
            // tagged with this promotion. Only the first matching gift counts, because of the
            // break below, so a row is tagged at most once per call.
            if (selectedData.GetValue<string>("calculatestyle") == "按商品分别计算")
            {
                IList girdData = grid.SaveData();
                for (int i = 0; i < girdData.Count; i++)
                {
                    IHashObject rowData = (IHashObject)girdData[i];
                    foreach (IHashObject data in ptypeList)
                    {
                        if (rowData.GetValue<string>("typeid") == data.GetValue<string>("fromptypeid"))
                        {
                            string promos = rowData.GetValue<string>("promos", "");
                            // The name is appended with a separator, and TrimStart drops the
                            // separator when the field was empty: "" becomes "R", and "A" becomes
                            // "A;R". promonids follows the same pattern with commas.
                            rowData["promos"] = (promos + ";" + RuleName).TrimStart(';');
                            string promonids = rowData.GetValue<string>("promonids", "");
                            promonids = (promonids + "," + PromoListParams.SelectorPromoIndexID.ToString()).TrimStart(',');
                            rowData["promonids"] = promonids;
                            //给活动赠品显示活动相关信息
                            grid.ModifyRowData(i, rowData, true);
                            break;
                        }
                    }
                }
            }
            //从礼品信息得到当前需要赠送的产品信息
            ptypeList = GetPtypeInfoByCombination(ptypeList, grid);
            //循环赠品产品信息，赋值后，增加到单据的行数据中
            IList combinationproductList = new HashObjectList();
            // Each gift row is completed field by field in a fixed order (stock, cargo, customer
            // code, price fields, virtual stock and employee) and is appended only after all of
            // them are set.
            foreach (IHashObject data in ptypeList)
            {

                //##############################################判断送赠品流程 BEGIN#####################################
                object ktypeid = null;
                object kfullname = null;
                data["promogiftflag"] = "1";//该单据具有赠品的时候，设置成1
                //获取仓库
                if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                {
                    ((SaleBillAction)OwningForm.Action).InitDefaultStock(data, data);
                    // InitDefaultStock may fill ktypeid on the gift. If it is still blank, the
                    // stock chosen in the form header and its display text are used instead.
                    if (string.IsNullOrWhiteSpace(data.GetValue<string>("ktypeid")))
                    {
                        ktypeid = ((SaleBillForm)OwningForm).Stock.Value;
                        kfullname = ((SaleBillForm)OwningForm).Stock.Text;
                    }
                    else
                    {
                        ktypeid = data.GetValue<string>("ktypeid");
                        kfullname = data.GetValue<string>("kfullname");
                    }
                }
                else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                {
                    ((RetailBillAction)OwningForm.Action).InitDefaultStock(data, data);
                    if (string.IsNullOrWhiteSpace(data.GetValue<string>("ktypeid")))
                    {
                        ktypeid = ((RetailBillForm)OwningForm).Stock.Value;
                        kfullname = ((RetailBillForm)OwningForm).Stock.Text;
                    }
                    else
                    {
                        ktypeid = data.GetValue<string>("ktypeid");
                        kfullname = data.GetValue<string>("kfullname");
                    }
                }
                else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                {
                    ((CombinationSaleBillAction)OwningForm.Action).InitDefaultStock(data, data);
                    if (string.IsNullOrWhiteSpace(data.GetValue<string>("ktypeid")))
                    {
                        ktypeid = ((CombinationSaleBillForm)OwningForm).Stock.Value;
                        kfullname = ((CombinationSaleBillForm)OwningForm).Stock.Text;
                    }
                    else
                    {
                        ktypeid = data.GetValue<string>("ktypeid");
                        kfullname = data.GetValue<string>("kfullname");
                    }
                }
                IList li = new HashObjectList();
                // ktypeid stays null only when the action is none of the three types, and then
                // stock and cargo are left untouched.
                if (ktypeid != null)
                {
                    //仓库赋值
                    data["ktypeid"] = ktypeid;
                    data["kfullname"] = kfullname;
                    //货位赋值
                    data["cargoid"] = string.Empty;
                    data["cargoidname"] = string.Empty;
                    data["cargofullname"] = string.Empty;
                    // When cargo spaces are not managed, the first cargo returned for the stock is
                    // copied onto the gift. li[0] is read without a count check, so an empty list
                    // throws here. When cargo spaces are managed, the action's _InitFillCargoKid
                    // fills them instead.
                    if (!UserConfig.mngcargospace)
                    {
                        if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                            li = ((SaleBillAction)OwningForm.Action).GetKtypeCargo(ktypeid.ToString());
                        else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                            li = ((CombinationSaleBillAction)OwningForm.Action).GetKtypeCargo(ktypeid.ToString());
                        else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                            li = ((RetailBillAction)OwningForm.Action).GetKtypeCargo(ktypeid.ToString());
                        data["cargoid"] = (li[0] as IHashObject).GetValue<int>("cargoid", 0);
                        data["cargofullname"] = (li[0] as IHashObject).GetValue<string>("fullname", "");
                    }
                    else
                    {
                        if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                            ((SaleBillAction)OwningForm.Action)._InitFillCargoKid(data, data);
                        else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                            ((CombinationSaleBillAction)OwningForm.Action)._InitFillCargoKid(data, data);
                        else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                            ((RetailBillAction)OwningForm.Action)._InitFillCargoKid(data, data);
                    }
                }
                //##############################################判断送赠品流程 END#####################################
                if (UserConfig.IfMultiCode)
                {
                    // With multiple customer codes enabled, the code is looked up by the gift's
                    // typeid together with the header Btype value. Otherwise it is set to an empty
                    // string.
                    if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                        data["customercode"] = ((SaleBillAction)OwningForm.Action).GetCustomerCodeByBtype(data.GetValue<string>("typeid"), ((SaleBillForm)OwningForm).Btype.Value.ToString());
                    else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                        data["customercode"] = ((CombinationSaleBillAction)OwningForm.Action).GetCustomerCodeByBtype(data.GetValue<string>("typeid"), ((CombinationSaleBillForm)OwningForm).Btype.Value.ToString());
                    else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                        data["customercode"] = ((RetailBillAction)OwningForm.Action).GetCustomerCodeByBtype(data.GetValue<string>("typeid"), ((RetailBillForm)OwningForm).Btype.Value.ToString());
                }
                else
                    data["customercode"] = "";

                // Zero price ids and the fixed pricesource mark the price as coming from the
                // promotion, not from a price rule.
                data["pricedetailid"] = 0;
                data["priceruleid"] = 0;
                data["pricesource"] = "促销活动";
                // For example, munit "box", munitrate 12.5000 and unit "pcs" give "1 box = 12.5
                // pcs", because the format drops trailing zeros. A missing munitrate defaults to
                // 1.
                data["conversionrelationship"] = string.Format("1 {0} = {1} {2}", data.GetValue<string>("munit", ""), data.GetValue<decimal>("munitrate", 1).ToString("0.########"), data.GetValue<string>("unit", ""));
                data["ispromogift"] = "1";
                data["promotype"] = 2;

                // Sale and retail bills get both the virtual stock quantity and the employee from
                // the Pack.Employee control. Combination sales get only the virtual stock
                // quantity.
                if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                {
                    SaleBillAction act = OwningForm.Action as SaleBillAction;
                    if (act != null)
                    {
                        //计算虚拟库存
                        act.GetColumnVirtualQty(grid, data);

                        act.AddEmployeeInfo(data, ((EditControl)act.Pack.Employee).Value.ToString());
                    }
                }
                else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                {
                    ((CombinationSaleBillAction)OwningForm.Action).GetColumnVirtualQty(grid, data);
                }
                else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                {
                    RetailBillAction act = OwningForm.Action as RetailBillAction;
                    //计算虚拟库存
                    act.GetColumnVirtualQty(grid, data);
                    act.AddEmployeeInfo(data, ((EditControl)act.Pack.Employee).Value.ToString());
                }
                // Routing by combination flags: a combination product (iscombinationproduct 1) is
                // collected and appended to grid. A standalone gift (0 with no combinationptypeid)
                // goes to the plain Grid of retail and combination-sale forms and also to grid. A
                // combination member goes only to that plain Grid. Any other flag value is not
                // appended.
                if (IsCombination)
                {
                    if (data.GetValue<int>("iscombinationproduct", 0).Equals(1))
                    {
                        combinationproductList.Add(data);
                        this.AppendDataToGrid(GridCalcRunner, data, grid);
                    }
                    else if (data.GetValue<int>("iscombinationproduct", 0).Equals(0))
                    {
                        if (string.IsNullOrEmpty(data.GetValue<string>("combinationptypeid", string.Empty)))
                        {
                            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                            {
                                AppendDataToGrid(GridCalcRunner, data, ((RetailBillForm)OwningForm).Grid);
                            }
                            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                            {
                                AppendDataToGrid(GridCalcRunner, data, ((CombinationSaleBillForm)OwningForm).Grid);
                            }
                            // For retail combination bills and combination sales, grid is
                            // GridCombination, so a standalone gift appears in both grids. For
                            // sale bills, it is appended once.
                            this.AppendDataToGrid(GridCalcRunner, data, grid);
                        }   
                        else
                        {
                            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                            {
                                AppendDataToGrid(GridCalcRunner, data, ((RetailBillForm)OwningForm).Grid);
                            }
                            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                            {
                                AppendDataToGrid(GridCalcRunner, data, ((CombinationSaleBillForm)OwningForm).Grid);
                            }
                        }
                    }
                }
                else
                {
                    // Outside combination mode, combination products are only collected and never
                    // appended to the grid.
                    if (data.GetValue<int>("iscombinationproduct", 0).Equals(1))
                    {
                        combinationproductList.Add(data);
                    }
                    else
                        this.AppendDataToGrid(GridCalcRunner, data, grid);
                }
            }


            // Collected combination products get their tax totals recalculated from zero. For
            // retail bills this happens only in combination mode, while combination sales do it
            // regardless of IsCombination.
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && IsCombination && combinationproductList != null)
            {
                foreach (IHashObject rowData in combinationproductList)
                {
                    ((RetailBillAction)OwningForm.Action).CombinationCalcRunner.CombinationTaxTotalChange(rowData, 0);
                }
            }
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
            {
                foreach (IHashObject rowData in combinationproductList)
                {
                    ((CombinationSaleBillAction)OwningForm.Action).CombinationCalcRunner.CombinationTaxTotalChange(rowData, 0);
                }
            }
        }


        /// <summary>
        /// Appends one gift row and then works on the copy read back from the grid's last record.
        /// All calculations are written back with ModifyRowData before the row is selected and the
        /// account lookup runs.
        /// </summary>
        private void AppendDataToGrid(GridCalcRunnerNew GridCalcRunner, IHashObject rowData, DataGrid grid)
        {
            grid.AppendRowData(rowData);
            int count = grid.RecordCount - 1;
            IHashObject gift_data = grid.GetRowData(count);

            //如果可以需要计算该数据的时候，计算税金信息。（是指当前行不是组合产品或者是组合产品）
            if (string.IsNullOrEmpty(rowData.GetValue<string>("combinationptypeid")) || rowData.GetValue<int>("iscombinationproduct") == 1)
            {

                // The combination check uses the incoming rowData. Standalone rows and combination
                // products get quantity and then total recalculation; members of a combination
                // skip it.
                GridCalcRunner.QtyChange(gift_data);
                GridCalcRunner.NTotalChange(gift_data);
            }
            //计算商品的辅计量数量
            GridCalcRunner.SetAssistantUnit(gift_data);
            //增加一个最终结果的判断判断，是不是由满数量送赠品的方法导入的数据
            gift_data["isgift"] = 1;

            // Writes the recalculated row back, including isgift = 1, which marks the row as added
            // by this promotion.
            grid.ModifyRowData(count, gift_data, true);

            // The new row is selected before GetColumnAccount runs for the matching action type.
            grid.SelectedRowIndex = count;
            //为传统单据的时候增加往来单位场景
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
            {
                ((SaleBillAction)OwningForm.Action).GetColumnAccount(grid, gift_data, "");
            }
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
            {
                ((RetailBillAction)OwningForm.Action).GetColumnAccount(grid, gift_data, "");
            }
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
            {
                ((CombinationSaleBillAction)OwningForm.Action).GetColumnAccount(grid, gift_data, "");
            }
        }

        /// <summary>
        /// Initialize is called first when TargetAction is null, so that the cast below can see the
        /// selection page. A non-empty SelectedRowData wins. Otherwise the service rule is combined
        /// with the bill's product details.
        /// </summary>
        protected override IHashObject GetRuleData()
        {
            if (TargetAction == null)
            { Initialize(); }
            EnoughGiftShowAction barAction = TargetAction as EnoughGiftShowAction;
            if (barAction != null && barAction.SelectedRowData != null && barAction.SelectedRowData.Count > 0)
            {
                return barAction.SelectedRowData;
            }
            else
            {
                EnoughGiftShowServiceProxy service = new EnoughGiftShowServiceProxy();
                IHashObject pmData = service.GetRuleData(PageParams);
                // In combination mode, the bill lines come from detailscombination instead of
                // details under ptypeinfo.
                IList levelList = PageParams.GetValue<IHashObject>("ptypeinfo").GetValue<IList>("details");
                if (IsCombination)
                {
                    levelList = PageParams.GetValue<IHashObject>("ptypeinfo").GetValue<IList>("detailscombination");
                }
                return GetDefaultPromoDetail(service,pmData,levelList);
            }
        }

        /// <summary>
        /// Builds the same shape that a selected row provides: ptypelist holds the gift rows and
        /// calculatestyle is copied from the rule. giftstype limits how many gift rows are taken,
        /// and a value of 0 yields an empty list.
        /// </summary>
        private IHashObject GetDefaultPromoDetail(EnoughGiftShowServiceProxy service,IHashObject pmData,IList gridDetails)
        {
            //**满数量送赠品的计算方法
            bool iscalcrowdata = pmData.GetValue<string>("calculatestyle") == "按商品分别计算";
            IList detailsdata = pmData.GetValue<IList>("details");//送礼方案详细的数据
            int giftsCount = pmData.GetValue<int>("giftstype");//可以送礼品种
            IList selptype = new HashObjectList();
            if (iscalcrowdata)
            {
                foreach (IHashObject data in gridDetails)
                {
                    // The limit is reset for each bill line. With giftstype 2, a line whose
                    // product matches three rule entries receives the first two, and the next line
                    // again may receive two. A product that appears on two lines gets gifts twice.
                    giftsCount = pmData.GetValue<int>("giftstype");
                    foreach (IHashObject ptype in detailsdata)
                    {
                        // A rule entry's typeid is the triggering product and is matched against
                        // the bill line's ptypeid, while its ptypeid is the gift product fetched
                        // below.
                        if (ptype.GetValue<string>("typeid") == data.GetValue<string>("ptypeid") && giftsCount > 0)
                        {

                            IHashObject pData = service.GetSelGifInfo(ptype.GetValue<string>("ptypeid"));
                            pData["discount"] = 1;
                            pData["ntotal"] = ptype.GetValue<string>("othertotal");
                            pData["qty"] = ptype.GetValue<string>("qty");
                            pData["isgift"] = 1;
                            pData["base"] = pmData.GetValue<string>("fullname") + "送赠品";
                            // fromptypeid records the triggering product, which doRetailData later
                            // matches against bill rows to tag them with this promotion.
                            pData["fromptypeid"] = ptype["typeid"];
                            pData["id"] = ptype.GetValue<string>("id");
                            // Retail bills (isretail "1") get a null saledefaultrate; every other
                            // bill keeps the rate from the rule entry.
                            if (PageParams.GetValue<string>("isretail") != "1")
                                pData["saledefaultrate"] = ptype.GetValue<string>("saledefaultrate");
                            else
                                pData["saledefaultrate"] = null;
                            selptype.Add(pData);
                            giftsCount--;
                        }
                        
                    }
                }
            }
            else
            {
                // When the rule is not per-product, the first giftstype rule entries are taken in
                // list order whatever the bill contains. These gifts get no fromptypeid.
                foreach (IHashObject ptype in detailsdata)
                {
                    if (giftsCount > 0)
                    {

                        IHashObject pData = service.GetSelGifInfo(ptype.GetValue<string>("ptypeid"));
                        pData["discount"] = 1;
                        pData["ntotal"] = ptype.GetValue<string>("othertotal");
                        pData["qty"] = ptype.GetValue<string>("qty");
                        pData["isgift"] = 1;
                        pData["base"] = pmData.GetValue<string>("fullname") + "送赠品";                   
                        pData["id"] = ptype.GetValue<string>("id");
                        if (PageParams.GetValue<string>("isretail") != "1")
                            pData["saledefaultrate"] = ptype.GetValue<string>("saledefaultrate");
                        else
                            pData["saledefaultrate"] = null;
                        selptype.Add(pData);
                        giftsCount--;
                    }
                }
                
            }
            IHashObject returnPmData = new HashObject();
            returnPmData["ptypelist"] = selptype;
            returnPmData["calculatestyle"] = pmData.GetValue<string>("calculatestyle");
            return returnPmData;
        }
    }
}
