/*
 * Hidden field whose value attribute falls back to the numeric text of the bound data field when
 * no explicit value is set.
 */
namespace Galbenia.Web.Script.Content
{
    /// <summary>
    /// 数据Hidden(数据)
    /// </summary>
    public class DataNumberHidden : DataHidden
    {
        /// <summary>
        /// 输出Value属性
        /// </summary>
        protected override void WriteValue(HtmlTextWriter writer)
        {
            // An explicit Value wins, and GetDataNumberText is called only when Value is null.
            object v = base.Value ?? base.GetDataNumberText("", this.DataField);
            // When both sources give null, no value attribute is written.
            if (v != null)
                writer.WriteValueAttribute(v.ToString());
        }
    }
}
