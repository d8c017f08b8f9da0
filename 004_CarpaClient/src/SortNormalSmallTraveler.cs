/*
 * Sorts a paged grid by a column picked in a small prompt. CommonHelper.GetSortSmallCondition
 * receives the three strings and calls back with the index of the chosen entry, and that index
 * picks a code from the comma-separated asccodes.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaServer.Proxy;
using CarpaClient;
using CarpaClient.Common;
using Carpa.Silverlight.Framework;

namespace CarpaClient {
    /// <summary>
    /// Holds the three strings passed to the sort prompt. asccodes is split again in each callback,
    /// so its entries must stay in the same order as the choices the index refers to.
    /// </summary>
    public class SortNormalSmallTraveler {

        private string texts = string.Empty;//显示（名称类型）的组合字符串
        private string asccodes = string.Empty;   //转换处理值（名称类型代码）的组合字符串
        private string values = string.Empty;     //点击的的具体值

        public SortNormalSmallTraveler(string texts, string asccodes, string values) {
            this.texts = texts;
            this.asccodes = asccodes;
            this.values = values;
        }

        /// <summary>
        /// 把SortSmallCondition过来的值放到工具就行排序
        /// </summary>
        /// <param name="grid"></param>
        public void Sort(DataGrid grid) {
            CarpaClient.Common.CommonHelper.GetSortSmallCondition(texts, asccodes, values, delegate(int sortvalue_r) {
                //"CODE,NAME,TYPE"
                string[] codes = this.asccodes.Split(',');

                IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                // The callback's index picks from asccodes. With "CODE,NAME,TYPE" and index 1,
                // sortfield becomes "NAME". An index past the end of the list would throw.
                QueryParams["sortfield"] = codes[sortvalue_r];
                grid.Pager.Refresh(QueryParams);
            });
        }

        /// <summary>
        /// 如果替换的话,把SortSmallCondition过来的值放到工具就行排序
        /// </summary>
        /// <param name="grid"></param>
        public void SortReplaceField(DataGrid grid, string replacefield) {
            CarpaClient.Common.CommonHelper.GetSortSmallCondition(texts, asccodes, values, delegate(int sortvalue_r) {
                string[] codes = this.asccodes.Split(',');

                IHashObject QueryParams = grid.Pager.QueryParams.Clone();
                // Same lookup, but the chosen code goes under the caller's key instead of
                // sortfield.
                QueryParams[replacefield] = codes[sortvalue_r];
                grid.Pager.Refresh(QueryParams);
            });
        }

    }
}
