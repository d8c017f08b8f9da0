/*
 * Keeps a grid of products chosen for automatic label printing, lets the user print labels from
 * it, and saves the grid. Initialize loads the saved list from the service, and DoBeforeDataBind
 * fills each row's display fields from the product base-info cache. DoAdd adds products picked in
 * a modal selector and skips any product already in the grid. DoPrintSet and DoLabelPrint build a
 * '$'-separated field string and a matching title list from the grid's visible columns, then pass
 * both to the BarcodePrint control. The saveFlag field tracks unsaved changes, and DoClosing uses
 * it to ask whether to save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Other;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using System.ComponentModel;
using GraspControls;
using GraspControls.Tc;

using CarpaServer.Bill.RetailBill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.RetailBill
{
    public class LableAutoPrintSetAction : PageAction<LableAutoPrintSetForm, LableAutoPrintSetServiceProxy>
    {
        #region Override方法
        /// <summary>
        /// True while the grid matches what was last loaded or saved. Adding, deleting or clearing
        /// rows sets it to false, and only a successful DoOkClick sets it back to true. DoClosing
        /// reads it to decide whether to prompt.
        /// </summary>
        private bool saveFlag = true;
        public LableAutoPrintSetAction(LableAutoPrintSetForm form) : base(form) { }

        public LableAutoPrintSetAction() { }

        public override void Initialize()
        {
            base.Initialize();
       
            // The handler is attached before the service callback assigns the loaded list to the
            // grid.
            Form.Grid.BeforeDataBind += new EventHandler(DoBeforeDataBind);
            Service.GetLableAutoPrintPtype(list => { Form.Grid.DataSource = list; });
        }
        protected override LableAutoPrintSetForm CreateForm()
        {
            return GamlReader.LoadForm<LableAutoPrintSetForm>("Bill/RetailBill/LableAutoPrintSet.gaml");
        }
        #endregion

        #region 页面方法

        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // Each row only carries a ptypeid. This copies code, full name, unit and base barcode
            // from the cached base info into "ptypeid_"-prefixed keys, the same prefix
            // GetBarcodePrintStr strips to look the values up again.
            IList list = Form.Grid.DataSource;
            IHashObject baseInfo;
            foreach (IHashObject obj in list)
            {
                baseInfo = AppUtilsClient.GetbaseInfoCach("ptype", obj.GetValue<string>("ptypeid", string.Empty));
                obj["ptypeid_pusercode"] = baseInfo.GetValue<string>("pusercode", string.Empty);
                obj["ptypeid_pfullname"] = baseInfo.GetValue<string>("pfullname", string.Empty);
                obj["ptypeid_unit1"] = baseInfo.GetValue<string>("unit1", string.Empty);
                obj["ptypeid_basebarcode"] = baseInfo.GetValue<string>("basebarcode", string.Empty);
            }
        }

        internal void FormLoading(object sender, EventArgs e)
        {
            Common.BusinessComm.WriteLog(Form.Title, "设置", "", 0);
            Form.Grid.ConfigID = 1420;
            // The grid is cleared before columns are added. The order in which columns are added
            // here is the order of the printed fields and titles, because both print helpers walk
            // Form.Grid.Columns in sequence.
            Form.Grid.Clear();

            Column PtypeColumn;

            PtypeColumn = HHColumn.PtypeColumn("pusercode,pfullname,unit1,basebarcode","商品编号,商品全名,基本单位,基本条码", "ptypeid", true, true, "*@#$%8", false);

            Form.Grid.Columns.Add(PtypeColumn);

            //添加商品规格
            Column StandardColumn = HHColumn.TextColumn("规格", "standard", true, true, HorizontalAlignment.Left, 0);
            StandardColumn.Width = new DataGridLength(80);
            Form.Grid.Columns.Add(StandardColumn);

            //添加商品型号
            Column TypeColumn = HHColumn.TextColumn("型号", "type", true, true, HorizontalAlignment.Left, 0);
            TypeColumn.Width = new DataGridLength(80);
            Form.Grid.Columns.Add(TypeColumn);


            Column PriceColumn = HHColumn.PriceColumn("零售价", "preprice4", true, true);
            Form.Grid.Columns.Add(PriceColumn);

            Column UcodeColumn = HHColumn.TextColumn("ucode", "ucode", false, true, HorizontalAlignment.Left, 0);
            Form.Grid.Columns.Add(UcodeColumn);
        }

        
       
        /// <summary>
        /// 第一步。选定商品
        /// </summary>
        internal void DoAdd(object sender, EventArgs e)
        {
            // The selector opens in product multi-select mode. PageParams give its starting parent
            // and its filters.
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit ptypeWanted = new GraspXWSelectorEdit();

            SelectorMode mode = GraspSelectorManager.FindSelector("ptype", "multselect");
            mode.Units.Add(SelectorUnit.sunM);
            ptypeWanted.Mode = mode;

            action.Form.Tag = ptypeWanted;
            action.PageParams["basetype"] = "p";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "ptype";
            action.PageParams["displaystop"] = 1;
            action.PageParams["ptypeid"] = string.Empty; //初始化查询用的参数，否则会报错

            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {
                // The selected rows go to the server, which returns product rows. An empty result
                // leaves the grid unchanged.
                IHashObjectList selectedSource = ((TcBasePageAction)action.Form.Action).ReturnRowDataList;
                Service.GetSelectedPtypeList(selectedSource, delegate(IList selectedPtypeSource)
                {
                    if (selectedPtypeSource.Count == 0)
                    {
                        return;
                    }
                    IList source = Form.Grid.SaveData();
                    int rowIndex = -1;
                    foreach (IHashObject data in selectedPtypeSource)
                    {
                        // A product whose ptypeid is already in the grid is skipped, and its
                        // __rowIndex is remembered. New products get their display fields,
                        // standard and type from the base-info cache, are appended, and mark the
                        // grid unsaved.
                        if (source.Count > 0)
                        {
                            IHashObject obj = ClientBillUtils.TransformList(source).FirstOrDefault(o => o.GetValue<string>("ptypeid", string.Empty) == data.GetValue<string>("ptypeid", string.Empty));
                            if (obj != null && obj.Count != 0)
                            {
                                rowIndex = obj.GetValue<int>("__rowIndex");
                                continue;
                            }
                        }
                        rowIndex = -1;
                        IHashObject baseInfo = AppUtilsClient.GetbaseInfoCach("ptype", data.GetValue<string>("ptypeid", string.Empty));
                        data["ptypeid_pusercode"] = baseInfo.GetValue<string>("pusercode", string.Empty);
                        data["ptypeid_pfullname"] = baseInfo.GetValue<string>("pfullname", string.Empty);
                        data["ptypeid_unit1"] = baseInfo.GetValue<string>("unit1", string.Empty);
                        data["ptypeid_basebarcode"] = baseInfo.GetValue<string>("basebarcode", string.Empty);

                        data["standard"] = baseInfo.GetValue<string>("standard", string.Empty);
                        data["type"] = baseInfo.GetValue<string>("type", string.Empty);
                      
                        source.Add(data);

                        saveFlag = false;
                    }
                    Form.Grid.Refresh(source);
                    // Only the last processed product decides the selected row. If B is new and A
                    // already sits at row 2, picking A then B selects the last row, while picking
                    // B then A selects row 2.
                    Form.Grid.SelectedRowIndex = rowIndex == -1 ? source.Count - 1 : rowIndex;
                });
            };
        }

        internal void DoPrintSet(object sender, EventArgs e)
        {
            // An empty grid has nothing to print or configure.
            if (Form.Grid.DataSource.Count <= 0)
            {
                return;
            }
          
            string printStr = GetBarcodePrintStr(Form.Grid, Form.Grid.SelectedRowData);
            IHashObject printTitle = GetBarcodePrintTitles(Form.Grid);

            // Blank fields are sent as " ", so RemoveEmptyEntries drops only the empty piece after
            // the final '$'. Every value stays aligned with its title.
            Form.FindControl<BarcodePrint>("XWBarcodePrint").WriteData(printTitle.GetValue<string[]>("colTitles"), printTitle.GetValue<string[]>("colWidths"), printStr.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries)); //触发标签样式的 module.ocx 变量 PrintStr 重新赋值
            Form.FindControl<BarcodePrint>("XWBarcodePrint").Config();
        }

        internal void DoLabelPrint(object sender, EventArgs e)
        {
            FrmDlgPageNumAction action = new FrmDlgPageNumAction();

            action.Form.Ok += (setder1, e1) =>
            {
                // The quantity defaults to 1. It is passed to both helpers, so the field string
                // and the title list each gain the same count entry.
                int printCount = action.PageParams.GetValue<int>("qty", 1);

                string printStr = GetBarcodePrintStr(Form.Grid, Form.Grid.SelectedRowData, printCount);
                IHashObject printTitle = GetBarcodePrintTitles(Form.Grid, printCount);

                Form.FindControl<BarcodePrint>("XWBarcodePrint").WriteData(printTitle.GetValue<string[]>("colTitles"), printTitle.GetValue<string[]>("colWidths"), printStr.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries)); //触发标签样式的 module.ocx 变量 PrintStr 重新赋值
                Form.FindControl<BarcodePrint>("XWBarcodePrint").Print(1);
                GraspMessageBox.Show("商品标签打印完毕！");
            };
            action.ExecuteModal();
        }
     
        /// <summary>
        /// 8、删除明细
        /// </summary>
        internal void DoDelete(object sender, EventArgs e)
        {
            IHashObject selectedRow = Form.Grid.SelectedRowData;
            // With no row selected, nothing is deleted and saveFlag stays as it was.
            if (selectedRow == null || selectedRow.Count == 0)
            {
                return;
            }
            saveFlag = false;
            Form.Grid.DeleteSelectedRow();
        }

        //删除所有
        internal void DoDeleteAll(object sender, EventArgs e)
        {
            // The grid is cleared and marked unsaved only after the user confirms.
            GraspMessageBox.ConfirmOk("请确定是否清空商品信息？", delegate()
            {
                saveFlag = false;
                Form.Grid.Clear();
            });
        }

        /// <summary>
        /// 10.保存
        /// </summary>
        internal void DoOkClick(object sender, EventArgs e)
        {
            IList data = Form.Grid.SaveData();
            Service.SaveSettings(data, delegate(int retValue)
            {
                // The service reports success with a value above 0.
                if (retValue > 0)
                {
                    GraspMessageBox.Show("保存成功！", delegate
                    {
                        // saveFlag is reset before Form.DoOk, so a closing pass that runs
                        // afterwards sees no unsaved changes.
                        saveFlag = true;
                        Form.DoOk();
                    });
                }
                else
                {
                    GraspMessageBox.Show("保存失败，请稍后重试！");
                }
            });
        }

        internal void DoClosing(object sender, CancelEventArgs e)
        {
            // The close is always cancelled first. The form then closes only through the
            // Form.Close(true) calls below: right away when nothing changed or the user declines
            // to save, and after a successful save otherwise. If saving fails, the form stays
            // open.
            e.Cancel = true;
            if (!saveFlag)
            {
                GraspMessageBox.Confirm("是否保存当前设置？", (ok) =>
                {
                    if (ok)
                    {
                        IList data = Form.Grid.SaveData();
                        Service.SaveSettings(data, delegate(int retValue)
                        {
                            if (retValue > 0)
                            {
                                this.Form.Close(true);
                            }
                            else
                            {
                                GraspMessageBox.Show("保存失败，请稍后重试！");
                            }
                        });
                    }
                    else
                    {
                        Form.Close(true);
                    }
                });
            }
            else
            {
                Form.Close(true);
            }
        }
        #endregion

        #region 共用方法

        /// <summary>
        /// Builds one '$'-terminated field for each visible column, in column order, from the given
        /// row. A null row gives an empty string. The visible-column order must match
        /// GetBarcodePrintTitles.
        /// </summary>
        string GetBarcodePrintStr(XWGrid grid, IHashObject obj, int nPrintBarCount = 0)
        {
            string strPrintText = string.Empty;
            if (obj == null)
            {
                return strPrintText;
            }

            IHashObject baseInfo;
            foreach (Column column in grid.Columns)
            {
                if (column.IsVisible)
                {
                    if (column.ConfigVisible.GetValueOrDefault() && column.ConfigVisible.HasValue && column.DataField.Contains("ptypeid_"))
                    {
                        // Product fields are read again from the base-info cache by removing the
                        // "ptypeid_" prefix, and the value is written back into the row itself. A
                        // missing value becomes " ".
                        baseInfo = AppUtilsClient.GetbaseInfoCach("ptype", obj.GetValue<string>("ptypeid"));
                        obj[column.DataField] = baseInfo.GetValue<string>(column.DataField.Replace("ptypeid_", ""), " ");
                    }
                    // Empty values become a single space, so the field still counts as one entry.
                    if (CustomString.Empty(obj.GetValue<string>(column.DataField, " ")))
                    {
                        strPrintText += " $";
                    }
                    else if (column.DataField.Contains("basebarcode"))//条码处理
                    {
                        // Only the first comma-separated barcode is printed. For example,
                        // "690123,690456" becomes "690123$".
                        strPrintText += obj.GetValue<string>(column.DataField, " ").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0] + "$";
                    }
                    else if (column.DataField.Contains("preprice4")) //零售价处理
                    {
                        strPrintText += obj.GetValue<double>(column.DataField, 0).ToString() + "$";
                    }
                    else
                    {
                        strPrintText += obj.GetValue<string>(column.DataField, " ") + "$";
                    }
                }
            }
            if (nPrintBarCount > 0)
            {
                strPrintText += nPrintBarCount.ToString() + "$";
            }
            // The final field copies everything built so far with '$' changed to '&'. For example,
            // "A01$Pen$ $" becomes "A01$Pen$ $A01&Pen& &$". It lines up with the "二维码" title added
            // last in GetBarcodePrintTitles.
            string code = strPrintText.Replace('$', '&');
            strPrintText += code + "$";

            return strPrintText;
        }

        /// <summary>
        /// Returns the titles and widths the label control expects. There is one entry for each
        /// visible column in the same order as GetBarcodePrintStr, then an optional count entry,
        /// then the final "二维码" entry. Every width is "200" except the count entry.
        /// </summary>
        public static IHashObject GetBarcodePrintTitles(XWGrid grid, int nPrintBarCount = 0)
        {
            IHashObject barInfo = new HashObject();

            ArrayList colTitlesList = new ArrayList();
            ArrayList colWidthsList = new ArrayList();
            foreach (Column column in grid.Columns)
            {
                if (column.IsVisible)
                {
                    // The "基本条码" caption is shown as "条码" on the label.
                    if (column.Caption.Equals("基本条码"))
                    {
                        colTitlesList.Add("条码");
                    }
                    else
                    {
                        colTitlesList.Add(column.Caption);
                    }
                    colWidthsList.Add("200");
                }
            }

            if (nPrintBarCount > 0)
            {
                // The count entry puts the print quantity in the widths array, which keeps both
                // arrays the same length as the field string.
                colTitlesList.Add("nPrintBarCount");
                colWidthsList.Add(nPrintBarCount.ToString());
            }

            colTitlesList.Add("二维码");
            colWidthsList.Add("200");

            string[] colTitles = (string[])colTitlesList.ToArray(typeof(string));
            string[] colWidths = (string[])colWidthsList.ToArray(typeof(string));

            barInfo["colTitles"] = colTitles;
            barInfo["colWidths"] = colWidths;

            return barInfo;

        }
        #endregion

    }
}
