using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// Fixed asset card page. PageParams "type" picks the mode: "add" starts from the server's
    /// initial data, "replicate", "modify" and "query" load the card; "query" only shows it.
    /// Values follow each other as they are typed: the original value from the foreign-currency
    /// value and rate, the net value, and the salvage amount and rate.
    /// </summary>
    public class FixedassetscardEditAction : PageAction<FixedassetscardEditForm, FixedassetscardEditServiceProxy>
    {
        public FixedassetscardEditAction(FixedassetscardEditForm form) : base(form) { }

        public FixedassetscardEditAction() : base() { }

        protected override FixedassetscardEditForm CreateForm()
        {
            return GamlReader.LoadForm<FixedassetscardEditForm>("Base/FixedassetscardEdit.gaml");
        }

        string PageType
        {
            get { return this.PageParams.GetValue<string>("type", "add"); }
        }

        string Stypeid
        {
            get { return Convert.ToString(this.Form.stype.Value); }
        }

        public void doformloaded(object sender, EventArgs e)
        {
            if (PageType == "add")
            {
                this.Form.DataSource = Service.IniFormData(this.PageParams);
            }
            else
            {
                this.Form.DataSource = Service.getCardInfo(this.PageParams);
                // A copy is saved as a new card.
                if (PageType == "replicate")
                    this.Form.cardid.Value = "";
            }
            bool readOnly = PageType == "query";
            this.Form.btnOk.IsEnabled = !readOnly;
            this.Form.btnOkadd.IsEnabled = !readOnly && PageType != "modify";
            this.Form.btnadd.IsEnabled = !readOnly;
            this.Form.btnmodify.IsEnabled = !readOnly;
            this.Form.btndel.IsEnabled = !readOnly;
            this.Form.AddBill.IsEnabled = !string.IsNullOrEmpty(Convert.ToString(this.Form.cardid.Value));
            this.Form.DepBill.IsEnabled = !string.IsNullOrEmpty(Convert.ToString(this.Form.cardid.Value));
            SetWorkFields();
        }

        /// <summary>
        /// The department, category, place and accounts belong to a branch, so a change of branch
        /// clears them.
        /// </summary>
        public void doClearByStype(object sender, EventArgs e)
        {
            foreach (XWSelectorEdit edit in new XWSelectorEdit[] { this.Form.dtype, this.Form.categoryid, this.Form.locationid, this.Form.assertatypeid, this.Form.depatypeid, this.Form.disatypeid, this.Form.devalueatypeid })
            {
                edit.Value = null;
                edit.Text = "";
            }
        }

        public void doSelect(object sender, SelectorInitEventArgs e)
        {
            PassStype(sender);
        }

        public void doLocationSelete(object sender, SelectorInitEventArgs e)
        {
            PassStype(sender);
        }

        public void doConditionSelect(object sender, SelectorInitEventArgs e)
        {
            PassStype(sender);
        }

        public void doBusinessSelector(object sender, SelectorInitEventArgs e)
        {
            PassStype(sender);
        }

        public void doSelectUnits(object sender, SelectorInitEventArgs e)
        {
            PassStype(sender);
        }

        public void doSelectLocationid(object sender, SelectorButtonClickEventArgs e)
        {
            PassStype(e.Edit);
        }

        public void doSelectPtypeUnit(object sender, SelectorButtonClickEventArgs e)
        {
            PassStype(e.Edit);
        }

        /// <summary>
        /// The selectors list only what belongs to the card's branch.
        /// </summary>
        void PassStype(object selector)
        {
            ((SelectorEdit)selector).SelectorPageParams["stypeid"] = Stypeid;
        }

        /// <summary>
        /// A category brings its default accounts and depreciation settings.
        /// </summary>
        public void doCategoryChange(object sender, EventArgs e)
        {
            string categoryId = Convert.ToString(this.Form.categoryid.Value);
            if (string.IsNullOrEmpty(categoryId))
                return;
            Service.getcategoryatype(Stypeid, categoryId, delegate(IHashObject result)
            {
                SetValues(result);
                SetWorkFields();
            });
        }

        void SetValues(IHashObject values)
        {
            if (values == null)
                return;
            foreach (string key in values.Keys)
                this.Form.DataController.SetValue(key, values[key]);
        }

        public void doChangeRate(object sender, EventArgs e)
        {
            Service.getRate(Convert.ToString(this.Form.accurrency.Value), delegate(IHashObject result)
            {
                SetValues(result);
                doChangeTotal(sender, e);
            });
        }

        public void dorateChange(object sender, EventArgs e)
        {
            doChangeTotal(sender, e);
        }

        /// <summary>
        /// 原值 = 外币原值 × 汇率
        /// </summary>
        public void doChangeTotal(object sender, EventArgs e)
        {
            this.Form.total.Value = ToDouble(this.Form.ftotal.Value) * ToDouble(this.Form.rate.Value);
            doChangenetvalue(sender, e);
        }

        /// <summary>
        /// 净值 = 原值 - 累计折旧 - 减值准备
        /// </summary>
        public void doChangenetvalue(object sender, EventArgs e)
        {
            this.Form.netvalue.Value = ToDouble(this.Form.total.Value) - ToDouble(this.Form.deptotal.Value) - ToDouble(this.Form.devalueready.Value);
        }

        static double ToDouble(object value)
        {
            return value == null || Convert.ToString(value) == "" ? 0d : Convert.ToDouble(value);
        }

        /// <summary>
        /// 预计净残值与净残值率互算，净残值不超过原值的一半
        /// </summary>
        public void doSalvage(object sender, EventArgs e)
        {
            double total = ToDouble(this.Form.total.Value);
            if (((NumberEdit)sender).DataField == "netsalvage")
            {
                if (this.Form.netsalvage.Text == "")
                    return;
                if (ToDouble(this.Form.netsalvage.Value) > total / 2)
                {
                    this.Form.netsalvagerate.Text = string.Empty;
                    this.Form.netsalvage.Text = string.Empty;
                    UIUtils.CheckError(true, "预计净残值不能大于原值的一半！");
                }
                this.Form.netsalvagerate.Value = total == 0 ? 0d : ToDouble(this.Form.netsalvage.Value) / total * 100;
            }
            else
            {
                if (this.Form.netsalvagerate.Text == "")
                    return;
                if (ToDouble(this.Form.netsalvagerate.Value) > 50)
                {
                    this.Form.netsalvagerate.Text = string.Empty;
                    this.Form.netsalvage.Text = string.Empty;
                    UIUtils.CheckError(true, "预计净残值率不能大于50%！");
                }
                this.Form.netsalvage.Value = total * ToDouble(this.Form.netsalvagerate.Value) / 100;
            }
        }

        public void doChangeDepreciationmean(object sender, EventArgs e)
        {
            SetWorkFields();
        }

        /// <summary>
        /// Only the workload method (工作量法) depreciates by work done; the others by time.
        /// </summary>
        void SetWorkFields()
        {
            bool byWork = (this.Form.depreciationmean.SelectedText ?? "").Contains("工作量");
            this.Form.ExpectWork.IsEnabled = byWork;
            this.Form.FinishWork.IsEnabled = byWork;
            this.Form.workunit.IsEnabled = byWork;
            this.Form.duryear.IsEnabled = !byWork;
            this.Form.durmonth.IsEnabled = !byWork;
        }

        public void doAdd(object sender, EventArgs e)
        {
            this.Form.grid.AppendRowData(this.Form.grid.CreateRowData(), true);
        }

        public void doModify(object sender, EventArgs e)
        {
            UIUtils.CheckError(this.Form.grid.SelectedRowData == null, "请选择要修改的行！");
            this.Form.grid.FocusSelectedRowColumn("locationid");
        }

        public void doDel(object sender, EventArgs e)
        {
            UIUtils.CheckError(this.Form.grid.SelectedRowData == null, "请选择要删除的行！");
            this.Form.grid.ClearSelectedRowData();
        }

        /// <summary>
        /// 保存; the "save and add" button starts a new card afterwards.
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            UIUtils.CheckError(this.Form.edUserCode.Text == "", "编号不能为空！");
            UIUtils.CheckError(this.Form.edFullName.Text == "", "名称不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(this.Form.categoryid.Value)), "资产类别不能为空！");
            IHashObject data = this.Form.SaveData();
            data["type"] = PageType;
            data["ini"] = this.PageParams.GetValue<int>("ini", 0);
            data["detail"] = this.Form.grid.SaveData();
            bool andAdd = sender == this.Form.btnOkadd;
            Service.save(data, delegate(int result)
            {
                if (andAdd)
                {
                    this.Form.DataSource = Service.IniFormData(this.PageParams);
                    this.Form.edUserCode.Focus();
                }
                else
                    this.Form.DoOk();
            });
        }

        public void doCreateAddBill(object sender, EventArgs e)
        {
            Service.IfCreateAddBill(Convert.ToString(this.Form.cardid.Value), Stypeid, "", delegate(string msg)
            {
                UIUtils.CheckError(!string.IsNullOrEmpty(msg), msg);
                MessageBox.Show("增加单已生成！");
            });
        }

        /// <summary>
        /// 重新生成折旧计划
        /// </summary>
        public void doQueryDepbill(object sender, EventArgs e)
        {
            Service.ReCreateDepreciationPlan(Convert.ToString(this.Form.cardid.Value), delegate(bool ok)
            {
                MessageBox.Show(ok ? "折旧计划已生成！" : "折旧计划生成失败！");
            });
        }
    }
}
