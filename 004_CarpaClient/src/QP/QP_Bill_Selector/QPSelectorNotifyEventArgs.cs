/*
 * Carries one selection event from a QPBaseSelector to its handlers: the selected record, the
 * sending selector, and the edit and grid that own it. Handlers can replace Data, set Cancel to
 * stop further processing, and read IsLastData to tell whether more records follow in multi-select
 * mode.
 */
#region

using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using SelneFen.QP.QP_Bill_Selector;

#endregion

namespace CarpaClient.QP.QP_Bill_Selector
{
    public class QPSelectorNotifyEventArgs : EventArgs
    {
        #region Variables

        private Carpa.Collections.IHashObject _data;
        //发实体数据
        private QPBaseSelector _Selector;
        //发送事件的对象
        private Boolean _Cancel;
        //是否要取消事件的处理
        private XWSelectorEdit _OwningEdit;
        private XWGrid _OwingGrid;
        /// <summary>
        /// Starts as true, so a sender that never sets it reports each record as the last one, as
        /// in single-select use.
        /// </summary>
        private Boolean _IsLastData = true;

        #endregion

        #region 构造函数

        public QPSelectorNotifyEventArgs(Carpa.Collections.IHashObject data, QPBaseSelector PSelector)
        {
            this._data = data;
            this._Selector = PSelector;
            this._Cancel = false;
            // PSelector must not be null because its members are read here. The owning edit and
            // grid are captured once, so OwningEdit and Grid keep returning these references even
            // if the selector's own values change later.
            _OwningEdit = PSelector.OwningEdit;
            _OwingGrid = PSelector.OwningGrid;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 是否是最后一个，在多选模式下使用
        /// </summary>
        public Boolean IsLastData
        {
            get { return _IsLastData; }
            set { _IsLastData = value; }
        }

        /// <summary>
        /// 所有者
        /// </summary>
        public XWSelectorEdit OwningEdit
        {
            get { return _OwningEdit; }
        }

        public XWGrid Grid
        {
            get { return _OwingGrid; }
        }

        /// <summary>
        /// 是否取消
        /// </summary>
        public Boolean Cancel
        {
            get { return _Cancel; }
            set { _Cancel = value; }
        }

        /// <summary>
        /// 发送对象
        /// </summary>
        public QPBaseSelector Selector
        {
            get { return _Selector; }
        }

        /// <summary>
        /// 传送数据
        /// </summary>
        public Carpa.Collections.IHashObject Data
        {
            get { return _data; }
            set { _data = value; }
        }

        #endregion
    }
}
