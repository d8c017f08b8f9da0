using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// 条码方案明细: a barcode plan is up to six items in order (goods, colour, size, the assist
    /// types, supplier, a separator with its character, the serial code with its length) and a
    /// priority. BarcodePlanAction opens it to add ("isalter" 0) or to change the selected plan
    /// ("isalter" 1, the row's "planid"), and sets "parForm" to its own form, whose list is
    /// reloaded after a save.
    /// </summary>
    public class BarcodePlanDetailAction : PageAction<BarcodePlanDetailForm, BarcodePlanDetailServiceProxy>
    {
        private const string SeparatorItem = "分隔符";
        private const string SerialCodeItem = "流水码";

        public BarcodePlanDetailAction(BarcodePlanDetailForm form) : base(form)
        {
        }

        public BarcodePlanDetailAction()
        {
        }

        protected override BarcodePlanDetailForm CreateForm()
        {
            return GamlReader.LoadForm<BarcodePlanDetailForm>("Base/BarcodePlanDetail.gaml");
        }

        private bool IsAlter
        {
            get { return PageParams.GetValue<string>("isalter", "0") == "1"; }
        }

        private string PlanID
        {
            get { return PageParams.GetValue<string>("planid", string.Empty); }
        }

        private DropDownEdit[] Items
        {
            get { return new[] { Form.item1, Form.item2, Form.item3, Form.item4, Form.item5, Form.item6 }; }
        }

        private TextEdit[] CharItems
        {
            get { return new[] { Form.charItem1, Form.charItem2, Form.charItem3, Form.charItem4, Form.charItem5, Form.charItem6 }; }
        }

        private NumberEdit[] LenItems
        {
            get { return new[] { Form.lenItem1, Form.lenItem2, Form.lenItem3, Form.lenItem4, Form.lenItem5, Form.lenItem6 }; }
        }

        /// <summary>
        /// The items numbered as the service numbers them when it saves a plan: goods 1, colour 2,
        /// size 3, the assist types from 4, then supplier, separator and serial code.
        /// </summary>
        private IHashObjectList GetItemList()
        {
            IHashObjectList list = new HashObjectList();
            list.Add(new[] { "id", "text" }, new object[] { "1", "商品" });
            list.Add(new[] { "id", "text" }, new object[] { "2", "颜色" });
            list.Add(new[] { "id", "text" }, new object[] { "3", "尺码" });
            int n = 4;
            foreach (IHashObject assistType in Service.GetAssistType())
            {
                list.Add(new[] { "id", "text" }, new object[] { n.ToString(), assistType.GetValue<string>("typename") });
                n++;
            }
            list.Add(new[] { "id", "text" }, new object[] { n.ToString(), "供应商" });
            list.Add(new[] { "id", "text" }, new object[] { (n + 1).ToString(), SeparatorItem });
            list.Add(new[] { "id", "text" }, new object[] { (n + 2).ToString(), SerialCodeItem });
            return list;
        }

        internal void FormLoad(object sender, EventArgs e)
        {
            IHashObjectList itemList = GetItemList();
            foreach (DropDownEdit item in Items)
            {
                item.DataTextField = "text";
                item.DataValueField = "id";
                item.DataSource = itemList;
            }
            if (IsAlter)
            {
                Form.priority.Value = Service.GetPri(PlanID);
                IList planItems = Service.returnBarcodeItemList(PlanID);
                IHashObject fillChars = Service.returnBarcodeItemFillChar(PlanID);
                int separator = 0;
                for (int i = 0; i < planItems.Count && i < Items.Length; i++)
                {
                    IHashObject planItem = (IHashObject)planItems[i];
                    // The items are stored with two digits ("04"); the list numbers them plainly.
                    Items[i].Value = Convert.ToInt32(planItem["id"]).ToString();
                    string text = planItem.GetValue<string>("text");
                    if (text == SeparatorItem)
                        CharItems[i].Text = fillChars.GetValue<string>("char" + separator++, string.Empty);
                    else if (text == SerialCodeItem)
                        LenItems[i].Value = Service.returnBarcodeItemMaxlen(PlanID);
                }
            }
            for (int i = 0; i < Items.Length; i++)
                SetItemEdits(i);
        }

        /// <summary>
        /// A separator takes its character, the serial code its length; other items take neither.
        /// </summary>
        private void SetItemEdits(int index)
        {
            string text = Items[index].SelectedText;
            CharItems[index].IsEnabled = text == SeparatorItem;
            LenItems[index].IsEnabled = text == SerialCodeItem;
            if (!CharItems[index].IsEnabled) CharItems[index].Text = string.Empty;
            if (!LenItems[index].IsEnabled) LenItems[index].Value = null;
        }

        internal void ItemsDropDownChanged(object sender, EventArgs e)
        {
            int index = Array.IndexOf(Items, sender);
            if (index >= 0) SetItemEdits(index);
        }

        internal void FormClear(object sender, EventArgs e)
        {
            Form.priority.Value = null;
            for (int i = 0; i < Items.Length; i++)
            {
                Items[i].Value = null;
                SetItemEdits(i);
            }
        }

        internal void SavePlan(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            if (data == null) return;
            if (IsAlter)
            {
                data["planid"] = PlanID;
                Service.AlterBarcodePlan(data, result => Saved());
            }
            else
            {
                Service.AddingBarcodePlan(data, result => Saved());
            }
        }

        private void Saved()
        {
            MessageBox.Show("保存成功！", () =>
            {
                BarcodePlanForm parForm = PageParams["parForm"] as BarcodePlanForm;
                if (parForm != null) parForm.BarcodePlanGrid.Refresh(Service.DoQuery());
                Form.Close();
            });
        }
    }
}
