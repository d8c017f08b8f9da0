/*
 * Shows the repair history behind a material-issue bill. One service call, keyed by the
 * "billnumberid" page parameter, returns the repair items. The first of those rows also fills the
 * bill code, plate number and user fields. A second call with the same key loads the people
 * assigned to each item.
 */
using System.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Linq;

namespace CarpaClient.QP.Vch
{
    public class QP_HisSaleInofAction : PageAction<QP_HisSaleInofForm, CarpaServer.QP.Vch.Proxy.QP_HisSaleInofServiceProxy>
    {
        public QP_HisSaleInofAction(QP_HisSaleInofForm form)
            : base(form)
        {
        }

        public QP_HisSaleInofAction()
        {
        }

        protected override QP_HisSaleInofForm CreateForm()
        {
            return GamlReader.LoadForm<QP_HisSaleInofForm>("QP/Vch/QP_HisSaleInof.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            //调用方法加载出库单信息，加载此项维修是否有派工的信息       
                              
            IList list = Service.FindAllHisSaleInof((PageParams.GetValue<string>("billnumberid")).ToString());
            // An empty result shows an error and initialization stops there, leaving the form
            // blank.
            UIUtils.CheckError((list.Count<1), "领料出库单没有对应的维修项目，看不到对应的维修情况");
            if (list.Count < 1) return;
            HashObject data = list[0] as HashObject;
            Form.billcode.Text = data["billcode"].ToString();
            Form.carnumber.Text = data["platenumber"].ToString();
            Form.username.Text = data["username"].ToString();
            Form.gridone.DataSource = list;
            if (list.Count > 0)
            {
                // Maps repairprocess codes 0–5 to text, and a null code falls back to 5, which is
                // the empty string. For example, code 2 shows "正在维修".
                string[] repairprocess = { "空", "未派工", "正在维修", "修理完毕", "停工", "" };
                for (int i = 0; i < list.Count; i++)
                {
                    // Rows are read back from the grid by index after binding, so list positions
                    // and grid rows must line up.
                    IHashObject row = Form.gridone.GetRowData(i);
                    row["repairprocess"] = repairprocess[System.Convert.ToInt32(row["repairprocess"] ?? 5)].ToString();
                    Form.gridone.ModifyRowData(i, row, true);
                }
            }                                                                        
            IList list2 = Service.FindAllRepairItemsPerson((PageParams.GetValue<string>("billnumberid")).ToString());
            Form.gridtwo.DataSource = list2;           
        }

    }
}
