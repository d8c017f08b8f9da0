/*
 * Drives a screen that lists barcode plans in a grid and loads its form from a GAML layout.
 * Editing or adding opens a modal detail page, with "isalter" set to "1" for an edit of the
 * selected row and "0" for a new plan. Deleting first checks a server permission flag, then
 * refuses the default plan and any plan already used by a barcode type. Only after the user
 * confirms does it delete the plan and reload the grid from a fresh query.
 */
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// 条码方案设置界面
    /// </summary>
    public class BarcodePlanAction : PageAction<BarcodePlanForm, BarcodePlanServiceProxy>
    {
        public BarcodePlanAction(BarcodePlanForm form) : base(form)
        {            
        }
        public BarcodePlanAction()
        {
        }
        protected override BarcodePlanForm CreateForm()
        {
            // The layout comes from this relative GAML path, and the generic argument fixes the
            // returned form type.
            return GamlReader.LoadForm<BarcodePlanForm>("Base/BarcodePlan.gaml"); 
        }
        public override void Initialize()
        {
            base.Initialize();
        }

        public void Form_Load(object sender,System.EventArgs e)
        { 
           
        }
        
        public void btnAlterPlan(object sender, System.EventArgs e)
        {
           
            IHashObject barcodeplan = Form.BarcodePlanGrid.SelectedRowData;
            // With no row selected the row data has no entries, so the handler ends before any
            // detail page opens.
            if (barcodeplan.Count < 1) return;
            string planid = barcodeplan["planid"].ToString();
            int PlanID = Service.returnBarcodePlanID(planid);
            BarcodePlanDetailAction detailActor = new BarcodePlanDetailAction();
            // The selected row's data becomes the detail page's parameters, so the editor starts
            // from the values shown in the grid.
            detailActor.PageParams = barcodeplan;
            detailActor.PageParams["isalter"] = "1";
            detailActor.PageParams["parForm"] = "TheFirst";
            detailActor.ExecuteModal();
            if (detailActor.PageParams["parForm"]!=Form)
            {
                detailActor.PageParams["parForm"] = Form;
            }
            
        }
        public void btnAddNewPlan(object sender, System.EventArgs e)
        {
          
            // "TMFA_XZ" is a server-side permission value converted to bool; false shows a message
            // and no detail page opens.
            if (!System.Convert.ToBoolean(ServerContext["TMFA_XZ"]))
            {
                MessageBox.Show("无新增条码方案权限。");
                return;
            }

            BarcodePlanDetailAction detailActor = new BarcodePlanDetailAction();
            detailActor.PageParams["isalter"] = "0";
            Galbenia.Windows.Controls.Form fm = new Galbenia.Windows.Controls.Form();
            
            detailActor.ExecuteModal();
            detailActor.PageParams["parForm"] = Form;
        }
        public void btnDeletePlan(object sender, System.EventArgs e)
        {
            //判断是否有删除权限
            if (!System.Convert.ToBoolean(ServerContext["TMFA_SC"]))
            {
                MessageBox.Show("无删除条码方案权限。");
                return;
            }
            IHashObject barcodeplan = Form.BarcodePlanGrid.SelectedRowData;
            string planID = barcodeplan.GetValue<string>("planid");
            //判断要删除的条码方案数据是不是默认分类PlanID=1
            int PlanID = Service.returnBarcodePlanID(planID);
            if (PlanID == 1)
            {
                MessageBox.Show("该方案是系统默认条码方案，不允许删除。");
                return;
            }
            //判断该方案是否被条码类型使用，不允许删除
            if (Service.ReturnPtypeFormatID(planID) == 1)
            {
                MessageBox.Show("该条码方案已经被使用，不允许删除。");
                return;
            }
            // The delete and the grid reload run only inside the callback when the user picks OK;
            // cancelling leaves the plan and the grid untouched.
            MessageBox.Confirm("是否删除条码方案，确定或者取消。", delegate(bool result)
            {
                if (result)
                {
                    Service.DelBarcodePlan(planID);
                    // The grid is refilled from a new DoQuery result, not edited in place, so the
                    // deleted row drops out.
                    Form.BarcodePlanGrid.Refresh(Service.DoQuery());
                }
            });
        }
        internal void SelectedRowDeleted(object sender, CancelEventArgs e)
        {
            // Setting Cancel refuses every row-delete request raised by the grid.
            e.Cancel = true;
        }
    }
}
