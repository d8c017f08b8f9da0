/*
 * Declares callbacks that run after a selection. Four of them, DAfterMultiSelector,
 * AfterDataSelected, AfterSerialRunner and CargoDAfterRunner, pass a target DataGrid with the
 * chosen data. The order of parameters differs among them: the list comes first in
 * DAfterMultiSelector and AfterSerialRunner, the grid first in AfterDataSelected, and the selector
 * arguments first in CargoDAfterRunner. A handler must therefore match its delegate exactly.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Windows.Controls.Primitives;
using CarpaClient;
using System.Collections;
using Galbenia.Windows.Controls.Primitives;
using Carpa.Net;
using CarpaClient.Common;
namespace CarpaClient.Vch
{
    #region 多选Selector回调
    public delegate void DAfterMultiSelector(IList list_, Galbenia.Windows.Controls.DataGrid grid);//Selector的一些方法
    #endregion

    #region 多个商品编码Seletor回调
    /// <summary>
    /// 多选
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="data"></param>
    /// <param name="ifMult"></param>
    public delegate void AfterDataSelected(Galbenia.Windows.Controls.DataGrid grid, IList data, Boolean ifMult);
    #endregion

    #region 修改状态回调
    /// <summary>
    /// ChangeModify carries only the modified flag, with no grid or data.
    /// </summary>
    public delegate void ChangeModify(Boolean ifModified);
    #endregion

    #region 组合装
    /// <summary>
    /// 组合装商品选择
    /// </summary>
    /// <param name="data_"></param>
    /// <param name="oldData"></param>
    public delegate void DAfterCombinationPtypeSelector(IHashObject data_, IHashObject oldData);
    #endregion

    #region 多行串号带出多行
    /// <summary>
    /// 多行串号带出多行
    /// </summary>
    /// <param name="multData">选择到上传的参数</param>
    /// <param name="grid">单据数据</param>
    /// <param name="e">选择器的参数</param>
    public delegate void AfterSerialRunner(IList multData, Galbenia.Windows.Controls.DataGrid grid, SelectorSelectedEventArgs e);
    #endregion

    #region 多行货位

    /// <summary>
    /// CargoDAfterRunner is the only callback that also passes an XWSelectorEdit along with the
    /// grid and the list.
    /// </summary>
    public delegate void CargoDAfterRunner(SelectorSelectedEventArgs e, Galbenia.Windows.Controls.DataGrid grid, IList data, XWSelectorEdit edit);

    #endregion


}
