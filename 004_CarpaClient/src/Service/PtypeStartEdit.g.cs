using CarpaClient.Utils;

namespace CarpaClient.Service {
    public class PtypeStartEditAction : Galbenia.Windows.Controls.PageAction<PtypeStartEditForm, CarpaServer.Service.Proxy.PtypeStartEditServiceProxy> {
        private int stockagestock = 0;
        private int stockagestype = 0;
        private int stockagegroup = 0;
        public override void Initialize() {
            base.Initialize();
            ((Galbenia.Windows.Controls.EditControl)base.Form.typeid).Value = ((object)base.PageParams.GetValue<string>("typeid", ""));
            ((Galbenia.Windows.Controls.EditControl)base.Form.ktypeid).Value = ((object)base.PageParams.GetValue<string>("ktypeid", ""));
            ((Galbenia.Windows.Controls.EditControl)base.Form.allowNegativeStock).Value = ((object)((SysData.AllowNegativeStock) ? ("1") : ("0")));
            ((Galbenia.Windows.Controls.NumberEditBase)base.Form.Ptypprice).ReplaceText = ((Limit.LIMIT_CHECKCOSTPRICE) ? ("") : ("****"));
            ((Galbenia.Windows.Controls.NumberEditBase)base.Form.Ptyptotal).ReplaceText = ((Limit.LIMIT_CHECKCOSTPRICE) ? ("") : ("****"));
            this.checkQp();
            this.FormEnable();
            if ((AppUtilsClient.produceName == "V1")) {
                ((Galbenia.Windows.Controls.Control)base.Form.LockNumber).IsVisible = false;
            }
        }
        private void checkQp() {
            if ((AppUtilsClient.produceName == "QP")) {
                return;
            }
            ((Galbenia.Windows.Controls.Control)base.Form.enName).IsVisible = false;
        }
        private void FormEnable() {
            bool enabled = (System.Convert.ToBoolean(((Galbenia.Windows.Controls.GamlContext)base.ServerContext)["IsEnabled"]) && Limit.LIMIT_CHECKCOSTPRICE);
            ((System.Windows.Controls.Control)base.Form.Ptypqty).IsEnabled = enabled;
            bool isVisible = ((Galbenia.Windows.Controls.Control)base.Form.nqty).IsVisible;
            if (isVisible) {
                ((System.Windows.Controls.Control)base.Form.nqty).IsEnabled = enabled;
            }
            ((System.Windows.Controls.Control)base.Form.Ptypprice).IsEnabled = enabled;
            ((System.Windows.Controls.Control)base.Form.Ptyptotal).IsEnabled = enabled;
            ((System.Windows.Controls.Control)base.Form.btnOk).IsEnabled = enabled;
            ((System.Windows.Controls.Control)base.Form.ddlRate).IsEnabled = enabled;
            ((System.Windows.Controls.Control)base.Form.gridstock).IsEnabled = enabled;
            ((System.Windows.Controls.Control)base.Form.gridstype).IsEnabled = enabled;
            ((System.Windows.Controls.Control)base.Form.gridgroup).IsEnabled = enabled;
            if (Limit.LIMIT_INI_STOCKAGE) {
                Carpa.Collections.HashObject ho = ((Galbenia.Windows.Controls.GamlContext)base.ServerContext)["obj"] as Carpa.Collections.HashObject;
                if ((ho != null)) {
                    if ((ho["detailstock"] == null)) {
                        base.Form.tbstock.IsVisible = false;
                    }
                    else {
                        this.stockagestock = ((System.Collections.ICollection)(ho["detailstock"] as System.Collections.IList)).Count;
                    }
                    if ((ho["detailstype"] == null)) {
                        base.Form.tbstype.IsVisible = false;
                    }
                    else {
                        this.stockagestype = ((System.Collections.ICollection)(ho["detailstype"] as System.Collections.IList)).Count;
                    }
                    if ((ho["detailgroup"] == null)) {
                        base.Form.tbgroup.IsVisible = false;
                    }
                    else {
                        this.stockagegroup = ((System.Collections.ICollection)(ho["detailgroup"] as System.Collections.IList)).Count;
                    }
                }
            }
            else {
                base.Form.tbstock.IsVisible = false;
                base.Form.tbstype.IsVisible = false;
                base.Form.tbgroup.IsVisible = false;
            }
            ((Galbenia.Windows.Controls.PageControlBase)base.Form.Tab).IsVisible = (((base.Form.tbstock.IsVisible == true) 
                        || (base.Form.tbstype.IsVisible == true)) 
                        || (base.Form.tbgroup.IsVisible == true));
        }
        public void doOk(object sender, System.EventArgs e) {
            Galbenia.Windows.Common.UIUtils.CheckError(base.Service.Account(base.PageParams.GetValue<string>("ktypeid", "")), "该分支机构已经开账");
            string allowNegativeStock = ((object)((Galbenia.Windows.Controls.EditControl)base.Form.allowNegativeStock).Value).ToString();
            Galbenia.Windows.Common.UIUtils.CheckError(((Galbenia.Windows.Controls.NumberEditBase)base.Form.Ptypprice).ReplaceText == "****", "平均单价无效请重新录入！");
            Carpa.Collections.IHashObject args = base.Form.SaveData();
            base.PageParams.CopyTo(args);
            if ((args["qty"] == null)) {
                args["qty"] = "0";
            }
            if ((args["nqty"] == null)) {
                args["nqty"] = "0";
            }
            if ((args["price"] == null)) {
                args["price"] = "0";
            }
            if ((args["total"] == null)) {
                args["total"] = "0";
            }
            decimal locknumber = ((decimal)(0));
            if ((args.ContainsKey("locknumber") && (string.IsNullOrEmpty(args.GetValue<string>("locknumber", string.Empty)) != true))) {
                locknumber = args.GetValue<decimal>("locknumber", ((decimal)(0)));
            }
            if ((allowNegativeStock == "0")) {
                Galbenia.Windows.Common.UIUtils.CheckError((args.GetValue<decimal>("qty") < ((decimal)(0))), "系统不允许负库存，数量不能为负！");
                Galbenia.Windows.Common.UIUtils.CheckError((args.GetValue<decimal>("price") < ((decimal)(0))), "系统不允许负库存，单价不能为负");
                Galbenia.Windows.Common.UIUtils.CheckError((args.GetValue<decimal>("total") < ((decimal)(0))), "系统不允许负库存，金额不能为负");
                Galbenia.Windows.Common.UIUtils.CheckError((locknumber > args.GetValue<decimal>("qty")), "商品数量不能小于锁库数量！");
            }
            Galbenia.Windows.Common.UIUtils.CheckError((args.GetValue<decimal>("price") < ((decimal)(0))), "系统不允许输入负的单价！\n请重新输入。");
            if ((((args.GetValue<decimal>("qty") < ((decimal)(0)))
                        && (args.GetValue<decimal>("total") > ((decimal)(0)))) 
                        || ((args.GetValue<decimal>("qty") > ((decimal)(0)))
                        && (args.GetValue<decimal>("total") < ((decimal)(0)))))) {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "金额与数量必须同号！\n请重新输入。");
            }
            decimal price = args.GetValue<decimal>("price");
            decimal total = args.GetValue<decimal>("total");
            decimal qty = args.GetValue<decimal>("qty");
            if ((!(((qty != ((decimal)(0))) 
                        && (price != ((decimal)(0)))) 
                        && (total != ((decimal)(0)))) 
                        && !((qty == ((decimal)(0))) 
                        && ((price == ((decimal)(0))) 
                        && (total == ((decimal)(0))))))) {
                Galbenia.Windows.Common.UIUtils.CheckError((((qty == ((decimal)(0))) 
                            || (price != ((decimal)(0)))) 
                            || (total != ((decimal)(0)))), "数量或单价或金额无效！");
            }
            if (base.Form.tbstock.IsVisible) {
                System.Collections.IList list = (args["detailstock"] as System.Collections.IList);
                Galbenia.Windows.Common.UIUtils.CheckError((((System.Collections.ICollection)(list)).Count < this.stockagestock), "仓库库龄不能删除数据");
                foreach (object obj in (list as System.Collections.IEnumerable)) {
                    Carpa.Collections.HashObject ho = ((Carpa.Collections.HashObject)(obj));
                    int index = (ho.GetValue<int>("__rowIndex") + 1);
                    string instockdate = ho.GetValue<string>("instockdate", string.Empty);
                    Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(instockdate), string.Format("仓库库龄第【{0}】行没有填写入库日期", index));
                    Galbenia.Windows.Common.UIUtils.CheckError(((System.Convert.ToDateTime(instockdate) - System.DateTime.Now).TotalDays > 0), string.Format("仓库库龄第【{0}】行入库日期不能大于当前服务器日期", index));
                }
            }
            if (base.Form.tbstype.IsVisible) {
                System.Collections.IList list = (args["detailstype"] as System.Collections.IList);
                Galbenia.Windows.Common.UIUtils.CheckError((((System.Collections.ICollection)(list)).Count < this.stockagestype), "分支机构库龄不能删除数据");
                foreach (object obj in (list as System.Collections.IEnumerable)) {
                    Carpa.Collections.HashObject ho = ((Carpa.Collections.HashObject)(obj));
                    int index = (ho.GetValue<int>("__rowIndex") + 1);
                    string instockdate = ho.GetValue<string>("instockdate", string.Empty);
                    Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(instockdate), string.Format("分支机构库龄第【{0}】行没有填写入库日期", index));
                    Galbenia.Windows.Common.UIUtils.CheckError(((System.Convert.ToDateTime(instockdate) - System.DateTime.Now).TotalDays > 0), string.Format("分支机构库龄第【{0}】行入库日期不能大于当前服务器日期", index));
                }
            }
            if (base.Form.tbgroup.IsVisible) {
                System.Collections.IList list = (args["detailgroup"] as System.Collections.IList);
                Galbenia.Windows.Common.UIUtils.CheckError((((System.Collections.ICollection)(list)).Count < this.stockagegroup), "集团库龄不能删除数据");
                foreach (object obj in (list as System.Collections.IEnumerable)) {
                    Carpa.Collections.HashObject ho = ((Carpa.Collections.HashObject)(obj));
                    int index = (ho.GetValue<int>("__rowIndex") + 1);
                    string instockdate = ho.GetValue<string>("instockdate", string.Empty);
                    Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(instockdate), string.Format("集团库龄第【{0}】行没有填写入库日期", index));
                    Galbenia.Windows.Common.UIUtils.CheckError(((System.Convert.ToDateTime(instockdate) - System.DateTime.Now).TotalDays > 0), string.Format("集团库龄第【{0}】行入库日期不能大于当前服务器日期", index));
                }
            }
            decimal rate = (((object)((Galbenia.Windows.Controls.EditControl)base.Form.ddlRate).Value == null) ? ((decimal)(1)) : decimal.Parse(((object)((Galbenia.Windows.Controls.EditControl)base.Form.ddlRate).Value).ToString()));
            Carpa.Collections.IHashObject unitItem = (base.Form.ddlRate.SelectedItem as Carpa.Collections.IHashObject);
            args["unitsid"] = ((unitItem == null) ? 0 : unitItem.GetValue<int>("unitsid", 0));
            base.Service.SaveDate(args, rate, ((Carpa.Net.WebServiceSucceedEventHandler<bool>)(this.OnSaveSucceed)));
        }
        public void doTotalChange(object sender, System.EventArgs e) {
            Carpa.Collections.IHashObject args = base.Form.SaveData();
            if ((args["qty"] == null)) {
                args["qty"] = "0";
            }
            if ((args["price"] == null)) {
                args["price"] = "0";
            }
            if ((args["total"] == null)) {
                args["total"] = "0";
            }
            if (((args.GetValue<decimal>("qty") != ((decimal)(0))) 
                        && (args.GetValue<decimal>("total") != ((decimal)(0))))) {
                if ((DecimalExt.toString((args.GetValue<decimal>("qty") * args.GetValue<decimal>("price")).ToTotal()) != ((object)((Galbenia.Windows.Controls.EditControl)base.Form.Ptyptotal).Value).ToString())) {
                    args["price"] = ((args.GetValue<decimal>("total") / args.GetValue<decimal>("qty")).ToPrice());
                }
            }
            else {
                args["price"] = 0;
            }
            ((Galbenia.Windows.Controls.EditControl)base.Form.Ptypprice).Value = args["price"];
        }
        public void doPriceChange(object sender, System.EventArgs e) {
            Carpa.Collections.IHashObject args = base.Form.SaveData();
            if ((args["qty"] == null)) {
                args["qty"] = "0";
            }
            if ((args["price"] == null)) {
                args["price"] = "0";
            }
            if ((args["total"] == null)) {
                args["total"] = "0";
            }
            if (((args.GetValue<decimal>("qty") != ((decimal)(0))) 
                        && (args.GetValue<decimal>("price") != ((decimal)(0))))) {
                args["total"] = (args.GetValue<decimal>("qty") * args.GetValue<decimal>("price")).ToTotal();
            }
            else {
                args["total"] = 0;
            }
            ((Galbenia.Windows.Controls.EditControl)base.Form.Ptyptotal).Value = args["total"];
        }
        public void doQtyChange(object sender, System.EventArgs e) {
            Carpa.Collections.IHashObject args = base.Form.SaveData();
            if ((args["qty"] == null)) {
                args["qty"] = "0";
            }
            if ((args["price"] == null)) {
                args["price"] = "0";
            }
            if ((args["total"] == null)) {
                args["total"] = "0";
            }
            if (((args.GetValue<decimal>("qty") != ((decimal)(0))) 
                        && (args.GetValue<decimal>("price") != ((decimal)(0))))) {
                args["total"] = (args.GetValue<decimal>("qty") * args.GetValue<decimal>("price")).ToTotal();
            }
            else {
                args["total"] = 0;
            }
            ((Galbenia.Windows.Controls.EditControl)base.Form.Ptyptotal).Value = args["total"];
            if (System.Convert.ToBoolean(((Galbenia.Windows.Controls.GamlContext)base.ServerContext)["floatnum"])) {
                decimal d = System.Convert.ToDecimal(((Galbenia.Windows.Controls.EditControl)((Galbenia.Windows.Controls.NumberEdit)sender)).Value);
                decimal rate = (((object)((Galbenia.Windows.Controls.EditControl)base.Form.ddlRate).Value == null) ? ((decimal)(1)) : decimal.Parse(((object)((Galbenia.Windows.Controls.EditControl)base.Form.ddlRate).Value).ToString()));
                base.Service.NqtyRate(base.PageParams.GetValue<string>("typeid", ""), ((Carpa.Net.WebServiceSucceedEventHandler<decimal>)(delegate (decimal v) {
                    ((Galbenia.Windows.Controls.EditControl)base.Form.nqty).Value = (d * v * rate);
                })));
            }
        }
        public void doExplain(object sender, System.EventArgs e) {
            Galbenia.Windows.Common.MessageBox.Show("说明：\n--------------------------------------------------------------------------------------------\n（1）金额 ＝ 期初数量 × 平均单价\n（2）期初数量保留小数点后四位，平均单价保留小数点后四位，金额保留小数点后两位\n（3）当录入的小数位数超过系统规定，系统会自动按最长保留位数对其进行四舍五入\n（4）允许只填写 “期初数量” 和 “金额”，由 金额 ÷ 期初数量 反算出平均单价\n（5）因为系统会以 “金额” 为准保存商品库存金额。所以在【确定】之前，系统会由\n          金额 ÷ 期初数量 ＝ 平均单价 反推出平均单价，确保（1）正确。");
        }
        internal void doPTypeUnitsChange(object sender, System.EventArgs e) {
            decimal rate = decimal.Parse(((object)((Galbenia.Windows.Controls.EditControl)base.Form.ddlRate).Value).ToString()).ToTranslateRate();
            decimal exchangerate = decimal.Parse(((object)((Galbenia.Windows.Controls.EditControl)base.Form.ptypeunits).Value).ToString()).ToTranslateRate();
            Carpa.Collections.IHashObject args = base.Form.SaveData();
            if (string.IsNullOrEmpty(args.GetValue<string>("price")) && string.IsNullOrEmpty(args.GetValue<string>("qty")))
                args["total"] = null;
            else {
                if ((((Galbenia.Windows.Controls.EditControl)base.Form.Ptypqty).Value != null)) {
                    ((Galbenia.Windows.Controls.EditControl)base.Form.Ptypqty).Value = (decimal.Parse(((object)((Galbenia.Windows.Controls.EditControl)base.Form.Ptypqty).Value).ToString()) * exchangerate / rate).ToQty();
                }
                if ((((Galbenia.Windows.Controls.EditControl)base.Form.Ptypprice).Value != null)) {
                    ((Galbenia.Windows.Controls.EditControl)base.Form.Ptypprice).Value = (decimal.Parse(((object)((Galbenia.Windows.Controls.EditControl)base.Form.Ptypprice).Value).ToString()) / exchangerate * rate).ToPrice();
                }
                if ((((Galbenia.Windows.Controls.EditControl)base.Form.LockNumber).Value != null)) {
                    ((Galbenia.Windows.Controls.EditControl)base.Form.LockNumber).Value = (decimal.Parse(((object)((Galbenia.Windows.Controls.EditControl)base.Form.LockNumber).Value).ToString()) * exchangerate / rate).ToPrice();
                }
            }
            ((Galbenia.Windows.Controls.EditControl)base.Form.ptypeunits).Value = ((Galbenia.Windows.Controls.EditControl)base.Form.ddlRate).Value;
        }
        public virtual void doGridCellBeginEdit_StockAge(object sender, Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs e) {
            if ((e.Column.DataField == "instockdate")) {
                if ((e.RowData == null)) {
                    e.Cancel = true;
                }
            }
        }
        public PtypeStartEditAction(PtypeStartEditForm form) : 
                base(form) {
        }
        public PtypeStartEditAction() {
        }
        protected override PtypeStartEditForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PtypeStartEditForm>("Service/PtypeStartEdit.gaml");
        }
        private void OnSaveSucceed(bool bflag) {
            if (bflag) Galbenia.Windows.Common.MessageBox.Show("期初保存成功", new Galbenia.Windows.Common.MessageBoxShowClosedHandler(OnSaveMessageClosed));
        }
        private void OnSaveMessageClosed() {
            base.Form.DoOk();
        }
    }
}
