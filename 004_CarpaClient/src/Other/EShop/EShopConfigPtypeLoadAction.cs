/*
 * Shows online-shop products in a grid and lets the user map each one to a local product.
 * DoLoading builds the grid columns. DoSelect opens a product picker and writes the first picked
 * product's id, code and name into the selected row, and DoSelectionBeforeChanged clears
 * half-filled mappings when the selection moves. DoOk requires every row to be fully mapped, sends
 * the list to the service, and on a reply with no message sets result true and closes; DoClose
 * asks for confirmation and sets result false.
 */
using CarpaServer.Other.EShop.Proxy;
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaClient.Tc;
using CarpaClient;
using GraspControls;
using System.ComponentModel;
using CarpaClient.Common;
using System.Collections.Generic;


namespace CarpaClient.Other.EShop
{
    public class EShopConfigPtypeLoadAction : PageAction<EShopConfigPtypeLoadForm, EShopConfigPtypeLoadServiceProxy>
    {
        /// <summary>
        /// Set to true after a successful save, and to false when the user confirms leaving.
        /// </summary>
        public bool result;

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoLoading(object sender, EventArgs e)
        {
            // The two text columns show the shop item title and the merchant code read-only; the
            // remaining columns bind the local product id, code and name.
            Form.Grid.ConfigID = 973;
            Form.Grid.Columns.Add(HHColumn.TextColumn("网店商品名称", "title", true, true, HorizontalAlignment.Left, 0));
            Form.Grid.Columns.Add(HHColumn.TextColumn("商家编码", "outerid", true, true, HorizontalAlignment.Left, 0));

            // 商品编号列
            Column xwColumn = new XWBaseInfoColumn()
                                  {
                                      TypeName = "ptype",
                                      DataField = "ptypeid",
                                      DisplayFields = "",
                                      DisableFields = "pusercode,pfullname",
                                      IsReadOnly = true,
                                      OnlyExpandVisible = true
                                  };
            // This base-info column carries ptypeid read-only and disables pusercode and
            // pfullname, which the two selector columns below edit.
            Form.Grid.Columns.Add(xwColumn);

            GraspXWSelectorColumn xwColumn2;
            GraspXWSelectorColumn xwColumn3;
            // Both selectors use the same ptype mode as the picker that DoSelect opens.
            Form.Grid.Columns.Add((xwColumn2 = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                ModeName = "ponlyonestory",
                Caption = "商品编号",
                DataField = "pusercode",
                Width = 120
            }));
            Form.Grid.Columns.Add((xwColumn3 = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                ModeName = "ponlyonestory",
                Caption = "本地对应商品",
                DataField = "pfullname",
                Width = 150
            }));
        }

        internal void DoSelect(object sender, EventArgs e)
        {
            GraspXWSelectorEdit editor;
            // The picker editor is passed through the form's Tag, and the page params set the
            // product base type, the root parent id and the same mode name.
            TcBasePageAction action = new TcBasePageAction
            {
                Form =
                {
                    Tag = (editor = new GraspXWSelectorEdit
                    {
                        TypeName = "ptype",
                        ModeName = "ponlyonestory"
                    })
                },
                PageParams =
                {
                    {"basetype", "p"},
                    {"parid", "00000"},
                    {"flag", false},
                    {"havqty", false},
                    {"modename", "ponlyonestory"},
                    {"ktypeid", string.Empty}
                }
            };
            // Runs when the picker returns OK. With no grid row selected it does nothing;
            // otherwise only the first returned row is used.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject rowData = Form.Grid.SelectedRowData;
                if (rowData == null)
                {
                    return;
                }

                IHashObjectList list = ((TcBasePageAction)action.Form.Action).ReturnRowDataList;

                var pusercode = list[0].GetValue<string>("pusercode").ToString();
                var pfullname = list[0].GetValue<string>("pfullname").ToString();
                var ptypeid = list[0].GetValue<string>("ptypeid").ToString();

                rowData["ptypeid"] = ptypeid;
                rowData["pusercode"] = pusercode;
                rowData["pfullname"] = pfullname;

                // Pushes the edited values back into the grid's selected row.
                Form.Grid.ModifySelectedRowData(rowData);
            };
            action.ExecuteModal();

        }

        internal void DoOk(object sender, EventArgs e)
        {
            System.Collections.IList list = Form.Grid.SaveData();

            // Every row must have id, code and name before anything is sent to the service.
            foreach (IHashObject obj in list)
            {
                var ptypeid = obj.GetValue("ptypeid", string.Empty);
                var localname = obj.GetValue("pfullname", string.Empty);
                var pusercode = obj.GetValue("pusercode", string.Empty);

                UIUtils.CheckError(string.IsNullOrEmpty(ptypeid) || string.IsNullOrEmpty(pusercode) || string.IsNullOrEmpty(localname), "有商品没有选择对应关系，不能继续下载订单，请先完成对应关系！");
            }

            // The update also passes the online-update checkbox state. A non-empty reply message
            // is treated as an error, and only an empty one sets result true and closes the form.
            Service.UpdateEshopPtype(list, Form.UpDateOnLine.IsChecked, msg =>
                                                 {
                                                     UIUtils.CheckError(!string.IsNullOrEmpty((string)msg), (string)msg);
                                                     result = true;
                                                     Form.Close(true);
                                                 });
        }

        internal void DoClose(object sender, CancelEventArgs e)
        {
            // Closing is cancelled first and only goes ahead through Form.Close(true) after the
            // user confirms; declining leaves the form open.
            e.Cancel = true; //先取消退出，后续退出

            GraspMessageBox.ConfirmOk("退出将停止下载订单！", () =>
            {
                result = false;
                Form.Close(true);
            });
        }

        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            DataGrid GraspDataGrid = sender as DataGrid;

            IHashObject rowData = GraspDataGrid.SelectedRowData;

            if (rowData == null || rowData.Count == 0)
            {
                return;
            }

            string szpusercode = rowData.GetValue<string>("pusercode");
            string szpfullname = rowData.GetValue<string>("pfullname");

            // Before the selection leaves a row, a row missing either code or name has both
            // cleared, so the grid never keeps a partial mapping.
            if (string.IsNullOrEmpty(szpusercode) || string.IsNullOrEmpty(szpfullname))
            {
                rowData["pusercode"] = string.Empty;
                rowData["pfullname"] = string.Empty;
                GraspDataGrid.ModifySelectedRowData(rowData);
            }
            return;
        }

        public EShopConfigPtypeLoadAction(EShopConfigPtypeLoadForm form) : base(form) { }
        public EShopConfigPtypeLoadAction() { }
        protected override EShopConfigPtypeLoadForm CreateForm()
        {
            return GamlReader.LoadForm<EShopConfigPtypeLoadForm>(@"Other/EShop/EShopConfigPtypeLoad.gaml");
        }

        /// <summary>
        /// Same handling as the update callback in DoOk: an empty message counts as success.
        /// </summary>
        private void Service_Succeed(string msg)
        {
            UIUtils.CheckError(!string.IsNullOrEmpty(msg), msg);
            result = true;
            Form.Close(true);
        }

        private void Service_Succeed1()
        {
            // Marks the result as not saved before closing.
            result = false;
            Form.Close(true);
        }

    }


}
