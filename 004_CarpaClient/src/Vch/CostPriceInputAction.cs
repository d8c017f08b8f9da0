/*
 * Builds a grid where the user enters cost prices for the bill detail rows that still need one,
 * then writes the entered values back into the bill. CombineData reads the bill from PageParams
 * and keeps its detail list in data. It reads a second detail list from bill.Clone(true) into
 * modifyData, and CombineRow filters and merges that list, with ModifyData filling in prices.
 * Initialize binds the grid to modifyData, so the grid only shows rows if CombineData has filled
 * modifyData before that. Each kept row carries rowNumberCombin, the positions in data it stands
 * for, and UpdateCostPrice uses these positions to write the confirmed price into data.
 */
using Carpa.Collections;
using CarpaClient;
using CarpaClient.Utils;
using Galbenia.Serialization;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;

namespace CarpaClient.Vch
{
    public class CostPriceInputAction : PageAction<CostPriceInputForm, CostPriceInputServiceProxy>
    {
        //数据
        public IList data = null;
        /// <summary>
        /// The rows shown in the grid, after CombineRow has removed and merged entries.
        /// </summary>
        private IList modifyData = null;
        /// <summary>
        /// Read from the bill in CombineData. Type 14 switches the price field to "price", 16 sends
        /// updates through DisassembleUpdateData, and 183 takes part in the negative-stock rules.
        /// </summary>
        private int billtype = 0;
        private string stypeid = null;
        private IHashObject bill = null;
        public override void Initialize()
        {
            base.Initialize();
            InitializaData();
        }
        /// <summary>
        /// 处理数据
        /// </summary>
        /// <returns></returns>
        public bool CombineData()
        {
            //从PageParams中获取所有数据信息
            string detailStr = PageParams["detailStr"] as string;; 
            bill = PageParams["data"] as IHashObject;
            billtype = (int)bill["billtype"];  //单据类型
            (Form.grid.FindColumn("kfullname") as TextColumn).Caption = PageParams["columname"] as string;//修改列
           
            // When the bill has no stypeid, "00001" is used; ModifyData passes this value with the
            // item id to HaveCostprice.
            stypeid = bill.GetValue<string>("stypeid", "00001");
            // data is read from bill itself and receives the prices; modifyData is read from the
            // clone and is the list that CombineRow removes from and the grid shows.
            data = bill.GetValue<ArrayList>(detailStr);
            modifyData = bill.Clone(true).GetValue<ArrayList>(detailStr);
            CombineRow(modifyData);
            // False tells the caller that no row needs a price, for example when every row was a
            // service item, already had an inputcostprice, or already had a cost.
            if (modifyData.Count == 0) return false;
            return true;
        }
        /// <summary>
        /// 初始化界面数据
        /// </summary>
        private void InitializaData()
        {
            Form.grid.DataSource = modifyData;
            XWBaseInfoColumn ptypecol = (XWBaseInfoColumn)(Form.grid.FindColumn("typeid"));
            if (!Convert.ToBoolean(ServerContext["ifproducedate"])) ptypecol.DisplayFields = "usercode,fullname";  //是否启用生产日期批号跟踪
        }
        /// <summary>
        /// 确认成本价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCostprice(object sender, EventArgs e)
        {
            // SaveData supplies the grid rows as edited; the prices are written into data, not
            // into modifyData.
            UpdateCostPrice(Form.grid.SaveData(), data);
        }
        /// <summary>
        /// 合并行
        /// </summary>
        /// <param name="modifyData"></param>
        private void CombineRow(IList data)
        { 
            string costpriceString = null; 
            // The row field that holds the cost: "price" on bill type 14, otherwise "costprice".
            if (data.Count > 0) costpriceString = billtype != 14 ? "costprice" : "price"; //取价的字段
            // i walks the list as it shrinks, while n counts every original row, so n is the row's
            // position in data.
            int i = 0,n=0; 
            // Trace: rows A/K1 without cost, B/K1 with cost, A/K1 without cost. Row 0 gets "0"; B
            // is removed (n becomes 2, i stays 1); the second A/K1 matches data[0], is removed,
            // and data[0] ends up with "0,2".
            while (i < data.Count) {
                HashObject tmprow = (HashObject)data[i];
                // A removed row is followed by i-- so that the i++ at the end leaves i on the next
                // row, while n still advances.
                if (Service.IsServicePtype(tmprow.GetValue<string>("typeid", ""))) {//添加虚仓的商品去掉
                    data.RemoveAt(i);
                    i--;
                } else if (tmprow.ContainsKey("inputcostprice") && tmprow["inputcostprice"] != null && tmprow.GetValue<int>("inputcostprice") != 0) {//添加录入过成本均价的行去掉
                                data.RemoveAt(i);
                                i--;
                } else {
                    //添加生产日期批号
                    if (tmprow.ContainsKey("producedate") && tmprow["producedate"] != null && tmprow["producedate"].ToString() != "")
                        tmprow["producedate"] = Convert.ToDateTime(tmprow["producedate"]).ToShortDateString(); //修改时间格格式
                       // Price lookup runs before the check below, so the check sees the price
                       // that ModifyData wrote.
                       this.ModifyData(tmprow, costpriceString); //修改部分不符数据
                    // Despite its name, true means the row needs no input: a positive price, a
                    // zero price with handzerocost 1, or havecostprice set by ModifyData.
                    bool hasZeroCostPrice = true;
                    //判断成本价是不是添加0
                    //负库存时不是成本价为空保存,是成本价为0保存
                    if (SysData.Costing == 0 && billtype == 183 && SysData.AllowNegativeStock && !tmprow.ContainsKey(costpriceString)) 
                        hasZeroCostPrice = true; //成本价为NULL 
                       else hasZeroCostPrice = (tmprow.GetValue<double>(costpriceString, 0) > 0 || (tmprow.GetValue<double>(costpriceString, 0) == 0 && tmprow.GetValue<double>("handzerocost", 0) == 1) || tmprow.GetValue<bool>("havecostprice", false))? true : false; //0 
                    // The first row that needs a price is never merged; it keeps its own index
                    // whatever the Costing mode.
                    if (i == 0 && !hasZeroCostPrice) tmprow["rowNumberCombin"] = n;// 第一行没有添加成本
                     //成本价无
                    else if (hasZeroCostPrice == true) {//移除行
                        data.RemoveAt(i);
                        i--;
                      //成本价有。合并行
                    }else if(SysData.Costing != 3) {//成本核算方式相同的
                            //查找数据是不是有相等的行
                            bool flag = false;
                            for (int k = 0; k < i; k++) {//有相同的商品，库房有合并
                                HashObject row = (HashObject)data[k];
                                // On a match, the current row is dropped and its n is appended to
                                // the earlier row's comma list.
                                if(row["typeid"].ToString() == tmprow["typeid"].ToString() && row["ktypeid"].ToString() == tmprow["ktypeid"].ToString()){//商品仓库相同的,合并
                                    flag = false;
                                    data.RemoveAt(i);
                                    row["rowNumberCombin"] =  row["rowNumberCombin"]+ "," + n;
                                    i--;
                                    break;
                                }//找不到相同的，新构建一个
                                flag = true;
                            }
                            //构建新行
                            if (flag) {
                                IHashObject newTmprow = new HashObject();//放置数据行
                                tmprow["rowNumberCombin"] = n; //需要处理的行
                            }
                    }else if (SysData.Costing == 3) tmprow["rowNumberCombin"] = n;//用于修改成本价
                }
                i++;
                n++; //对应行号
            }
        }
        /// <summary>
        /// 修改部分不符数据
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="costpriceString"></param>
        private void ModifyData(HashObject Data, string costpriceString) {
            // With Costing nonzero, the price is the recprice found by HaveCostprice for the item
            // and stypeid, or 0 when none is found; with Costing 0, the warehouse rules below
            // apply.
            string typeid = Data["typeid"].ToString();//当前物料
            if (SysData.Costing != 0) { //系统成本价为0时，直接用物料成本价
                IHashObject costpriceRow = Service.HaveCostprice(typeid, stypeid); //成本价
                Data[costpriceString] = (costpriceRow == null) ? 0 : costpriceRow["recprice"];
            } else {//传商品记录的进价
                string ktypeid = Data["ktypeid"].ToString();//仓库类型
                // On bill type 183 with negative stock allowed, an item with no VipHaveCostprice
                // record for this warehouse gets 0.
                if (billtype == 183 && SysData.AllowNegativeStock && !Service.VipHaveCostprice(typeid, ktypeid)) Data[costpriceString] = 0;
                else {
                    // handzerocost 0 means no zero cost has been chosen. The goods price for the
                    // item and warehouse comes first, then the recprice for the item and stypeid,
                    // then 0.
                    if(Data.GetValue<double>("handzerocost", 0) == 0){
                        IHashObject myCostpriceRow = Service.GoodsHaveCostprice(typeid, ktypeid);//检查商品成本价
                        if (myCostpriceRow == null) {
                            IHashObject costpriceRow = Service.HaveCostprice(typeid, stypeid); //成本价
                            Data[costpriceString] = (costpriceRow == null) ? 0 : costpriceRow["recprice"];//物料成本价
                        } else {
                            // A goods price of exactly 0 sets havecostprice, which makes
                            // CombineRow drop the row.
                            Data[costpriceString] = myCostpriceRow["price"];//商品成本价
                            //添加成本价为0标志
                            if (Convert.ToDouble(myCostpriceRow["price"]) == 0) Data["havecostprice"] = true;//成本价没有值
                        }   
                    }else{//选0成本，修改成本价为0
                        Data[costpriceString] = 0;
                    }
                }

            }
        }
        /// <summary>
        /// 修改成本价
        /// </summary>
        /// <param name="modifyData"></param>
        /// <param name="data"></param>
        private void UpdateCostPrice(IList modifyData, IList Data) {
            // The target field is "inputcostprice", or "price" on bill type 14.
            string costpriceString = billtype != 14 ? "inputcostprice" : "price"; //成本价字符串
            for (int i = 0; i < modifyData.Count; i++)
            {//将录入的成本均价修改原表
                IHashObject rowData = modifyData[i] as HashObject;
                decimal value = rowData.GetValue<decimal>("inputcostprice", 0).ToPrice(); //录入的成本均价
                bool flag = false;
                // A zero asks the user separately for each row; a declined zero or a negative
                // value leaves the target rows unchanged.
                if (value == 0) flag = UIUtils.Confirm(string.Format("第{0}行的商品成本均价能为0，是否确定？", i + 1));
                if (flag || value > 0)
                {
                    // In Costing mode 3 rows were never merged, so rowNumberCombin is a single
                    // index into data.
                    if (SysData.Costing == 3)
                    {//硬件方式修改成本价
                        //构建新的HashObj,修改成本价
                        IHashObject rowData1 = Data[Convert.ToInt32(rowData["rowNumberCombin"])] as HashObject;
                        // On bill type 16 only DisassembleUpdateData writes the price here; the
                        // target field is not set.
                        if (billtype == 16) DisassembleUpdateData(rowData1, value); else rowData1[costpriceString] = value;
                        // A confirmed zero sets handzerocost 1, and CombineRow then treats a zero
                        // price on that row as set.
                        if (value == 0) rowData1["handzerocost"] = 1;
                    }
                    else
                    {
                        // A comma list such as "0,2" updates data[0] and data[2] with the same
                        // value.
                        string[] rows = rowData["rowNumberCombin"].ToString().Split(',');  //得到对应的合并的行
                        for (int k = 0; k < rows.Length; k++)
                        {
                            //修改数据
                            IHashObject rowData1 = Data[Convert.ToInt32(rows[k])] as HashObject;
                            // On bill type 16 this branch also sets the target field after
                            // DisassembleUpdateData.
                            if (billtype == 16) DisassembleUpdateData(rowData1, value);
                            rowData1[costpriceString] = value;
                            if (value == 0) rowData1["handzerocost"] = 1;
                        }
                    }


                }
            }
        }

