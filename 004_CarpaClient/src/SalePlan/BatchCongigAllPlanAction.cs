/*
 * Collects how totals are split across time periods and returns the choice to the opener.
 * Initialize adds one percentage column for each entry in ServerContext["TimeDivide"]. The
 * totalindex and totalplan checkboxes pick which objects are split, and doChangeGridData keeps one
 * grid row for each checked object. doChangeType hides the grid when an average split is chosen.
 * doConfirm validates the input, writes the result into PageParams, and then closes with OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.SalePlan.Proxy;

namespace CarpaClient.SalePlan
{
    public class BatchCongigAllPlanAction : PageAction<BatchCongigAllPlanForm, BatchCongigAllPlanServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            System.Collections.IList TableList = (System.Collections.IList)ServerContext["TimeDivide"];
            for (int i = 0; i < TableList.Count; i++)
            {
                XWNumberColumn column = new XWNumberColumn();
                column.Caption = ((IHashObject)TableList[i])["periodtime"].ToString() + "(%)";
                // Field names follow the period's position, so three periods give per0, per1 and
                // per2. checkPercent builds the same names to read the values back.
                column.DataField = "per" + i.ToString();
                column.NumberType = NumberType.Double;
                column.TypeName = "tax";
                Form.grid.Columns.Add(column);
            }
        }

        #region doConfirm 确认
        public void doConfirm(object sender, EventArgs e)
        {
            // At least one of the two split objects must be checked.
            UIUtils.CheckError(!Form.totalindex.IsChecked && !Form.totalplan.IsChecked, "请选择分摊对象!");
            if (Form.pershare.IsChecked)
                checkPercent();
            IHashObject data = new HashObject();
            string shareobject = string.Empty;
            // Each chosen object is wrapped in commas; with both checked the value is
            // ",totalindex,,totalplan,".
            if (Form.totalindex.IsChecked)
                shareobject = ",totalindex,";
            if (Form.totalplan.IsChecked)
                shareobject += ",totalplan,";
            data["shareobject"] = shareobject;
            // An average split needs no grid data. A per-period split also saves the grid rows
            // under "detial".
            if (Form.avershare.IsChecked)
                data["sharetype"] = "ave";
            else
            {
                data["sharetype"] = "per";
                data["detial"] = Form.grid.SaveData();
            }
            // PageParams is replaced by the result, and the opener reads it after OK.
            PageParams = data;
            Form.DoOk();
        }
        #endregion

        #region 检查比例
        private void checkPercent()
        {
            IList list = Form.grid.SaveData();
            UIUtils.CheckError(list.Count == 0, "请填写分摊比例！");
            foreach (IHashObject h in list)
            {
                double per = 0;
                // Checks per0 through per(Columns.Count - 2). The first blank or zero value stops
                // validation with the row's shareobject and the 1-based column number.
                for (int i = 0; i < Form.grid.Columns.Count - 1; i++)
                {
                    UIUtils.CheckError(h.GetValue<string>("per" + i.ToString(), "") == "" || h.GetValue<double>("per" + i.ToString(), 0d) == 0,
                        string.Format("{0}比例第{1}列未填写或为0!", h.GetValue<string>("shareobject") + "的", (i + 1).ToString()));
                    per = per + h.GetValue<double>("per" + i.ToString(), 0d);
                }
                // Together these two checks require a sum of exactly 100: 30+30+40 passes, while
                // 30+30+30 fails as less than 100.
                UIUtils.CheckError(per > 100, string.Format("{0}比例总和大于100%", h.GetValue<string>("shareobject") + "的"));
                UIUtils.CheckError(per < 100, string.Format("{0}比例总和小于100%", h.GetValue<string>("shareobject") + "的"));
            }
        }
        #endregion

        #region doClear 清楚
        public void doClear(object sender, EventArgs e)
        {
            Form.grid.Clear();
            // The grid is emptied right away and filled again when the service callback returns
            // its list.
            Service.databind(delegate (IList data)
            {
                Form.grid.DataSource = data;
            });
        } 
        #endregion

        #region doChangeType 平均分摊还是分段分摊
        public void doChangeType(object sender, EventArgs e)
        {
            if (Form.avershare.IsChecked)
                Form.grid.IsVisible = false;
            else
                Form.grid.IsVisible = true;
        } 
        #endregion

        #region doChangeGridData 分摊变化
        /// <summary>
        /// Whenever at least one box is checked, all rows are cleared and recreated empty, so any
        /// percentages already typed are lost. If neither box is checked, only the matching rows
        /// are removed.
        /// </summary>
        public void doChangeGridData(object sender, EventArgs e)
        {
            IList grid = Form.grid.SaveData();
            if (!Form.totalindex.IsChecked)
            {
                foreach (IHashObject a in grid)
                {
                    if (a.GetValue<string>("shareobject", "") == "额定")
                    {
                        // The loop breaks right after Remove, so enumeration stops once the list
                        // has changed.
                        grid.Remove(a);
                        break;
                    }
                }
            }

            if (!Form.totalplan.IsChecked)
            {
                foreach (IHashObject a in grid)
                {
                    if (a.GetValue<string>("shareobject", "") == "计划")
                    {
                        grid.Remove(a);
                        break;
                    }
                }
            }
            if (Form.totalindex.IsChecked || Form.totalplan.IsChecked) grid.Clear();
            if (Form.totalindex.IsChecked)
            {
                IHashObject a = new HashObject();
                a["shareobject"] = "额定";
                grid.Add(a);
            }
            if (Form.totalplan.IsChecked)
            {
                IHashObject a = new HashObject();
                a["shareobject"] = "计划";
                grid.Add(a);
            }
            Form.grid.DataSource = grid;
        } 
        #endregion

        #region 构造函数
        public BatchCongigAllPlanAction(BatchCongigAllPlanForm form)
            : base(form)
        {

        }
        public BatchCongigAllPlanAction() { }
        
        #endregion

        #region BatchCongigAllPlanForm CreateForm()
        protected override BatchCongigAllPlanForm CreateForm()
        {
            return GamlReader.LoadForm<BatchCongigAllPlanForm>("SalePlan/BatchCongigAllPlan.gaml");
        }
        #endregion
    }
}
