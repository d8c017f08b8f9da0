// Written after AdminStartUsingTopAction (its 科目期初 tab: period text, branch/currency change, edit snapshot,
// row colour, save of leaf rows, balance check), the form AccountingPeriodForm and AccountingPeriodServiceProxy.
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using CarpaClient.Plug;
using CarpaClient.ImportOCX;

namespace CarpaClient.Service
{
    /// <summary>
    /// 科目期初：一行一个科目的期初余额录入（本币、外币或综合本位币），从会计期间菜单和数据导入打开。
    /// </summary>
    public class AccountingPeriodAction : PageAction<AccountingPeriodForm, AccountingPeriodServiceProxy>
    {
        private IHashObject periodTime;
        private int currency;
        private decimal[] selfOldValue;
        private decimal[] foreignOldValue;
        private int modifyFlag = 0;

        public AccountingPeriodAction(AccountingPeriodForm form)
            : base(form)
        {
        }

        public AccountingPeriodAction()
        {
        }

        protected override AccountingPeriodForm CreateForm()
        {
            return GamlReader.LoadForm<AccountingPeriodForm>("Service/AccountingPeriod.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            periodTime = ServerContext["periodtime"] as IHashObject;
            Form.accountperiodtime.Text = string.Concat("期初：", periodTime.GetValue<string>("year"), "年", periodTime.GetValue<string>("month"), "期");
            IHashObject selfObj = ServerContext["selfcid"] as IHashObject;
            Form.selfcid.Value = selfObj;
            currency = selfObj.GetValue<int>("cid");
            Form.btnbalance.IsEnabled = false;
            Form.btnUseTop.IsVisible = (bool)ServerContext["usetopvisible"];
            // 期初数据不可修改时整张表只读，不能保存
            if ((bool)ServerContext["isstypemodify"])
            {
                Form.grid.IsReadOnly = true;
                Form.btnSave.IsEnabled = false;
            }
        }

        /// <summary>
        /// 默认分支机构为非独立核算机构时清空选择（同 AdminStartUsingTopAction.FormLoaded）；
        /// 从数据导入打开（dr）时直接引入数据。
        /// </summary>
        internal void OnLoaded(object sender, EventArgs e)
        {
            if ((bool)ServerContext["isselfverify"])
            {
                MessageBox.Show("默认选择的分支机构是非独立核算机构，请重新选择!");
                Form.stype.Text = string.Empty;
                Form.stype.Value = "";
            }
            if (PageParams.ContainsKey("dr") && PageParams.GetValue<string>("dr") == "dr")
                ImportData(sender, e);
        }

        /// <summary>
        /// 分支机构、币别、显示方式改变：有未保存的修改先问是否保存，再按新条件刷新表格。
        /// </summary>
        public void doSelectedChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.stype.Text))
            {
                MessageBox.Show("请选择分支机构！");
                Form.grid.DataSource = null;
                return;
            }
            if (modifyFlag == 1)
            {
                MessageBox.Confirm("是否保存修改？", delegate(bool result)
                {
                    if (result)
                        doSaveData(null, null);
                    RefreshGrid();
                });
            }
            else
                RefreshGrid();
        }

        private void RefreshGrid()
        {
            IHashObject o = Form.SaveData();
            currency = o.GetValue<int>("cid");
            // 综合本位币（-1）只能查看与试算平衡
            Form.btnSave.IsEnabled = currency != -1 && !Form.grid.IsReadOnly;
            Form.btnbalance.IsEnabled = currency == -1;
            Form.grid.Pager.Refresh(o);
            modifyFlag = 0;
        }

        private bool IsSelfCurrency
        {
            get { return currency == ((IHashObject)Form.selfcid.Value).GetValue<int>("cid"); }
        }

        /// <summary>
        /// 编辑前缓存本行的借、贷、期初、年初值；有款项的科目只能通过款项编辑，非损益科目不能编辑损益栏，
        /// 损益科目不能编辑期初余额栏（同 AdminStartUsingTopAction.doGetOldIHashObject）。
        /// </summary>
        public void doGetOldIHashObject(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null || row.GetValue<string>("usercode", string.Empty).Equals(string.Empty))//科目名称为空.
            {
                e.Cancel = true;
                return;
            }
            if (IsSelfCurrency)//本币
            {
                selfOldValue = new decimal[4];
                selfOldValue[0] = row.GetValue<decimal>("borrow", new decimal(0));
                selfOldValue[1] = row.GetValue<decimal>("lend", new decimal(0));
                selfOldValue[2] = row.GetValue<decimal>("qichu", new decimal(0));
                selfOldValue[3] = row.GetValue<decimal>("nianchu", new decimal(0));
                if (row.GetValue<int>("totalcount") > 0 && !e.Column.ColumnName.Equals("assist"))//如果有款项的情况下，要禁止借方和贷方栏的编辑
                    e.Cancel = true;
                if (row.GetValue<int>("totalcount") == 0 && e.Column.ColumnName.Equals("assist"))//如果没有款项的情况下，要禁止单击款项查看按钮
                    e.Cancel = true;
                if (row.GetValue<string>("issunyi", "false").Equals("false") && e.Column.ColumnName.Equals("sunyi"))//如果本科目不是建议损益科目禁止编辑建议损益金额栏
                    e.Cancel = true;
            }
            else//外币
            {
                foreignOldValue = new decimal[8];
                foreignOldValue[0] = row.GetValue<decimal>("oriborrow", new decimal(0));
                foreignOldValue[1] = row.GetValue<decimal>("orilend", new decimal(0));
                foreignOldValue[2] = row.GetValue<decimal>("oriqichu", new decimal(0));
                foreignOldValue[3] = row.GetValue<decimal>("orinianchu", new decimal(0));
                foreignOldValue[4] = row.GetValue<decimal>("selfborrow", new decimal(0));
                foreignOldValue[5] = row.GetValue<decimal>("selflend", new decimal(0));
                foreignOldValue[6] = row.GetValue<decimal>("selfqichu", new decimal(0));
                foreignOldValue[7] = row.GetValue<decimal>("selfnianchu", new decimal(0));
                if (row.GetValue<int>("totalcount") > 0 && !e.Column.ColumnName.Equals("oriassist"))
                    e.Cancel = true;
                if (row.GetValue<int>("totalcount") == 0 && e.Column.ColumnName.Equals("oriassist"))
                    e.Cancel = true;
            }
            //不论本币或本外币，且如果是建议损益科目的话都禁止编辑期初余额栏
            if (row.GetValue<string>("issunyi", "false").Equals("true") && (e.Column.ColumnName.Equals("qichu") || e.Column.ColumnName.Equals("oriqichu") || e.Column.ColumnName.Equals("selfqichu")))
                e.Cancel = true;
        }

        /// <summary>
        /// 有款项的科目行给与底色标注
        /// </summary>
        public void doRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null)
                return;
            if (row.GetValue<int>("totalcount") > 0)
                e.BackColor = "#7D916F";
        }

        public void doDataChange(object sender, EventArgs e)
        {
            modifyFlag = 1;
        }

        /// <summary>
        /// 试算平衡
        /// </summary>
        public void doBalance(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CalPeriodBalanceAction));
            IHashObject pars = Form.SaveData();
            pars["showbtnInsert"] = true;
            action.PageParams = pars;
            action.ExecuteModal();
        }

        /// <summary>
        /// 只保存没有子科目的行；父科目由下级汇总。
        /// </summary>
        public void doSaveData(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.stype.Text))
                UIUtils.CheckError(true, "请选择分支机构！");
            if (Form.grid.RecordCount == 0)
                UIUtils.CheckError(true, "无任何数据!");
            string stypeid = Form.SaveData().GetValue<string>("stypeid");
            HashObjectList hal = new HashObjectList();
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                IHashObject o = Form.grid.GetRowData(i);
                if (o.GetValue<int>("sonnum") == 0)//没有子科目的时候才能保存
                {
                    o["cid"] = currency;
                    o["stypeid"] = stypeid;
                    o["isSelf"] = IsSelfCurrency;
                    hal.Add(o);
                }
            }
            IHashObject par = new HashObject();
            par["list"] = hal;
            par["cid"] = currency;
            Service.Save(par, delegate(bool result)
            {
                if (result)
                {
                    MessageBox.Show("保存成功！", delegate
                    {
                        Form.grid.Pager.Refresh(Form.SaveData());
                        modifyFlag = 0;
                    });
                }
                else
                {
                    MessageBox.Show("保存失败！");
                }
            });
        }

        /// <summary>
        /// 往来款、存货、固定资产三个引入按钮：按所选科目打开对应的期初明细录入页（往来/存货同一页，pagetype 区分），
        /// 关闭后刷新表格。
        /// </summary>
        public void doImportBalance(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            IHashObject pars = new HashObject();
            pars["stypeid"] = Form.SaveData().GetValue<string>("stypeid");
            pars["typeid"] = row.GetValue<string>("typeid");
            pars["atypeid"] = row.GetValue<string>("typeid");
            pars["cid"] = currency;
            pars["isSelf"] = IsSelfCurrency;
            // 期初所在的年度、期间：引入页查是否已有期初、保存期初金额时用
            pars["year"] = periodTime.GetValue<string>("year");
            pars["month"] = periodTime.GetValue<string>("month");
            PageAction action;
            if (sender == Form.btnAssetsImport)
                action = ObjectFactory.Create<PageAction>(typeof(AccountPeriodAssetsInsertAction));
            else
            {
                pars["pagetype"] = sender == Form.btnStockImport ? "stock" : "cg";
                action = ObjectFactory.Create<PageAction>(typeof(AccountPeriodCGInsertAction));
            }
            action.PageParams = pars;
            action.ExecuteModal();
            action.Form.Ok += delegate
            {
                Form.grid.Pager.Refresh(Form.SaveData());
            };
        }

        /// <summary>
        /// 批量新增：服务器返回的提示原样显示，再刷新表格。
        /// </summary>
        public void doBatchInsert(object sender, EventArgs e)
        {
            IHashObject param = Form.SaveData();
            param["cid"] = currency;
            Service.doBatchInsert(param, delegate(string result)
            {
                if (!string.IsNullOrEmpty(result))
                    MessageBox.Show(result);
                Form.grid.Pager.Refresh(Form.SaveData());
            });
        }

        /// <summary>
        /// 启用向导（usetopvisible 时可见）
        /// </summary>
        public void doUseTop(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AdminStartUsingTopAction));
            action.ExecuteMDI();
        }

        /// <summary>
        /// 引入数据：科目期初模板（模板按页名命名，同库存期初、借欠期初的模板）
        /// </summary>
        public void ImportData(object sender, EventArgs e)
        {
            IHashObject jo = new HashObject();
            jo["stypeid"] = Form.SaveData().GetValue<string>("stypeid");
            jo["cid"] = currency;
            ImportUtils.SendConfigData("科目期初模板.xml", ImportUtils.Add(jo));
            Form.grid.Pager.Refresh(Form.SaveData());
        }
    }
}
