/*
 * Configures a bill with two organization fields, BCtype for the bill and BCtype3 for settlement,
 * and a settlement menu of cash, bank and prepayment entries, publishing them to the page service
 * context as InfoHeadField and InfoMenuField. Cash and Bank follow BCtype3, and the branch id
 * asked for by SaveBillDetail_Atype_GetBranchID is taken from bctypeid3. On save, the base detail
 * check runs first. Then each counted row past checkindex has its unit cost (discounttotal divided
 * by qty) sent to the FZCheckCostPriceException stored procedure. A return of 1 raises a
 * VchCheckException naming the row.
 */
using System;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.vch
{
    public class GoodsBillService_34 : GoodsBillServiceBase           //购货单
    {
        public GoodsBillService_34(Galbenia.Web.Ajax.PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }


        protected override void InitializeHead()
        {
            //表头项目
            IHashObjectList setHeadField = new HashObjectList();
            IHashObject oneHeadField = new HashObject();
            oneHeadField["name"] = "BCtype";
            oneHeadField["datafield"] = "bctypeid";
            oneHeadField["displayfield"] = "bcfullname";
            oneHeadField["label"] = "机　　构：";
            // Changing BCtype clears the header fields Ktype, Etype and Dtype, and also the menu's
            // Cash and Bank entries, even though those two hang from BCtype3.
            oneHeadField["tag"] = "SELECTTYPE=15|CLEARCONTROL=Ktype,Etype,Dtype,Cash,Bank";
            oneHeadField["mustinput"] = "1";            //once用于物流些必须要的字段
            setHeadField.Add(oneHeadField);

            oneHeadField = new HashObject();
            oneHeadField["name"] = "BCtype3";
            oneHeadField["datafield"] = "bctypeid3";
            oneHeadField["displayfield"] = "bcfullname3";
            oneHeadField["label"] = "结算机构：";
            // BCtype3 clears only Cash and Bank, the two menu fields whose PARENTCONTROL points at
            // it.
            oneHeadField["tag"] = "SELECTTYPE=15|CLEARCONTROL=Cash,Bank";
            oneHeadField["mustinput"] = "1";            //once用于物流些必须要的字段
            setHeadField.Add(oneHeadField);

            oneHeadField = new HashObject();
            oneHeadField["name"] = "Etype";
            oneHeadField["datafield"] = "etypeid";
            oneHeadField["displayfield"] = "efullname";
            oneHeadField["label"] = "经手　人：";
            oneHeadField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            oneHeadField["mustinput"] = "1";            //once用于物流些必须要的字段
            setHeadField.Add(oneHeadField);

            oneHeadField = new HashObject();
            oneHeadField["name"] = "Dtype";
            oneHeadField["datafield"] = "dtypeid";
            oneHeadField["displayfield"] = "dfullname";
            oneHeadField["label"] = "部　　门：";
            oneHeadField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            oneHeadField["mustinput"] = "0";            //once用于物流些必须要的字段
            setHeadField.Add(oneHeadField);

            oneHeadField = new HashObject();
            oneHeadField["name"] = "Btype";
            oneHeadField["datafield"] = "btypeid";
            oneHeadField["displayfield"] = "bfullname";
            oneHeadField["label"] = "供货单位：";
            // The supplier field has no PARENTCONTROL and is absent from BCtype's clear list, so
            // it keeps its value when the organization changes.
            oneHeadField["tag"] = "SELECTTYPE=1";
            oneHeadField["mustinput"] = "1";            //once用于物流些必须要的字段
            setHeadField.Add(oneHeadField);

            oneHeadField = new HashObject();
            oneHeadField["name"] = "Ktype";
            oneHeadField["datafield"] = "ktypeid";
            oneHeadField["displayfield"] = "kfullname";
            oneHeadField["label"] = "收货仓库：";
            oneHeadField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            oneHeadField["mustinput"] = "1";            //once用于物流些必须要的字段
            setHeadField.Add(oneHeadField);


            oneHeadField = new HashObject();
            // BarterType binds to opid with no display field or tag, yet it is still required.
            oneHeadField["name"] = "BarterType";
            oneHeadField["label"] = "收货类型：";
            oneHeadField["datafield"] = "opid";
            oneHeadField["mustinput"] = "1";
            setHeadField.Add(oneHeadField);
            _Service.Context["InfoHeadField"] = setHeadField;
        }

        protected override void InitializeMenu()
        {
            IHashObjectList setMenuField = new HashObjectList();    ///结算菜单部分设置
            IHashObject oneMenu = new HashObject();
            oneMenu["name"] = "Preferential";
            setMenuField.Add(oneMenu);

            oneMenu = new HashObject();
            oneMenu["name"] = "Cash";
            oneMenu["datafield"] = "cashatypeid";
            oneMenu["displayfield"] = "cashafullname";
            // Cash accounts are filtered by the settlement organization, so they follow BCtype3,
            // which clears them when it changes.
            oneMenu["tag"] = "PARENTCONTROL=BCtype3|ISMUSTPARENT=1";
            setMenuField.Add(oneMenu);

            // CashTotal, BankTotal and YUTotal each set minvalue to the int 0, not a string like
            // the other flags.
            oneMenu = new HashObject();
            oneMenu["name"] = "CashTotal";
            oneMenu["minvalue"] = 0;

            setMenuField.Add(oneMenu);

            oneMenu = new HashObject();
            oneMenu["name"] = "Bank";
            oneMenu["datafield"] = "bankatypeid";
            oneMenu["displayfield"] = "bankafullname";
            oneMenu["tag"] = "PARENTCONTROL=BCtype3|ISMUSTPARENT=1";
            setMenuField.Add(oneMenu);

            oneMenu = new HashObject();
            oneMenu["name"] = "BankTotal";
            oneMenu["minvalue"] = 0;

            setMenuField.Add(oneMenu);


            oneMenu = new HashObject();
            oneMenu["name"] = "YUTotal";
            oneMenu["label"] = "预付账款：";
            oneMenu["minvalue"] = 0;

            setMenuField.Add(oneMenu);
            _Service.Context["InfoMenuField"] = setMenuField;
        }

        public override void SaveCheckBillDetail(IHashObject Bill)
        {
            // The base checks run first; any exception they raise ends the method before the cost
            // check starts.
            base .SaveCheckBillDetail(Bill);

            HashObject BillDetail;
            
            
            decimal iCostPrice;
            string sGoods;
            int rValue;
            // iRow counts rows across the whole bill. It is the index compared with checkindex and
            // reported in the exception.
            int iRow = 0;

            foreach (HashObject one in (System.Collections.IList)Bill["details"])
            {
                BillDetail  = one;

                string s = (string)BillDetail["typeid"];
                // Details with no typeid are skipped before any counting, so they take no row
                // number.
                if (string.IsNullOrEmpty(s)) continue;

                // gridmode defaults to 1 when absent. Values other than 0, 1 and 2 leave the
                // detail both unchecked and uncounted.
                if ( Bill.GetValue<int>("gridmode",1)==0)
                {
                   
                    // Only rows strictly after checkindex are checked. With checkindex 1 and three
                    // details, iRow 0 and 1 are passed over, and iRow 2 is checked and reported as
                    // row 3.
                    if (Bill.GetValue<int>("checkindex") < iRow)
                    {
                        iCostPrice = 0;
                        // The qty guard avoids a decimal division by zero, and in this mode a
                        // zero-qty row skips the procedure call entirely. For example,
                        // discounttotal 120 and qty 4 send a unit cost of 30 with the goods id.
                        if (BillDetail.GetValue<decimal>( "qty")!= 0)
                        {
                            iCostPrice = BillDetail.GetValue<decimal>("discounttotal") / BillDetail.GetValue<decimal>("qty");

                            sGoods = BillDetail.GetValue<string>("typeid");
                            rValue =_dbHelper. ExecuteReturnValueProcedure("FZCheckCostPriceException", new object[] { sGoods, iCostPrice });

                            if (rValue == 1)
                            {
                                // The message carries a 1-based row number, and the 0-based iRow
                                // is passed as the index.
                                throw VchCheckException.CreateBillConfirm("第" + (iRow + 1).ToString() + "行商品：" + BillDetail.GetValue<string>("fullname", "") + "出现成本异常！", iRow);
                            }
                        }
                    }
                    iRow += 1;
                }
                else if(Bill.GetValue<int>("gridmode",1)==1 ||Bill.GetValue<int>("gridmode",1)==2)
                {
                    // In modes 1 and 2, each entry of the nested DF_ColorQty list counts as its
                    // own row and is checked against the parent detail's typeid.
                    System.Collections.IList details=(System.Collections.IList)BillDetail[CarpaServer.vch.VchServiceUtils_CSDataField.DF_ColorQty];
                    int j=0;
                    for(j=0;j<details.Count;j++)
                    {
                        if (Bill.GetValue<int>("checkindex") < iRow)
                        {
                            iCostPrice = 0;
                            // Unlike mode 0, a zero-qty entry is still sent to the procedure, with
                            // a cost of 0.
                            if (((IHashObject)details[j]).GetValue<decimal>("qty") != 0)
                            {
                                iCostPrice =((IHashObject) details[j]).GetValue<decimal>("discounttotal") / ((IHashObject)details[j]).GetValue<decimal>("qty");
                            }

                            sGoods = BillDetail.GetValue<string>("typeid");
                            rValue =_dbHelper. ExecuteReturnValueProcedure("FZCheckCostPriceException", new object[] { sGoods, iCostPrice });

                            if (rValue == 1)
                            {
                                throw VchCheckException.CreateBillConfirm("第" + (iRow + 1).ToString() + "行商品：" + BillDetail.GetValue<string>("fullname", "") + "出现成本异常！", iRow);
                            }
                            
                        }
                        iRow += 1;
                    }
                    // The for loop always exits with j equal to details.Count, so this decrement
                    // and the increment below cancel. iRow therefore advances by exactly the
                    // number of nested entries.
                    if(j==details.Count)
                        iRow-=1;
                    iRow += 1;
                }
                
               
            }
        }

        public override string SaveBillDetail_Atype_GetBranchID (IHashObject Bill,IHashObject objSetValue   )
        {
            // The branch comes from bctypeid3, the settlement organization, not bctypeid. It is
            // read through SaveBillDetail_GetValue with objSetValue and Bill, and "" as the final
            // argument.
            return SaveBillDetail_GetValue<string>("bctypeid3", objSetValue, Bill, "");
        }
    }
}
