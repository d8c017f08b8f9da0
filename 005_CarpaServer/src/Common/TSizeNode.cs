/*
 * Holds one size entry as a plain data object, with four read-write properties over private fields
 * and no validation or behavior of its own.
 */
#region


#endregion

namespace CarpaServer.Common
{
    /// <summary>
    /// 尺码节点
    /// </summary>
    public class TSizeNode
    {
        private int _SizeId;
        /// <summary>
        /// 尺码ID
        /// </summary>
        public int SizeId
        {
            get { return this._SizeId; }
            set { this._SizeId = value; }
        }
        /// <summary>
        /// Stays null until assigned, since nothing here sets a default.
        /// </summary>
        private string _SizeName;
        /// <summary>
        /// 尺码名
        /// </summary>
        public string SizeName
        {
            get { return this._SizeName; }
            set { this._SizeName = value; }
        }
        /// <summary>
        /// Defaults to zero, and nothing here sorts entries or keeps values unique.
        /// </summary>
        private int _Order;
        /// <summary>
        /// 顺序
        /// </summary>
        public int Order
        {
            get { return this._Order; }
            set { this._Order = value; }
        }
        /// <summary>
        /// Stored as given, with no check that the group exists.
        /// </summary>
        private int _SizeGroupId;
        /// <summary>
        /// 尺码组
        /// </summary>
        public int SizeGroupId
        {
            get { return this._SizeGroupId; }
            set { this._SizeGroupId = value; }
        }
    }
}
