/*
 * Edits the custom segments that make up a bill number for one bill type; each grid row holds one
 * segment in its code field. A selector dialog writes a chosen segment into the selected row.
 * Preview sends every row's code, keyed code1, code2 and so on, to the service and shows the
 * returned string. Save trims the codes and validates them: certain segments are refused for
 * listed bill types, the first and last non-empty segment may not be "空", and the first twelve
 * rows may not all be empty. It then sends the bill type and codes and closes the form when the
 * service returns 1.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Stock;

namespace CarpaClient.Service
{
    public class BillNumberSettingAction : PageAction<BillNumberSettingForm, BillNumberSettingServiceProxy>
    {
        public BillNumberSettingAction(BillNumberSettingForm form)
            : base(form)
        {
        }

        public BillNumberSettingAction()
        {
        }

        protected override BillNumberSettingForm CreateForm()
        {
            return GamlReader.LoadForm<BillNumberSettingForm>("Service/BillNumberSetting.gaml");
        }

        #region 初始化页面
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 自定义字符选择器双击赋值
		public void onCodeSelected(object sender, SelectorSelectedEventArgs e)
		{
            // If the selector returns no selected row, the current row is left unchanged.
            BillNumberSelectorAction action = (BillNumberSelectorAction)e.Form.Action;
            IHashObject theRow = action.SelectedData; //选中行
            if (theRow == null)
            {
                return;
            }

            // The chosen setcodechar is written into the selected row's code, and
            // ModifySelectedRowData pushes the change back to the grid.
            IHashObject curRow = this.Form.grid.SelectedRowData;
            curRow["code"] = theRow["setcodechar"];

            this.Form.grid.ModifySelectedRowData(curRow);
		}
        #endregion

        #region 预览
        /// <summary>
        /// 单据编号设置预览事件
        /// </summary>
        public void doPreview(object sender, EventArgs e)
        { 
            // Keys are numbered from 1, so a three-row grid gives code1, code2 and code3. The flag
            // stays true only when every code is null or empty.
            IHashObject parm = new HashObject();//请求参数
            string code = "code";
            int recordCount = this.Form.grid.RecordCount;
            // Convert.ToInt32 throws a FormatException if the bill type value is not numeric text.
            int billType = Convert.ToInt32(this.Form.billType.Value.ToString());
            bool flag = true;
            for (int i = 0; i < recordCount; i++)
            {
                IHashObject rowData = this.Form.grid.GetRowData(i);
                parm[code + (i + 1)] = rowData["code"];
                string value = parm.GetValue<string>(code + (i + 1), string.Empty);
                if (value != null && value != "")
                {
                    flag = false;
                }
            }
            if (flag)
            {
                // When every segment is empty, the alert is shown and the service is not called.
                UIUtils.CheckAlert(true, "设置单据编号时，所有的自定义字符为空，不能预览！");

            }
            else
            {
                // The callback fills previewString with the string the service builds from the
                // segments.
                this.Service.GetPreviewString(billType, parm, result =>
                {
                    this.Form.previewString.Text = result;
                });
            }
        }
        #endregion


        #region 保存
        /// <summary>
        /// 保存当前页
        /// </summary>
        public void doSave(object sender, EventArgs e)
        {

            string billType = this.Form.billType.Value.ToString();
            string billName = this.Form.billName.Value.ToString();
            int recordCount1 = this.Form.grid.RecordCount;
            string code1 = "";
            int compareResult = 0;
            string[] timeCode ={"M.D", "M-D","MM.DD", "MM-DD", "MM月DD日", "M月D日", "YY",
            "YY.M.D","YY.MM.DD", "YY-M-D", "YY-MM-DD", "YYYY", "YYYY.M.D", "YYYY.MM","YYYY.MM.DD","YYYY-M-D",
                          "YYYY-MM","YYYY-MM-DD", "YYYY年","YYYY年MM月", "YYYY年MM月DD日", "YYYY年M月D日",
                          "YY年","YY年MM月","YY年MM月DD日", "YY年M月D日"};
            int numberCode = timeCode.Length;

            for (int i = 0; i < recordCount1; i++)
            {
                IHashObject rowData1 = this.Form.grid.GetRowData(i);
                if (rowData1 != null)
                {
                    code1 = rowData1.GetValue<string>("code", "");
                    for (int j = 0; j < numberCode; j++)
                    {
                        if (code1.ToUpper() == timeCode[j].ToUpper())
                        {
                            compareResult++;
                            break;
                        }
                    }

                    // Each check stops the save when the code equals the named segment and
                    // billType is in that check's comma list. The comparison uses the code as
                    // typed, because trimming happens in the next loop.
                    UIUtils.CheckError(code1 == "经手人编号" && AppUtilsClient.ListContains("311", billType), billName + "的自定义字符不能采用●经手人编号●");
                    UIUtils.CheckError(code1 == "仓库编号" && AppUtilsClient.ListContains("4,141,143,66,145,147,36,93,77,84,85,78,5,10,159,158,148,149,150,151,156,115,116,128,129,171,181,312,182,179,180,184,185,186,189,190,186,198,200,192,195,193,194,205,206,204,203,212,213,214,311,310,307,404,405", billType), billName + "的自定义字符不能采用●仓库编号●");
                    UIUtils.CheckError(code1 == "部门编号" && AppUtilsClient.ListContains("306,208,209,311", billType), billName + "的自定义字符不能采用●部门编号●");
                }
            }
            // Normalises every row before the checks below: a null code becomes "" and any other
            // code is trimmed, both written back into the row object GetRowData returns.
            for (int i = 0; i < recordCount1; i++)
            {
                IHashObject rowData1 = this.Form.grid.GetRowData(i);
                if (rowData1.GetValue<string>("code", string.Empty) == null)
                {
                    rowData1["code"] = "";
                }
                else
                {
                    rowData1["code"] = rowData1.GetValue<string>("code", string.Empty).Trim();
                }
            }

            // startFirst is the first non-empty code from the top, and startEnd the first from the
            // bottom. For example, rows "", "A", "空", "" give "A" and "空", so the save is refused.
            string startFirst = "";
            string startEnd = "";
            for (int i = 0; i < recordCount1; i++)
            {
                IHashObject rowData1 = this.Form.grid.GetRowData(i);
                if (rowData1 != null)
                {
                    if (rowData1.GetValue<string>("code", "") != "")
                    {
                        startFirst = rowData1.GetValue<string>("code", "");
                        break;
                    }
                }
            }

            for (int i = recordCount1 - 1; i >= 0; i--)
            {
                
                IHashObject rowData1 = this.Form.grid.GetRowData(i);
                if (rowData1 != null)
                {
                    if (rowData1.GetValue<string>("code", "") != "")
                    {
                        startEnd = rowData1.GetValue<string>("code", "");
                        break;
                    }
                }
            }

            UIUtils.CheckError(startFirst.Trim() == "空", "设置单据编号时，自定义第一个字符为●空●，不能保存！");
            UIUtils.CheckError(startEnd.Trim() == "空", "设置单据编号时，自定义最后一个字符为●空●，不能保存！");
            UIUtils.CheckError(getRowDataNull(), "设置单据编号时，所有的自定义字符为空，不能保存！");


            IHashObject parm = new HashObject();//请求参数
            string code = "code";
            // Codes are sent under the same 1-based code1, code2 keys as in preview, while
            // billType stays the string read from the form.
            IList infoGrids = this.Form.grid.SaveData();
            parm["billType"] = billType;
            for (int i = 0; i < infoGrids.Count; i++)
            {
                IHashObject rowData = (HashObject)infoGrids[i];
                if (rowData.GetValue<string>("code", string.Empty) == null)
                {
                    rowData["code"] = "";
                }
                parm[code + (i + 1)] = rowData["code"];
            }


            // Save returns its result synchronously; only 1 counts as success and closes the form
            // through DoOk.
            int result = this.Service.Save(parm);

            if (result == 1)
            {
                UIUtils.CheckAlert(false, "设置单据编号保存成功！");
                this.Form.DoOk();
            }
            else
            {
                UIUtils.CheckAlert(true, "设置单据编号保存失败！");
            }

        }
        #endregion

        #region 判断字符
        private string RowReadvalue(int currRow)
        {
            return this.Form.grid.GetRowData(currRow).GetValue<string>("code", "");
        }
        //定义判断方法
        private bool getRowDataNull()
        {
            // Returns true only when the first twelve rows all have an empty code; rows after
            // index 11 are not examined.
            return RowReadvalue(0) == "" && RowReadvalue(1) == "" && RowReadvalue(2) == "" && RowReadvalue(3) == "" && RowReadvalue(4) == ""
                && RowReadvalue(5) == "" && RowReadvalue(6) == "" && RowReadvalue(7) == "" && RowReadvalue(8) == ""
                && RowReadvalue(9) == "" && RowReadvalue(10) == "" && RowReadvalue(11) == "";
        }
        #endregion
    }
}
