/*
 * Validates and saves sales and purchase invoice bills as a PassVch subclass. CheckDetails checks
 * each row's columns, goods, quantity and source bill, and stores the quantity and money totals on
 * the bill. Save then writes the invoice header through FaPiaoIndexSave, which sets
 * bill.billnumberid for a new invoice, and only after that writes the rows, so every row carries
 * that number. Once the rows are written, each distinct source bill is marked as invoiced with one
 * Gp_UpdateInvoiceState call. CheckBillIndex adds a checker check to the base index checks.
 */
using System;
using System.Web;
using CarpaServer;
using CarpaServer.Common;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using System.Data;

//-----------------------------------------------------------
//创建销售发票，采购发票单据

namespace CarpaServer.Vch
{
	/// <summary>
	/// 开具增值税发票单
	/// </summary>
	public class PassOchFaPiao : PassVch
	{
		/// <summary>
		/// After the base index checks, a filled-in checker must be a leaf, undeleted employee
		/// whose TypeID starts with UserInfo.PublicManEty. An empty checkerID skips this check.
		/// </summary>
		protected override void CheckBillIndex()
		{
			base.CheckBillIndex();
            //检测审核人
            if (!string.IsNullOrEmpty(bill.checkerID))
            {
                string sql = "SELECT TOP 1 TypeID FROM Employee WHERE SonNum=0 AND Deleted=0 AND TypeID=@checkerid AND TypeID LIKE @PublicManEty";
                dbHelper.AddParameter("@checkerid", bill.checkerID);
                dbHelper.AddParameter("@PublicManEty", UserInfo.PublicManEty + "%");
                IHashObject row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "您所填写的审核人[ {0} ] 不是一个有效的内部职员，或者该职员不在您的管辖范围内！", AppUtils.GetBaseFullName("employee", bill.checkerID));
            }		
		}
		/// <summary>
		/// The header is saved first, so a new invoice has its billnumberid before the rows are
		/// written. Save always writes the rows in bulk through BillDetailSaveDT. The number seed
		/// is saved only when BillCodeCreateTime is "0" or "2".
		/// </summary>
		protected override void Save()
		{
			FaPiaoIndexSave();//保存索引
			BillDetailSaveDT();//保存明细
			utils.CustomColumnsSave(temphashBill);
			if (UserConfig.BillCodeCreateTime == "0" || UserConfig.BillCodeCreateTime == "2")
			{
				utils.SaveSeed();
			}
		}
		protected override void Auditing()
		{
		}
		protected override void BillDetailSave()
		{//逐条记录插入
		    // id collects, comma-separated, the source bill numbers already marked. It starts
		    // empty, so splitting it gives one empty entry and the first number is never found.
		    string id="";
			foreach (Detail detail in bill.Details)
			{
				try
				{
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@BillType", bill.BillType);
                    dbHelper.AddParameter("@MainBillNumberID", detail.MainBillNumberID);
                    dbHelper.AddParameter("@KTypeID", detail.ktypeid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@Price", detail.price);
                    dbHelper.AddParameter("@Total", detail.total);
                    dbHelper.AddParameter("@Discount", detail.discount);
                    dbHelper.AddParameter("@BeforePrice", detail.discountprice);
                    dbHelper.AddParameter("@BeforeTotal", detail.discounttotal);
                    dbHelper.AddParameter("@Tax", detail.tax);
                    dbHelper.AddParameter("@TaxPrice", detail.taxprice);
                    dbHelper.AddParameter("@TaxTotal", detail.taxtotal);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
					dbHelper.AddParameter("@RecordedItemId", detail.recordeditemid);
					dbHelper.ExecuteReturnValueProcedure("Gp_InsertFaPiaoBill");

                    //判断主单据是否已经被开票
                    if(Array.IndexOf(id.Split(','),detail.MainBillNumberID.ToString())<0)
                    {
                        // Each source bill is marked only once. For MainBillNumberIDs 7, 7, 9, id
                        // becomes ",7" and then ",7,9", and Gp_UpdateInvoiceState runs twice.
                        id += "," + detail.MainBillNumberID;
                        dbHelper.AddParameter("@BillNumberID", detail.MainBillNumberID);
                        dbHelper.AddParameter("@fapiaoBillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@otype", 1);
                        dbHelper.ExecuteReturnValueProcedure("Gp_UpdateInvoiceState");
                    }
				}
				catch (Exception err)
				{
					utils.CheckSystemExceptionError(true, err, "创建单据明细失败，请确认后重试！");
				}
			}
		}
        
        protected override void BillDetailSaveDT()
        {//批量插入

            // The column names and the index++ assignments below must stay in the same order,
            // because values are placed by position. A new column needs an entry in both places.
            string[] columns = new string[] { 
                "BillNumberID", "BillType", "MainBillNumberID", "KTypeID", "PTypeID", "Qty", "Price", "Total", "Tax", "TaxPrice", "TaxTotal", 
                "Comment", "STypeID", "Discount", "BeforePrice", "BeforeTotal", "RecordedItemId",
                "nprice","ntotal","ntaxprice","ntaxtotal","ntaxmoney","cargoid","unitid","nunitid","nqty","unitrate","nunitmsg","munitid","mqty","munitrate","munitmsg","mprice","mtaxprice","curmprice","curmtaxprice","itemid","iscombined","nbeforeprice","nberoretotal","goodsnumber"
                ,"curmsaleprice", "nsaletotal", "saleprice", "taxmoney", "nsaleprice"
            };
            DataTable dt = new DataTable();
            for (int i = 0; i < columns.Length; i++)
            {
                dt.Columns.Add(columns[i]);
            }
            foreach (Detail detail in bill.Details)
            {
                DataRow dtRow = dt.NewRow();
                int index = 0;
                // Every row carries the bill's own number and type, so the number must be final
                // before this runs. Save ensures this by calling FaPiaoIndexSave first.
                dtRow[columns[index++]] = bill.billnumberid;
                dtRow[columns[index++]] = (int)bill.BillType;
                dtRow[columns[index++]] = detail.MainBillNumberID;
                dtRow[columns[index++]] = detail.ktypeid;
                dtRow[columns[index++]] = detail.typeid;
                dtRow[columns[index++]] = detail.qty;
                dtRow[columns[index++]] = detail.price;
                dtRow[columns[index++]] = detail.total;
                dtRow[columns[index++]] = detail.tax;
                dtRow[columns[index++]] = detail.taxprice;
                dtRow[columns[index++]] = detail.taxtotal;
                dtRow[columns[index++]] = detail.Base;
                dtRow[columns[index++]] = bill.stypeid;
                dtRow[columns[index++]] = detail.discount;
                dtRow[columns[index++]] = detail.discountprice;
                dtRow[columns[index++]] = detail.discounttotal;
                dtRow[columns[index++]] = detail.recordeditemid;

                dtRow[columns[index++]] = detail.NPrice;
                dtRow[columns[index++]] = detail.NTotal;
                dtRow[columns[index++]] = detail.NTaxPrice;
                dtRow[columns[index++]] = detail.NTaxTotal;
                dtRow[columns[index++]] = detail.NTaxMoney;
                dtRow[columns[index++]] = detail.CargoId;
                dtRow[columns[index++]] = detail.UnitId;
                dtRow[columns[index++]] = detail.NUnitId;
                dtRow[columns[index++]] = detail.NQty;
                dtRow[columns[index++]] = detail.UnitRate;
                dtRow[columns[index++]] = detail.NUnitMsg;
                dtRow[columns[index++]] = detail.MUnitId;
                dtRow[columns[index++]] = detail.MQty;
                dtRow[columns[index++]] = detail.MUnitRate;
                dtRow[columns[index++]] = detail.MUnitMsg;
                dtRow[columns[index++]] = detail.MPrice;
                dtRow[columns[index++]] = detail.MTaxPrice;
                dtRow[columns[index++]] = detail.CurMPrice;
                dtRow[columns[index++]] = detail.CurMTaxPrice;
                dtRow[columns[index++]] = detail.ItemId;
                dtRow[columns[index++]] = detail.IsCombined;

                dtRow[columns[index++]] = detail.NBeforePrice;
                dtRow[columns[index++]] = detail.NBeroreTotal;
                dtRow[columns[index++]] = detail.goodsnumber;

                dtRow[columns[index++]] = detail.CurMSalePrice;
                dtRow[columns[index++]] = detail.NSaleTotal;
                dtRow[columns[index++]] = detail.CurMDiscountPrice;
                dtRow[columns[index++]] = detail.TaxMoney;
                dtRow[columns[index++]] = detail.NSalePrice;
                dt.Rows.Add(dtRow);
            }
            try
            {
                // All rows go to Gp_InsertFaPiaoBillDT as one table. The invoice-state marking
                // follows in the same try, so a failure in either one gets the same generic
                // message.
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertFaPiaoBillDT");

                //判断主单据是否已经被开票
                string id = "";
                foreach (Detail detail in bill.Details)
                {
                    // Source bills already marked in this save are skipped, using the same id
                    // string as in BillDetailSave.
                    if (Array.IndexOf(id.Split(','), detail.MainBillNumberID.ToString()) >= 0)
                    {
                        continue;
                    }
                    id += "," + detail.MainBillNumberID;
                    dbHelper.AddParameter("@BillNumberID", detail.MainBillNumberID);
                    dbHelper.AddParameter("@fapiaoBillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@otype", 1);
                    dbHelper.ExecuteReturnValueProcedure("Gp_UpdateInvoiceState");
                }
            }
            catch (Exception err)
            {
                utils.CheckSystemExceptionError(true, err, "创建单据明细失败，请确认后重试！");
            }
        
        }
		
		protected override void CheckDetails()
		{
            //检测明细之间的关系
			base.CheckDetails();
			decimal totalQty = 0;//本单据总 数量
            decimal totalMoney = 0;
            decimal taxTotalMoney = 0;
            decimal ntotal = 0;
			// These are the column-display flags for CheckDetailNewCol: goods number in use, free
			// items in use, and a third flag fixed to false.
			bool[] ifShowBool = new bool[]{
                UserConfig.IfUseGoodsNumber,
                SysData.IsFreeItem,
                false
            };
			//循环根据前台表格得来的行
			for (int i = 0; i < bill.Details.Count; i++)
			{
				// Rows without their own store IDs are checked against the bill's out and in
				// stores.
				Detail detail = bill.Details[i];
				//CheckDetailNewCol:检测列-表格是否显示的明细信息去检测存入数据，以及检测入库数量
				utils.CheckDetailNewCol(detail, ifShowBool, string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidout : detail.ktypeid, string.IsNullOrEmpty(detail.ktypeid2) ? bill.ktypeidin : detail.ktypeid2);
				//检测明细的商品
				utils.CheckDetailsPType(detail);
				// A zero quantity is rejected. Other values, including negatives, pass this check.
				VchUtils.CheckError(detail.qty == 0, "单据第[{0}]行的商品，数量不能为 0 ，请确认后重试！", detail.__rowIndex + 1);
				//原单据是否存在
				IHashObjectList list = new HashObjectList();
				// A MainBillNumberID of -1 skips the lookup and leaves list empty, and the check
				// below also excludes -1, so such rows need no source bill. Any other value must
				// match a billindex row with redword 0.
				if (detail.MainBillNumberID !=-1)
                { 
                   string sql = "select top 1 1 from billindex where billnumberid=@billnumberid and redword=0";
	                dbHelper.AddParameter("@billnumberid", detail.MainBillNumberID);
	                list = dbHelper.Select(sql);
                }
                VchUtils.CheckError( list.Count == 0&&detail.MainBillNumberID !=-1, "第[{0}]行原单据不存在或已被红冲！", detail.__rowIndex + 1);
				// The money totals sum discounttotal and taxtotal, while ntotal sums NTotal.
				totalQty += detail.qty;
                totalMoney += detail.discounttotal;
                taxTotalMoney += detail.taxtotal;
                ntotal +=  detail.NTotal;
            }
			// Only a zero sum is rejected. Rows with discounttotal 50 and -50 sum to 0 and fail,
			// while 50 and -20 pass.
			VchUtils.CheckError(totalMoney == 0 || taxTotalMoney == 0, "单据的合计金额不能为零，请确认后重试！");

			// FaPiaoIndexSave sends these totals, so CheckDetails must have run before Save.
			bill.Ext.totalQty = totalQty;
			bill.Ext.totalMoney = totalMoney;
            bill.Ext.taxTotalMoney = taxTotalMoney;
            bill.ntotalmoney = ntotal;
		}

        /// <summary>
        /// The comment names the first row's goods followed by 等, so at least one row must exist.
        /// Any type other than the sales invoice gets the purchase wording.
        /// </summary>
        protected override string AutoCreateComment()
		{
			if (bill.BillType == BillType.INVOICE_SALE_VCHTYPE)
                return string.Format("开具销售发票【{0}】等给【{1}】：{2}", bill.Details[0].fullname, bill.bfullname, bill.efullname);
			else
                return string.Format("开具采购发票【{0}】等给【{1}】：{2}", bill.Details[0].fullname, bill.bfullname, bill.efullname);
		}

        /// <summary>
        /// 保存发票主表
        /// </summary>
        private void FaPiaoIndexSave()
        {
            // Sets the bill's ntaxtotalmoney and npreferencemoney with utils.Currency for its cid.
            // ntaxtotalmoney is among the parameters sent below.
            int result = 0;
            bill.ntaxtotalmoney = utils.Currency (bill.cid,bill.Ext.taxTotalMoney);
            bill.npreferencemoney = utils.Currency(bill.cid, bill.preference);
            // A billnumberid of -1 means a new invoice, which is inserted with
            // Gp_InsertFaPiaoBillIndex. Any other value updates that invoice with the same
            // parameters plus @BillNumberID.
            if (bill.billnumberid == -1)
            {
                try
                {
                    dbHelper.AddParameter("@BillDate", bill.billdate);
                    dbHelper.AddParameter("@BillCode", bill.billcode);   //单据号码
                    dbHelper.AddParameter("@BillType", bill.BillType);  //单据类型
                    dbHelper.AddParameter("@FaPiaoType", bill.FaPiaoType);  //发票类型
                    dbHelper.AddParameter("@FaPiaoCode", bill.FaPiaoCode);  //发票代码
                    dbHelper.AddParameter("@Comment", bill.comment);  //备注
                    dbHelper.AddParameter("@Explain", bill.explain);  //摘要
                    dbHelper.AddParameter("@BTypeID", bill.btypeid);  //往来单位
                    dbHelper.AddParameter("@dealbtypeid", bill.dealbtypeid);  //往来单位
                    dbHelper.AddParameter("@ETypeID", bill.etypeid);  //经手人
                    dbHelper.AddParameter("@Dtypeid", bill.dtypeid);  //部门
                    dbHelper.AddParameter("@Checke", bill.Ext.checkeID);  //审批人
                    dbHelper.AddParameter("@Assessor", bill.checkerID);  //审核人
                    dbHelper.AddParameter("@Tax", bill.tax);  //税率
                    dbHelper.AddParameter("@TotalQty", bill.Ext.totalQty);  //合计数量
                    dbHelper.AddParameter("@TotalMoney", bill.Ext.totalMoney);  //合计金额
                    dbHelper.AddParameter("@TaxTotalMoney", bill.Ext.taxTotalMoney);  //合计含税价
                    dbHelper.AddParameter("@STypeID", bill.stypeid);  //所属类型
                    dbHelper.AddParameter("@othertotal", bill.OtherTotal);  //其它费用
                    dbHelper.AddParameter("@CID", bill.cid);
                    dbHelper.AddParameter("@RATE", bill.rate);
                    dbHelper.AddParameter("@NTOTALMONEY", bill.ntotalmoney);
                    dbHelper.AddParameter("@NTAXTOTALMONEY", bill.ntaxtotalmoney);
                    result = dbHelper.ExecuteReturnValueProcedure("Gp_InsertFaPiaoBillIndex");
                }
                catch (Exception err)
                {
                    VchUtils.CheckError(true, err, "系统创建发票索引失败，请确认后重试！");
                }
                // Negative return codes are errors. Any negative
                // code with no message of its own ends with the generic message and shows the
                // code.
                if (result < 0)
                {
                    VchUtils.CheckError(result == -1, "您现在正在使用的是试用版，只被允许做200张演示单据，请向示例软件公司或其当地代理商申请升级更换正版！");
                    VchUtils.CheckError(result == -2, "录单日期小于本期开始日期，不能保存！");
                    VchUtils.CheckError(result == -4, "录单日期必须与当前日期一致，请确认后重试！");
                    VchUtils.CheckError(result == -33, "系统还没开账，不能保存！");
                    VchUtils.CheckError(true, "创建发票索引失败，请确认后重试！ {0}", result);
                }
                //保存了索引但没有过账的单据，先运行BillNumberID属性.
		        bill.billnumberid = result;
            }
            else
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@BillDate", bill.billdate);
                    dbHelper.AddParameter("@BillCode", bill.billcode);   //单据号码
                    dbHelper.AddParameter("@BillType", bill.BillType);  //单据类型
                    dbHelper.AddParameter("@FaPiaoType", bill.FaPiaoType);  //发票类型
                    dbHelper.AddParameter("@FaPiaoCode", bill.FaPiaoCode);  //发票代码
                    dbHelper.AddParameter("@Comment", bill.comment);  //备注
                    dbHelper.AddParameter("@Explain", bill.explain);  //摘要
                    dbHelper.AddParameter("@BTypeID", bill.btypeid);  //往来单位
                    dbHelper.AddParameter("@dealbtypeid", bill.dealbtypeid);  //往来单位
                    dbHelper.AddParameter("@ETypeID", bill.etypeid);  //经手人
                    dbHelper.AddParameter("@Dtypeid", bill.dtypeid);  //部门
                    dbHelper.AddParameter("@Checke", bill.Ext.checkeID);  //审批人
                    dbHelper.AddParameter("@Assessor", bill.checkerID);  //审核人
                    dbHelper.AddParameter("@Tax", bill.tax);  //税率
                    dbHelper.AddParameter("@TotalQty", bill.Ext.totalQty);  //合计数量
                    dbHelper.AddParameter("@TotalMoney", bill.Ext.totalMoney);  //合计金额
                    dbHelper.AddParameter("@TaxTotalMoney", bill.Ext.taxTotalMoney);  //合计含税价
                    dbHelper.AddParameter("@STypeID", bill.stypeid);  //所属类型
                    dbHelper.AddParameter("@othertotal", bill.OtherTotal);  //其它费用
                    dbHelper.AddParameter("@CID", bill.cid);
                    dbHelper.AddParameter("@RATE", bill.rate);
                    dbHelper.AddParameter("@NTOTALMONEY", bill.ntotalmoney);
                    dbHelper.AddParameter("@NTAXTOTALMONEY", bill.ntaxtotalmoney);
                    // The update result is checked only for negative codes. A non-negative value
                    // leaves bill.billnumberid unchanged.
                    result = dbHelper.ExecuteReturnValueProcedure("Gp_UpdateFaPiaoBillIndex");
                }
                catch (Exception err)
                {
                    VchUtils.CheckError(true, err, "系统更新发票索引失败，请确认后重试！");
                }
                if (result < 0)
                {
                    // The update procedure uses its own code set: -2 for a date before the period,
                    // -3 for the date rule, -6 or -7 for a missing or deleted invoice, and -33 for
                    // a system that has not been opened.
                    VchUtils.CheckError(result == -2, "录单日期小于本期开始日期，不能保存！");
                    VchUtils.CheckError(result == -3, "录单日期必须与当前日期一致，请确认后重试！");
                    VchUtils.CheckError(result == -6 || result == -7, "这是一张无效或者是被删除了的发票单据，请确认后重试！");
                    VchUtils.CheckError(result == -33, "系统还没开账，不能保存！");
                    VchUtils.CheckError(true, "更新发票索引失败，请确认后重试！ {0}", result);
                }
            }
        }
        

    }
}
