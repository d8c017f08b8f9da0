/*
 * Builds and runs a dialog where each price type can be defined as a formula over another price
 * type, made of a source price, an operator and an operand. Initialize reads three lists from
 * ServerContext. It orders the target rows in SortAllPriceTypes and the source choices in SortXL,
 * then InitForm creates one row of controls per entry in AllPriceTypes, restores saved formulas
 * and sets which controls are enabled. Rows are linked only by a 1-based suffix on control names,
 * so every later method finds a row's label, dropdowns and number edit by that suffix, in
 * AllPriceTypes order. On confirm, the rows are checked, and those with a chosen source price are
 * passed to Service.SavePriceSet before the form closes.
 */
using System.Windows.Controls;
using System;
using System.Collections;
using Carpa.Collections;
using System.Collections.Generic;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows;
using CarpaClient;
using CarpaServer.Common.Proxy;
using Galbenia.Windows;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Report.ReportPage
{
    public class FrmGoodsPriceDefSetAction : PageAction<FrmGoodsPriceDefSetForm, CarpaServer.Report.Proxy.FrmGoodsPriceDefSetServiceProxy>
    {
        #region 域定义
        /// <summary>
        /// Upper bound for an operand in CheckData; the same 1,000,000,000 is set as MaxValue on
        /// each NumberEdit.
        /// </summary>
        private double maxValue = 1000000000;
        /// <summary>
        /// Left at the default 0, so CheckData rejects any negative operand with code -2, even
        /// though each NumberEdit accepts values down to -1,000,000,000.
        /// </summary>
        private double minValue ;

        /// <summary>
        /// Target rows after SortAllPriceTypes; its count and order decide how many rows exist and
        /// which price type each name suffix stands for.
        /// </summary>
        IList AllPriceTypes;
        IList DefPriceTypes;
        IList GSCreatorConfig;
        /// <summary>
        /// Choices listed in every source-price dropdown, rebuilt by SortXL.
        /// </summary>
        IList XLPriceTypes;

        /// <summary>
        /// Fixed order of price type ids for the target rows; a price type whose id is not listed
        /// here is dropped from AllPriceTypes.
        /// </summary>
        IList<string> DefSore = new List<string>{ "0002","0003","0004","0001","0103","0102"};
        /// <summary>
        /// Price type ids always offered as source choices, in this order, after the
        /// permission-gated entries.
        /// </summary>
        IList<string> XLDefSore = new List<string> { "0001", "0002", "0003", "0004" };

        #endregion 域定义

        #region 构造器
        public FrmGoodsPriceDefSetAction(FrmGoodsPriceDefSetForm form)
            : base(form)
        {
        }

        public FrmGoodsPriceDefSetAction()
            : base()
        {
        }
        #endregion 构造器

        protected override FrmGoodsPriceDefSetForm CreateForm()
        {
            // Loads the layout from the gaml resource; the per-price rows are added later in code,
            // into Form.ItemGroup.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FrmGoodsPriceDefSetForm>("Report/ReportPage/FrmGoodsPriceDefSet.gaml");
        }

        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            AllPriceTypes = ServerContext["AllPriceTypes"] == null ? null : ServerContext["AllPriceTypes"] as IList;//所有价格类型
            DefPriceTypes = ServerContext["DefPriceTypes"] == null ? null : ServerContext["DefPriceTypes"] as IList;//扩展价格类型
            GSCreatorConfig = ServerContext["GSCreatorConfig"] == null ? null : ServerContext["GSCreatorConfig"] as IList;//已设定好的价格
            XLPriceTypes = AllPriceTypes;
            // Order matters: both lists must be built before InitForm, which reads AllPriceTypes
            // for the row count and XLPriceTypes for each dropdown's items. Both sorts also
            // iterate DefPriceTypes.
            SortAllPriceTypes();//将价格类型按DefSore的排列排序
            SortXL();
            InitForm();
        }

        /// <summary>
        /// 将价格类型按DefSore的排列排序
        /// </summary>
        private void SortAllPriceTypes()
        {
            // The outer loop over DefSore with an inner scan of the server list makes the result
            // follow DefSore order, not server order. For example, server order 0001, 0002 becomes
            // 0002, 0001, and an id present twice on the server is added twice.
            IList sortList = new List<IHashObject>();
            foreach (string sort in DefSore)
            {
                for (int i = 0; i < AllPriceTypes.Count; i++)
                {
                    IHashObject ob = AllPriceTypes[i] as IHashObject;
                    if (sort == ob.GetValue<string>("prtypeid"))
                        sortList.Add(ob);
                }
            }

            //增加扩展的价格类型
            for (int i = 0; i < DefPriceTypes.Count; i++)
            {
                // Extension price types are appended unfiltered after the fixed ones.
                sortList.Add(DefPriceTypes[i] as IHashObject);
            }

            // Replaces the server list, so later code sees only the DefSore matches plus the
            // extensions.
            AllPriceTypes = sortList;
        }

        private void SortXL()
        {
            IList sortList = new List<IHashObject>();
            // When LimitUtils.Limit(403, ReadOnly, 0) is true, price type 0102 and the CostPrice
            // entry head the list. Otherwise neither of them can be picked as a source.
            if (CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.ReadOnly, 0))
            {
                IHashObject ob = new HashObject();
                ob["prtypeid"] = "0102";
                ob["prname"] = GetPriceType("0102");
                // Name and display name each come from their own Service.GetPriceType call, so
                // every fixed entry costs two calls.
                ob["prdisname"] = GetPriceType("0102");
                sortList.Add(ob);
                IHashObject cp = new HashObject();
                cp["prtypeid"] = "CostPrice";
                cp["prname"] = "商品成本";
                cp["prdisname"] = "商品成本";
                sortList.Add(cp);
            }
            for (int i = 0; i < XLDefSore.Count; i++)
            {
                IHashObject ob = new HashObject();
                string value = XLDefSore[i];
                ob["prtypeid"] = value;
                ob["prname"] = GetPriceType(value);
                ob["prdisname"] = GetPriceType(value);
                sortList.Add(ob);
            }
            //增加扩展的价格类型
            for (int i = 0; i < DefPriceTypes.Count; i++)
            {
                sortList.Add(DefPriceTypes[i] as IHashObject);
            }
            XLPriceTypes = sortList;
        }

        /// <summary>
        /// 将价格类型按SortIds的排列排序
        /// </summary>
        private IList SortlPriceTypes(IList SourceList, IList SortIds)
        {
            // Same ordering scheme as SortAllPriceTypes, but for any list. Afterwards every
            // SourceList entry from position 5 on is appended as well, so an entry at position 5
            // or later whose id is also in SortIds appears twice.
            IList sortList = new List<IHashObject>();
            foreach (string sort in SortIds)
            {
                for (int i = 0; i < SourceList.Count; i++)
                {
                    IHashObject ob = SourceList[i] as IHashObject;
                    if (sort == ob.GetValue<string>("prtypeid"))
                        sortList.Add(ob);
                }
            }

            //增加扩展的价格类型
            for (int i = 5; i < SourceList.Count; i++)
            {
                sortList.Add(SourceList[i] as IHashObject);
            }

            return sortList;
        }

        private string GetPriceType(string priceTypeId)
        {
            // Display name for a price type id, fetched through the page's service proxy.
            return Service.GetPriceType(priceTypeId);
        }

        /// <summary>
        /// 初始化窗体参数
        /// </summary>
        public void InitForm()
        {
            Form.Message.Text = "注意：本操作会应用到当前列表中的所有商品，请谨慎使用！";
            // Each pass adds a spacer 5 high and a panel for one row. Row i uses suffix i+1, so
            // the first price type gets label1, ddePrice1, ddeOperator1 and editNumber1.
            for (int i = 0; i < AllPriceTypes.Count; i++)
            {
                string index = (i + 1).ToString();
                VBlock vb = new VBlock();
                vb.Height = 5;
                vb.Name = "vb" + index;
                Form.ItemGroup.Items.Add(vb);
                HPanel panel = new HPanel();
                panel.Name = "panel" + index;
                panel.HAlign = System.Windows.HorizontalAlignment.Right;
                Label label = new Label();
                label.Name = "label" + index;
                label.Text = (AllPriceTypes[i] as IHashObject).GetValue<string>("prdisname");
                // The label's Tag carries the target prtypeid; Displayformula matches saved config
                // against it and CopyData saves it as PRTypeId.
                label.Tag = (AllPriceTypes[i] as IHashObject).GetValue<string>("prtypeid");//编辑控件的C屬性中，label放原来label、
                label.LabelAlignLength = 7;
                label.Width = 80;
                label.Hint = (AllPriceTypes[i] as IHashObject).GetValue<string>("prdisname");
                Label label1 = new Label();
                label1.Text = " = ";
                DropDownEdit ddePrice = new DropDownEdit();
                ddePrice.Name = "ddePrice" + index;
                ddePrice.SelectedIndex = 0;
                ddePrice.DropDownStyle = DropDownStyle.DropDownList;
                ddePrice.LabelAlignLength = 7;
                ddePrice.Change += new EventHandler(DoSelectChange);
                // The dropdown's own Tag also holds the target id, which the 0102 permission pass
                // below checks.
                ddePrice.Tag = (AllPriceTypes[i] as IHashObject).GetValue<string>("prtypeid");//编辑下拉控件的C屬性中，放XL里价格类型的主id、

                // Item 0 has no Value and stands for no formula; SetControlsEnabled and CopyData
                // treat SelectedIndex 0 as an unset row.
                ListItem item = new ListItem();
                item.Text = "（无公式）";
                ddePrice.Items.Add(item);
                for (int j = 0; j < XLPriceTypes.Count; j++)
                {
                    ListItem itemss = new ListItem();
                    IHashObject o = (IHashObject)XLPriceTypes[j];
                    // The item value is the source prtypeid that CopyData saves as SPRTypeId.
                    itemss.Value = o.GetValue<string>("prtypeid");
                    itemss.Text = o.GetValue<string>("prdisname");
                    ddePrice.Items.Add(itemss);
                }

                DropDownEdit ddeOperator = new DropDownEdit();
                ddeOperator.Name = "ddeOperator" + index;
                ddeOperator.Width = 50;
                ddeOperator.SelectedIndex = 0;
                ddeOperator.DropDownStyle = DropDownStyle.DropDownList;
                ddeOperator.LabelAlignLength = 7;
                // Operator values 0 to 3 are add, subtract, multiply and divide. CheckData relies
                // on index 3 being divide for its zero-divisor check, and CopyData saves the value
                // as CCOPT.
                ListItem item1 = new ListItem();
                item1.Value = 0;
                item1.Text = "加";
                ListItem item2 = new ListItem();
                item2.Value = 1;
                item2.Text = "减";
                ListItem item3 = new ListItem();
                item3.Value = 2;
                item3.Text = "乘";
                ListItem item4 = new ListItem();
                item4.Value = 3;
                item4.Text = "除";
                ddeOperator.Items.Add(item1);
                ddeOperator.Items.Add(item2);
                ddeOperator.Items.Add(item3);
                ddeOperator.Items.Add(item4);

                NumberEdit editNumber = new NumberEdit();
                editNumber.Name = "editNumber" + index;
                editNumber.MaxValue = 1000000000;
                editNumber.MinValue = -1000000000;
                editNumber.Value = 0;
                editNumber.Width = 80;
                // Decimal places follow the shared price precision setting DitDefInfo.DitPrice.
                editNumber.DecimalScale = DitDefInfo.DitPrice;
                editNumber.DecimalPrecision = 22;
                editNumber.ShowCalculator = false;

                panel.Items.Add(label);
                panel.Items.Add(label1);
                panel.Items.Add(ddePrice);
                panel.Items.Add(ddeOperator);
                panel.Items.Add(editNumber);

                Form.ItemGroup.Items.Add(panel);

            }

            // Second pass, run once all rows exist: the row whose target id is 0102 stays editable
            // only under the same 403 permission used in SortXL.
            for (int i = 0; i < AllPriceTypes.Count; i++)
            {
                string index = (i + 1).ToString();
                DropDownEdit ddePrice = Form.FindControl<DropDownEdit>("ddePrice" + index);
                if (ddePrice.Tag.ToString() == "0102")
                {
                    bool canValid = CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.ReadOnly, 0);
                    ddePrice.IsEnabled = canValid;
                    DropDownEdit ddeOperator = Form.FindControl<DropDownEdit>("ddeOperator" + index);
                    ddeOperator.IsEnabled = canValid;
                    NumberEdit editNumber = Form.FindControl<NumberEdit>("editNumber" + index);
                    editNumber.IsEnabled = canValid;
                }
            }

            Displayformula();
        }

        /// <summary>
        /// 显示已经存在的价格
        /// </summary>
        private void Displayformula()
        {
            // For each row, every saved config entry with the row's prtypeid sets the source,
            // operator and operand. If several entries match, the last one in GSCreatorConfig
            // wins, and rows with no match keep their defaults.
            for (int i = 0; i < AllPriceTypes.Count; i++)
            {
                string index = (i + 1).ToString();
                string labelName = "label" + index;
                Label label = Form.FindControl<Label>(labelName);
                string labelTag = label.Tag as string;

                if (GSCreatorConfig.Count > 0)
                {
                    for (int j = 0; j < GSCreatorConfig.Count; j++)
                    {
                        string tag = (GSCreatorConfig[j] as IHashObject).GetValue<string>("prtypeid");
                        if (labelTag == tag)
                        {
                            string sprtypeid = (GSCreatorConfig[j] as IHashObject).GetValue<string>("sprtypeid");
                            DropDownEdit price = Form.FindControl<DropDownEdit>("ddePrice" + index);
                            price.Value = sprtypeid;
                            DropDownEdit ddeOperator = Form.FindControl<DropDownEdit>("ddeOperator" + index);
                            ddeOperator.Value = (GSCreatorConfig[j] as IHashObject).GetValue<string>("ccopt");
                            NumberEdit number = Form.FindControl<NumberEdit>("editNumber" + index);
                            number.Value = (GSCreatorConfig[j] as IHashObject).GetValue<string>("ccvalue");
                        }
                    }
                }
            }
            // Runs after the values are restored, so rows still set to no formula are disabled and
            // zeroed.
            SetControlsEnabled();
        }

        /// <summary>
        /// 设置控件是否可用
        /// </summary>
        private void SetControlsEnabled()
        {
            for (int i = 0; i < AllPriceTypes.Count; i++)
            {
                string index = (i + 1).ToString();
                DropDownEdit ddePrice = Form.FindControl<DropDownEdit>("ddePrice" + index);

                // No formula: the operator resets to index 0 and the operand text to 0, so
                // CheckData sees 0 with add and lets the row pass.
                if (ddePrice.SelectedIndex == 0)
                {
                    Form.FindControl<DropDownEdit>("ddeOperator" + index).IsEnabled = false;
                    Form.FindControl<DropDownEdit>("ddeOperator" + index).SelectedIndex = 0;
                    Form.FindControl<NumberEdit>("editNumber" + index).IsEnabled = false;
                    Form.FindControl<NumberEdit>("editNumber" + index).Text = "0";
                }
                else if (ddePrice.IsEnabled)
                {
                    // Only an enabled source dropdown unlocks its operator and operand, so a 0102
                    // row without permission stays locked even when a formula was restored into
                    // it.
                    Form.FindControl<DropDownEdit>("ddeOperator" + index).IsEnabled = true;
                    Form.FindControl<NumberEdit>("editNumber" + index).IsEnabled = true;
                }
            }
        }
        #endregion 初始化

        #region 触发事件
        internal void DoSelectChange(object sender, EventArgs e)
        {
            // Any dropdown change re-evaluates every row, not just the sender.
            SetControlsEnabled();
        }
        #endregion 触发事件

        internal void DoConfirm(object sender, EventArgs e)
        {
            CheckResult();
        }

        #region 数据处理
        public void CheckResult()
        {
            if (!CheckValue())
            {
                return;
            }
            // CheckData returns 0 when all rows pass; otherwise it returns the negative code of
            // the first failing row, which the switch maps to a message.
            int i = CheckData();
            if (i == 0)
            {
                // CopyData must run before Close because it reads the row controls; DoOk follows
                // the save.
                CopyData();
                Form.DoOk();
                Form.Close();
            }
            else
            {
                switch (i)
                {
                    case -1: UIUtils.CheckError(true, "输入的运算数超出范围！请检查后，重新输入。"); break;
                    case -2: UIUtils.CheckError(true, "输入的运算数须大于或等于0！"); break;
                    case -3: UIUtils.CheckError(true, "除数不能为0！"); break;
                    case -4: UIUtils.CheckError(true, "符号不能为空！"); break;
                    case -5: UIUtils.CheckError(true, "自定义的价格不存在或者已经删除！"); break;
                }
            }
        }

        /// <summary>
        /// 检查所有行输入的数值是否超出范围
        /// </summary>
        /// <returns></returns>
        public bool CheckValue()
        {
            bool b = true;
            // Only out-of-range text leads to feedback. Rows 1, 2, 5 and 6 get a message with
            // focus on the edit through AppUtilsClient, while the other rows only get focus.
            for (int i = 0; i < AllPriceTypes.Count; i++)
            {
                string index = (i + 1).ToString();
                NumberEdit number = Form.FindControl<NumberEdit>("editNumber" + index);
                // Rows 1, 2, 5 and 6 go through Convert.ToDecimal first, so their non-empty text
                // must parse as a number or this line throws before CheekValue runs.
                if (number.Name == "editNumber1" || number.Name == "editNumber2" || number.Name == "editNumber5" || number.Name == "editNumber6")
                {
                    string txtValue = number.Text == string.Empty ? number.Text : Convert.ToDecimal(number.Text).ToString();
                    if (!ReportCommon.CheekValue(ref txtValue, 1))
                    {
                        AppUtilsClient.CheckMessageAndForcus(!ReportCommon.CheekValue(ref txtValue, 1), "输入的数据太大, 超出系统允许的范围！", number);
                    }
                }
                else
                {
                    string txtValue = number.Text;
                    if (!ReportCommon.CheekValue(ref txtValue, 1))
                    {
                        number.Focus();
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// 检查所有行输入的数值是否超出范围
        /// </summary>
        /// <returns></returns>
        private int CheckData()
        {
            int i = 0;
            for (int j = 0; j < AllPriceTypes.Count; j++)
            {
                string index = (j + 1).ToString();

                NumberEdit number = Form.FindControl<NumberEdit>("editNumber" + index);
                DropDownEdit ddeOperator = Form.FindControl<DropDownEdit>("ddeOperator" + index);


                // Empty text skips the row. The checks run in order, and the first failing row
                // stops the loop with focus on the control at fault. For example, operand 0 with 除
                // (index 3) gives -3, while operand -1 gives -2 before the operator is looked at.
                if (number.Text != string.Empty)
                {
                    double value = Convert.ToDouble(number.Text);
                    if (value > maxValue) { i = -1; number.Focus(); break; }
                    if (value < minValue) { i = -2; number.Focus(); break; }
                    if (value == 0 && ddeOperator.SelectedIndex == 3) { i = -3; number.Focus(); break; }
                    // A disabled operator is never flagged, so locked rows cannot fail at this
                    // check.
                    if (ddeOperator.IsEnabled && ddeOperator.SelectedIndex < 0) { i = -4; ddeOperator.Focus(); break; }
                }
            }
            return i;
        }

        /// <summary>
        /// 将页面上的数据提交保存
        /// </summary>
        private void CopyData()
        {
            // Builds one record per row that has a source price chosen and sends them all in a
            // single SavePriceSet call; rows left at no formula are not included.
            IList Data = new ArrayList();
            for (int i = 0; i < AllPriceTypes.Count; i++)
            {
                string index = (i + 1).ToString();
                IHashObject hash = new HashObject();

                Label label = Form.FindControl<Label>("label" + index);
                hash["PRTypeId"] = label.Tag as string;
                DropDownEdit ddePrice = Form.FindControl<DropDownEdit>("ddePrice" + index);
                int sel = ddePrice.SelectedIndex;
                hash["SPRTypeId"] = ddePrice.Value as string;
                DropDownEdit ddeOperator = Form.FindControl<DropDownEdit>("ddeOperator" + index);
                hash["CCOPT"] = ddeOperator.Value;
                NumberEdit number = Form.FindControl<NumberEdit>("editNumber" + index);
                hash["CCValue"] = number.Value;
                // OrdId is the zero-based row position as text, following the DefSore-based order
                // of AllPriceTypes; the third row, for example, gets "2".
                hash["OrdId"] = i.ToString();
                hash["CCType"] = "0";

                // A record is built for every row but added only when sel > 0, that is, when a
                // source other than （无公式） is selected.
                if (sel > 0)
                {
                    Data.Add(hash);
                }
            }

            Service.SavePriceSet(Data);
        }
        #endregion 数据处理
    }
}
