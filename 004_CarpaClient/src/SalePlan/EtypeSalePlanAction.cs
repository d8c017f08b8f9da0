using System;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CommonAttribute;
using Galbenia.Windows.Common;
using CarpaClient.Base;
using CarpaServer.SalePlan;
using CarpaServer.SalePlan.Proxy;
using Carpa.Collections;

namespace CarpaClient.SalePlan
{
    #region 职员销售计划
    public class EtypeSalePlanAction : ReportBasePager<EtypeSalePlanForm, EtypeSalePlanServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            if (!SysData.IfSType) Form.grid.AllowDistributing = false;
        }


        /// <summary>
        /// 报表查询导出限权
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_ETYPE_SALE_INFO_QUERY_EXPORT;
        }

        /// <summary>
        /// 打印限权
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_ETYPE_SALE_INFO_QUERY_PRINT;
        }

        /// <summary>
        /// 改变使用状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeIfuse(object sender, EventArgs e)
        {
            string ifuse = string.Empty;
            if (Form.grid.SelectedRowData == null)
                return;
            IHashObject rowdata = Form.grid.SelectedRowData;
            string ifusestatu = string.Empty;
            if (Form.grid.SelectedRowData.GetValue<string>("ifused") == "启用")
            {
                ifuse = "0";
                ifusestatu = "停用";
            }
            else
            {
                ifuse = "1";
                ifusestatu = "启用";
            }
            Service.updateIfuse(ifuse, Form.grid.SelectedRowData.GetValue<string>("planid"), Form.grid.SelectedRowData.GetValue<string>("pfullname"), delegate()
             {
                 Form.grid.Pager.Refresh();
                 MessageBox.Show(string.Format("职员销售计划【{0}】{1}成功！", rowdata.GetValue<string>("pfullname"), ifusestatu), delegate()
                 {
                     doChangeIfuseStatus(null, null);
                 });
             });
        }

        /// <summary>
        /// 添加计划
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddPlan(object sender, EventArgs e)
        {
            var action = Plug.ObjectFactory.Create<PageAction>(typeof(EtypeSalePlanEditAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {
                    Form.grid.Pager.Refresh();
                };
        }

        /// <summary>
        /// 删除计划
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDelPlan(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null) return;
            string id = Form.grid.SelectedRowData.GetValue<string>("planid");
            string fullname = Form.grid.SelectedRowData.GetValue<string>("pfullname");
            string ifused = Form.grid.SelectedRowData.GetValue<string>("ifused");
            UIUtils.CheckError(ifused == "启用", "该职员销售计划已经启用，不能删除！");
            string tip = "1.销售计划一旦删除则系统对此信息进行物理删除，再也无法恢复\n\n2.请慎重确认是否删除此销售计划信息"
                                            + "\n\n3.[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息";
            //判断是否存在
            Service.ifexistsPlan(Form.grid.SelectedRowData.GetValue<string>("planid"), delegate(bool result)
             {
                 if (!result)
                 {
                     MessageBox.Show("该销售计划已不存在，删除失败！");
                     Form.grid.Pager.Refresh();
                 }
                 else
                 {
                     MessageBox.ConfirmOk(tip, delegate()
                      {
                          Service.DelPlan(id, fullname, delegate()
                           {
                               MessageBox.Show("删除成功！", delegate()
                                {
                                    Form.grid.Pager.Refresh();
                                });
                           });
                      });
                 }
             });
        }

        /// <summary>
        /// 行双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null) return;
            Service.ifexistsPlan(Form.grid.SelectedRowData.GetValue<string>("planid"), delegate(bool result)
             {
                 //判断是否存在
                 if (!result)
                 {
                     MessageBox.Show("该销售计划已不存在，修改失败！");
                     Form.grid.Pager.Refresh();
                 }
                 else
                 {
                     PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(EtypeSalePlanEditAction));
                     action.PageParams = Form.grid.SelectedRowData;
                     action.PageParams["ifmodify"] = "1";
                     action.ExecuteModal();
                     action.Form.Ok += delegate(object sender2, CancelEventArgs e2)
                         {
                             Form.grid.Pager.Refresh();
                         };
                 }
             }
            );
        }

        /// <summary>
        /// 改变使用状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeIfuseStatus(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
                return;
            if (Form.grid.SelectedRowData.GetValue<string>("ifused") == "启用")
                Form.planifuse.Text = "停 用";
            else
                Form.planifuse.Text = "启 用";
        }
        /// <summary>
        /// 修改销售计划
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doModify(object sender, EventArgs e)
        {
            doRowDoubleClick(null, null);
        }

        public EtypeSalePlanAction(EtypeSalePlanForm form)
            : base(form)
        {
        }

        public EtypeSalePlanAction()
        {
        }

        protected override EtypeSalePlanForm CreateForm()
        {
            return GamlReader.LoadForm<EtypeSalePlanForm>("SalePlan/EtypeSalePlan.gaml");
        }

    }

    #endregion

}
