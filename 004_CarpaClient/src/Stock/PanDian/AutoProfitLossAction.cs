/*
 * Drives a per-warehouse list of stocktaking bills: querying, opening, editing, deleting, posting
 * and counting, and viewing the loss and overflow bills built from them. Initialize limits the
 * warehouse selector. A flag set by OnChangeQueryCondition and cleared by a successful OnQuery
 * makes most row actions refuse to act until the list is re-queried. Server replies signal failure
 * through a negative "returndata", usually with "returnmessage" as the text to show. Bill windows
 * and the posting dialog get OnBillClose as their close handler, which re-runs OnQuery(null,null)
 * so the grid reflects the change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.PanDian.Proxy;
using CarpaClient.Selector;
using CarpaClient.vch;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Stock.PanDian {
    public class AutoProfitLossAction : PageAction<AutoProfitLossForm,AutoProfitLossServiceProxy> {
        /// <summary>
        /// True while the grid may not match the current query conditions; row actions check it
        /// through CheckQueryCondition.
        /// </summary>
        private bool _QueryConditionChanged = false;

        public AutoProfitLossAction(AutoProfitLossForm form) : base(form) {
        }

        public AutoProfitLossAction() :base() {
        }
        #region 固定代码 模板号(1)
        // 此注释代码必须保留，模板设计与更新时将读取此代码来确定窗体的内容。
        protected override AutoProfitLossForm CreateForm() {
            return GamlReader.LoadForm<AutoProfitLossForm>("Stock/PanDian/AutoProfitLoss.gaml");
        }
        #endregion
        #region 固定代码 模板号(3)
        // 此注释代码必须保留，模板设计与更新时将读取此代码来确定强窗体的内容。
        public override void Initialize() {
            base.Initialize();
            // The warehouse selector allows only list picks, and only warehouses that have a row
            // in stockpdstate.
            SelectorUtils.SetSelectorIsOnlyList(Form.Ktype,true);
            SelectorUtils.SetSelectorSqlForWhere(Form.Ktype," And ktypeid in (select ktypeid from stockpdstate) ");
            //进盟操作员/进盟点单员，只有进盟仓库可见
            if(AppUtils.IsJmOperator) SelectorUtils.SetSelectorSelectType(Form.Ktype,"8");
        }
        #endregion
        #region 固定代码 模板号(2)
        // 此注释代码必须保留，模板设计与更新时将读取此代码来确定窗体的内容。
        internal void OnChangeQueryCondition(Object sender,EventArgs e) {
            _QueryConditionChanged=true;
        }

        /// <summary>
        /// Returns false, after showing the alert, while the query conditions have changed since
        /// the last successful query.
        /// </summary>
        private bool CheckQueryCondition(){
            if(UIUtils.CheckAlert(_QueryConditionChanged,"统计条件已改变，请重新获取查询记录后继续！")) return false;else return true;
        }
        
        /// <summary>
        /// Internal refreshes pass null for both arguments and return silently when no warehouse is
        /// chosen. A user-triggered query without a warehouse alerts and focuses the selector
        /// instead. The flag is cleared only after the pager refresh.
        /// </summary>
        internal void OnQuery(Object sender, EventArgs e) {
            IHashObject param=Form.SaveData();
            if(sender==null&&e==null&&string.IsNullOrEmpty(param.GetValue<string>("ktypeid")))return;
            if(UIUtils.CheckAlert(string.IsNullOrEmpty(param.GetValue<string>("ktypeid")),"请选择仓库后继续！")){
                Form.Ktype.Focus(true);
                return;
            }
            Form.Grid.Pager.Refresh(param);
            _QueryConditionChanged=false;
        }
        /// <summary>
        /// 检查盘点单中的草稿单是否限制盘点单保存
        /// </summary>
        /// <param name="RowData"></param>
        /// <returns></returns>
        private bool CheckPdBill(IHashObject RowData){
            IHashObject returnValue=new HashObject();
            returnValue=Service.CheckPdBill(RowData);
            // A negative "returndata" shows the server's own message and blocks the caller.
            if(UIUtils.CheckAlert(returnValue.GetValue<int>("returndata")<0,returnValue.GetValue<string>("returnmessage")))return false;else return true;
        }

        /// <summary>
        /// 删除报损报溢草稿单
        /// </summary>
        /// <param name="RowData"></param>
        /// <returns></returns>
        private bool DeleteBSBY(IHashObject RowData){
            // The steps run in order: the server check, the loss draft (vchcode1), the overflow
            // draft (vchcode2), then the warehouse state reset. A zero id skips that draft. Each
            // deletion has its own confirm, and declining or failing any step returns false before
            // the state reset. The loss draft may therefore already be deleted when the overflow
            // step stops.
            if(!CheckPdBill(RowData))return false;
            IHashObject returnValue=new HashObject();
            IHashObject param=new HashObject();
            if(RowData.GetValue<int>("vchcode1")>0){
                if(!UIUtils.Confirm("删除已经生成的报损单草稿吗？"))return false;
                param["vchcode"]=RowData["vchcode1"];
                param=Service.DeleteBSBYD(param);
                if(UIUtils.CheckAlert(param.GetValue<int>("returndata")<0,"删除已经生成的报损单草稿失败！"))return false;
            }
            //报溢单如果已生成草稿，也删除掉
            if(RowData.GetValue<int>("vchcode2")>0){
                if(!UIUtils.Confirm("删除已经生成的报溢单草稿吗？"))return false;
                param["vchcode"]=RowData["vchcode2"];
                param=Service.DeleteBSBYD(param);
                if(UIUtils.CheckAlert(param.GetValue<int>("returndata")<0,"删除已经生成的报溢单草稿失败！"))return false;
            }
            //删除对仓库盘点过帐状态进行重新设置
            returnValue=Service.ResetStockPdState(RowData);
            if(UIUtils.CheckAlert(returnValue.GetValue<int>("returndata")<0,"重设仓库盘点状态失败！"))return false;
            return true;
        }

        internal void OnShowBill(Object sender, EventArgs e) {
            if(!CheckQueryCondition())return;
            IHashObject rowdata=Form.Grid.SelectedRowData;
            if(rowdata==null)return;
            if(UIUtils.CheckAlert(rowdata.GetValue<int>("vchcode")==0,"当前记录单据ID无效！"))return;
            VchUtils_OperateBill.ShowBill(70,rowdata.GetValue<int>("vchcode"));
        }

        internal void OnNewBill(Object sender, EventArgs e) {
            // Passing OnBillClose means the list is re-queried whenever the new bill's window
            // closes.
            VchUtils_OperateBill.NewBill(70,new VchUtils_AfterVchCloseHandler(OnBillClose));
        }

        internal void OnEditBill(Object sender, EventArgs e) {
            if(!CheckQueryCondition())return;
            IHashObject rowdata=Form.Grid.SelectedRowData;
            if(rowdata==null)return;
            if(UIUtils.CheckAlert(rowdata.GetValue<int>("vchcode")==0,"当前记录单据ID无效！"))return;
            IHashObject param=new HashObject();
            param["vchcode"]=rowdata["vchcode"];
            // The server decides whether this bill may be edited; a refusal shows its message and
            // the bill is not opened.
            param=Service.CheckCanEditPdBill(param);
            if(UIUtils.CheckAlert(param.GetValue<int>("returndata")<0,param.GetValue<string>("returnmessage")))return;
            VchUtils_OperateBill.EditBill(70,rowdata.GetValue<int>("vchcode"),new VchUtils_AfterVchCloseHandler(OnBillClose));
        }
        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">参数</param>
        internal void OnDelBill(Object sender, EventArgs e) {
            // Deletion runs as a sequence: the server permission check, removal of the generated
            // draft bills, a final user confirm, the server delete, a success message and a
            // re-query. Any failure or refusal stops it at that point.
            if(!CheckQueryCondition())return;
            IHashObject rowdata=Form.Grid.SelectedRowData;
            if(rowdata==null)return;
            if(UIUtils.CheckAlert(rowdata.GetValue<int>("vchcode")==0,"当前记录单据ID无效！"))return;
            IHashObject formdata=Form.SaveData();
            IHashObject param=new HashObject();
            param["vchcode"]=rowdata["vchcode"];
            // The warehouse and date come from the query form, with its begin date used as the
            // stocktaking date, not from the selected row.
            param["ktypeid"]=formdata["ktypeid"];
            param["pddate"]=formdata["begindate"];
            param=Service.CheckCanDelPdBill(param);
            if(UIUtils.CheckAlert(param.GetValue<int>("returndata")<0,param.GetValue<string>("returnmessage")))return;
            //删除草稿报损单和报溢单
            if(!DeleteBSBY(rowdata))return;
            if(!UIUtils.Confirm("确认删除当前盘点单吗？"))return;
            param=Service.DelPdBill(param);
            if(UIUtils.CheckAlert(param.GetValue<int>("returndata")<0,param.GetValue<string>("returnmessage")))return;
            // CheckAlert is given a true condition here only to show the success message.
            UIUtils.CheckAlert(true,"删除盘点单成功");
            OnQuery(null,null);
        }

        private void OnBillClose(IHashObject data) {
            OnQuery(null,null);
        }
        //盘点过帐
        internal void OnPdPress(Object sender, EventArgs e) {
            // The callback's true value means the trial period has ended, which blocks posting
            // entirely.
            Service.CheckAppVersion(delegate(bool returnValue){
                if(returnValue){
                    MessageBox.Show("试用版已到期，不能进行盘点处理，请换正版！");
                }
                else{
                    if(!CheckQueryCondition())return;
                    IList rows=Form.Grid.SaveData();
                    if(rows==null||rows.Count==0)return;
                    int i=0;
                    // Picks the first row whose tag is not "已过帐"; a missing tag reads as "" and
                    // counts as not posted. For example, tags [已过帐, "", 已过帐] give i=1. If every
                    // row is posted the loop ends at i=rows.Count, so the next line falls back to
                    // the last row.
                    for(i=0;i<rows.Count;i++) if((rows[i] as IHashObject).GetValue<string>("tag","")!="已过帐") break;
                    if(!(i<rows.Count))i=rows.Count-1;
                    if(!CheckPdBill(rows[i] as IHashObject))return;
                    IHashObject param=new HashObject();
                    param["ktypeid"]=(rows[i] as IHashObject)["ktypeid"];
                    param["pddate"]=(rows[i] as IHashObject)["pddate"];
                    param["kfullname"]=(rows[i] as IHashObject)["ktypeid_kfullname"];
                    param["vchcode"]=(rows[i] as IHashObject)["vchcode"];
                    // The posting dialog is modal and gets the chosen row's warehouse, date,
                    // warehouse name and bill id. Its close handler re-queries the list.
                    new PdPressAction() {PageParams = param,_CloseHandler=new VchUtils_AfterVchCloseHandler(OnBillClose)}.ExecuteModal();
                }
            });
        }
        //盘亏统计
        internal void OnPdCount(Object sender, EventArgs e) {
            if(!CheckQueryCondition())return;
            IHashObject rowdata=Form.Grid.SelectedRowData;
            if(rowdata==null)return;
            // The count page gets the row's stocktaking date as its begin date, an empty end date,
            // and this page's moduleid.
            IHashObject param=new HashObject();
            param["cmode"]="C";//统计模式="P";统计盘亏，"C"统计盘盈
            param["ktypeid"]=rowdata["ktypeid"];
            param["kfullname"]=rowdata["ktypeid_kfullname"];
            param["begindate"]=rowdata["pddate"];
            param["enddate"]="";
            param["moduleid"]=PageParams.GetValue<string>("moduleid");
            new PdCountAction(){PageParams=param}.ExecuteMDI();
        }
        //查看报损单
        internal void OnShowBCBill(Object sender, EventArgs e) {
            if(!CheckQueryCondition())return;
            IHashObject rowdata=Form.Grid.SelectedRowData;
            if(rowdata==null)return;
            if(UIUtils.CheckAlert(rowdata.GetValue<int>("vchcode")==0,"当前记录单据ID无效！"))return;
            // vchcode1 is only checked for non-zero. The lookup itself uses the stocktaking bill's
            // vchcode with getvchtype "9", and the first returned row supplies the vchtype and
            // vchcode of the bill to open.
            int vchcode=rowdata.GetValue<int>("vchcode1");
            if(UIUtils.CheckAlert(vchcode==0,"当前盘点单未生成报损单！"))return;
            IList RetVal=Service.GetBSBYD_GetVchCode(new HashObject(new string[]{"vchcode","getvchtype"},new object[]{rowdata.GetValue<int>("vchcode"),"9"}));
            if(UIUtils.CheckAlert(RetVal==null||RetVal.Count==0,"当前盘点生成的报损单已不存在！"))return;
            VchUtils_OperateBill.EditBill((RetVal[0] as IHashObject).GetValue<string>("vchtype"),(RetVal[0] as IHashObject).GetValue<int>("vchcode"));
        }
        internal void OnShowBYBill(Object sender, EventArgs e) {
            if(!CheckQueryCondition())return;
            IHashObject rowdata=Form.Grid.SelectedRowData;
            if(rowdata==null)return;
            if(UIUtils.CheckAlert(rowdata.GetValue<int>("vchcode")==0,"当前记录单据ID无效！"))return;
            int vchcode=rowdata.GetValue<int>("vchcode2");
            if(UIUtils.CheckAlert(vchcode==0,"当前盘点单未生成报溢单！"))return;
            // Same as OnShowBCBill, but it tests vchcode2 and queries with getvchtype "14".
            IList RetVal=Service.GetBSBYD_GetVchCode(new HashObject(new string[]{"vchcode","getvchtype"},new object[]{rowdata.GetValue<int>("vchcode"),"14"}));
            if(UIUtils.CheckAlert(RetVal==null||RetVal.Count==0,"当前盘点生成的报溢单已不存在！"))return;
            VchUtils_OperateBill.EditBill((RetVal[0] as IHashObject).GetValue<string>("vchtype"),(RetVal[0] as IHashObject).GetValue<int>("vchcode"));
        }

        internal void OnRowDoubleClick(Object sender, EventArgs e) {
            if(!CheckQueryCondition())return;
            IHashObject rowdata=Form.Grid.SelectedRowData;
            if(rowdata==null)return;
            if(UIUtils.CheckAlert(rowdata.GetValue<int>("vchcode")==0,"当前记录单据ID无效！"))return;
            // A draft value of 2 always opens the bill for viewing; a missing value reads as 0.
            // Otherwise a moduleid of "108" also views. Any other module edits only when the edit
            // button is visible and enabled, so a double-click follows the same availability as
            // that button.
            if(rowdata.GetValue<int>("draft",0)==2){
                VchUtils_OperateBill.ShowBill(70,rowdata.GetValue<int>("vchcode"));
            }
            else{
                //手机版 查看
                if(PageParams.GetValue<string>("moduleid")=="108"){
                    VchUtils_OperateBill.ShowBill(70,rowdata.GetValue<int>("vchcode"));
                }
                else{
                    if(Form.btnEditBill.IsVisible&&Form.btnEditBill.IsEnabled)OnEditBill(null,null);
                }
            }
        }
        #endregion
    }
}
