/*
 * Lets the user review and delete serial-number rows and, on confirmation, joins the remaining
 * serials into one string and count for the caller. After the confirmation both values are set
 * before the form closes with DoOk, and the serial count label follows the grid row count after
 * each deletion.
 */
using Carpa.Collections;
namespace CarpaClient.Vch
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Vch.Proxy;
    using System;
    using Galbenia.Common;

    public class BillSerialDealAction : PageAction<BillSerialDealForm, BillSerialDealServiceProxy>
    {
        public BillSerialDealAction(BillSerialDealForm form)
            : base(form)
        {
        }

        public BillSerialDealAction()
        {
        }

        protected override BillSerialDealForm CreateForm()
        {
            return GamlReader.LoadForm<BillSerialDealForm>("Vch/BillSerialDeal.gaml");
        }

        /// <summary>
        /// Joined serials from the details list, separated by the character 'я'.
        /// </summary>
        public string returnSerialStr { get; set; }

        public int serialCount { get; set; }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk("是否返回处理结果？", delegate
                {
                    string strLineID = string.Empty;
                    IHashObject serialModel = base.Form.DataSource as IHashObject;
                    IHashObjectList detailList = serialModel["details"] as IHashObjectList;
                    // Each serial is appended after a separator, e.g. A, B, C gives "AяBяC"; an
                    // empty list gives an empty string and a count of 0.
                    for (int i = 0, c = detailList.Count; i < c; i++)
                    {
                        if (i == 0)
                        {
                            strLineID = string.Format("{0}", detailList[i]["serial"]);
                        }
                        else
                        {
                            strLineID = string.Format("{0}я{1}", strLineID, detailList[i]["serial"]);
                        }
                    }
                    returnSerialStr = strLineID;
                    serialCount = detailList.Count;

                    // The form is closed only after both properties are set, so the caller can
                    // read them.
                    base.Form.DoOk();
                }
            );
        }

        public void doGridRowDeleted(object sender, EventArgs e)
        {
            // 在删除序列号记录后会触发
            // 序列号记录数字
            base.Form.SerialCount.Text = ((DataGrid)sender).RecordCount.ToString();
        }

        public void DoRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The hint tells the user that shift+delete removes the row under the cursor.
            e.Hint = "shift+delete键删除光标所在行";
        }
    }
}
