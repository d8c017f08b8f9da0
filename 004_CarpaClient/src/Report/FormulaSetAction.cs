/*
 * Drives a dialog that edits one of three stored formula setups, chosen by the FormulaComde page
 * parameter: a price formula (0), a price and discount formula (1), or upper and lower stock
 * warning limits (2). Initialize prepares the six operand edits, then FormLoad sends the mode to a
 * loader. Each loader reads the stored string from SysData into the shared PriceFormula, fills the
 * source and operator dropdowns, and calls Displayformula to put the formula onto six rows of
 * source, operator and operand controls. While the dialog is open, DoSelectChange enables a row's
 * operator and operand only while its source is past the first item. On confirm, CheckResult runs
 * CheckValue and then CheckData over the rows the mode shows, and CopyData writes the rows back
 * into the same PriceFormula and saves its combined string under the mode's key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Serialization;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient;
using CarpaServer.Report.Proxy;
using System.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Carpa.Collections;

using CarpaClient.Common;
using System.Net.NetworkInformation;
using SelneFen.Report;
using Label = Galbenia.Windows.Controls.Label;



namespace CarpaClient.Report
{
    /// <summary>
    /// Page action bound to FormulaSetForm; price type names and the latest document date are
    /// fetched through its FormulaSetServiceProxy Service.
    /// </summary>
    public class FormulaSetAction : PageAction<FormulaSetForm, FormulaSetServiceProxy>
    {
        /// <summary>
        /// Lower bound that CheckData enforces on each visible operand: any negative value returns
        /// -2.
        /// </summary>
        double minValue = 0;
        /// <summary>
        /// Upper bound for CheckData: a value above one billion returns -1. It is the same as the
        /// MaxValue of the NumberEdit rows that InitForm generates.
        /// </summary>
        double maxValue = 1000000000;
        /// <summary>
        /// Formula shared by loading, display and saving: the loaders fill it from the stored
        /// string, Displayformula reads slots 1 to 18, and CopyData writes the form back into this
        /// same instance. Row k uses slot 3k-2 for the source list index, 3k-1 for the operator
        /// index and 3k for the operand, so row 2 is slots 4, 5 and 6.
        /// </summary>
        PriceFormula price = new PriceFormula();
        /// <summary>
        /// Every price type from the server context; InitForm lists them in each generated row's
        /// source dropdown, after the no-formula item.
        /// </summary>
        IList AllPriceTypes;
        /// <summary>
        /// Price types that each get one generated row in InitForm, labelled with the entry's
        /// prdisname.
        /// </summary>
        IList DefPriceTypes;
        /// <summary>
        /// Mode selector read from PageParams on every access: 0 price formula, 1 discount formula,
        /// 2 stock limit warning. Any other value makes FormLoad do nothing.
        /// </summary>
        private int FormulaComde
        {
            get
            {
                return PageParams.GetValue<int>("FormulaComde");
            }
        }

        public FormulaSetAction(FormulaSetForm form)
            : base(form)
        {
        }

        public FormulaSetAction()
        {
        }

        /// <summary>
        /// Builds the dialog from the Report/FormulaSet.gaml layout.
        /// </summary>
        protected override FormulaSetForm CreateForm()
        {
            return GamlReader.LoadForm<FormulaSetForm>("Report/FormulaSet.gaml");
        }

        /// <summary>
        /// Sets up all six operand edits before FormLoad runs. In mode 2 the first two edits are
        /// switched to integer input before FormLoad fills them from the stored formula.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            AllPriceTypes = (ServerContext["AllPriceTypes"] as IList);
            DefPriceTypes = (ServerContext["DefPriceTypes"] as IList);

            // Operands show as many decimal places as DitDefInfo.DitPrice gives.
            Form.Number1.DecimalScale = DitDefInfo.DitPrice;
            Form.Number2.DecimalScale = DitDefInfo.DitPrice;
            Form.Number3.DecimalScale = DitDefInfo.DitPrice;
            Form.Number4.DecimalScale = DitDefInfo.DitPrice;
            Form.Number5.DecimalScale = DitDefInfo.DitPrice;
            Form.Number6.DecimalScale = DitDefInfo.DitPrice;

            Form.Number1.DecimalPrecision = 22;
            Form.Number2.DecimalPrecision = 22;
            Form.Number3.DecimalPrecision = 22;
            Form.Number4.DecimalPrecision = 22;
            Form.Number5.DecimalPrecision = 22;
            Form.Number6.DecimalPrecision = 22;

            //处理当用户将NumberEdit清空的情况
            Form.Number1.LostFocus += delegate { if (Form.Number1.Text == "") Form.Number1.Text = "0"; };
            Form.Number2.LostFocus += delegate { if (Form.Number2.Text == "") Form.Number2.Text = "0"; };
            Form.Number3.LostFocus += delegate { if (Form.Number3.Text == "") Form.Number3.Text = "0"; };
            Form.Number4.LostFocus += delegate { if (Form.Number4.Text == "") Form.Number4.Text = "0"; };
            Form.Number5.LostFocus += delegate { if (Form.Number5.Text == "") Form.Number5.Text = "0"; };
            Form.Number6.LostFocus += delegate { if (Form.Number6.Text == "") Form.Number6.Text = "0"; };
            // In stock warning mode rows 1 and 2 hold stock quantities, so only whole numbers are
            // accepted there.
            if (FormulaComde == 2)
            {
                Form.Number1.NumberType = NumberType.Integer;
                Form.Number2.NumberType = NumberType.Integer;
            }
            FormLoad();
        }
        /// <summary>
        /// Each loader ends by calling Displayformula. The stored formula is therefore shown only
        /// after the dropdown items exist, so each SelectedIndex it sets has an item to match.
        /// </summary>
        private void FormLoad()
        {
            switch (FormulaComde)
            {
                case 0:
                    Wjgl();
                    return;
                case 1:
                    TrackFormLoad();
                    return;
                case 2:
                    StocksWarning();
                    return;
                default:
                    return;
            }
        }
        /// <summary>
        /// Mode 0: parses the stored price formula string into price, then InitForm builds the
        /// lists and displays it. The string is read under pricecreatorconfig and written back by
        /// CopyData under PriceCreatorConfig.
        /// </summary>
        private void Wjgl()
        {
            string gongshi = SysData.GetSysData("pricecreatorconfig").ToString();
            price.CreateValue(gongshi);
            InitForm();
        }
        /// <summary>
        /// Mode 2: rows 1 and 2 become the upper and lower stock limit, and rows 3 to 6 are hidden
        /// along with the spacer blocks between them. Here the first source item is manual entry
        /// rather than no formula. Displayformula, DoSelectChange and CheckValue therefore leave
        /// the operand of these rows editable at index 0.
        /// </summary>
        private void StocksWarning()
        {
            string gongshi = SysData.GetSysData("updownwarningcreatorconfig").ToString();
            price.CreateValue(gongshi);
            Form.Price3.IsVisible = false;
            Form.Operator3.IsVisible = false;
            Form.Number3.IsVisible = false;
            Form.Panel3.IsVisible = false;
            Form.Price4.IsVisible = false;
            Form.Operator4.IsVisible = false;
            Form.Number4.IsVisible = false;
            Form.Panel4.IsVisible = false;
            Form.Price5.IsVisible = false;
            Form.Operator5.IsVisible = false;
            Form.Number5.IsVisible = false;
            Form.Panel5.IsVisible = false;
            Form.Price6.IsVisible = false;
            Form.Operator6.IsVisible = false;
            Form.Number6.IsVisible = false;
            Form.Panel6.IsVisible = false;
            Form.VBlock2.IsVisible = false;
            Form.VBlock3.IsVisible = false;
            Form.VBlock4.IsVisible = false;
            Form.VBlock5.IsVisible = false;
            Form.LabTitle.Text = "库存上下限报警生成";
            Form.Groups.Caption = "公式设置";
            Form.Message.Text = "注意：本操作会应用到当前列表中的所有商品，请谨慎使用！";

            Form.Lable1.Text = "库存上限 = ";
            Form.Lable2.Text = "库存下限 = ";
            // The returned date goes into the warning text as the date of the last document; an
            // empty string leaves the plain warning.
            string date = Service.SelectMaxDate();
            if (date != "")
            {
                Form.Message.Text = "注意：本操作会应用到当前列表中的所有商品，请谨慎使用！\r\n本月为" + date + "（系统中最后一张单据的日期）";
            }

            IList<DropDownEdit> OperatorList = new List<DropDownEdit>
                {
                    Form.Operator1,
                    Form.Operator2
                };

            foreach (var item in OperatorList)
            {
                //后面别改了，关系到程序的存储，以及和客户端序列化数据的对应机制
                ListItem itemAddition = new ListItem();
                itemAddition.Value = 0;
                itemAddition.Text = "加";

                ListItem itemSubtraction = new ListItem();
                itemSubtraction.Value = 1;
                itemSubtraction.Text = "减";

                ListItem itemMultiplication = new ListItem();
                itemMultiplication.Value = 2;
                itemMultiplication.Text = "乘";

                ListItem itemDivision = new ListItem();
                itemDivision.Value = 3;
                itemDivision.Text = "除";

                // Adding in the order add, subtract, multiply, divide makes each SelectedIndex
                // equal its Value. Writeformula stores the index, and CheckData tests index 3 as
                // divide, so every operator list in this class keeps this order.
                item.Items.Add(itemAddition);
                item.Items.Add(itemSubtraction);
                item.Items.Add(itemMultiplication);
                item.Items.Add(itemDivision);

            }


            IList<DropDownEdit> PriceList = new List<DropDownEdit>
                {
                    Form.Price1,
                    Form.Price2
                };

            // Nine sources, none with a Value, so only their position identifies them. Index 0 is
            // manual; 1 to 3 are weekly, monthly and quarterly average sales; 4 to 6 are the same
            // for purchases; 7 and 8 are last and current month 30-day sales. The saved source
            // index refers to this order.
            for (int i = 0; i < 2; i++)
            {
                ListItem itemInfn = new ListItem();
                itemInfn.Text = "手动设置";
                PriceList[i].Items.Add(itemInfn);

                ListItem itemWeekSales = new ListItem();
                itemWeekSales.Text = "周平均销售量";
                PriceList[i].Items.Add(itemWeekSales);

                ListItem itemMonthSales = new ListItem();
                itemMonthSales.Text = "月平均销售量";
                PriceList[i].Items.Add(itemMonthSales);

                ListItem itemQuarterSales = new ListItem();
                itemQuarterSales.Text = "季度平均销售量";
                PriceList[i].Items.Add(itemQuarterSales);

                ListItem itemWeekPurchases = new ListItem();
                itemWeekPurchases.Text = "周平均进货量";
                PriceList[i].Items.Add(itemWeekPurchases);

                ListItem itemMonthPurchases = new ListItem();
                itemMonthPurchases.Text = "月平均进货量";
                PriceList[i].Items.Add(itemMonthPurchases);

                ListItem itemQuarterPurchases = new ListItem();
                itemQuarterPurchases.Text = "季度平均进货量";
                PriceList[i].Items.Add(itemQuarterPurchases);

                ListItem itemLastMonthSales = new ListItem();
                itemLastMonthSales.Text = "上月30天销售量";
                PriceList[i].Items.Add(itemLastMonthSales);

                ListItem itemLocalMonthSales = new ListItem();
                itemLocalMonthSales.Text = "本月30天销售量";
                PriceList[i].Items.Add(itemLocalMonthSales);

            }
            Displayformula();

        }

        /// <summary>
        /// Mode 0 layout: labels the six fixed rows with price type names from the service, appends
        /// one generated row per DefPriceTypes entry, and fills the operator and source lists of
        /// the fixed rows. It then enables row 6 only when the permission check passes, and finally
        /// shows the stored formula.
        /// </summary>
        public void InitForm()
        {
            Form.Groups.Caption = "物价公式";
            Form.Message.Text = "注意：本操作会应用到当前列表中的所有商品，请谨慎使用！";
            // Fixed row to price type id: row 1 0002, row 2 0003, row 3 0004, row 4 0001, row 5
            // 0103, row 6 0102. Row 6's type is also the source item that is offered only when the
            // permission check passes.
            Form.Lable1.Text = GetPriceType("0002") + " = ";
            Form.Lable2.Text = GetPriceType("0003") + " = ";
            Form.Lable3.Text = GetPriceType("0004") + " = ";
            Form.Lable4.Text = GetPriceType("0001") + " = ";
            Form.Lable5.Text = GetPriceType("0103") + " = ";
            Form.Lable6.Text = GetPriceType("0102") + " = ";
            //循环添加UI控件
            for (int i = 0; i < DefPriceTypes.Count; i++)
            {
                // Ids start at 1, so the first generated row's controls are vb1, panel1, label1,
                // ddePrice1, ddeOperator1 and editNumber1.
                string id = (i + 1).ToString();
                // A spacer 5 high goes before each generated panel, so N entries add 2N items to
                // Groups.
                VBlock v = new VBlock();
                v.Height = 5;
                v.Name = "vb" + id;
                Form.Groups.Items.Add(v);
                HPanel p = new HPanel();
                p.Name = "panel" + id;
                p.HAlign = System.Windows.HorizontalAlignment.Right;
                Label lb = new Label();
                lb.Name = "label" + id;
                lb.Text = (DefPriceTypes[i] as IHashObject).GetValue<string>("prdisname") + " = ";
                lb.LabelAlignLength = 7;
                DropDownEdit d = new DropDownEdit();
                d.Name = "ddePrice" + id;
                d.SelectedIndex = 0;
                d.DropDownStyle = Galbenia.Windows.Controls.DropDownStyle.DropDownList;
                d.LabelAlignLength = 7;
                d.Change += this.DoSelectChange;
                ListItem itemNone = new ListItem();
                itemNone.Text = "（无公式）";
                d.Items.Add(itemNone);
                // The no-formula item sits at index 0 and entry j gets Value j+1, so each item's
                // Value equals its list index: the third price type is at index 3 with Value 3.
                for (int j = 0; j < AllPriceTypes.Count; j++)
                {
                    ListItem itemtemp = new ListItem();
                    IHashObject hotemp = (IHashObject)AllPriceTypes[j];
                    itemtemp.Value = j + 1;
                    itemtemp.Text = hotemp.GetValue<string>("prdisname");
                    d.Items.Add(itemtemp);
                }

                DropDownEdit d2 = new DropDownEdit();
                d2.Name = "ddeOperator" + id;
                d2.Width = 50;
                d2.SelectedIndex = 0;
                d2.DropDownStyle = Galbenia.Windows.Controls.DropDownStyle.DropDownList;
                d2.LabelAlignLength = 7;
                ListItem itemoperatorAddition = new ListItem();
                itemoperatorAddition.Value = 0;
                itemoperatorAddition.Text = "加";
                ListItem itemoperatorSubtraction = new ListItem();
                itemoperatorSubtraction.Value = 1;
                itemoperatorSubtraction.Text = "减";
                ListItem itemoperatorMultiplication = new ListItem();
                itemoperatorMultiplication.Value = 2;
                itemoperatorMultiplication.Text = "乘";
                ListItem itemoperatorDivision = new ListItem();
                itemoperatorDivision.Value = 3;
                itemoperatorDivision.Text = "除";
                d2.Items.Add(itemoperatorAddition);
                d2.Items.Add(itemoperatorSubtraction);
                d2.Items.Add(itemoperatorMultiplication);
                d2.Items.Add(itemoperatorDivision);

                // Generated operands accept values from minus one billion to one billion.
                NumberEdit n = new NumberEdit();
                n.Name = "editNumber" + id;
                n.MaxValue = 1000000000M;
                n.MinValue = -1000000000M;
                n.Width = 80;

                p.Items.Add(lb);
                p.Items.Add(d);
                p.Items.Add(d2);
                p.Items.Add(n);
                Form.Groups.Items.Add(p);
            }

            IList<DropDownEdit> OperatorList = new List<DropDownEdit>
                {
                    Form.Operator1,
                    Form.Operator2,
                    Form.Operator3,
                    Form.Operator4,
                    Form.Operator5,
                    Form.Operator6
                };
            foreach (var item in OperatorList)
            {
                //后面别改了，关系到程序的存储，以及和客户端序列化数据的对应机制
                ListItem itemAddition = new ListItem();
                itemAddition.Value = 0;
                itemAddition.Text = "加";

                ListItem itemSubtraction = new ListItem();
                itemSubtraction.Value = 1;
                itemSubtraction.Text = "减";

                ListItem itemMultiplication = new ListItem();
                itemMultiplication.Value = 2;
                itemMultiplication.Text = "乘";

                ListItem itemDivision = new ListItem();
                itemDivision.Value = 3;
                itemDivision.Text = "除";

                item.Items.Add(itemAddition);
                item.Items.Add(itemSubtraction);
                item.Items.Add(itemMultiplication);
                item.Items.Add(itemDivision);

            }


            IList<DropDownEdit> PriceList = new List<DropDownEdit>
                {
                    Form.Price1,
                    Form.Price2,
                    Form.Price3,
                    Form.Price4,
                    Form.Price5,
                    Form.Price6
                };

            // The fixed rows' source lists depend on the permission check. With it the items are
            // none, 0102, product cost, 0001, 0002, 0003, 0004; without it they are none, 0001,
            // 0002, 0003, 0004. Displayformula and Writeformula use indices, so a saved index 3
            // means 0001 with the permission but 0003 without.
            for (int i = 0; i < 6; i++)
            {
                ListItem itemInfn = new ListItem();
                itemInfn.Text = "（无公式）";
                PriceList[i].Items.Add(itemInfn);
                if (LimitUtils.Limit(403, OperatorLimit.View, 0))
                {
                    ListItem itemPurchasePrice = new ListItem();
                    itemPurchasePrice.Text = GetPriceType("0102");
                    PriceList[i].Items.Add(itemPurchasePrice);

                    ListItem itemCost = new ListItem();
                    itemCost.Text = "商品成本";
                    PriceList[i].Items.Add(itemCost);
                }


                ListItem itemStockPrice = new ListItem();
                itemStockPrice.Text = GetPriceType("0001");
                PriceList[i].Items.Add(itemStockPrice);

                ListItem itemWholesalePrice = new ListItem();
                itemWholesalePrice.Text = GetPriceType("0002");
                PriceList[i].Items.Add(itemWholesalePrice);

                ListItem itemRetailPrice = new ListItem();
                itemRetailPrice.Text = GetPriceType("0003");
                PriceList[i].Items.Add(itemRetailPrice);

                ListItem itemMinPrice = new ListItem();
                itemMinPrice.Text = GetPriceType("0004");
                PriceList[i].Items.Add(itemMinPrice);
            }
            // Displayformula checks Price6.IsEnabled before enabling row 6's operator and operand,
            // so this lock has to be set before it runs.
            if (LimitUtils.Limit(403, OperatorLimit.View, 0))
            {
                Form.Price6.IsEnabled = true;
                Form.Operator6.IsEnabled = true;
                Form.Number6.IsEnabled = true;
            }
            else
            {
                Form.Price6.IsEnabled = false;
                Form.Operator6.IsEnabled = false;
                Form.Number6.IsEnabled = false;
            }
            Displayformula();
        }
        /// <summary>
        /// Mode 1 uses four rows and hides rows 5 and 6 with their spacers. Rows 1 and 2 compute
        /// the price types labelled 0005 and 0007 from other prices. Rows 3 and 4 compute those
        /// labelled 0006 and 0008 from discount sources.
        /// </summary>
        private void TrackFormLoad()
        {
            Form.Price5.IsVisible = false;
            Form.Operator5.IsVisible = false;
            Form.Number5.IsVisible = false;
            Form.Panel5.IsVisible = false;
            Form.Price6.IsVisible = false;
            Form.Operator6.IsVisible = false;
            Form.Number6.IsVisible = false;
            Form.Panel6.IsVisible = false;
            Form.VBlock4.IsVisible = false;
            Form.VBlock5.IsVisible = false;
            string gongshi = SysData.GetSysData("discountcreatorconfig").ToString();
            price.CreateValue(gongshi);

            // Without the permission row 1 stays disabled. Displayformula checks Price1.IsEnabled,
            // so it does not re-enable this row.
            bool Limit = LimitUtils.Limit(403, OperatorLimit.View, 0);
            Form.Price1.IsEnabled = Limit;
            Form.Operator1.IsEnabled = Limit;
            Form.Number1.IsEnabled = Limit;
            Form.Groups.Caption = "价格折扣公式";
            Form.Message.Text = "注意：本操作会应用到当前列表中的所有商品，请谨慎使用！";
            Form.Lable1.Text = GetPriceType("0005") + " = " ;
            Form.Lable2.Text = GetPriceType("0007") + " = " ;
            Form.Lable3.Text = GetPriceType("0006") + " = " ;
            Form.Lable4.Text = GetPriceType("0008") + " = " ;
            IList<DropDownEdit> OperatorList = new List<DropDownEdit>
                {
                    Form.Operator1,
                    Form.Operator2,
                    Form.Operator3,
                    Form.Operator4
                };
            foreach (var item in OperatorList)
            {
                //后面别改了，关系到程序的存储，以及和客户端序列化数据的对应机制
                ListItem itemAddition = new ListItem();
                itemAddition.Value = 0;
                itemAddition.Text = "加";

                ListItem itemSubtraction = new ListItem();
                itemSubtraction.Value = 1;
                itemSubtraction.Text = "减";

                ListItem itemMultiplication = new ListItem();
                itemMultiplication.Value = 2;
                itemMultiplication.Text = "乘";

                ListItem itemDivision = new ListItem();
                itemDivision.Value = 3;
                itemDivision.Text = "除";

                item.Items.Add(itemAddition);
                item.Items.Add(itemSubtraction);
                item.Items.Add(itemMultiplication);
                item.Items.Add(itemDivision);

            }

            IList<DropDownEdit> PriceList = new List<DropDownEdit>
                {
                    Form.Price1,
                    Form.Price2
                };


            // Rows 1 and 2 list none, then 0001. Row 1 adds 0102 when the permission check passes,
            // and row 2 adds 0007. Next comes stock average price, also only with the permission,
            // then 0002, 0003 and 0004. Example: row 1 with the permission is none, 0001, 0102,
            // stock average, 0002, 0003, 0004, so index 4 is 0002; without it, index 4 is 0004.
            for (int i = 0; i < 2; i++)
            {
                ListItem itemInfn = new ListItem();
                itemInfn.Text = "（无公式）";
                ListItem itemStockPrice = new ListItem();
                itemStockPrice.Text = GetPriceType("0001");
                PriceList[i].Items.Add(itemInfn);
                PriceList[i].Items.Add(itemStockPrice);
                if (i == 0)
                {
                    if (LimitUtils.Limit(403, OperatorLimit.View, 0))
                    {
                        ListItem itemCost = new ListItem();
                        itemCost.Text = GetPriceType("0102");
                        PriceList[i].Items.Add(itemCost);
                    }
                }
                if (i == 1)
                {
                    ListItem itemSuggestedPrice = new ListItem();
                    itemSuggestedPrice.Text = GetPriceType("0007");
                    PriceList[i].Items.Add(itemSuggestedPrice);
                }
                if (LimitUtils.Limit(403, OperatorLimit.View, 0))
                {
                    ListItem itemCM = new ListItem();
                    itemCM.Text = "库存均价";
                    PriceList[i].Items.Add(itemCM);
                }
                ListItem itemWholesalePrice = new ListItem();
                itemWholesalePrice.Text = GetPriceType("0002");
                PriceList[i].Items.Add(itemWholesalePrice);

                ListItem itemRetailPrice = new ListItem();
                itemRetailPrice.Text = GetPriceType("0003");
                PriceList[i].Items.Add(itemRetailPrice);

                ListItem itemMinPrice = new ListItem();
                itemMinPrice.Text = GetPriceType("0004");
                PriceList[i].Items.Add(itemMinPrice);
            }


            IList<DropDownEdit> DiscountList = new List<DropDownEdit>
                {
                    Form.Price3,
                    Form.Price4
                };

            // Discount sources: index 0 none, 1 the constant 1, and 2 either the latest purchase
            // discount (row 3) or the latest sales discount (row 4).
            for (int i = 0; i < 2; i++)
            {
                ListItem itemInfn = new ListItem();
                itemInfn.Text = "（无公式）";
                DiscountList[i].Items.Add(itemInfn);
                ListItem itemOne = new ListItem();
                itemOne.Text = "1";
                DiscountList[i].Items.Add(itemOne);
                if (i == 0)
                {
                    ListItem itemLatelySupplierDis = new ListItem();
                    itemLatelySupplierDis.Text = "最近进货折扣";
                    DiscountList[i].Items.Add(itemLatelySupplierDis);
                }
                else
                {
                    ListItem itemLatelyOperatorDis = new ListItem();
                    itemLatelyOperatorDis.Text = "最近销售折扣";
                    DiscountList[i].Items.Add(itemLatelyOperatorDis);
                }
            }

            Displayformula();
        }

        /// <summary>
        /// Copies the 18 formula slots onto the six rows, then sets which controls are enabled. An
        /// empty operand becomes 0 and an empty source slot selects index 0. An operator slot that
        /// is empty or -1 selects index 0, except on rows 5 and 6, which test only for empty.
        /// Example: slots 1 to 3 holding 2, 3 and 1.5 select source index 2, the divide operator
        /// and the operand 1.5.
        /// </summary>
        private void Displayformula()
        {
            Form.Number1.Text = price.GetValue(3);
            if (Form.Number1.Text == "")
            {
                Form.Number1.Text = "0";
            }
            Form.Price1.SelectedIndex = price.GetValue(1) == "" || Form.Number1.Text == "" ? 0 : Convert.ToInt32(price.GetValue(1));
            Form.Operator1.SelectedIndex = price.GetValue(2) == "" || price.GetValue(2) == "-1" ? 0 : Convert.ToInt32(price.GetValue(2));
            Form.Number2.Text = price.GetValue(6);
            if (Form.Number2.Text == "")
            {
                Form.Number2.Text = "0";
            }
            Form.Price2.SelectedIndex = price.GetValue(4) == "" || Form.Number2.Text == "" ? 0 : Convert.ToInt32(price.GetValue(4));
            Form.Operator2.SelectedIndex = price.GetValue(5) == "" || price.GetValue(5) == "-1" ? 0 : Convert.ToInt32(price.GetValue(5));
            Form.Number3.Text = price.GetValue(9);
            if (Form.Number3.Text == "")
            {
                Form.Number3.Text = "0";
            }
            Form.Price3.SelectedIndex = price.GetValue(7) == "" || Form.Number3.Text == "" ? 0 : Convert.ToInt32(price.GetValue(7));
            Form.Operator3.SelectedIndex = price.GetValue(8) == "" || price.GetValue(8) == "-1" ? 0 : Convert.ToInt32(price.GetValue(8));
            Form.Number4.Text = price.GetValue(12);
            if (Form.Number4.Text == "")
            {
                Form.Number4.Text = "0";
            }
            Form.Price4.SelectedIndex = price.GetValue(10) == "" || Form.Number4.Text == "" ? 0 : Convert.ToInt32(price.GetValue(10));
            Form.Operator4.SelectedIndex = price.GetValue(11) == "" || price.GetValue(11) == "-1" ? 0 : Convert.ToInt32(price.GetValue(11));
            Form.Number5.Text = price.GetValue(15);
            if (Form.Number5.Text == "")
            {
                Form.Number5.Text = "0";
            }
            Form.Price5.SelectedIndex = price.GetValue(13) == "" || Form.Number5.Text == "" ? 0 : Convert.ToInt32(price.GetValue(13));
            Form.Operator5.SelectedIndex = price.GetValue(14) == "" ? 0 : Convert.ToInt32(price.GetValue(14));
            Form.Number6.Text = price.GetValue(18);
            if (Form.Number6.Text == "")
            {
                Form.Number6.Text = "0";
            }
            Form.Price6.SelectedIndex = price.GetValue(16) == "" || Form.Number6.Text == "" ? 0 : Convert.ToInt32(price.GetValue(16));
            Form.Operator6.SelectedIndex = price.GetValue(17) == "" ? 0 : Convert.ToInt32(price.GetValue(17));

            // A row whose source is at index 0 gets its operator and operand disabled. In mode 2
            // the operand of rows 1 and 2 stays editable, because index 0 there means a manual
            // value. Row 1 is re-enabled only while Price1 itself is enabled, which keeps the lock
            // from TrackFormLoad.
            if (Form.Price1.SelectedIndex == 0)
            {
                Form.Operator1.IsEnabled = false;
                if (FormulaComde != 2)
                {
                    Form.Number1.IsEnabled = false;
                }
            }
            else
            {
                if (Form.Price1.IsEnabled)
                {
                    Form.Operator1.IsEnabled = true;
                    Form.Number1.IsEnabled = true;
                }
            }
            if (Form.Price2.SelectedIndex == 0)
            {
                Form.Operator2.IsEnabled = false;
                if (FormulaComde != 2)
                {
                    Form.Number2.IsEnabled = false;
                }
            }
            else
            {
                Form.Operator2.IsEnabled = true;
                Form.Number2.IsEnabled = true;
            }
            if (Form.Price3.SelectedIndex == 0)
            {
                Form.Operator3.IsEnabled = false;
                Form.Number3.IsEnabled = false;
            }
            else
            {
                Form.Operator3.IsEnabled = true;
                Form.Number3.IsEnabled = true;
            }
            if (Form.Price4.SelectedIndex == 0)
            {
                Form.Operator4.IsEnabled = false;
                Form.Number4.IsEnabled = false;
            }
            else
            {
                Form.Operator4.IsEnabled = true;
                Form.Number4.IsEnabled = true;
            }
            if (Form.Price5.SelectedIndex == 0)
            {
                Form.Operator5.IsEnabled = false;
                Form.Number5.IsEnabled = false;
            }
            else
            {
                Form.Operator5.IsEnabled = true;
                Form.Number5.IsEnabled = true;
            }
            // Row 6 needs both a chosen source and an enabled Price6, which keeps the lock
            // InitForm sets when the permission check fails.
            if ((Form.Price6.SelectedIndex != 0) && (Form.Price6.IsEnabled))
            {
                Form.Operator6.IsEnabled = true;
                Form.Number6.IsEnabled = true;
            }
            else
            {
                Form.Operator6.IsEnabled = false;
                Form.Number6.IsEnabled = false;
            }
        }
        #region 业务处理

        /// <summary>
        /// Confirm handler; all checks and the save happen in CheckResult.
        /// </summary>
        internal void DoConfirm(object sender, EventArgs e)
        {
            CheckResult();
        }
        /// <summary>
        /// Each operand goes through CheckValue, and the method stops at the first false. CheckData
        /// then checks ranges, and only a zero result saves, confirms and closes the form. Any
        /// nonzero code shows its message and leaves the dialog open for correction.
        /// </summary>
        public void CheckResult()
        {
            if (!CheckValue(Form.Number1))
            {
                return;
            }
            if (!CheckValue(Form.Number2))
            {
                return;
            }
            if (!CheckValue(Form.Number3))
            {
                return;
            }
            if (!CheckValue(Form.Number4))
            {
                return;
            }
            if (!CheckValue(Form.Number5))
            {
                return;
            }
            if (!CheckValue(Form.Number6))
            {
                return;
            }
            int result = CheckData();
            if (result == 0)
            {
                CopyData();
                Form.DoOk();
                Form.Close();
            }
            else
            {
                switch (result)
                {
                    case -1:
                        UIUtils.CheckError(true, "输入的运算数超出范围！请检查后，重新输入。");
                        break;
                    case -2:
                        UIUtils.CheckError(true, "输入的运算数须大于或等于0！");
                        break;
                    case -3:
                        UIUtils.CheckError(true, "除数不能为0！");
                        break;
                    case -4:
                        UIUtils.CheckError(true, "符号不能为空！");
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns 0 when every visible row passes; otherwise it focuses the failing control and
        /// returns the code of the first failure. size is the last row index the mode shows: 5 in
        /// mode 0 (rows 1 to 6), 3 in mode 1 (rows 1 to 4), and 1 otherwise (rows 1 and 2).
        /// </summary>
        int CheckData()
        {
            int result = 0;
            IList<NumberEdit> numberedit = new List<NumberEdit>
                {
                    Form.Number1,
                    Form.Number2,
                    Form.Number3,
                    Form.Number4,
                    Form.Number5,
                    Form.Number6
                };
            IList<DropDownEdit> dde = new List<DropDownEdit>
                {
                    Form.Operator1,
                    Form.Operator2,
                    Form.Operator3,
                    Form.Operator4,
                    Form.Operator5,
                    Form.Operator6
                };
            int size = FormulaComde == 0 ? 5 : (FormulaComde == 1 ? 3 : 1);
            for (int i = 0; i <= size; i++)
            {
                // Empty operands are skipped; the LostFocus handlers normally refill them with 0.
                if (numberedit[i].Text != string.Empty)
                {
                    double value = Convert.ToDouble(numberedit[i].Text);
                    if (value > maxValue)
                    {
                        result = -1;
                        numberedit[i].Focus();
                        break;
                    }
                    if (value < minValue)
                    {
                        result = -2;
                        numberedit[i].Focus();
                        break;
                    }
                    // Index 3 is divide in every operator list, so a zero operand with divide
                    // returns -3. Example: in mode 1, row 3 set to divide with 0 stops here and
                    // focuses Number3.
                    if (value == 0 && dde[i].SelectedIndex == 3)
                    { //为了让页面都可以到除数不能为0的判断
                        result = -3;
                        numberedit[i].Focus();
                        break;
                    }
                    // Returns -4 only when an enabled operator has no selection, that is, an index
                    // below 0.
                    if (dde[i].IsEnabled && dde[i].SelectedIndex < 0)
                    {
                        result = -4;
                        dde[i].Focus();
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Writes the form into price and stores its combined string under the current mode's key:
        /// PriceCreatorConfig for mode 0, DiscountCreatorConfig for mode 1,
        /// UpDownWarningCreatorConfig for mode 2. For any other mode nothing is stored, though
        /// CheckResult still closes the form.
        /// </summary>
        void CopyData()
        {
            if (FormulaComde == 0)
            {
                Writeformula(price);
                SysData.SetSysData("PriceCreatorConfig", price.GetAllValue());
            }
            if (FormulaComde == 1)
            {
                price.SetValue(13, "-1");
                price.SetValue(14, "-1");
                price.SetValue(15, "-1");
                price.SetValue(16, "-1");
                price.SetValue(17, "-1");
                price.SetValue(18, "-1");
                Writeformula(price);
                SysData.SetSysData("DiscountCreatorConfig", price.GetAllValue());
            }
            if (FormulaComde == 2)
            {
                price.SetValue(7, "-1");
                price.SetValue(8, "-1");
                price.SetValue(9, "-1");
                price.SetValue(10, "-1");
                price.SetValue(11, "-1");
                price.SetValue(12, "-1");
                price.SetValue(13, "-1");
                price.SetValue(14, "-1");
                price.SetValue(15, "-1");
                price.SetValue(16, "-1");
                price.SetValue(17, "-1");
                price.SetValue(18, "-1");
                Writeformula(price);
                SysData.SetSysData("UpDownWarningCreatorConfig", price.GetAllValue());
            }
        }
        /// <summary>
        /// Writes each row as source index, operator index and formatted operand into slots 3k-2 to
        /// 3k, for all six rows. Operands go through Convert.ToDecimal, which throws on empty text,
        /// so the handlers that reset cleared edits to 0 matter here. FormatData.FormatPrice
        /// formats the value before it is stored as text.
        /// </summary>
        private void Writeformula(PriceFormula price)
        {
            price.SetValue(1, Form.Price1.SelectedIndex.ToString());
            price.SetValue(2, Form.Operator1.SelectedIndex.ToString());
            price.SetValue(3, FormatData.FormatPrice(Convert.ToDecimal(Form.Number1.Text)).ToString());
            price.SetValue(4, Form.Price2.SelectedIndex.ToString());
            price.SetValue(5, Form.Operator2.SelectedIndex.ToString());
            price.SetValue(6, FormatData.FormatPrice(Convert.ToDecimal(Form.Number2.Text)).ToString());
            price.SetValue(7, Form.Price3.SelectedIndex.ToString());
            price.SetValue(8, Form.Operator3.SelectedIndex.ToString());
            price.SetValue(9, FormatData.FormatPrice(Convert.ToDecimal(Form.Number3.Text)).ToString());
            price.SetValue(10, Form.Price4.SelectedIndex.ToString());
            price.SetValue(11, Form.Operator4.SelectedIndex.ToString());
            price.SetValue(12, FormatData.FormatPrice(Convert.ToDecimal(Form.Number4.Text)).ToString());
            price.SetValue(13, Form.Price5.SelectedIndex.ToString());
            price.SetValue(14, Form.Operator5.SelectedIndex.ToString());
            price.SetValue(15, FormatData.FormatPrice(Convert.ToDecimal(Form.Number5.Text)).ToString());
            price.SetValue(16, Form.Price6.SelectedIndex.ToString());
            price.SetValue(17, Form.Operator6.SelectedIndex.ToString());
            price.SetValue(18, FormatData.FormatPrice(Convert.ToDecimal(Form.Number6.Text)).ToString());
        }

        /// <summary>
        /// Operands 1, 2, 5 and 6 are parsed as decimal and passed by ref to
        /// ReportCommon.CheekValue, which may rewrite message. On failure, AppUtilsClient shows the
        /// too-large message and focuses the edit. In mode 2 a manual row keeps message as its
        /// text, and the other rows get it formatted by FormatData.FormatQty. Operands 3 and 4 are
        /// checked on their raw text and focused on failure. In mode 1 they are then rewritten
        /// through decimal parsing, so 00.5 becomes 0.5.
        /// </summary>
        public bool CheckValue(NumberEdit edit)
        {
            bool result = true;
            string message = string.Empty;
            if (edit.Name == "Number1" || edit.Name == "Number2" || edit.Name == "Number5" || edit.Name == "Number6")
            {//根据调价比率公式计算时的设定值来设置这边价格公式中的最大长度
                decimal d = Convert.ToDecimal(edit.Text);
                message = d.ToString();
                if (!(CarpaClient.Common.ReportCommon.CheekValue(ref message, 1)))
                {
                    AppUtilsClient.CheckMessageAndForcus(!(CarpaClient.Common.ReportCommon.CheekValue(ref message, 1)), "输入的数据太大, 超出系统允许的范围！", edit);
                }
                if (FormulaComde == 2)
                {//按不同的情况，判断是否要做数量类型限制
                    // && binds tighter than ||, so this reads as Number1 with Price1 at index 0,
                    // or Number2 with Price2 at index 0.
                    if (edit.Name == "Number1" && Form.Price1.SelectedIndex == 0 || edit.Name == "Number2" && Form.Price2.SelectedIndex == 0)
                    {
                        edit.Text = message;
                    }
                    else
                    {
                        edit.Text = FormatData.FormatQty(Convert.ToDecimal(message)).ToString();
                    }
                }
            }
            else
            {
                message = edit.Text;
                if (!(CarpaClient.Common.ReportCommon.CheekValue(ref message, 1)))
                {
                    edit.Focus();
                }
                if (FormulaComde == 1)
                {
                    edit.Text = Convert.ToDecimal(message).ToString();
                }
            }
            return result;
        }
        /// <summary>
        /// Each call goes to the service again, and InitForm and TrackFormLoad call this for every
        /// label and for every source item of every row.
        /// </summary>
        string GetPriceType(string priceTypeId)
        {
            return Service.GetPriceType(priceTypeId);
        }

        /// <summary>
        /// Matches the sender on its Name, Price1 to Price6. Choosing index 0 resets the operator
        /// to its first item (add), disables it, and zeroes and disables the operand. In mode 2,
        /// rows 1 and 2 keep their operand because index 0 there is manual entry. Any other index
        /// enables both the operator and the operand.
        /// </summary>
        internal void DoSelectChange(object sender, EventArgs e)
        {
            DropDownEdit selectedItem = (DropDownEdit)sender;

            if (selectedItem.SelectedIndex == 0)
            {
                switch (selectedItem.Name)
                {
                    case "Price1":
                        Form.Operator1.SelectedIndex = 0;
                        Form.Operator1.IsEnabled = false;
                        if (FormulaComde == 2)
                        {
                            break;
                        }
                        Form.Number1.Text = "0";
                        Form.Number1.IsEnabled = false;
                        break;
                    case "Price2":
                        Form.Operator2.SelectedIndex = 0;
                        Form.Operator2.IsEnabled = false;
                        if (FormulaComde == 2)
                        {
                            break;
                        }
                        Form.Number2.Text = "0";
                        Form.Number2.IsEnabled = false;
                        break;

                    case "Price3":
                        Form.Operator3.SelectedIndex = 0;
                        Form.Operator3.IsEnabled = false;
                        Form.Number3.Text = "0";
                        Form.Number3.IsEnabled = false;
                        break;
                    case "Price4":
                        Form.Operator4.SelectedIndex = 0;
                        Form.Operator4.IsEnabled = false;
                        Form.Number4.Text = "0";
                        Form.Number4.IsEnabled = false;
                        break;
                    case "Price5":
                        Form.Operator5.SelectedIndex = 0;
                        Form.Operator5.IsEnabled = false;
                        Form.Number5.Text = "0";
                        Form.Number5.IsEnabled = false;
                        break;
                    case "Price6":
                        Form.Operator6.SelectedIndex = 0;
                        Form.Operator6.IsEnabled = false;
                        Form.Number6.Text = "0";
                        Form.Number6.IsEnabled = false;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (selectedItem.Name)
                {
                    case "Price1":
                        Form.Operator1.IsEnabled = true;
                        Form.Number1.IsEnabled = true;
                        break;
                    case "Price2":
                        Form.Operator2.IsEnabled = true;
                        Form.Number2.IsEnabled = true;
                        break;

                    case "Price3":
                        Form.Operator3.IsEnabled = true;
                        Form.Number3.IsEnabled = true;
                        break;
                    case "Price4":
                        Form.Operator4.IsEnabled = true;
                        Form.Number4.IsEnabled = true;
                        break;
                    case "Price5":
                        Form.Operator5.IsEnabled = true;
                        Form.Number5.IsEnabled = true;
                        break;
                    case "Price6":
                        Form.Operator6.IsEnabled = true;
                        Form.Number6.IsEnabled = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Closes without running CopyData, so nothing is saved.
        /// </summary>
        internal void DoAltC(object sender, EventArgs e)
        {
            Form.Close();
        }
        #endregion

        /// <summary>
        /// This and the five handlers below reset a cleared operand to 0, the same rule as the
        /// anonymous LostFocus handlers set up in Initialize.
        /// </summary>
        void DoNumber1LostFocus(object sender, System.EventArgs e)
        {
            if (Form.Number1.Text == "")
            {
                Form.Number1.Text = "0";
            }
        }
        
        void DoNumber2LostFocus(object sender, System.EventArgs e)
        {
            if (Form.Number2.Text == "")
            {
                Form.Number2.Text = "0";
            }
        }
        
        void DoNumber3LostFocus(object sender, System.EventArgs e)
        {
            if (Form.Number3.Text == "")
            {
                Form.Number3.Text = "0";
            }
        }
        
        void DoNumber4LostFocus(object sender, System.EventArgs e)
        {
            if (Form.Number4.Text == "")
            {
                Form.Number4.Text = "0";
            }
        }
        
        void DoNumber5LostFocus(object sender, System.EventArgs e)
        {
            if (Form.Number5.Text == "")
            {
                Form.Number5.Text = "0";
            }
        }
        
        void DoNumber6LostFocus(object sender, System.EventArgs e)
        {
            if (Form.Number6.Text == "")
            {
                Form.Number6.Text = "0";
            }
        }
    }
}
