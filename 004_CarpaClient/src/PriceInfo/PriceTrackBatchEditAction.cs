/*
 * Drives a batch edit dialog for price tracking. Initialize sets the warning label and y1's type,
 * then loads PriceTypeList from the server context. Each change of price type rebuilds the Rule
 * and r1 choice lists from comma-separated texts and resets y1. doConfirm checks one
 * divide-by-zero case and asks for confirmation. It then sends the page parameters and the five
 * control values to SavePriceInfo and maps the result code to a message. onChanger1 indexes
 * PriceTypeList, so price-type handling depends on Initialize having filled it first.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using CarpaClient.Plug;
using CarpaClient.Utils;
using System.Windows;
namespace CarpaClient.PriceInfo
{
    public class PriceTrackBatchEditAction : PageAction<PriceTrackBatchEditForm, CarpaServer.PriceInfo.Proxy.PriceTrackBatchEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The label text depends on UserConfig.PriceTrackType and SysData.IfSType; see
            // returnMessge.
            Form.labpricetrack.Text = returnMessge();
            EditTypeName();

            // Cast to an object array; onChanger1 reads entries 0, 1 and 2 as comma-separated
            // option lists.
            PriceTypeList = (object[])ServerContext["pricetypelist"];
        }

        /// <summary>
        /// Rebuilds the rule list, then the r1 list, then sets y1's type and clears its value.
        /// </summary>
        internal void onChangePriceType(object sender, EventArgs e)
        {
            onChangeRuleBind();
            onChanger1();
            EditTypeName();
        }

        /// <summary>
        /// Maps the price type code to y1's TypeName: "1" gives discount, "4" gives tax, and "2",
        /// "3" and "5" give price. Any other code leaves the empty string. y1 is reset to 0 each
        /// time, so an amount typed for the previous type does not carry over.
        /// </summary>
        private void EditTypeName()
        {
            string s = String.Empty;
            switch (Form.PriceType.Value.ToString())
            {
                case "1":
                    s = "discount";
                    break;
                case "2":
                    s = "price";
                    break;
                case "3":
                    s = "price";
                    break;
                case "4":
                    s = "tax";
                    break;
                case "5":
                    s = "price";
                    break;
            }
            Form.y1.TypeName = s;
            Form.y1.Value = 0;
        }

        /// <summary>
        /// Each price type has one string holding two recalculation rules, split on the comma. For
        /// type "1" the result is two rows, with values 1 and 2, and the first is selected. For an
        /// unknown code the string is empty, and Split yields one empty element, so there is a
        /// single row with empty text and value 1.
        /// </summary>
        private void onChangeRuleBind()
        {
            string s = string.Empty;
            switch (Form.PriceType.Value.ToString())
            {
                case "1":
                    s = "单价、税率不变，反算折后单价和含税单价,折后单价、含税单价、税率不变，反算单价";
                    break;
                case "2":
                    s = "扣率、税率不变，反算折后单价和含税单价,折后单价、含税单价、税率不变，反算扣率";
                    break;
                case "3":
                    s = "单价、税率不变，反算扣率和含税单价,扣率、税率不变，反算单价和含税单价";
                    break;
                case "4":
                    s = "含税单价、扣率不变，反算折后单价和单价,折后单价、扣率、单价不变，反算含税单价";
                    break;
                case "5":
                    s = "税率、扣率不变，反算折后单价和单价,税率、单价不变，反算折后单价和扣率";
                    break;
            }

            IHashObjectList list = new HashObjectList();
            for (int i = 0; i < (s.Split(',')).Length; i++)
            {
                IHashObject row = new HashObject();
                row["text"] = s.Split(',')[i];
                row["value"] = i+1;
                list.Add(row);
            }
            Form.Rule.DataSource = list;
            Form.Rule.SelectedIndex = 0;
        }

        /// <summary>
        /// Type "1" reads PriceTypeList[0], type "4" reads [2], and every other type reads [1].
        /// </summary>
        private void onChanger1()
        {
            string s = string.Empty;
            switch (Form.PriceType.Value.ToString())
            {
                case "1":
                    s = PriceTypeList[0].ToString();
                    break;
                case "4":
                    s = PriceTypeList[2].ToString();
                    break;
                default:
                    s = PriceTypeList[1].ToString();
                    break;
            }

            IHashObjectList list = new HashObjectList();
            if (Form.r1.Items.Count > 0)
            {
                // If r1 already holds more than two items and the type is "2" or "3", the list is
                // kept and only the selection moves: index 0 for "2", index 1 for "3".
                if ((Form.PriceType.Value.ToString() == "2" || Form.PriceType.Value.ToString() == "3") && Form.r1.Items.Count > 2)
                {
                     if (Form.PriceType.Value.ToString() == "2")Form.r1.SelectedIndex = 0;
                     if (Form.PriceType.Value.ToString() == "3") Form.r1.SelectedIndex = 1;
                }
                else
                {
                    // Otherwise the list is rebuilt with r1text/r1value rows numbered from 1, and
                    // the first row is selected.
                    for (int i = 0; i < (s.Split(',')).Length; i++)
                    {
                        IHashObject row = new HashObject();
                        row["r1text"] = s.Split(',')[i];
                        row["r1value"] = i + 1;
                        list.Add(row);
                    }
                    Form.r1.DataSource = list;
                    Form.r1.SelectedIndex = 0;
                }  
            }
            else
            {
                
                for (int i = 0; i < (s.Split(',')).Length; i++)
                {
                    IHashObject row = new HashObject();
                    row["r1text"] = s.Split(',')[i];
                    row["r1value"] = i + 1;
                    list.Add(row);
                }
                Form.r1.DataSource = list;
                Form.r1.SelectedIndex = 0;
                // On a first fill, type "3" then selects the second entry instead of the first.
                if (Form.PriceType.Value.ToString() == "2") Form.r1.SelectedIndex = 0;
                if (Form.PriceType.Value.ToString() == "3") Form.r1.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// The warning names the scope of the change. With PriceTrackType 0 it covers the goods'
        /// settlement units. Otherwise, with branch types on, it covers branches, goods and
        /// settlement units, and without them it covers goods and trading units.
        /// </summary>
        private string returnMessge()
        {
            if (UserConfig.PriceTrackType==0)
            {
                return "注意：本操作会应用到当前列表的所有商品结算单位，请谨慎使用！";
            }
            else
            {
                if (SysData.IfSType)
                    return "注意：本操作会应用到当前列表的所有分支机构、商品、结算单位，请谨慎使用！";
                else
                    return "注意：本操作会应用到当前列表的所有商品往来单位，请谨慎使用！";
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // An l1 value of "4" with y1 equal to zero is reported as a divide-by-zero error.
            if (Form.l1.Value.ToString() == "4" && Convert.ToDecimal(Form.y1.Value) == 0)
                UIUtils.CheckError(true, "不能被零除！");
            // The save request is built and sent only inside the confirmation's OK callback.
            MessageBoxConfirm.ConfirmOk(string.Format("本操作会应用到当前列表的所有{0}\n\n" + "是否确定修改！",returnMessge()), delegate()
            {
                IHashObject pageValue = new HashObject();
                // PageParams are copied first, so the five control values below replace any keys
                // with the same names.
                Form.PageParams.CopyTo(pageValue);
                pageValue["pricetype"] = Form.PriceType.Value;
                pageValue["rule"] = Form.Rule.Value;
                pageValue["r1"] = Form.r1.Value;
                pageValue["l1"] = Form.l1.Value;
                pageValue["y1"] = Form.y1.Value;
                Service.ShowWaiting(Form, "请稍候...");
                // Result codes: 0 is success. -999 means the adjusted discount fell below the
                // user's minimum, which is fetched with GetMinDiscount and shown in the error. Any
                // other code is a generic failure.
                Service.SavePriceInfo(pageValue, delegate(int r)
                {
                    if (r == 0)
                        new MessageBoxDelegate().doMessageBoxDelegateOk("批量修改价格跟踪成功！", Form);
                    else if (r == -999)
                    {
                        string discountinfo = Service.GetMinDiscount(UserInfo.UserID).ToDiscountDisplay();
                        UIUtils.CheckError(true, string.Format("通过加减后的折扣值小于您的最低折扣{0},不能保存,请确认后重试!", discountinfo));
                    }
                    else
                        UIUtils.CheckError(true, "发生未知错误，批量修改失败！");
                });
            });
        }
        /// <summary>
        /// Sends the same request and handles results like doConfirm's callback, but has no zero
        /// check and no confirmation.
        /// </summary>
        private void doSave()
        {
            IHashObject pageValue = new HashObject();
            Form.PageParams.CopyTo(pageValue);
            pageValue["pricetype"] = Form.PriceType.Value;
            pageValue["rule"] = Form.Rule.Value;
            pageValue["r1"] = Form.r1.Value;
            pageValue["l1"] = Form.l1.Value;
            pageValue["y1"] = Form.y1.Value;
            Service.ShowWaiting(Form, "请稍候...");
            Service.SavePriceInfo(pageValue, delegate(int r)
            {
                if (r == 0)
                    new MessageBoxDelegate().doMessageBoxDelegateOk("批量修改价格跟踪成功！", Form);
                else if (r == -999)
                {
                    string discountinfo = Service.GetMinDiscount(UserInfo.UserID).ToDiscountDisplay();
                    UIUtils.CheckError(true, string.Format("通过加减后的折扣值小于您的最低折扣{0},不能保存,请确认后重试!", discountinfo));
                }
                else
                    UIUtils.CheckError(true, "发生未知错误，批量修改失败！");
            });
        }
        /// <summary>
        /// Maps a save result code to messages the same way as the save callbacks.
        /// </summary>
        private void onSaveCompleted(int r)
        {
            if (r == 0)
                new MessageBoxDelegate().doMessageBoxDelegateOk("批量修改价格跟踪成功！", Form);
            else if (r == -999)
            {
                string discountinfo = Service.GetMinDiscount(UserInfo.UserID).ToDiscountDisplay();
                UIUtils.CheckError(true, string.Format("通过加减后的折扣值小于您的最低折扣{0},不能保存,请确认后重试!", discountinfo));
            }
            else
                UIUtils.CheckError(true, "发生未知错误，批量修改失败！");
        }

        /// <summary>
        /// 价格类型滚动数字数组
        /// </summary>
        private object[] PriceTypeList = null;

        /// <summary>
        /// Runs the price-type handler once, so Rule, r1 and y1 are filled for the initial price
        /// type.
        /// </summary>
        internal void onloaded(object sender, EventArgs e)
        {
            onChangePriceType(null, null);
        }

        public PriceTrackBatchEditAction(PriceTrackBatchEditForm form)
            : base(form)
        {
        }
        public PriceTrackBatchEditAction()
        { }

        protected override PriceTrackBatchEditForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PriceTrackBatchEditForm>("PriceInfo/PriceTrackBatchEdit.gaml");
        }
    }
}
