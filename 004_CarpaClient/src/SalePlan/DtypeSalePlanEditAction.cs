/*
 * Drives a page for editing a sales plan that is split across departments and time periods. The
 * grid holds one row per department, with a share percentage ("shareper"), a rated total
 * ("totalindex") and a plan total ("totalplan"), followed by a pair of money columns for each
 * period ("index0", "plan0", and so on). Initialize sets the display options and, in modify mode,
 * rebuilds the grid from ServerContext; otherwise the period columns appear once a plan, and under
 * SysData.IfSType also a branch, has been chosen. Editing the overall totals, a row's share or a
 * row's total keeps the other values in proportion. The batch-split buttons open a modal dialog
 * and spread row totals over the periods, either evenly or by percentage. doSave runs
 * checkAllConfig and then checkDetial before it sends the assembled plan to the service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using System.ComponentModel;
using Galbenia.Web.Ajax;

namespace CarpaClient.SalePlan
{
    /// <summary>
    /// Page action that binds the sales-plan edit form to its service proxy. The shared field
    /// timescalecount, set when period columns are added, controls every later split and check.
    /// </summary>
    public class DtypeSalePlanEditAction : PageAction<DtypeSalePlanEditForm,CarpaServer.SalePlan.Proxy.DtypeSalePlanEditServiceProxy>
    {
        #region"生成窗体"
        public DtypeSalePlanEditAction(DtypeSalePlanEditForm form) :
            base(form)
        {
        }


        public DtypeSalePlanEditAction()
        {
        }
        //重载初始化
        protected override DtypeSalePlanEditForm CreateForm()
        {
            // Builds the form from its GAML layout file, not from code.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DtypeSalePlanEditForm>("SalePlan/DtypeSalePlanEdit.gaml");
        }
        #endregion
        
        public override void Initialize()
        {
            // setStyle runs before the modify-mode check because it sets the options that apply to
            // both new and modified plans.
            base.Initialize();
            setStyle();                                         //修改模式下设置显示选项
            // Preset unit text. moneyunit is always read-only, and in IfSType mode DrawGridColumns
            // overwrites it with the plan's own unit.
            this.Form.moneyunit.Text = "元";                       


            // With branches enabled, the branch selector starts on the stypeid page parameter.
            if (SysData.IfSType ) this.Form.stype.Value = base.PageParams.GetValue<string>("stypeid");
            // Only a call with ifmodify equal to "1" loads existing data. Any other value, or a
            // missing one, leaves an empty new plan.
            if (base.PageParams.GetValue<string>("ifmodify", "") != "1") return;

            //进入修改页面后绑定数据
            InitGrid(); 
        }

        #region"----公用事件调用的方法"
        //绑定表格
        private void InitGrid()
        {
            // "timedetail" lists the periods of the plan. Each entry supplies a column caption
            // ("periodtime") and, in its first element, the id of the period group ("totalid").
            IList timelist = ServerContext["timedetail"] as IList;
            AddGridColumns(timelist);
            if (SysData.IfSType)
            {
                // This line must come before the next one, which overwrites "timeid". The incoming
                // timeid is kept as the superior plan id ("splanid"), and timeid is then replaced
                // by the period group id of the first time entry.
                PageParams["splanid"] = PageParams.GetValue<string>("timeid");
                PageParams["timeid"] = ((IHashObject)timelist[0]).GetValue<string>("totalid");  //使用销售计划级别的金额
            }
            // The server's plan row becomes the form's data source, tagged with the planid from
            // the page parameters so that bound fields can read it.
            IHashObject rowdata = ServerContext["plandata"] as IHashObject;
            rowdata["planid"] = PageParams.GetValue<string>("planid");
            Form.DataSource = rowdata;

            this.Form.timeid.Value = PageParams.GetValue<string>("timeid","");
            // Without branches there is no superior plan, so splanid falls back to the same timeid
            // as the hidden timeid field.
            this.Form.splanid.Value = SysData.IfSType ? PageParams.GetValue<string>("splanid","") : PageParams.GetValue<string>("timeid","");
            this.Form.planid.Value = PageParams.GetValue<string>("planid","");
            this.Form.stypeid.Value = PageParams.GetValue<string>("stypeid", "");
            this.Form.stype.Text = PageParams.GetValue<string>("stypeid_fullname");
            // Fills the plan selector last, after the page parameters have been rewritten above.
            setPlanText();
        }

        //设置上级计划下拉列表框
        private void setPlanText()
        {
            // In IfSType mode the plan selector has no list of its own, so a one-item list built
            // from pfullname and planid lets it show the superior plan's name for the stored id.
            if (SysData.IfSType )
            {
                IHashObjectList list = new HashObjectList();
                IHashObject temp = new HashObject();
                temp["fullname"] = PageParams.GetValue<string>("pfullname");
                temp["id"] = PageParams.GetValue<string>("planid");
                list.Add(temp);

                Form.plan.DataSource = list;
                Form.plan.Value = PageParams.GetValue<string>("planid");
            }
            else Form.plan.Value  =  PageParams.GetValue<string>("timeid","");
        }
     
        //增加价格分摊指标和计划总额列
        private void AddGridColumns(IList timelist)
        {
            // The grid has five fixed leading columns (RemoveGridColumns keeps indexes 0 to 4).
            // Any count above five means the period columns already exist, and the method returns
            // before timescalecount is reset.
            if (Form.grid.Columns.Count > 5) return;
            // The number of periods is recorded here and used by doAverage, doPercent, checkDetial
            // and the minimum-total checks.
            timescalecount = timelist.Count;
            for (int i = 0; i < timelist.Count; i++)
            {
                // Each period becomes a parent column captioned with its "periodtime", holding two
                // child money columns with sum summaries. Three periods produce the fields
                // index0..index2 and plan0..plan2.
                Column c = new Column();
                c.Caption = (timelist[i] as IHashObject)["periodtime"].ToString();

                XWNumberColumn c1 = new XWNumberColumn();
                c1.Caption = "额定";
                // The data field is the prefix plus the period number, for example "index" + 1 =
                // "index1". checkDetial and the split methods build the same names.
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
                c.Children.Add(c2);
                c2.DecimalDigits = DigitConfig.GetRountDigit(DigitType.Total);
                Form.grid.Columns.Add(c);
            }

        }

        //设置样式
        private void setStyle()
        {
            // The branch selector is shown only when branches are in use.
            this.Form.stype.IsVisible = SysData.IfSType;

            // The same plan control stands for the superior plan in branch mode and for the period
            // group otherwise, so only its label changes.
            this.Form.plan.Label = SysData.IfSType ? "上级计划：" : "时段组名称：";
        
            // In branch mode the overall totals and plan name are filled from the superior plan by
            // DrawGridColumns, so they are read-only and left out of the tab order. Without
            // branches they can be typed and tabbed through.
            this.Form.plan.IsReadOnly = SysData.IfSType;

            this.Form.allplan.IsReadOnly =  SysData.IfSType;
            this.Form.allplan.IsTabOnEnter = !SysData.IfSType;
            this.Form.allplan.IsTabStop = !SysData.IfSType;

            this.Form.alltotol.IsReadOnly = SysData.IfSType;
            this.Form.alltotol.IsTabOnEnter = !SysData.IfSType;
            this.Form.alltotol.IsTabStop = !SysData.IfSType;

            // The unit stays read-only in both modes. Only its tab behaviour follows the mode.
            this.Form.moneyunit.IsReadOnly = true;
            this.Form.moneyunit.IsTabOnEnter = !SysData.IfSType;
            this.Form.moneyunit.IsTabStop = !SysData.IfSType;

            this.Form.planname.IsReadOnly = SysData.IfSType;
            this.Form.planname.IsTabOnEnter = !SysData.IfSType;
            this.Form.planname.IsTabStop = !SysData.IfSType;

            // The remaining settings apply only in modify mode, where the plan choice is fixed and
            // the branch is locked when branches are in use.
            if (base.PageParams.GetValue<string>("ifmodify", "") != "1") return;

            this.Form.plan.IsTabOnEnter = false;
            this.Form.plan.IsTabStop = false;
            this.Form.stype.IsReadOnly = SysData.IfSType;
            this.Form.stype.IsTabOnEnter = !SysData.IfSType;
            this.Form.stype.IsTabStop = !SysData.IfSType;
        }
        #endregion
       

        /// <summary>
        /// 写“整体额定”和“整体计划”的时候自动分摊方法
        /// </summary>
        public void doAllChange(object sender, EventArgs e)
        {
            // The row field is the edit's DataField with its first three characters removed, so an
            // edit bound to "allX" updates the rows' "X" field.
            string fieldname = ((NumberEdit)sender).DataField.Substring(3, ((NumberEdit)sender).DataField.Length - 3);
            if (((NumberEdit)sender).Text.ToString() == "") return;
            double alltotal = Convert.ToDouble(((NumberEdit)sender).Text);

            IList grid = Form.grid.DataSource;
            if (grid == null) return;
            for (int i = 0; i < grid.Count; i++)
            {
                IHashObject row = (IHashObject)grid[i];
                // A row with neither a share nor a value in the target field is treated as blank
                // and skipped.
                if (row.GetValue<string>("shareper","")=="" && row.GetValue<string>(fieldname,"")=="") continue;        //空行跳过
                if (row.GetValue<string>("shareper","")==null || row.GetValue<string>("shareper","")=="") //手动加入部门项目
                {
                    // A row with a value but no share gets its share derived from that value.
                    // Example: value 300 and overall 1200 give 300 / 1200 * 100 = 25.00. An
                    // overall of 0 gives a share of 0 rather than a division by zero.
                    row["shareper"] = alltotal == 0 ? 0 : Convert.ToDouble((row.GetValue<double>(fieldname, 0) / alltotal * 100).ToString("0.00"));
                }
                // The field is then recomputed from the share and rounded to a whole amount. With
                // overall 1200 and share 25 this gives 300. With share 33.33 it gives 399.96,
                // shown as 400.
                row[fieldname] = Convert.ToDouble((alltotal * row.GetValue<double>("shareper", 0) / 100).ToString("0"));
                // Each changed row is written back by index, and the layout is refreshed once
                // after the loop.
                Form.grid.ModifyRowData(i, row, true);
            }

            Form.grid.UpdateLayout();       
        }

        /// <summary>
        /// 管理选择项处理
        /// </summary>
        public void dofilldtype(object sender, SelectorSelectedEventArgs e) 
        {
            // SaveData supplies the rows used for the duplicate check. A null selection is
            // replaced by an empty row, which the code treats as a new row being added.
            IHashObject rowdata = Form.grid.SelectedRowData;
            IList list = Form.grid.SaveData();
            if(rowdata == null) rowdata = new HashObject();
            int selectindex = Form.grid.SelectedRowIndex;
            // The selected index is clamped to the grid's data. For a new, empty row it may be at
            // most one past the last row. For an existing row it may be at most the last index.
            // Example: with 3 saved rows and index 5, an empty row gets 3 and a filled row gets 2.
            if (rowdata.Count == 0 && selectindex > list.Count) selectindex = list.Count;
            if (rowdata.Count > 0 && selectindex > list.Count -1 ) selectindex = list.Count - 1;

            string dtypeid = ((sender as XWSelectorColumn).Selector.SelectedData as IHashObject)["typeid"].ToString();
            int i = 0;
            foreach (IHashObject row in list)
            {
                // For a new row, any row with the same department is a duplicate. For an existing
                // row, only a row at a different index counts, so reselecting the row's own
                // department is allowed.
                if ((row.GetValue<string>("dtypeid","") == dtypeid && rowdata.Count == 0 ) || (row.GetValue<string>("dtypeid","") == dtypeid && i != selectindex))
                {
                    MessageBox.Show("部门重复！");
                    // On a duplicate the selected row is cleared and focus returns to the
                    // department cell before the method exits, so no value is written.
                    Form.grid.ClearSelectedRowData();
                    Form.grid.FocusSelectedRowColumn("dtypeid");

                    return;
                }
                i++;
            }

            // Both the id and the display name come from the selector's chosen record and are
            // written into the same row copy.
            rowdata["dtypeid"] = ((sender as XWSelectorColumn).Selector.SelectedData as IHashObject)["typeid"];  //赋值   
            rowdata["dfullname"] = ((sender as XWSelectorColumn).Selector.SelectedData as IHashObject)["fullname"];  //赋值
  
            
            Form.grid.ModifySelectedRowData(rowdata);

            // The reload runs after the row update, using the clamped index, so that the edited
            // row stays selected.
            delEmptyRow(selectindex);   //删除现成grid数据绑定造成的空行  ，并刷新表
        }

        /// <summary>
        /// 分摊方式一时计算调用函数
        /// </summary>
        public void doPerChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            // Without a share there is nothing to derive, so the row keeps its totals.
            if (rowdata.GetValue<string>("shareper", "") == null || rowdata.GetValue<string>("shareper", "") == "") return;
            if (Form.alltotol.Text == "" && Form.allplan.Text=="") return;
            // Each total is recomputed only when its overall value is filled. Example: overall
            // rated 5000 and share 12.5 give 625.
            if (Form.alltotol.Text != "") rowdata["totalindex"] = Convert.ToDouble((Convert.ToDouble(Form.alltotol.Text) * rowdata.GetValue<double>("shareper", 0) / 100).ToString("0"));
            // Here GetValue is called without a default, unlike the line above.
            if (Form.allplan.Text != "") rowdata["totalplan"] = Convert.ToDouble((Convert.ToDouble(Form.allplan.Text) * rowdata.GetValue<double>("shareper") / 100).ToString("0"));
            Form.grid.ModifySelectedRowData(rowdata);
        }

        /// <summary>
        /// 分摊方式二时计算调用函数
        /// </summary>
        public void doChangePercent(object sender, ColumnChangeEventArgs e)
        {
            // Bound to the two row total columns, so the field name is either "totalindex" or
            // "totalplan" and selects the matching overall value.
            string fieldname = ((XWNumberColumn)sender).DataField;  //totalindex or totalplan

            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata.GetValue<string>(fieldname,"") == null || rowdata.GetValue<string>(fieldname, "") == "") return;
            // The share can only be derived when the overall value matching the edited field is
            // filled.
            if ((Form.alltotol.Text == "" && fieldname == "totalindex") || (fieldname == "totalplan" && Form.allplan.Text == "")) return;
            double all = 0;
            if (fieldname =="totalindex") all = Convert.ToDouble(Form.alltotol.Text );
            else all = Convert.ToDouble(Form.allplan.Text );
            // The share is derived from the edited total, for example a plan total of 2000 out of
            // an overall 8000 gives 25, formatted with the configured percentage digits.
            if (Form.alltotol.Text != "") rowdata["shareper"] = DigitConfig.FormaDigit(rowdata.GetValue<double>(fieldname,0)/ all * 100,DigitType.Percentage);
            Form.grid.ModifySelectedRowData(rowdata);
            // Calling doPerChange recomputes both row totals from the new share, so the other
            // total moves to the same percentage of its own overall value.
            doPerChange(null, null);
        }

        /// <summary>
        /// 平均分摊方式，系统批量分摊调用函数
        /// </summary>
        private void doAverage(IHashObject rowdata, string defieldname)
        {
            // Splits the row total ("total" + prefix, so "totalindex" or "totalplan") evenly,
            // rounded to whole amounts. Example: 1000 over 3 periods gives an average of 333.
            double average = Convert.ToDouble((rowdata.GetValue<double>("total" + defieldname ,0) / timescalecount).ToString("0"));
            // An average that rounds to zero or below, as with a total of 1 over 3 periods, is
            // rejected with an error.
            UIUtils.CheckError(average <= 0, "分摊后出现金额为0,不允许分摊，请确认！");
            double total = 0;
            for (int i = 0; i < timescalecount; i++)
            {
                // Every period except the last gets the rounded average, and the last gets the
                // remainder, so the periods add up to the row total exactly. With 1000 over 3 this
                // gives 333, 333 and 334.
                if (i != timescalecount - 1)
                {
                    rowdata[defieldname + i.ToString()] = average;
                    total += average;
                }
                else
                {
                    // The remainder is computed from the running sum, not from the average, which
                    // absorbs the rounding error.
                    rowdata[defieldname + i.ToString()] = Convert.ToDouble((rowdata.GetValue<double>("total" + defieldname,0) - total).ToString("0"));
                    UIUtils.CheckError(rowdata.GetValue<double>(defieldname + i.ToString()) <= 0, "分摊后出现金额小于等于0,不允许分摊，请确认！");
                }
            }
        }

        /// <summary>
        /// 按比例分摊方式，系统批量分摊调用函数
        /// </summary>
        private void doPercent(IHashObject rowdata, IHashObject shareper, string defieldname)
        {
            // Splits a row total by the per-period percentages "per0", "per1" and so on from a
            // dialog detail row. Each amount is rounded to whole units.
            double sum = 0;
            for (int i = 0; i < timescalecount; i++)
            {
                if (i != timescalecount - 1)
                {
                    // Example: a total of 1000 with per0 = 30 gives 300 for period 0. Each such
                    // amount must come out above zero.
                    rowdata[defieldname + i.ToString()] = Convert.ToDouble((rowdata.GetValue<double>("total" + defieldname,0) * Convert.ToDouble(shareper["per" + i.ToString()]) / 100).ToString("0"));
                    UIUtils.CheckError(rowdata.GetValue<double>(defieldname + i.ToString()) <= 0, "分摊后出现金额小于等于0,不允许分摊，请确认！");
                    sum += Convert.ToDouble(rowdata[defieldname + i.ToString()]);
                }
                else
                {
                    // The last period takes the total minus the earlier amounts, so its own
                    // percentage is never read. With 30/30/40 on 1000 this gives 300, 300 and 400.
                    rowdata[defieldname + i.ToString()] = Convert.ToDouble((rowdata.GetValue<double>("total" + defieldname,0) - sum).ToString("0"));
                    UIUtils.CheckError(rowdata.GetValue<double>(defieldname + i.ToString()) <= 0, "分摊后出现金额小于等于0,不允许分摊，请确认！");
                }
            }
        }

        #region "系统指标批量分摊"

        /// <summary>
        /// 系统指标批量分摊按钮
        /// </summary>
        public void doBacthConfigSalePlan(object sender, EventArgs e)
        {
            // All header and row checks run before the dialog opens.
            checkindex();        //检查

            // The percentage dialog is created through the object factory and receives the current
            // period group id as "timeid".
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(BatchCongigAllPlanAction), new object[0]);      //弹出分摊指标窗口
            action.PageParams["timeid"] = Form.timeid.Value.ToString();
            action.ExecuteModal();

            // The selected row is copied with a JSON round trip. The split methods write into this
            // copy, and the grid gets it only through ModifySelectedRowData.
            IHashObject rowdata = Form.grid.SelectedRowData;                            //序列化  后面的方法使用
            string json = JavaScriptSerializer.CreateInstance().Serialize(rowdata);
            IHashObject newlist = JavaScriptSerializer.CreateInstance().Deserialize<IHashObject>(json);
            
            // The dialog's PageParams carry the result: "sharetype" ("ave" for even),
            // "shareobject" (a comma-wrapped list tested for ",totalindex," and ",totalplan,")
            // and, for percentage splits, a "detial" list of percentage rows.
            action.Form.Ok += (sender1, e1) =>                                          //弹出分摊指标窗口 回调的回调事件
            {
                IHashObject result = action.Form.PageParams;                
                if (result["sharetype"].ToString() == "ave")                            //平均分摊
                {
                    // Rated and plan totals are split independently, and only those named in
                    // shareobject are split.
                    if (result["shareobject"].ToString().Contains(",totalindex,")) doAverage(newlist, indexdefield);
                    if (result["shareobject"].ToString().Contains(",totalplan,")) doAverage(newlist, plandefield);
                    Form.grid.ModifySelectedRowData(newlist);       //表格中显示赋予值
                }
                else 
                {
                    IList detial = result["detial"] as IList;                               //按比例分摊
         
                    // Rated totals use the first detail row. Plan totals use the second when the
                    // dialog returned two, otherwise the same first row.
                    if (result["shareobject"].ToString().Contains(",totalindex,")) doPercent(newlist, detial[0] as HashObject, indexdefield);
                    if (result["shareobject"].ToString().Contains(",totalplan,"))
                    {
                        if (detial.Count > 1) doPercent(newlist, detial[1] as HashObject, plandefield);
                        else doPercent(newlist, detial[0] as HashObject, plandefield);
                    }
                    Form.grid.ModifySelectedRowData(newlist);       //表格中显示赋予值 
                }
            };
        }
        #endregion

        /// <summary>
        /// 批量分摊frame，分摊指标检查
        /// </summary>
        private void checkindex()
        {
            // In branch mode both the superior plan and the branch are required. Otherwise only
            // the period group is.
            if (SysData.IfSType)
            {
                UIUtils.CheckError(Form.plan.Text == "", "请选择上级计划");
                UIUtils.CheckError(Form.stype.Text == "", "请选分支机构");
            }
            else UIUtils.CheckError(Form.plan.Text == "", "请选择时段组");
            UIUtils.CheckError(Form.alltotol.Text == "", "请填写整体额定总额");
            // The zero check compares text, so it catches exactly "0", while other zero spellings
            // reach the numeric checks.
            UIUtils.CheckError(Form.alltotol.Text == "0", "销售计划整体额定总额必须大于0");
            UIUtils.CheckError(Form.allplan.Text == "", "请填写整体计划总额");
            UIUtils.CheckError(Form.allplan.Text == "0", "销售计划整体计划总额必须大于0");
            // The overall rated total may not exceed the overall plan total.
            UIUtils.CheckError(Convert.ToDouble(Form.alltotol.Text.ToString()) > Convert.ToDouble(Form.allplan.Text.ToString()), "整体计划总额小于额定总额！");

            IList data = Form.grid.SaveData();
            double sharepersum = 0, totalindexsum = 0, totalplansum = 0;
            // Every row needs a share in (0, 100]. The shares must total exactly 100, and the row
            // totals must match the overall values exactly. These are floating-point equality
            // checks.
            foreach (IHashObject rowdata in data)
            {
                UIUtils.CheckError(rowdata.GetValue<double>("shareper") == 0 || rowdata.GetValue<double>("shareper") > 100, "分摊比例必须大于0，小于等于100");
                sharepersum += rowdata.GetValue<double>("shareper");
                totalindexsum += rowdata.GetValue<double>("totalindex");
                totalplansum += rowdata.GetValue<double>("totalplan");
            }
            IHashObject row = Form.grid.SelectedRowData;
            UIUtils.CheckError(sharepersum != 100, "分摊比例之和不为100，不能分摊！");
            UIUtils.CheckError(totalindexsum != Convert.ToDouble(Form.alltotol.Text), "各部门额定总额之和不等于总体额定值！");
            UIUtils.CheckError(totalplansum != Convert.ToDouble(Form.allplan.Text), "各部门计划总额之和不等于总体计划值！");

            // The remaining checks apply only to the selected row, because a batch split here
            // affects that row alone.
            UIUtils.CheckError(row == null, "请填销售计划明细");
            UIUtils.CheckError(row.GetValue<string>("dtypeid","") == "", string.Format("请填写部门"));
            UIUtils.CheckError(row.GetValue<string>("shareper","") == "", string.Format("请填写部门【{0}】分摊比例", Form.grid.SelectedRowData.GetValue<string>("dfullname","")));
            UIUtils.CheckError(row.GetValue<string>("totalindex","") == "" || row.GetValue<double>("totalindex",0) == 0, string.Format("部门【{0}】额定总额没有填写或为0", row.GetValue<string>("dfullname","")));
            // A row total smaller than the number of periods is rejected. With 3 periods a total
            // of 2 fails.
            UIUtils.CheckError(row.GetValue<double>("totalindex",0) < timescalecount, string.Format("部门【{0}】额定总额小于分摊期数，不允许分摊！", row.GetValue<string>("dfullname","")));
            UIUtils.CheckError(row.GetValue<string>("totalplan","") == "" || row.GetValue<double>("totalplan",0) == 0, string.Format("部门【{0}】计划总额没有填写或为0", row.GetValue<string>("dfullname","")));
            UIUtils.CheckError(row.GetValue<double>("totalplan",0) < timescalecount, string.Format("部门【{0}】计划总额小于分摊期数，不允许分摊！", row.GetValue<string>("dfullname","")));
        }

        /// <summary>
        /// 整体分摊按钮事件--批量分摊 弹出对话框
        /// </summary>
        public void doAllConfig(object sender, EventArgs e)
        {
            // Passing 0 selects the split wording for the share-sum error.
            checkAllConfig(0);                                  //批量分摊检查
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(BatchCongigAllPlanAction), new object[0]);  //弹出分摊指标窗口
            action.PageParams["timeid"] = Form.timeid.Value.ToString();
            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>                  //分摊指标窗口回调的回调
            {
                // Every grid row is copied by a JSON round trip, split in the same way as in
                // doBacthConfigSalePlan, and collected into a new list.
                IList data = Form.grid.SaveData();
                string json = JavaScriptSerializer.CreateInstance().Serialize(data);     //序列化页面数据
                IList newlist = JavaScriptSerializer.CreateInstance().Deserialize<IList>(json);
                int i = 0;
                HashObjectList list = new HashObjectList();         //分摊后数据list
                foreach (IHashObject row in newlist)
                {
                    // The dialog result is the same for each row. It is read inside the loop, so
                    // each row is split with identical settings.
                    IHashObject result = action.Form.PageParams;
                    if (result["sharetype"].ToString() == "ave")
                    {
                        if (result["shareobject"].ToString().Contains(",totalindex,")) doAverage(row, indexdefield);
                        if (result["shareobject"].ToString().Contains(",totalplan,")) doAverage(row, plandefield);
                        list.Add(row);
                        i++;
                    }
                    else
                    {
                        IList detial = result["detial"] as IList;

                        // The detail row choice matches the single-row split: the first row for
                        // rated totals, the second (or first) for plan totals.
                        if (result["shareobject"].ToString().Contains(",totalindex,")) doPercent(row, detial[0] as HashObject, indexdefield);
                        if (result["shareobject"].ToString().Contains(",totalplan,"))
                        {
                            if (detial.Count > 1) doPercent(row, detial[1] as HashObject, plandefield);
                            else doPercent(row, detial[0] as HashObject, plandefield);
                        }
                        list.Add(row);
                        i++;
                    }
                }
                // The split rows replace the grid's data source in one assignment, after all rows
                // have been processed.
                Form.grid.DataSource = list;        //分摊后的数据写进表格
            };
        }

        /// <summary>
        /// 整体分摊检查函数
        /// </summary>
        private void checkAllConfig(int code)
        {            
            // The code argument changes only which message the share-sum check shows: 0 for
            // splitting, 1 for saving. Every other check is the same for both.
            if (SysData.IfSType)
                UIUtils.CheckError(Form.plan.Text == "", "请选择上级计划");
            else
                UIUtils.CheckError(Form.plan.Text == "", "请选择时段组");
            UIUtils.CheckError(Form.planname.Text == "", "请填写销售计划名称");
            if (SysData.IfSType)
                UIUtils.CheckError(Form.stype.Text  == "", "请选分支机构");
            UIUtils.CheckError(Form.alltotol.Text == "", "请填写整体额定总额");
            UIUtils.CheckError(Form.alltotol.Text == "0", "销售计划整体额定总额必须大于0");
            UIUtils.CheckError(Form.allplan.Text == "", "请填写整体计划总额");
            UIUtils.CheckError(Form.allplan.Text == "0", "销售计划整体计划总额必须大于0");
            UIUtils.CheckError(Convert.ToDouble(Form.alltotol.Text.ToString()) > Convert.ToDouble(Form.allplan.Text.ToString()), "整体计划总额小于额定总额！");


            // The share and sum checks match checkindex, and these checks then run over every row,
            // with 1-based row numbers in the messages.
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
            UIUtils.CheckError(totalindexsum != Convert.ToDouble(Form.alltotol.Text), "各部门额定总额之和不等于总体额定值！");
            UIUtils.CheckError(totalplansum != Convert.ToDouble(Form.allplan.Text), "各部门计划总额之和不等于总体计划值！");

            // An empty grid is rejected.
            UIUtils.CheckError(data.Count == 0, "请填销售计划明细");
            for (int i = 0; i < data.Count; i++)
            {
                UIUtils.CheckError(((IHashObject)data[i]).GetValue<string>("dtypeid","") == "", string.Format("第{0}行部门没有选择！", (i + 1).ToString()));
                UIUtils.CheckError(((IHashObject)data[i]).GetValue<string>("shareper","") == "", string.Format("第{0}行分摊比例没有填写！", (i + 1).ToString()));
                UIUtils.CheckError(((IHashObject)data[i]).GetValue<string>("totalindex","") == "" || ((IHashObject)data[i]).GetValue<double>("totalindex",0) == 0, string.Format("第{0}行额定总额没有填写或为0！", (i + 1).ToString()));
                // Each row total must be at least the number of periods.
                UIUtils.CheckError(((IHashObject)data[i]).GetValue<double>("totalindex",0) < timescalecount, string.Format("第{0}行额定总额小于分摊期数，不允许分摊！", (i + 1).ToString()));
                UIUtils.CheckError(((IHashObject)data[i]).GetValue<string>("totalplan","") == "" || ((IHashObject)data[i]).GetValue<double>("totalplan",0) == 0, string.Format("第{0}行计划总额没有填写或为0！", (i + 1).ToString()));
                UIUtils.CheckError(((IHashObject)data[i]).GetValue<double>("totalplan",0) < timescalecount, string.Format("第{0}行计划总额小于分摊期数，不允许分摊！", (i + 1).ToString()));
            }
        }
        #region "----保存按钮事件"
        /// <summary>
        /// 保存动作
        /// </summary>
        public void doSave(object sender, EventArgs e)
        {            
            // Both checks run before anything is assembled. checkDetial adds the per-period checks
            // that the split checks do not do.
            checkAllConfig(1);
            checkDetial();

            IHashObject data = new HashObject();
            data["fullname"] = Form.planname.Text;
            data["moneyunit"] = Form.moneyunit.Text;
            // The hidden timeid field holds the period group id set by InitGrid or
            // DrawGridColumns.
            data["timetotalid"] = Form.timeid.Value.ToString();
            data["dplanid"] = Form.planid.Value;
            // In modify mode the branch comes from the page parameters and the superior plan id
            // from the hidden planid field. For a new plan both come from the selectors.
            if (base.PageParams.GetValue<string>("ifmodify") == "1")
            {
                data["stypeid"] = PageParams.GetValue<string>("stypeid", "");
                data["splanid"] = Form.planid.Value;
            }
            else 
            {
                data["stypeid"] = Form.stype.Value;
                data["splanid"] = Form.plan.Value;

            }
            // Without branches these values are overridden in either mode: the superior plan is
            // "-1" and the branch is the current user's.
            if (!SysData.IfSType)
            {
                data["splanid"] = "-1";
                data["stypeid"] = UserInfo.StypeID;
            }

            data["alltotalindex"] = Form.alltotol.Text;
            data["alltotalplan"] = Form.allplan.Text;
            data["comment"] = Form.comment.Text;
            data["ifmodify"] = PageParams.GetValue<string>("ifmodify","");

            // The detail rows are sent as the grid's SaveData list, including the period fields
            // index{i} and plan{i}.
            IList arraylist = Form.grid.SaveData();
            data["detial"] = arraylist;

            Service.ShowWaiting(Form, "请稍等...");
            Service.doSaveData(data, (result) => 
            {
                // The service flags a plan that is in use or deleted with "isusedORdel" equal to
                // "1" and its own message. Nothing else is shown then.
                if (result.GetValue<string>("isusedORdel") == "1")
                { 
                    Galbenia.Windows.Common.MessageBox.Show(result.GetValue<string>("msg"));
                    return;
                }
                // "dt" lists rows whose departments conflict. No list, or an empty one, means
                // success, and the form closes through DoOk once the message is acknowledged.
                IList saveerrorlist = result["dt"] as IList;           
                if (saveerrorlist == null || saveerrorlist.Count == 0)
                {
                    MessageBox.Show("保存成功!", () =>
                    {
                       Form.DoOk();
                    });
                }
                else
                {
                    string errormsg = string.Empty;
                    foreach (IHashObject rowdata in saveerrorlist)
                    {
                        // The conflicting department names are joined as bracketed items. The
                        // branch name is taken from the first conflict only.
                        errormsg += "【" + rowdata.GetValue<string>("dfullname") + "】";

                    }
                    MessageBox.Show(string.Format("保存失败!\n在【{0}】的【{1}】分支机构计划中，部门{2}已经使用过。", data.GetValue<string>("fullname"), ((IHashObject)saveerrorlist[0]).GetValue<string>("sfullname"), errormsg));
                }
            });
        }

        /// <summary>
        /// Checks the per-period amounts of every row. Each period must be filled and nonzero, and
        /// the whole-unit sums must equal the row totals exactly. The shares, rounded to two
        /// decimals, must total exactly 100.
        /// </summary>
        private void checkDetial()
        {
            IList array = Form.grid.SaveData();
            double sharepersum = 0, totalindex = 0, totalplan = 0;
            int i = 1;
            foreach (IHashObject row in array)
            {
                // The period number shown in messages is 1-based and restarts for each row, and
                // the sums restart with it.
                i = 1;
                totalindex = 0;
                totalplan = 0;
                for (int m = 0; m < timescalecount; m++)
                {
                    UIUtils.CheckError(string.IsNullOrEmpty(row.GetValue<string>("" + indexdefield + m.ToString(),"")) || row.GetValue<double>("" + indexdefield + m.ToString(),0) == 0, string.Format("部门【{0}】第{1}期的额定额没有填写或为0!", row["dfullname"],i.ToString()));
                    UIUtils.CheckError(string.IsNullOrEmpty(row.GetValue<string>("" + plandefield + m.ToString(), "")) || row.GetValue<double>("" + plandefield + m.ToString(),0) == 0, string.Format("部门【{0}】第{1}期的计划额没有填写或为0!", row["dfullname"],i.ToString()));
                    // Each period amount is rounded to a whole unit before it is summed, matching
                    // the whole-unit amounts the split methods produce.
                    totalindex += Convert.ToDouble(row.GetValue<double>("" + indexdefield + m.ToString()).ToString("0"));
                    totalplan += Convert.ToDouble(row.GetValue<double>("" + plandefield + m.ToString()).ToString("0"));
                    i++;
                }
                // Separate below and above checks give a direction-specific message for each
                // total.
                UIUtils.CheckError(totalindex < row.GetValue<double>("totalindex"), string.Format("部门【{0}】各个时间段金额之和({1})小于总额({2})", row.GetValue<string>("dfullname"), totalindex, row.GetValue<double>("totalindex").ToString("0")));
                UIUtils.CheckError(totalindex > row.GetValue<double>("totalindex"), string.Format("部门【{0}】各个时间段金额之和({1})大于总额({2})", row.GetValue<string>("dfullname"), totalindex, row.GetValue<double>("totalindex").ToString("0")));
                UIUtils.CheckError(totalplan < row.GetValue<double>("totalplan"), string.Format("部门【{0}】各个时间段金额之和({1})小于总额({2})", row.GetValue<string>("dfullname"), totalplan, row.GetValue<double>("totalplan").ToString("0")));
                UIUtils.CheckError(totalplan > row.GetValue<double>("totalplan"), string.Format("部门【{0}】各个时间段金额之和({1})大于总额({2})", row.GetValue<string>("dfullname"), totalplan, row.GetValue<double>("totalplan").ToString("0")));
                // Example: shares of 33.333, 33.333 and 33.334 round to 33.33, 33.33 and 33.33,
                // total 99.99 and fail.
                sharepersum += Convert.ToDouble(row.GetValue<double>("shareper").ToString("0.00"));
            }
            UIUtils.CheckError(sharepersum < 100, string.Format("各个部门的分摊比例总和小于100%"));
            UIUtils.CheckError(sharepersum > 100, string.Format("各个部门的分摊比例总和大于100%"));
        }
        #endregion

        #region "----左侧条件项目变化时的事件调用"
        /// <summary>
        /// 销售计划项目下拉表更换时清空后续操作所需数据
        /// </summary>
        private void doClear()
        {         
            
            // Resets the plan choice, the header values and the grid rows. The period columns
            // themselves are left as they are.
            Form.plan.Text  = "";                  
            Form.planname.Text = "";
            Form.allplan.Text = "";
            Form.alltotol.Text = "";
            Form.comment.Text = "";
            Form.grid.Clear();
        }

        /// <summary>
        /// 左侧条件项目改变时调用重建grid表
        /// </summary>
        public void doChangeGrid(object sender, EventArgs e)
        {
            // The period columns are always removed first, then redrawn only when the required
            // selections exist. Otherwise the inputs are cleared.
            RemoveGridColumns();

            // Without branches a chosen period group is enough. With branches both the superior
            // plan and the branch are needed.
            if (Form.plan.Text != "" && !SysData.IfSType)
            {
                DrawGridColumns();
            }
            else if ((Form.plan.Text != "") && (SysData.IfSType ) && Form.stype.Text  != "")
            {
                DrawGridColumns();
            }
            else doClear();

        }


        /// <summary>
        /// 移除表格的时段列
        /// </summary>
        private void RemoveGridColumns()
        {
            // Rows are cleared before columns are removed. Columns are removed from the end down
            // to index 5 so that removals do not shift indexes still to be visited, which keeps
            // the five fixed columns.
            Form.grid.Clear();
            int rows = Form.grid.Columns.Count;
            for (int i = rows - 1; i > 4; i--) Form.grid.Columns.RemoveAt(i);
        }

        /// <summary>
        /// 左侧条件框变化时调用插入时段列
        /// </summary>
        private void DrawGridColumns()
        {
            // The plan id and mode are read before the service calls, and the callbacks use these
            // values.
            string plan = Form.plan.Value.ToString();   
            string ifmodify = PageParams.GetValue<string>("ifmodify");
            if (SysData.IfSType)
            {
                // In branch mode the superior plan's values for this branch are fetched first. An
                // empty result means the plan has none for the branch, so the page is cleared.
                Service.getIndexDate(Form.plan.Value.ToString(), Form.stype.Value.ToString(), (returndata) =>
                {
                    if (returndata.Count == 0)
                    {
                        Galbenia.Windows.Common.MessageBox.Show(string.Format("计划【{0}】中无分支机构【{1}】的计划", Form.plan.Text, Form.stype.Text.ToString()));
                        doClear();
                    }
                    else
                    {
                        // The plan name, unit and overall totals come from the superior plan,
                        // which is why setStyle makes them read-only in this mode.
                        Form.planname.Text = returndata.GetValue<string>("pfullname");
                        Form.moneyunit.Text = returndata.GetValue<string>("moneyunit");
                        Form.alltotol.Text = returndata.GetValue<string>("ratingvalue");
                        Form.allplan.Text = returndata.GetValue<string>("planvalue");
                        // The period columns are requested only after the branch data is found, so
                        // they are never drawn for a missing branch plan.
                        Service.getPlanTimeDetial(plan, ifmodify, (timelist) =>
                        {
                            // The period group id comes from the first time entry's "totalid"
                            // before the columns are added.
                            Form.timeid.Value = ((IHashObject)timelist[0]).GetValue<string>("totalid");
                            AddGridColumns(timelist);
                        });
                    }
                });
            }
            else            //无上级计划季获取月数据
            {
                
                // Without branches the period columns are loaded directly for the chosen period
                // group.
                Service.getPlanTimeDetial(plan, ifmodify, (timelist) =>
                {
                    Form.timeid.Value = ((IHashObject)timelist[0]).GetValue<string>("totalid");
                    AddGridColumns(timelist);
                });
            }
        }

        /// <summary>
        /// 如果列头上有一个值则返回真，否则返回假
        /// </summary>
        private bool getIndexData()
        {
            bool flag = false;
            if (SysData.IfSType )
            {
                // Fills the same four header fields as DrawGridColumns when the service returns
                // branch data.
                Service.getIndexDate(Form.plan.Value.ToString(), Form.stype.Value.ToString(),(returndata) => 
                {
                    if (returndata.Count > 0)
                    {
                        flag = true;

                        Form.planname.Text = returndata.GetValue<string>("pfullname");
                        Form.moneyunit.Text = returndata.GetValue<string>("moneyunit");
                        Form.alltotol.Text = returndata.GetValue<string>("ratingvalue");
                        Form.allplan.Text = returndata.GetValue<string>("planvalue");
                    }
                });
            }
            return flag;
        }
        #endregion
        #region "----各种值变化对光标移动和数据变化的影响"
        //分支机构下拉回车事件
        public void doSTypeEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit lookup = (SelectorEdit)sender;
            // Pressing Enter on text that is set and unchanged is cancelled, so no new lookup
            // runs.
            if (lookup.Text != "" && !lookup.IsTextChanged)        //判断当用户输入了值但再次回车时不会出现重新匹配数据
            {
                e.Cancel = true;
            }
            else
            {
                string fullname = lookup.Text;
                if (fullname != "")
                {
                    // The branch is looked up by the typed name with the "0" kind argument. A
                    // missing result or an empty typeid leaves the selector unchanged.
                    IHashObject row = Service.Search(fullname,"0");
                    if (row != null && row["typeid"].ToString() != "")
                    {
                        // When the lookup finds the value already selected, the method returns
                        // without cancelling the event.
                        if (Convert.ToString(lookup.Value) == row["typeid"].ToString())
                        {
                            return;
                        }
                        else
                        {
                            lookup.Value = row["typeid"].ToString();
                            lookup.Text = row["fullname"].ToString();
                            // The form's data source and the data controller get the new branch as
                            // well as the selector, so bound data matches the display.
                            IHashObject data = Form.DataSource as IHashObject;
                            data["sfullname"] = lookup.Text;
                            Form.DataController.SetValue(lookup.DataField, row["typeid"]);
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取销售计划下拉表数据--年数据
        /// </summary>
        private void PlanBind(string stypeid)
        {
            // Loads the plans available to a branch. The result decides whether the branch change
            // is kept.
            Service.getPlanTime(stypeid, (list) => 
            {
                if (list.Count == 0)
                {
                    // If the branch has no plans, the selector goes back to the values saved in
                    // oldStype and gets focus before the error is raised.
                    Form.stype.Value = oldStype.GetValue<string>("svalue");
                    Form.stype.Text = oldStype.GetValue<string>("stext");
                    Form.stype.Focus();
                    UIUtils.CheckError(true, "该分支机构无销售计划或已无可扩展的计划！");
                }
                else
                {
                    // A branch equal to the saved one returns early, so reselecting it keeps the
                    // current plan, totals and grid.
                    if (Form.stype.Value != null && Form.stype.Value.ToString() == oldStype.GetValue<string>("svalue")) return;
                    Form.plan.DataSource = list;
                    // A new branch gets its plan list and an editable plan selector. doClear
                    // removes the old plan's data, and the new branch becomes the saved value for
                    // later restores.
                    Form.plan.IsReadOnly = false;
                    doClear();
                    oldStype["svalue"] = Form.stype.Value;
                    oldStype["stext"] = Form.stype.Text;
                }
            });
        }

        /// <summary>
        /// 管理部门带出回车事件，取得部门
        /// </summary>
        public void doGetDtype(object sender, SelectorEnterPressEventArgs e)
        {
            // Same Enter guard as the branch selector: unchanged text skips the lookup.
            if (e.Edit.Text != "" && !e.Edit.IsTextChanged)        //判断当用户输入了值但再次回车时不会出现重新匹配数据
            {
                ((System.ComponentModel.CancelEventArgs)e).Cancel = true;
            }
            else
            {
                string fullname = e.Edit.Text;
                if (fullname == "") return;
                // The department lookup uses the "11" kind argument. No match, or a match equal to
                // the current value, leaves the row unchanged.
                IHashObject row = Service.Search(fullname,"11"); //根据输入的值查找符合条件的部门
                if (row == null || row["typeid"].ToString() == "") return;
                if (Convert.ToString(e.Edit.Value) == row["typeid"].ToString()) //如果求出值和当前值一样，直接返回
                {
                    return;
                }
                else
                {
                    // The found id and name go into both the editor and a copy of the selected
                    // row, using the editor's value and display fields. A null selection starts an
                    // empty row.
                    e.Edit.Value = row["typeid"].ToString();
                    e.Edit.Text = row["fullname"].ToString();
                    IHashObject rowdata = Form.grid.SelectedRowData;
                    if (rowdata == null) rowdata = new HashObject();
                    rowdata[e.Edit.DataField] = e.Edit.Value;
                    rowdata[e.Edit.DisplayField] = e.Edit.Text;

                    IList data = Form.grid.SaveData();
                    int selectindex = Form.grid.SelectedRowIndex;
                    // The index is clamped to one past the last saved row before comparing. Only a
                    // different row with the same department counts as a duplicate.
                    if (selectindex > data.Count) selectindex = data.Count;
                    // The row counter is compared with the clamped index. A match found anywhere
                    // else cancels the entry, clears the row and refocuses the department cell.
                    int i = 0;
                    foreach (IHashObject row1 in data)
                    {
                        if (row1.GetValue<string>("dtypeid","") == e.Edit.Value.ToString() && i != selectindex)
                        {
                            MessageBox.Show("部门重复！");
                            Form.grid.ClearSelectedRowData();
                            Form.grid.FocusSelectedRowColumn("dtypeid");

                            ((CancelEventArgs)e).Cancel = true;
                            return;
                        }
                        i++;
                    }
                    // The row is written back and the event cancelled, and the grid is then
                    // reloaded at the clamped index.
                    Form.grid.ModifySelectedRowData(rowdata);
                    ((CancelEventArgs)e).Cancel = true;


                    delEmptyRow(selectindex);   //删除现成grid数据绑定造成的空行  ，并刷新表
                }
            }
        }

        /// <summary>
        /// 管理部门带出回车事件完成后删除因为grid本身重建而造成的空行
        /// </summary>
        private void delEmptyRow(int selectindex)
        {
            //使用dispatcher使刷新在后台出发，原因未知
            Form.Dispatcher.BeginInvoke(() =>
                {
                    // The grid is reloaded from its own SaveData result and then reselected. Focus
                    // moves to the share column so entry continues there.
                    IList data = Form.grid.SaveData();
                    Form.grid.Clear();
                    Form.grid.DataSource = data;
                    Form.grid.SelectedRowIndex = selectindex;
                    Form.grid.FocusSelectedRowColumn("shareper");
                    Form.grid.UpdateLayout();
                }
            );
        }

        /// <summary>
        /// 部门列发生改变时，部门为空则清空当前行
        /// </summary>
        public void doChangeDtype(object sender, ColumnChangeEventArgs e)
        {
            // Rows that are not HashObject instances are ignored. A row that still has a
            // department is kept.
            HashObject row = e.RowData as HashObject;
            if (row == null) return;
            if (row.GetValue<string>("dtypeid","") != "") return;
            Form.grid.ClearSelectedRowData();
        }
        #endregion

        #region"分支机构选择"
        /// <summary>
        /// 分支机构回车事件（非下列事件） 
        /// </summary>
        public void DoStypeSelected(object sender, EventArgs e)
        {
            // The branch id is read from the selector's value. PlanBind then loads its plans or
            // restores the previous branch.
            string svalue = Form.stype.Value.ToString();
            PlanBind(svalue);
        }

        /// <summary>
        /// 分支机构原始值
        /// </summary>
        IHashObject oldStype = new HashObject();

        /// <summary>
        /// 存储分支机构原始值
        /// </summary>
        public void doOldStype(object sender, SelectorInitEventArgs e)
        {
            SelectorEdit lookup = (SelectorEdit)sender;
            // Captured when the selector initialises, so PlanBind has a branch to restore if the
            // first choice has no plans.
            oldStype["svalue"] = lookup.Value;
            oldStype["stext"] = lookup.Text;
        }
        #endregion

        #region"---单元格填写开始"

        //单元格开始输入事件，部门列未选定时候不允许输入
        public void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            // The department cell can always be edited. Every other cell is cancelled until the
            // selected row has a "dtypeid" key, so amounts cannot be entered before a department
            // is chosen.
            if (e.Column.DataField == "dtypeid") return;
            if (rowdata == null || !rowdata.ContainsKey("dtypeid"))
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region  "----离开部门列时发消息时回调方法"
        /// <summary>
        /// 部门重复提示信息
        /// </summary>
        string Msg = "";

        /// <summary>
        /// 根据部门订阅的消息，判断当前选中值是否重复
        /// </summary>
        public void doDtypeSelected(object sender, EventArgs e)
        {
            // The direct cast assumes this handler is wired only to selector notifications of that
            // type. Any other EventArgs throws InvalidCastException.
            CarpaClient.QP.QP_Bill_Selector.QPSelectorNotifyEventArgs ne = (CarpaClient.QP.QP_Bill_Selector.QPSelectorNotifyEventArgs)e;
            string dtypeid = ne.Data.GetValue<string>("typeid");
            // Grid rows are compared on "dtypeid" against the selected department. A match cancels
            // the selection, and the alert shows only for the last item of a batch.
            for (int i = 0; i < Form.grid.RowCount; i++)
            {
                // Each row is fetched by index, and empty slots are skipped. Stored ids are
                // trimmed before comparison.
                if (Form.grid.FindRowData(i) != null)
                {
                    string gridvalue = Form.grid.FindRowData(i).GetValue<string>("dtypeid");
                    if (!string.IsNullOrEmpty(gridvalue) && gridvalue.Trim() == dtypeid)
                    {
                        Msg = "不能录入相同部门!";
                        ne.Cancel = true;
                        if (ne.IsLastData)
                        {
                            UIUtils.CheckAlert(true, Msg);
                            Msg = "";
                        }
                    }
                }
            }
        }
        #endregion


        //计数额定计划时间列
        private int timescalecount = 0;

        /// <summary>
        /// Prefix for the per-period rated fields ("index0", "index1", ...). Prefixed with "total"
        /// it names the row's rated total, "totalindex".
        /// </summary>
        private string indexdefield = "index";

        /// <summary>
        /// Prefix for the per-period plan fields. "total" + prefix names the row's plan total,
        /// "totalplan".
        /// </summary>
        private string plandefield = "plan";

    }
}
