/*
 * Opens the modal edit dialog for one kind of record from this report page, choosing the dialog
 * class by a short mode code. EditPageAction first writes the grid's current row, row count and
 * pager page into the caller's hash object, and stores the status in the page's own PageParams.
 * That same object then becomes the dialog's PageParams. For most modes the dialog's Ok event
 * refreshes the tree node under the parent id read at the start, every dialog's Closed event calls
 * ActionClosed, and a few modes add checks or a prompt before the dialog opens.
 */
using GraspControls;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
using CarpaClientScheme.Report;
using CarpaClient.Base;
using CarpaClient.Finance;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;
using SelneFen.Base;
using CarpaServer.Finance.Proxy;

namespace CarpaClient.Report {
    public partial class GetGoodsBaseGroup : ReportPage<GetBaseGroupServiceProxy> {

        /// <summary>
        /// Dispatches on mode with an exact, case-sensitive string match, so "p" or "xj" match no
        /// case. An unmatched mode opens no dialog, but the status check, PageParams write and obj
        /// updates above the switch have already run by then.
        /// </summary>
        public void EditPageAction(IHashObject obj, string mode, BaseTypePageStatus status) {
            // Status 查看 skips the activation check; every other status runs it before any
            // parameter is touched or any dialog is built.
            if (status!=BaseTypePageStatus.查看) AppUtilsClient.CheckActiveThrowMessage();
            this.GetSortColumn();
            // This goes into the page's own PageParams, not into obj; the dialog gets its status
            // separately through its Status property in each branch.
            this.PageParams["status"] = status;
            // Reads the camel-case key "rowIndex", falling back to 0 when it is absent, and writes
            // the value under the lower-case key "rowindex". For example, rowIndex 7 gives
            // rowindex 7, and a missing rowIndex gives rowindex 0.
            obj["rowindex"] = obj.GetValue<int>("rowIndex", 0); 	
		    // Row count and pager page come from the live grid at call time, so the dialog
		    // receives the position context as it was when the edit started.
		    obj["rowcount"] = this.MainForm.Grid.RowCount;
		    obj["pageindex"] = this.MainForm.Grid.Pager.PageIndex; 
            // Read once, with "00000" when absent. The Ok handlers below capture this local, which
            // is never reassigned, so the node that gets refreshed stays fixed even if the dialog
            // changes obj["parid"].
            string parid = obj.GetValue<string>("parid", "00000");
            switch (mode) {
                case "P": {
                    // Every branch follows this order: set TargetForm, hand over obj as
                    // PageParams, set Status, attach the Ok and Closed handlers, and only then
                    // call ExecuteModal, so both handlers are in place before the dialog runs.
                    PtypeEditAction action13 = new PtypeEditAction();
                    action13.TargetForm = this.MainForm;
                    action13.PageParams = obj;
                    action13.Status = status;
                    // Refreshes the tree node for the parent id captured above rather than
                    // reloading the whole report.
                    action13.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    // Gives the page its closing step after the dialog; this handler is attached
                    // in every branch, including both paths of "F".
                    action13.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    // Called last so the handlers attached above are already wired when the dialog
                    // opens.
                    action13.ExecuteModal();
                }
                    break;
                case "B": {
                    // Same wiring as the "P" branch, using the B edit dialog.
                    BtypeEditAction action5 = new BtypeEditAction();
                    action5.TargetForm = this.MainForm;
                    action5.PageParams = obj;
                    action5.Status = status;
                    action5.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action5.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action5.ExecuteModal();
                }
                    break;
                case "E": {
                    // Same wiring as the "P" branch, using the E edit dialog.
                    EtypeEditAction action1 = new EtypeEditAction();
                    action1.TargetForm = this.MainForm;
                    action1.PageParams = obj;
                    action1.Status = status;
                    action1.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action1.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action1.ExecuteModal();
                }
                    break;
                case "K": {
                    // Same wiring as the "P" branch, using the K edit dialog.
                    KtypeEditAction action16 = new KtypeEditAction();
                    action16.TargetForm = this.MainForm;
                    action16.PageParams = obj;
                    action16.Status = status;
                    action16.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action16.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action16.ExecuteModal();
                }
                    break;
                case "R": {
                    // Same wiring as the "P" branch, using the R edit dialog.
                    RtypeEditAction action30 = new RtypeEditAction();
                    action30.TargetForm = this.MainForm;
                    action30.PageParams = obj;
                    action30.Status = status;
                    action30.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action30.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action30.ExecuteModal();
                }
                    break;
                case "D": {
                    // Same wiring as the "P" branch, using the D edit dialog.
                    DtypeEditAction action36 = new DtypeEditAction();
                    action36.TargetForm = this.MainForm;
                    action36.PageParams = obj;
                    action36.Status = status;
                    action36.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action36.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action36.ExecuteModal();
                }
                    break;
                case "M": {
                    // Same wiring as the "P" branch, using the M edit dialog.
                    MtypeEditAction action33 = new MtypeEditAction();
                    action33.TargetForm = this.MainForm;
                    action33.PageParams = obj;
                    action33.Status = status;
                    action33.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action33.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action33.ExecuteModal();
                }
                    break;
                case "A": {
                    // The condition is true only when status is 新增, 修改 or 复制 and typeid is exactly
                    // five characters long. For example, 修改 on typeid "00001" meets it, 修改 on
                    // "0000100001" does not, and 查看 on "00001" does not. The check runs before the
                    // dialog object is created.
                    UIUtils.CheckError((status == BaseTypePageStatus.新增 || status == BaseTypePageStatus.修改 || status == BaseTypePageStatus.复制) && obj.GetValue<string>("typeid").Length == 5, "系统行不能新增或修改！");
                    AtypeEditAction action6 = new AtypeEditAction();
                    action6.TargetForm = this.MainForm;
                    action6.PageParams = obj;
                    action6.Status = status;
                    action6.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action6.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action6.ExecuteModal();
                }
                    break;
                case "Z": {
                    // Same wiring as the "P" branch, using the Z edit dialog.
                    ZtypeEditAction action15 = new ZtypeEditAction();
                    action15.TargetForm = this.MainForm;
                    action15.PageParams = obj;
                    action15.Status = status;
                    action15.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action15.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action15.ExecuteModal();
                }
                    break;
                case "F": {
                    // Same five-character typeid condition as the "A" branch, evaluated before the
                    // server call below.
                    UIUtils.CheckError((status == BaseTypePageStatus.新增 || status == BaseTypePageStatus.修改 || status == BaseTypePageStatus.复制) && obj.GetValue<string>("typeid").Length == 5, "系统行不能新增或修改！");
                    AcFtypeEditServiceProxy proxy = new AcFtypeEditServiceProxy();
                    // The level length is fetched from the server for obj's own "parid", not for
                    // the defaulted local parid, so a missing parid is not replaced by "00000" in
                    // this call.
                    int levLen = proxy.GetLevLen(obj.GetValue<string>("parid"));
                    // True only for 新增 or 复制 at level length 1. For example, 复制 with levLen 1
                    // shows the tip first, 复制 with levLen 2 opens directly, and 修改 with levLen 1
                    // also opens directly.
                    bool shouo = (status == BaseTypePageStatus.新增 || status == BaseTypePageStatus.复制) && levLen == 1;
                    if (shouo) {
                        string tip = "请及时调整资产负债表等财务报表，增加对应科目。";
                        // The dialog is built and shown inside the message box callback, so on
                        // this path it opens only when that callback runs, not immediately after
                        // Show is called.
                        GraspMessageBox.Show(tip, () => {
                            AcFtypeEditAction action11 = new AcFtypeEditAction();
                            action11.TargetForm = this.MainForm;
                            action11.PageParams = obj;
                            action11.Status = status;
                            action11.Form.Ok += (sendOk, argOk) => {
                                RefreshPNode(parid);
                            };
                            action11.Form.Closed += (send, arg) => {
                                ActionClosed();
                            };
                            action11.ExecuteModal();
                        });
                    }
                    else {
                        // Same dialog and wiring as inside the callback above, opened straight
                        // away when no tip is needed.
                        AcFtypeEditAction action11 = new AcFtypeEditAction();
                        action11.TargetForm = this.MainForm;
                        action11.PageParams = obj;
                        action11.Status = status;
                        action11.Form.Ok += (sendOk, argOk) => {
                            RefreshPNode(parid);
                        };
                        action11.Form.Closed += (send, arg) => {
                            ActionClosed();
                        };
                        action11.ExecuteModal();
                    }
                }
                    break;
                case "S": {
                    // Same wiring as the "P" branch, using the S edit dialog.
                    AcStypeEditAction action26 = new AcStypeEditAction();
                    action26.TargetForm = this.MainForm;
                    action26.PageParams = obj;
                    action26.Status = status;
                    action26.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action26.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action26.ExecuteModal();
                }
                    break;
                case "FM": {
                    // Same wiring as the "P" branch, using the FM edit dialog.
                    AcFmtypeEditAction action35 = new AcFmtypeEditAction();
                    action35.TargetForm = this.MainForm;
                    action35.PageParams = obj;
                    action35.Status = status;
                    action35.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action35.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action35.ExecuteModal();
                }
                    break;
                case "C": {
                    // Same wiring as the "P" branch, using the cash run edit dialog.
                    CashRunXMEditAction action12 = new CashRunXMEditAction();
                    action12.TargetForm = this.MainForm;
                    action12.PageParams = obj;
                    action12.Status = status;
                    action12.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action12.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action12.ExecuteModal();
                }
                    break;
                case "ZC": {
                    // Same wiring as the "P" branch, using the ZC edit dialog.
                    ZCtypeEditAction action39 = new ZCtypeEditAction();
                    action39.TargetForm = this.MainForm;
                    action39.PageParams = obj;
                    action39.Status = status;
                    action39.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action39.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action39.ExecuteModal();
                }
                    break;
                case "LX": {
                    // Same wiring as the "P" branch, using the LX edit dialog.
                    LXtypeEditAction action8 = new LXtypeEditAction();
                    action8.TargetForm = this.MainForm;
                    action8.PageParams = obj;
                    action8.Status = status;
                    action8.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action8.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action8.ExecuteModal();
                }
                    break;
                case "FD": {
                    // Same wiring as the "P" branch, using the FD edit dialog.
                    FDtypeEditAction action34 = new FDtypeEditAction();
                    action34.TargetForm = this.MainForm;
                    action34.PageParams = obj;
                    action34.Status = status;
                    action34.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action34.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action34.ExecuteModal();
                }
                    break;
                case "FDC": {
                    // Same wiring as the "P" branch, using the FDC edit dialog.
                    FDCtypeEditAction action9 = new FDCtypeEditAction();
                    action9.TargetForm = this.MainForm;
                    action9.PageParams = obj;
                    action9.Status = status;
                    action9.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action9.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action9.ExecuteModal();
                }
                    break;
                case "FDU": {
                    // Same wiring as the "P" branch, using the FDU edit dialog.
                    FDUtypeEditAction action10 = new FDUtypeEditAction();
                    action10.TargetForm = this.MainForm;
                    action10.PageParams = obj;
                    action10.Status = status;
                    action10.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action10.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action10.ExecuteModal();
                }
                    break;
                case "PP": {
                    // Same wiring as the "P" branch, using the PP edit dialog.
                    PPtypeEditAction action14 = new PPtypeEditAction();
                    action14.TargetForm = this.MainForm;
                    action14.PageParams = obj;
                    action14.Status = status;
                    action14.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action14.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action14.ExecuteModal();
                }
                    break;
                case "KW": {
                    // Same wiring as the "P" branch, using the KW edit dialog.
                    KWtypeEditAction action38 = new KWtypeEditAction();
                    action38.TargetForm = this.MainForm;
                    action38.PageParams = obj;
                    action38.Status = status;
                    action38.Form.Ok += (sendOk, argOk) => {
                        RefreshPNode(parid);
                    };
                    action38.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action38.ExecuteModal();
                }
                    break;
                case "XJ": {
                    // The usage lookup runs only for 修改; 新增, 复制 and 查看 reach the dialog without a
                    // server round trip.
                    if (status == BaseTypePageStatus.修改) {
                        XJTypeEditServiceProxy proxy = new XJTypeEditServiceProxy();
                        bool flag = proxy.IsXJtypeUsed(obj.GetValue<string>("typeid"));
                        // The condition is the server's answer for this typeid, so the message
                        // goes with the case where the type is reported as used.
                        UIUtils.CheckError(flag, "现金券类型已被使用，不能修改！");
                    }
                    // Fully qualified because this edit action is taken from the CarpaClient.XJJ
                    // namespace, which is not imported at the top of the file.
                    CarpaClient.XJJ.XJTypeEditAction action17 = new CarpaClient.XJJ.XJTypeEditAction();
                    action17.TargetForm = this.MainForm;
                    action17.PageParams = obj;
                    action17.Status = status;
                    // This Ok handler is empty, so confirming this dialog does not refresh any
                    // tree node here; only the Closed handler does any work.
                    action17.Form.Ok += (sendOk, argOk) => {
                    };
                    action17.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action17.ExecuteModal();
                }
                    break;
                case "SL": {
                    // Overwrites any "ktypeid" the caller put in obj with the page's "slktypeid"
                    // before obj is handed to the dialog.
                    obj["ktypeid"] = this.PageParams.GetValue<string>("slktypeid");
                    SLtypeEditAction action18 = new SLtypeEditAction();
                    action18.TargetForm = this.MainForm;
                    action18.PageParams = obj;
                    action18.Status = status;
                    // Empty like the "XJ" branch, so confirming this dialog triggers no node
                    // refresh; the page is notified only through ActionClosed when the dialog
                    // closes.
                    action18.Form.Ok += (sendOk, argOk) => {
                    };
                    action18.Form.Closed += (send, arg) => {
                        ActionClosed();
                    };
                    action18.ExecuteModal();
                }
                    break;
            }
        }
    }
}
