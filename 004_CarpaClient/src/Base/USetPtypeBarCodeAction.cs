/*
 * Edits the barcodes of one product colour and size. Initialize limits which characters the
 * barcode column takes, FilterCharsEntered requires each barcode to start and end with a letter or
 * digit, and doSave sends all grid rows as one list to SaveBarCode. The first row is locked and
 * painted grey for barcode, printfirst and comment, and the barname column is grey on every row.
 * doChange keeps printfirst on a single row.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.Base.Proxy;
using Galbenia.Windows;
using CarpaClient;
using CarpaClient.Vip;
using CarpaClient.vch;
using CarpaClient.Base;
using System.Collections;
using Carpa.Net;
using CarpaClient.Selector;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base {
    public class USetPtypeBarCodeAction : PageAction<USetPtypeBarCodeForm, USetPtypeBarCodeServiceProxy> {

        //********************server************************************

        public override void Initialize() {
            // After the base setup, the barcode column is cast to TextColumn, so it must be one,
            // and the string is handed to its FilterChars.
            base.Initialize();
            ((Galbenia.Windows.Controls.TextColumn)Form.grid.Columns["barcode"]).FilterChars = "'\"~$%^&<>?|`×[]§";
        }

        //********************client***********************************



        internal void doSave(object sender, EventArgs e) {
            IHashObject formData = Form.SaveData();
            IList gridData = Form.grid.DataSource;
            // ptypeid, pctypeid and pstypeid are read once from the form and copied into every
            // row. The two ids are parsed with Convert.ToInt32, so they must be numeric text.
            var ptypeid = formData["ptypeid"].ToString();
            var pctypeid = Convert.ToInt32(formData["pctypeid"].ToString());
            var pstypeid = Convert.ToInt32(formData["pstypeid"].ToString());
            var barcodelist = new HashObjectList();
            var hashobj = new ArrayList();
            foreach (IHashObject o in gridData) {

                var v = new HashObject();
                v["ptypeid"] = ptypeid;
                v["colorid"] = pctypeid;
                v["sizeid"] = pstypeid;
                v["bartypeid"] = o.GetValue<int>("bartypeid");
                v["barcode"] = o.GetValue<string>("barcode");
                barcodelist.Add(v);
            }

            Service.SaveBarCode(barcodelist, delegate(String result) {
                // The service answers "0" on success. Any other value is the clashing barcode,
                // which is shown in the message, and the page stays open.
                if (result == "0") {
                    Form.DoOk();

                } else {
                    MessageBox.Show("对照码：" + result + "与其它商品或该商品其它颜色、尺码的同一对照码重复！");
                }
            })
             ;
        }

        internal void doChange(Object sender, ColumnChangeEventArgs e) {

            // Every row, including the one being edited, is cleared and rewritten first; setting
            // e.Value to true afterwards leaves the edited cell as the only ticked one. For
            // example, three rows with the second ticked become false, false, true after ticking
            // the third.
            for (int i = 0; i < Form.grid.RecordCount; i++) {
                IHashObject row = Form.grid.GetRowData(i);
                row["printfirst"] = false;
                Form.grid.ModifyRowData(i, row, true);

            }
            e.Value = true;
        }

        internal void doCellIsReadOnly(object sender, DataGridCellBeginEditEventArgs e) {
            var grid = sender as DataGrid;
            // The selected row index is taken as the row being edited, and on row 0 these three
            // columns refuse editing, matching the grey cells in doCellRendering.
            if (grid.SelectedRowIndex == 0) {
                if (e.Column.DataField == "barcode") {
                    e.Cancel = true;
                }
                if (e.Column.DataField == "printfirst") {
                    e.Cancel = true;
                }
                if (e.Column.DataField == "comment") {
                    e.Cancel = true;
                }
            }

        }


        public USetPtypeBarCodeAction(USetPtypeBarCodeForm form) : base(form) { }
        public USetPtypeBarCodeAction() { }
        internal void doCellRendering(object sender, DataGridCellRenderingEventArgs e) {

            if (e.RowIndex == 0) {
                if (e.Column.DataField == "barcode") {
                    e.BackColor = "#cccccc";
                }
                if (e.Column.DataField == "printfirst") {
                    e.BackColor = "#cccccc";
                }
                if (e.Column.DataField == "comment") {
                    e.BackColor = "#cccccc";
                }
            }
            if (e.Column.DataField == "barname") {
                e.BackColor = "#cccccc";
            }
        }

        protected override USetPtypeBarCodeForm CreateForm() {
            return GamlReader.LoadForm<USetPtypeBarCodeForm>("Base/USetPtypeBarCode.gaml");
        }

        private void alc(string result) {
            if (result == "0") {
                Form.DoOk();

            } else {
                MessageBox.Show("对照码：" + result + "与其它商品或该商品其它颜色、尺码的同一对照码重复！");
            }
        }

        internal void FilterCharsEntered(object sender, ColumnChangeEventArgs e) {

            String value = e.Value as String ?? "";
            if (String.IsNullOrEmpty(value))
                return;

            // 正则表达式验证
            String expr = "^[A-Za-z0-9]+.*[A-Za-z0-9]+$";

            // Each anchored run needs at least one character, so at least two are required: "A" is
            // rejected, "A-1" passes and "-A1" fails.
            if (!System.Text.RegularExpressions.Regex.IsMatch(value, expr)) {
                MessageBox.Show("更改已取消，请确保条码首尾为字母或数字。");
                e.Cancel = true;
            }
        }
    }
}
