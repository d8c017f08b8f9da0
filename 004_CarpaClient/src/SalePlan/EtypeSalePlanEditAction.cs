using System;
using System.Collections;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Web.Ajax;
using Carpa.Collections;
using CarpaServer.SalePlan.Proxy;

namespace CarpaClient.SalePlan
{
    /// <summary>
    /// 职员销售计划编辑: opened by EtypeSalePlanAction (add, or modify with the selected row). As
    /// the department plan one level up (DtypeSalePlanEditAction), it splits a department plan's
    /// rated and planned amounts over employees, and each employee's totals over the plan's periods
    /// (columns "index0", "plan0", "index1", ...).
    /// </summary>
    public class EtypeSalePlanEditAction : PageAction<EtypeSalePlanEditForm, EtypeSalePlanEditServiceProxy>
    {
        public EtypeSalePlanEditAction(EtypeSalePlanEditForm form)
            : base(form)
        {
        }

        public EtypeSalePlanEditAction()
        {
        }

        protected override EtypeSalePlanEditForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<EtypeSalePlanEditForm>("SalePlan/EtypeSalePlanEdit.gaml");
        }

        /// <summary>
        /// 计数额定计划时间列
        /// </summary>
        private int timescalecount = 0;
        private string indexdefield = "index";
        private string plandefield = "plan";

        /// <summary>
        /// 部门原始值
        /// </summary>
        IHashObject oldDtype = new HashObject();

        public override void Initialize()
        {
            base.Initialize();
            this.Form.moneyunit.Text = "元";
            this.Form.moneyunit.IsReadOnly = true;
            this.Form.plan.Label = "上级计划：";
            this.Form.alltotol.IsReadOnly = true;
            this.Form.allplan.IsReadOnly = true;
            if (base.PageParams.GetValue<string>("ifmodify", "") != "1") return;

            this.Form.dtype.IsReadOnly = true;
            this.Form.plan.IsReadOnly = true;
            InitGrid();
        }

        //修改：按计划的时段加列后绑定数据
        private void InitGrid()
        {
            IList timelist = ServerContext["timedetail"] as IList;
            AddGridColumns(timelist);
            IHashObject rowdata = ServerContext["plandata"] as IHashObject;
            rowdata["planid"] = PageParams.GetValue<string>("planid");
            Form.DataSource = rowdata;

            this.Form.timeid.Value = PageParams.GetValue<string>("timeid", "");
            this.Form.planid.Value = PageParams.GetValue<string>("planid", "");
            this.Form.dplanid.Value = PageParams.GetValue<string>("dplanid", "");
            this.Form.stypeid.Value = PageParams.GetValue<string>("stypeid", "");
            this.Form.dtypeid.Value = PageParams.GetValue<string>("dtypeid", "");
            this.Form.dtype.Value = PageParams.GetValue<string>("dtypeid", "");
            this.Form.dtype.Text = PageParams.GetValue<string>("dfullname");

            IHashObjectList list = new HashObjectList();
            IHashObject temp = new HashObject();
            temp["fullname"] = PageParams.GetValue<string>("dpfullname");
            temp["id"] = PageParams.GetValue<string>("dplanid");
            list.Add(temp);
            Form.plan.DataSource = list;
            Form.plan.Value = PageParams.GetValue<string>("dplanid");
        }

        //增加额定和计划的时段列
        private void AddGridColumns(IList timelist)
        {
            if (Form.grid.Columns.Count > 5) return;
            timescalecount = timelist.Count;
            for (int i = 0; i < timelist.Count; i++)
            {
                Column c = new Column();
                c.Caption = (timelist[i] as IHashObject)["periodtime"].ToString();

                XWNumberColumn c1 = new XWNumberColumn();
                c1.Caption = "额定";
                c1.DataField = indexdefield + i.ToString();
                c1.SummaryKind = ColumnSummaryKind.Sum;
                c1.NumberType = NumberType.Money;
                c1.TypeName = "total";
                c1.DecimalDigits = DigitConfig.GetRountDigit(DigitType.Total);
                c1.DecimalPrecision = 12;
                c.Children.Add(c1);

                XWNumberColumn c2 = new XWNumberColumn();
                c2.Caption = "计划";
                c2.DataField = plandefield + i.ToString();
                c2.SummaryKind = ColumnSummaryKind.Sum;
                c2.NumberType = NumberType.Money;
                c2.TypeName = "total";
                c2.DecimalPrecision = 12;
                c2.DecimalDigits = DigitConfig.GetRountDigit(DigitType.Total);
                c.Children.Add(c2);
                Form.grid.Columns.Add(c);
            }
        }

