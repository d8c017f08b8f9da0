using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 序列号面板（单据旁的 SerialPanelForm，在 Pack.SerialPanelRun 中）：列出单据当前行的序列号
    /// （行字段中以 'я' 分隔），面板中录入、删除的序列号写回该行，数量随序列号个数。
    /// </summary>
    public class SerialPanelRunner
    {
        private readonly GoodsBillUI Pack;

        public SerialPanelRunner(GoodsBillUI pack)
        {
            Pack = pack;
        }

        /// <summary>单据的序列号面板；单据没有面板时为 null</summary>
        private SerialPanelForm PanelForm
        {
            get
            {
                Run run = Pack.SerialPanelRun;
                return run == null ? null : run.ChildForm as SerialPanelForm;
            }
        }

        #region 序列号清单

        /// <summary>
        /// 刷新面板为表格当前行的序列号
        /// </summary>
        public void doLoadSerial(DataGrid grid)
        {
            SerialPanelLoadData(grid.SelectedRowData);
        }

        /// <summary>
        /// 面板显示一行的序列号；serialField 是行中存序列号的字段（盘点单为 stockcheckserial）。
        /// 行的 errorserial 中的序列号标红。
        /// </summary>
        public void SerialPanelLoadData(IHashObject data, string serialField = "serial")
        {
            SerialPanelForm form = PanelForm;
            if (form == null) return;
            ((SerialPanelAction)form.Action).SerialField = serialField;
            HashObjectList rows = new HashObjectList();
            if (data != null)
            {
                List<string> errors = SplitSerials(data.GetValue<string>("errorserial", string.Empty));
                foreach (string serial in SplitSerials(data.GetValue<string>(serialField, string.Empty)))
                {
                    HashObject row = new HashObject();
                    row["serial"] = serial;
                    if (errors.Contains(serial)) row["ifred"] = true;
                    rows.Add(row);
                }
            }
            form.SerialGrid.DataSource = rows;
            form.SerialPfullname.Text = data == null ? string.Empty : data.GetValue<string>("fullname", string.Empty);
            form.SerialCount.Text = rows.Count.ToString();
            if (Pack.BillNumberId != null) form.BillNumberId.Value = Pack.BillNumberId.Value;
            if (Pack.BillTypeEdit != null) form.BillType.Value = Pack.BillTypeEdit.Value;
        }

        #endregion

        #region 面板操作

        /// <summary>
        /// 批量录入序列号，追加到表格当前行
        /// </summary>
        public void MultInputSerial(DataGrid grid, string serialField)
        {
            if (grid == null || grid.IsReadOnly) return;
            IHashObject data = grid.SelectedRowData;
            UIUtils.CheckError(data == null || !data.ContainsKey("typeid"), "请先填写商品！");
            UIUtils.CheckError(UserConfig.mngSerial && data.ContainsKey("ifserial") && data["ifserial"].ToString() != "1", "非序列号商品，不能输入序列号！");
            var action = ObjectFactory.Create<CarpaClient.Serial.MultiInputSerialAction>(typeof(CarpaClient.Serial.MultiInputSerialAction));
            action.ExecuteModal();
            action.Form.Ok += (sender, e) =>
            {
                List<string> serials = SplitSerials(action.returnserial);
                if (serials.Count == 0) return;
                foreach (string serial in serials)
                {
                    // 本行、本单其它行已有的序列号不能再录入
                    if (Serials.SerialSameCheck(data, serial) || Serials.SerialSameGridCheck(grid, serial))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                List<string> all = SplitSerials(data.GetValue<string>(serialField, string.Empty));
                all.AddRange(serials);
                WriteBack(grid, data, serialField, all);
            };
        }

        /// <summary>
        /// 面板删除一个序列号后（sender 为面板表格），余下的写回单据行
        /// </summary>
        public void DoGridRowDeleted(object sender, DataGrid dealedGrid, string serialField)
        {
            if (dealedGrid == null) return;
            IHashObject data = dealedGrid.SelectedRowData;
            if (data == null) return;
            IList rest = ((DataGrid)sender).SaveData();
            List<string> serials = rest == null ? new List<string>() : rest.Cast<IHashObject>().Select(row => row.GetValue<string>("serial", string.Empty)).Where(serial => serial != string.Empty).ToList();
            WriteBack(dealedGrid, data, serialField, serials);
        }

        /// <summary>
        /// 删除单据行的全部序列号
        /// </summary>
        public void DoDeletAllSerial(DataGrid dealedGrid, string serialField)
        {
            if (dealedGrid == null) return;
            IHashObject data = dealedGrid.SelectedRowData;
            if (data == null) return;
            WriteBack(dealedGrid, data, serialField, new List<string>());
        }

        /// <summary>
        /// 序列号写回单据行：未复核（或允许全改 isallchange）的单据，数量随序列号个数并重算该行；
        /// 然后刷新面板。
        /// </summary>
        private void WriteBack(DataGrid grid, IHashObject data, string serialField, List<string> serials)
        {
            data[serialField] = string.Join("я", serials);
            data["ischangeserialsel"] = 1;
            if (serials.Count > 0 && (!Pack._auditFlag || Pack.Form.PageParams.GetValue<int>("isallchange", 0) == 1))
            {
                data["qty"] = serials.Count;
                new GridCalcRunnerNew(Pack).NewQtyChange(data);
            }
            grid.ModifySelectedRowData(data);
            SerialPanelLoadData(data, serialField);
        }

        #endregion

        #region 校验

        /// <summary>
        /// 单据执行了促销时，行的序列号个数必须等于数量；未执行促销或行没有序列号时通过。
        /// </summary>
        public bool CheckQtyAndSerialByNewSer(IHashObject data)
        {
            if (data == null || !CheckIsPromo()) return true;
            int count = SplitSerials(data.GetValue<string>("serial", string.Empty)).Count;
            return count == 0 || count == System.Math.Abs(data.GetValue<decimal>("qty", 0));
        }

        /// <summary>
        /// 当前单据是否执行了促销（表头 PromoRuleId 为正数）
        /// </summary>
        public bool CheckIsPromo()
        {
            HiddenField promoRuleId = Pack.Form.FindControl<HiddenField>("PromoRuleId");
            return promoRuleId != null && promoRuleId.Value != null && !string.IsNullOrEmpty(promoRuleId.Value.ToString()) && Convert.ToInt32(promoRuleId.Value.ToString()) > 0;
        }

        #endregion

        private static List<string> SplitSerials(string serials)
        {
            return (serials ?? string.Empty).Split('я').Where(serial => serial != string.Empty).ToList();
        }
    }
}
