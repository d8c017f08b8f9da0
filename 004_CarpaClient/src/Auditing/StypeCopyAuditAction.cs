/*
 * Copies bill audit settings from one source stype to one or more target stypes. The grid lists
 * audit info for the chosen source, starting with "00001" and reloading whenever the selector
 * changes. doCopy validates the choice and collects the selected bill types. It then chains three
 * service calls: SonStypeid fetches a stype list for the targets, GetToStypeExsitBillname reports
 * which target bills would be overwritten for a confirmation, and SaveData performs the copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaServer.Auditing.Proxy;
using Carpa.Net;

namespace CarpaClient.Auditing
{
    public class StypeCopyAuditAction : PageAction<StypeCopyAuditForm, StypeCopyAuditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            LoadData("00001");//加载数据
        }
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            LoadData(((EditControl)e.Edit).Value.ToString());//加载数据
        }
        private void LoadData(string stype)
        {
            Service.GetBillAuditingInfo(stype, this.BindGrid);
        }
        public void doCopy(object sender, EventArgs e)
        {
            string stypefrom = ((EditControl)Form.stypefrom).Value.ToString();//复制机构
            string stypeto = ((EditControl)Form.stypeto).Value.ToString();//被复制机构
            UIUtils.CheckError(stypefrom == "", "请选择目标源分支机构。");
            UIUtils.CheckError(stypeto == "", "请选择目标分支机构。");

            // Targets are a comma-separated list, so the source is checked against each entry.
            UIUtils.CheckError(Array.IndexOf(stypeto.Split(','), stypefrom) != -1, "目标分支机构不能包含目标源分支机构。");
            IList allList = ((DataGrid)Form.grid).SaveData();
            var ser = Galbenia.Web.Ajax.JavaScriptSerializer.CreateInstance();
            // The serialize/deserialize round trip gives a separate list, alllist. Unselected rows
            // are removed from it while allList is still walked by its original indices.
            IList alllist = ser.Deserialize<IList>(ser.Serialize(allList));
            string billtypes = string.Empty;
            bool billtype = false;
            int j = 0;
            for (int i = 0; i < allList.Count; i++)
            {//获得选择列表
                HashObject rowtemp = allList[i] as HashObject;
                if (rowtemp["selected"].ToString() == "False")
                {
                    // j counts the rows already removed, so i - j is the row's current position in
                    // alllist. For example, with rows 1 and 2 unselected, both are removed at
                    // index 1.
                    alllist.RemoveAt(i - j);
                    j = j + 1;
                    continue;
                }
                if (rowtemp.ContainsKey("billtype"))
                {
                    // billtypes becomes a comma-terminated list such as "A,B,".
                    billtypes += rowtemp["billtype"] + ",";
                    billtype = true;
                }
            }
            UIUtils.CheckError(!billtype, "没有要复制的审核流程！");
            UIUtils.CheckError(alllist.Count == 0, "没有要复制审核流程！");
            // rs is the comma-separated stype list returned for the targets. The later check, the
            // lookup and the save all use it in place of stypeto.
            Service.SonStypeid(stypeto, rs =>
            {

                // A source that appears in rs is refused.
                UIUtils.CheckError(Array.IndexOf(rs.Split(','), stypefrom) != -1, "源分支机构是目标分支机构的节点，不能复制。");
                Service.GetToStypeExsitBillname(rs, billtypes, result =>
                {
                    System.Text.StringBuilder conmingzi = new System.Text.StringBuilder(2000);
                    // Each returned row adds its stype name and its bill names, trimmed of the
                    // trailing comma, to the confirmation text. A null or empty result leaves that
                    // part blank.
                    if (result != null && result.Count > 0)
                    {
                        foreach (IHashObject tst in result)
                        {
                            conmingzi.Append("分支机构：");
                            conmingzi.AppendLine(tst["stypename"].ToString());
                            conmingzi.Append("单据类型：");
                            conmingzi.AppendLine(tst["billnames"].ToString().TrimEnd(','));
                        }
                    }
                    Galbenia.Windows.Common.MessageBox.Confirm(string.Format("系统将会把分支机构中所选单据审核设置复制到目标分支机构中,\n以下所选目标分支机构中对应单据的审核设置将会被覆盖。\n{0}是否继续？\n", conmingzi.ToString()), contine =>
                    {
                        if (contine)
                        {
                            // Saves only after the user confirms; the boolean reply picks the
                            // success or failure message.
                            Service.SaveData(stypefrom, rs, billtypes, saveresult =>
                            {
                                if (saveresult)
                                    Galbenia.Windows.Common.MessageBox.Show("复制成功");
                                else
                                    Galbenia.Windows.Common.MessageBox.Show("复制失败");
                            });
                        }
                    });
                });
            });
        }
        public StypeCopyAuditAction(StypeCopyAuditForm form)
            : base(form)
        {
        }
        public StypeCopyAuditAction()
            : base()
        {
        }
        protected override StypeCopyAuditForm CreateForm()
        {
            return GamlReader.LoadForm<StypeCopyAuditForm>(@"Auditing/StypeCopyAudit.gaml");
        }
        private void BindGrid(IList data)
        {
            ((DataGrid)Form.grid).DataSource = data;
        }
    }
}