        private void RemoveGridColumns()
        {
            Form.grid.Clear();
            int rows = Form.grid.Columns.Count;
            for (int i = rows - 1; i > 4; i--) Form.grid.Columns.RemoveAt(i);
        }

        private void doClear()
        {
            Form.planname.Text = "";
            Form.allplan.Text = "";
            Form.alltotol.Text = "";
            Form.comment.Text = "";
            Form.grid.Clear();
        }

        #region 部门和上级计划
        /// <summary>
        /// 部门回车：按输入的编号或名称找部门
        /// </summary>
        public void doGetDtype(object sender, EnterPressEventArgs e)
        {
            SelectorEdit lookup = (SelectorEdit)sender;
            if (lookup.Text != "" && !lookup.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            string fullname = lookup.Text;
            if (fullname == "") return;
            Service.Search(fullname, "11", string.Empty, (row) =>
            {
                if (row == null || row.GetValue<string>("typeid", "") == "") return;
                if (Convert.ToString(lookup.Value) == row["typeid"].ToString()) return;
                lookup.Value = row["typeid"].ToString();
                lookup.Text = row["fullname"].ToString();
                Form.DataController.SetValue(lookup.DataField, row["typeid"]);
                doPlanBinds(lookup, EventArgs.Empty);
            });
            e.Cancel = true;
        }

        /// <summary>
        /// 部门改变：取部门的计划作为上级计划
        /// </summary>
        public void doPlanBinds(object sender, EventArgs e)
        {
            if (Form.dtype.Value == null || Form.dtype.Value.ToString() == "") return;
            string dtypeid = Form.dtype.Value.ToString();
            Service.getPlanTime(dtypeid, (list) =>
            {
                if (list.Count == 0)
                {
                    Form.dtype.Value = oldDtype.GetValue<string>("dvalue");
                    Form.dtype.Text = oldDtype.GetValue<string>("dtext");
                    Form.dtype.Focus();
                    UIUtils.CheckError(true, "该部门无销售计划或已无可扩展的计划！");
                }
                else
                {
                    if (dtypeid == oldDtype.GetValue<string>("dvalue")) return;
                    Form.dtypeid.Value = dtypeid;
                    Form.plan.DataSource = list;
                    Form.plan.IsReadOnly = false;
                    Form.plan.Text = "";
                    RemoveGridColumns();
                    doClear();
                    oldDtype["dvalue"] = Form.dtype.Value;
                    oldDtype["dtext"] = Form.dtype.Text;
                }
            });
        }

        /// <summary>
        /// 存储部门原始值
        /// </summary>
        public void doOldDtype(object sender, SelectorInitEventArgs e)
        {
            SelectorEdit lookup = (SelectorEdit)sender;
            oldDtype["dvalue"] = lookup.Value;
            oldDtype["dtext"] = lookup.Text;
        }

        /// <summary>
        /// 上级计划改变：带出部门在该计划中的额定、计划总额，按计划的时段重建时段列
        /// </summary>
        public void doChangeGrid(object sender, EventArgs e)
        {
            RemoveGridColumns();
            if (Form.plan.Text == "" || Form.dtype.Text == "")
            {
                doClear();
                return;
            }
            string plan = Form.plan.Value.ToString();
            Form.dplanid.Value = plan;
            Service.getPlanTimeDetial(plan, Form.dtype.Value.ToString(), (result) =>
            {
                IList timelist = result.GetValue<IList>("detial");
                if (timelist == null || timelist.Count == 0)
                {
                    MessageBox.Show(string.Format("计划【{0}】中无部门【{1}】的计划", Form.plan.Text, Form.dtype.Text));
                    doClear();
                    return;
                }
                Form.moneyunit.Text = result.GetValue<string>("moneyunit");
                Form.alltotol.Text = result.GetValue<string>("alltotalindex");
                Form.allplan.Text = result.GetValue<string>("alltotalplan");
                Form.timeid.Value = ((IHashObject)timelist[0]).GetValue<string>("totalid");
                AddGridColumns(timelist);
            });
        }
        #endregion

        #region 分摊
        /// <summary>
        /// 整体额定、整体计划改变时按各职员的分摊比例分摊
        /// </summary>
        public void doAllChange(object sender, EventArgs e)
        {
            string fieldname = ((NumberEdit)sender).DataField.Substring(3, ((NumberEdit)sender).DataField.Length - 3);
            if (((NumberEdit)sender).Text.ToString() == "") return;
            double alltotal = Convert.ToDouble(((NumberEdit)sender).Text);

            IList grid = Form.grid.DataSource;
            if (grid == null) return;
            for (int i = 0; i < grid.Count; i++)
            {
                IHashObject row = (IHashObject)grid[i];
                if (row.GetValue<string>("shareper", "") == "" && row.GetValue<string>(fieldname, "") == "") continue;
                if (row.GetValue<string>("shareper", "") == "")
                    row["shareper"] = alltotal == 0 ? 0 : Convert.ToDouble((row.GetValue<double>(fieldname, 0) / alltotal * 100).ToString("0.00"));
                row[fieldname] = Convert.ToDouble((alltotal * row.GetValue<double>("shareper", 0) / 100).ToString("0"));
                Form.grid.ModifyRowData(i, row, true);
            }
            Form.grid.UpdateLayout();
        }

        /// <summary>
        /// 分摊比例改变：按整体额定、整体计划求职员的额定、计划总额
        /// </summary>
        public void doPerChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata.GetValue<string>("shareper", "") == "") return;
            if (Form.alltotol.Text == "" && Form.allplan.Text == "") return;
            if (Form.alltotol.Text != "") rowdata["totalindex"] = Convert.ToDouble((Convert.ToDouble(Form.alltotol.Text) * rowdata.GetValue<double>("shareper", 0) / 100).ToString("0"));
            if (Form.allplan.Text != "") rowdata["totalplan"] = Convert.ToDouble((Convert.ToDouble(Form.allplan.Text) * rowdata.GetValue<double>("shareper") / 100).ToString("0"));
            Form.grid.ModifySelectedRowData(rowdata);
        }

        /// <summary>
        /// 额定或计划总额改变：求分摊比例，再重算另一总额
        /// </summary>
        public void doChangePercent(object sender, ColumnChangeEventArgs e)
        {
            string fieldname = ((XWNumberColumn)sender).DataField;
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata.GetValue<string>(fieldname, "") == "") return;
            if ((Form.alltotol.Text == "" && fieldname == "totalindex") || (fieldname == "totalplan" && Form.allplan.Text == "")) return;
            double all = fieldname == "totalindex" ? Convert.ToDouble(Form.alltotol.Text) : Convert.ToDouble(Form.allplan.Text);
            rowdata["shareper"] = DigitConfig.FormaDigit(rowdata.GetValue<double>(fieldname, 0) / all * 100, DigitType.Percentage);
            Form.grid.ModifySelectedRowData(rowdata);
            doPerChange(null, null);
        }

        /// <summary>
        /// 平均分摊：除最后一期外每期取平均数，最后一期取余数
        /// </summary>
        private void doAverage(IHashObject rowdata, string defieldname)
        {
            double average = Convert.ToDouble((rowdata.GetValue<double>("total" + defieldname, 0) / timescalecount).ToString("0"));
            UIUtils.CheckError(average <= 0, "分摊后出现金额为0,不允许分摊，请确认！");
            double total = 0;
            for (int i = 0; i < timescalecount; i++)
            {
                if (i != timescalecount - 1)
                {
                    rowdata[defieldname + i.ToString()] = average;
                    total += average;
                }
                else
                {
                    rowdata[defieldname + i.ToString()] = Convert.ToDouble((rowdata.GetValue<double>("total" + defieldname, 0) - total).ToString("0"));
                    UIUtils.CheckError(rowdata.GetValue<double>(defieldname + i.ToString()) <= 0, "分摊后出现金额小于等于0,不允许分摊，请确认！");
                }
            }
        }

        /// <summary>
        /// 按比例分摊：除最后一期外每期按"per"+期号的比例，最后一期取余数
        /// </summary>
        private void doPercent(IHashObject rowdata, IHashObject shareper, string defieldname)
        {
            double sum = 0;
            for (int i = 0; i < timescalecount; i++)
            {
                if (i != timescalecount - 1)
                {
                    rowdata[defieldname + i.ToString()] = Convert.ToDouble((rowdata.GetValue<double>("total" + defieldname, 0) * Convert.ToDouble(shareper["per" + i.ToString()]) / 100).ToString("0"));
                    UIUtils.CheckError(rowdata.GetValue<double>(defieldname + i.ToString()) <= 0, "分摊后出现金额小于等于0,不允许分摊，请确认！");
                    sum += Convert.ToDouble(rowdata[defieldname + i.ToString()]);
                }
                else
                {
                    rowdata[defieldname + i.ToString()] = Convert.ToDouble((rowdata.GetValue<double>("total" + defieldname, 0) - sum).ToString("0"));
                    UIUtils.CheckError(rowdata.GetValue<double>(defieldname + i.ToString()) <= 0, "分摊后出现金额小于等于0,不允许分摊，请确认！");
                }
            }
        }

        /// <summary>
        /// 按分摊窗口的结果分摊一行
        /// </summary>
        private void ShareRow(IHashObject row, IHashObject result)
        {
            if (result["sharetype"].ToString() == "ave")
            {
                if (result["shareobject"].ToString().Contains(",totalindex,")) doAverage(row, indexdefield);
                if (result["shareobject"].ToString().Contains(",totalplan,")) doAverage(row, plandefield);
                return;
            }
            IList detial = result["detial"] as IList;
            if (result["shareobject"].ToString().Contains(",totalindex,")) doPercent(row, detial[0] as HashObject, indexdefield);
            if (result["shareobject"].ToString().Contains(",totalplan,"))
                doPercent(row, (detial.Count > 1 ? detial[1] : detial[0]) as HashObject, plandefield);
        }

        /// <summary>
        /// 选中职员的额定、计划总额分摊到各期
        /// </summary>
        public void doBacthConfigSalePlan(object sender, EventArgs e)
        {
            checkAllConfig(0);
            IHashObject row = Form.grid.SelectedRowData;
            UIUtils.CheckError(row == null, "请填销售计划明细");

            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(BatchCongigAllPlanAction), new object[0]);
            action.PageParams["timeid"] = Form.timeid.Value.ToString();
            action.ExecuteModal();

            string json = JavaScriptSerializer.CreateInstance().Serialize(row);
            IHashObject newrow = JavaScriptSerializer.CreateInstance().Deserialize<IHashObject>(json);
            action.Form.Ok += (sender1, e1) =>
            {
                ShareRow(newrow, action.Form.PageParams);
                Form.grid.ModifySelectedRowData(newrow);
            };
        }

        /// <summary>
        /// 所有职员的额定、计划总额分摊到各期
        /// </summary>
        public void doAllConfig(object sender, EventArgs e)
        {
            checkAllConfig(0);
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(BatchCongigAllPlanAction), new object[0]);
            action.PageParams["timeid"] = Form.timeid.Value.ToString();
            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {
                string json = JavaScriptSerializer.CreateInstance().Serialize(Form.grid.SaveData());
                IList newlist = JavaScriptSerializer.CreateInstance().Deserialize<IList>(json);
                HashObjectList list = new HashObjectList();
                foreach (IHashObject row in newlist)
                {
                    ShareRow(row, action.Form.PageParams);
                    list.Add(row);
                }
                Form.grid.DataSource = list;
            };
        }

        /// <summary>
        /// 分摊和保存前的检查；code为0时是分摊，为1时是保存
        /// </summary>
        private void checkAllConfig(int code)
        {
            UIUtils.CheckError(Form.dtype.Text == "", "请选择部门");
            UIUtils.CheckError(Form.plan.Text == "", "请选择上级计划");
            UIUtils.CheckError(Form.planname.Text == "", "请填写销售计划名称");
            UIUtils.CheckError(Form.alltotol.Text == "", "请填写整体额定总额");
            UIUtils.CheckError(Form.alltotol.Text == "0", "销售计划整体额定总额必须大于0");
            UIUtils.CheckError(Form.allplan.Text == "", "请填写整体计划总额");
            UIUtils.CheckError(Form.allplan.Text == "0", "销售计划整体计划总额必须大于0");
            UIUtils.CheckError(Convert.ToDouble(Form.alltotol.Text) > Convert.ToDouble(Form.allplan.Text), "整体计划总额小于额定总额！");

            IList data = Form.grid.SaveData();
            double sharepersum = 0, totalindexsum = 0, totalplansum = 0;
            foreach (IHashObject rowdata in data)
            {
                UIUtils.CheckError(rowdata.GetValue<double>("shareper") == 0 || rowdata.GetValue<double>("shareper") > 100, "分摊比例必须大于0，小于等于100");
                sharepersum += rowdata.GetValue<double>("shareper");
                totalindexsum += rowdata.GetValue<double>("totalindex");
                totalplansum += rowdata.GetValue<double>("totalplan");
            }
            UIUtils.CheckError(sharepersum != 100 && code == 0, "分摊比例之和不为100，不能分摊！");
            UIUtils.CheckError(sharepersum != 100 && code == 1, "分摊比例之和不为100，不能保存！");
            UIUtils.CheckError(totalindexsum != Convert.ToDouble(Form.alltotol.Text), "各职员额定总额之和不等于总体额定值！");
            UIUtils.CheckError(totalplansum != Convert.ToDouble(Form.allplan.Text), "各职员计划总额之和不等于总体计划值！");

            UIUtils.CheckError(data.Count == 0, "请填销售计划明细");
            for (int i = 0; i < data.Count; i++)
            {
                IHashObject row = (IHashObject)data[i];
                UIUtils.CheckError(row.GetValue<string>("etypeid", "") == "", string.Format("第{0}行职员没有选择！", i + 1));
                UIUtils.CheckError(row.GetValue<string>("shareper", "") == "", string.Format("第{0}行分摊比例没有填写！", i + 1));
                UIUtils.CheckError(row.GetValue<string>("totalindex", "") == "" || row.GetValue<double>("totalindex", 0) == 0, string.Format("第{0}行额定总额没有填写或为0！", i + 1));
                UIUtils.CheckError(row.GetValue<double>("totalindex", 0) < timescalecount, string.Format("第{0}行额定总额小于分摊期数，不允许分摊！", i + 1));
                UIUtils.CheckError(row.GetValue<string>("totalplan", "") == "" || row.GetValue<double>("totalplan", 0) == 0, string.Format("第{0}行计划总额没有填写或为0！", i + 1));
                UIUtils.CheckError(row.GetValue<double>("totalplan", 0) < timescalecount, string.Format("第{0}行计划总额小于分摊期数，不允许分摊！", i + 1));
            }
        }

        /// <summary>
        /// 每个职员各期的额定、计划额都要填写，且各期之和等于总额
        /// </summary>
        private void checkDetial()
        {
            foreach (IHashObject row in Form.grid.SaveData())
            {
                double totalindex = 0, totalplan = 0;
                for (int m = 0; m < timescalecount; m++)
                {
                    UIUtils.CheckError(row.GetValue<string>(indexdefield + m, "") == "" || row.GetValue<double>(indexdefield + m, 0) == 0, string.Format("职员【{0}】第{1}期的额定额没有填写或为0!", row["efullname"], m + 1));
                    UIUtils.CheckError(row.GetValue<string>(plandefield + m, "") == "" || row.GetValue<double>(plandefield + m, 0) == 0, string.Format("职员【{0}】第{1}期的计划额没有填写或为0!", row["efullname"], m + 1));
                    totalindex += Convert.ToDouble(row.GetValue<double>(indexdefield + m).ToString("0"));
                    totalplan += Convert.ToDouble(row.GetValue<double>(plandefield + m).ToString("0"));
                }
                UIUtils.CheckError(totalindex != row.GetValue<double>("totalindex"), string.Format("职员【{0}】各个时间段金额之和({1})不等于总额({2})", row.GetValue<string>("efullname"), totalindex, row.GetValue<double>("totalindex").ToString("0")));
                UIUtils.CheckError(totalplan != row.GetValue<double>("totalplan"), string.Format("职员【{0}】各个时间段金额之和({1})不等于总额({2})", row.GetValue<string>("efullname"), totalplan, row.GetValue<double>("totalplan").ToString("0")));
            }
        }
        #endregion

        /// <summary>
        /// 保存：服务返回已在该部门计划中使用过的职员，没有时保存成功
        /// </summary>
        public void doSave(object sender, EventArgs e)
        {
            checkAllConfig(1);
            checkDetial();

            IHashObject data = new HashObject();
            data["fullname"] = Form.planname.Text;
            data["moneyunit"] = Form.moneyunit.Text;
            data["timetotalid"] = Form.timeid.Value.ToString();
            data["eplanid"] = Form.planid.Value;
            data["dplanid"] = Form.plan.Value;
            data["dtypeid"] = Form.dtype.Value;
            data["stypeid"] = SysData.IfSType ? PageParams.GetValue<string>("stypeid", "") : UserInfo.StypeID;
            data["alltotalindex"] = Form.alltotol.Text;
            data["alltotalplan"] = Form.allplan.Text;
            data["comment"] = Form.comment.Text;
            data["ifmodify"] = PageParams.GetValue<string>("ifmodify", "");
            data["detial"] = Form.grid.SaveData();

            Service.ShowWaiting(Form, "请稍等...");
            Service.doSaveData(data, (saveerrorlist) =>
            {
                if (saveerrorlist == null || saveerrorlist.Count == 0)
                {
                    MessageBox.Show("保存成功!", () => Form.DoOk());
                    return;
                }
                string errormsg = string.Empty;
                foreach (IHashObject rowdata in saveerrorlist)
                    errormsg += "【" + rowdata.GetValue<string>("efullname") + "】";
                MessageBox.Show(string.Format("保存失败!\n在【{0}】的部门计划中，职员{1}已经使用过。", Form.plan.Text, errormsg));
            });
        }

        #region 职员列
        /// <summary>
        /// 职员列的选择按钮：打开职员选择窗口，选中的职员填入当前行
        /// </summary>
        public void doShowSelectorPage(object sender, SelectorButtonClickEventArgs e)
        {
            SalePlanEtypeSeletorAction action = Plug.ObjectFactory.Create<SalePlanEtypeSeletorAction>(typeof(SalePlanEtypeSeletorAction));
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject row = action.ReturnRowData;
                if (row == null) return;
                FillEtype(row.GetValue<string>("typeid"), row.GetValue<string>("fullname"));
            };
        }

        /// <summary>
        /// 职员列回车：按输入的编号或名称找职员
        /// </summary>
        public void doEtypeEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            if (e.Edit.Text != "" && !e.Edit.IsTextChanged)
            {
                ((CancelEventArgs)e).Cancel = true;
                return;
            }
            string fullname = e.Edit.Text;
            if (fullname == "") return;
            IHashObject row = Service.Search(fullname, "1", string.Empty);
            if (row == null || row.GetValue<string>("typeid", "") == "") return;
            ((CancelEventArgs)e).Cancel = true;
            if (Convert.ToString(e.Edit.Value) == row["typeid"].ToString()) return;
            e.Edit.Value = row["typeid"].ToString();
            e.Edit.Text = row["fullname"].ToString();
            FillEtype(row["typeid"].ToString(), row["fullname"].ToString());
        }

        /// <summary>
        /// 职员填入当前行；其它行已有该职员时提示重复并清空当前行
        /// </summary>
        private void FillEtype(string etypeid, string efullname)
        {
            IHashObject rowdata = Form.grid.SelectedRowData ?? new HashObject();
            IList data = Form.grid.SaveData();
            int selectindex = Form.grid.SelectedRowIndex;
            for (int i = 0; i < data.Count; i++)
            {
                if (((IHashObject)data[i]).GetValue<string>("etypeid", "") == etypeid && i != selectindex)
                {
                    MessageBox.Show("职员重复！");
                    Form.grid.ClearSelectedRowData();
                    Form.grid.FocusSelectedRowColumn("etypeid");
                    return;
                }
            }
            rowdata["etypeid"] = etypeid;
            rowdata["efullname"] = efullname;
            Form.grid.ModifySelectedRowData(rowdata);
            Form.grid.FocusSelectedRowColumn("shareper");
        }

        /// <summary>
        /// 职员清空时清空当前行
        /// </summary>
        public void doChangeEtype(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null || row.GetValue<string>("etypeid", "") != "") return;
            Form.grid.ClearSelectedRowData();
        }

        /// <summary>
        /// 职员未选定时其它单元格不允许输入
        /// </summary>
        public void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (e.Column.DataField == "etypeid") return;
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null || !rowdata.ContainsKey("etypeid"))
                e.Cancel = true;
        }
        #endregion
    }
}
