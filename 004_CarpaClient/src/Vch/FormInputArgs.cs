using Carpa.Collections;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据录入的参数：单据界面与录入的行号(-1 为整张单据)，VchInfomartionsSave 保存此刻的单据信息。
    /// </summary>
    public class FormInputArgs
    {
        public FormInputArgs(GoodsBillUI pack, int rowIndex)
        {
            Pack = pack;
            RowIndex = rowIndex;
        }

        public GoodsBillUI Pack { get; private set; }

        public int RowIndex { get; private set; }

        /// <summary>保存的单据信息</summary>
        public IHashObject VchInfomations { get; private set; }

        /// <summary>保存单据此刻的数据(表头与明细)</summary>
        public FormInputArgs VchInfomartionsSave()
        {
            VchInfomations = Pack.Form.SaveData().Clone(true);
            return this;
        }
    }
}