        /// <summary>
        /// 拆卸单修改成本价时要修改总值
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="costprice"></param>
        private void DisassembleUpdateData(IHashObject rowData,decimal costprice)
        {
            rowData["price"] = costprice;
            // Example: price 2.5 and qty 4 give 10 before ToTotal is applied. handzerocost is set
            // to 1 even when the price is nonzero.
            rowData["total"] = (costprice * Convert.ToDecimal(rowData["qty"])).ToTotal();
            rowData["handzerocost"] = 1;
        }
        /// <summary>
        /// 折算和回车焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void onRowEnterPress(object sender, CancelEventArgs e)
        {
            XWGrid grid = (sender as XWGrid);
            // Enter on the last row moves focus to the OK button; otherwise it moves to the next
            // row's inputcostprice cell. With no rows, the else branch runs.
            if (grid.RowCount > 0 &&  grid.SelectedRowIndex + 1 == grid.RowCount)
            {
                Form.okButton.Focus();
            }
            else
            {
                Form.grid.FocusNextRowColumn("inputcostprice");
            }

        }

        public CostPriceInputAction(CostPriceInputForm form) : base(form) {
        }
        public CostPriceInputAction() : base() {
        }

        protected override CostPriceInputForm CreateForm() {
            // The form layout comes from the Vch/CostPriceInput.gaml resource.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CostPriceInputForm>("Vch/CostPriceInput.gaml");
        }
    }
}
