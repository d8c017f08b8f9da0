/*
 * Static helpers shared by the query and selection windows, which hold a selection in two forms:
 * an IList of picked row objects and a comma-joined string of typeid values passed by ref.
 * checkPar and checkCount veto a grid edit by showing a message box and setting e.Cancel on the
 * ColumnChangeEventArgs. The AddMoveData variants add a row to the list when it becomes selected,
 * and drop the first item with the same typeid when it is cleared. bindHistoryData marks grid rows
 * from a saved typeid string. The AddToTempResultList methods rebuild that string as rows are
 * checked.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;

namespace CarpaClient.Common
{
    /// <summary>
    /// 所有查询选择窗口公用
    /// </summary>
    public class SelectorUtils
    {
        /// <summary>
        /// 不允许选择父节点
        /// </summary>
        /// <param name="e"></param>
        /// <param name="data"></param>
        public static void checkPar( ColumnChangeEventArgs e , IHashObject data ) 
        {
            // Any sonnum text other than "0" counts as a row with children. A null value or a
            // missing sonnum key makes ToString throw here, before any message is shown.
            if ( data[ "sonnum" ].ToString() != "0" )
            {
                MessageBox.Show( "不允许选择父节点!" );
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        ///只能选择50个节点
        /// </summary>
        /// <param name="e"></param>
        /// <param name="items"></param>
        public static void checkCount( ColumnChangeEventArgs e , System.Collections.IList items ) 
        {
            // The test is strictly greater than 50. A count of 50 passes, and a count of 51 shows
            // the message and cancels the edit.
            if ( items.Count > 50 ) 
            {
                MessageBox.Show( "只能选择最多50条记录!" );
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Reads the selection state from the grid's current row, but takes the typeid to remove
        /// from e.RowData. The caller must make sure these refer to the same row.
        /// </summary>
        public static void AddMoveData( Galbenia.Windows.Controls.DataGrid grid , System.Collections.IList list , ColumnChangeEventArgs e )
        {
            
                // Contains stops the same row object from being added twice when the event fires
                // again for a row that is already selected.
                if ( grid.SelectedRowSelected && !list.Contains( grid.SelectedRowData ) )
                {
                    list.Add( grid.SelectedRowData );
                }
                else if ( !grid.SelectedRowSelected )
                {
                    foreach ( IHashObject item in list )
                    {
                        // Items are matched by the string form of typeid, not by reference. If
                        // several items share a typeid, only the first one is removed.
                        if ( item[ "typeid" ].ToString() != ( ( IHashObject ) e.RowData )[ "typeid" ].ToString() ) continue;
                        list.Remove( item );
                        // The loop stops right after Remove, so the foreach never moves on over
                        // the list it has just changed.
                        break;
                    }
                }
         
        }

        /// <summary>
        /// Its body is the same as the grid-based AddMoveData above, so a change to one needs the
        /// same change here.
        /// </summary>
        public static void AddMoveDataByAll( Galbenia.Windows.Controls.DataGrid grid , System.Collections.IList list , ColumnChangeEventArgs e )
        {
            if ( grid.SelectedRowSelected && !list.Contains( grid.SelectedRowData ) )
            {
                list.Add( grid.SelectedRowData );
            }
            else if ( !grid.SelectedRowSelected )
            {
                foreach ( IHashObject item in list )
                {
                    if ( item[ "typeid" ].ToString() != ( ( IHashObject ) e.RowData )[ "typeid" ].ToString() ) continue;
                    list.Remove( item );
                    break;
                }
            }
        }


        /// <summary>
        /// 添加数据到应该子集合
        /// </summary>
        /// <param name="list">应该子集合</param>
        /// <param name="e"></param>
        public static void AddMoveData( System.Collections.IList list , ColumnChangeEventArgs e ) 
        {
            // The new cell value must be a boxed bool, because the cast throws on null or on any
            // other type. A true value adds the row and a false value removes it by typeid.
            bool value = ( bool )e.Value;
            IHashObject data = ( IHashObject )e.RowData;
            if ( value && !list.Contains( data ) )
            {
                list.Add( data );
            }
            else if ( !value )
            {
                foreach ( IHashObject item in list )
                {
                    if ( item[ "typeid" ].ToString() != data[ "typeid" ].ToString() ) continue;
                    list.Remove( item );
                    break;
                }
            }
        }

        public static void bindHistoryData(object sender, ref string strStockList) 
        {
            // DataSource is read before the empty check, so the sender must be a Galbenia DataGrid
            // even when there is nothing to mark.
            var list = ( sender as Galbenia.Windows.Controls.DataGrid ).DataSource;
            if ( strStockList == "" ) return;
            // A saved string such as "001,002" gives entries "001" and "002". Every row whose
            // typeid equals one of them gets selected = true, and other rows are left untouched.
            var array2 = strStockList.Split(new char[]{','});
            for ( int i = 0 ;i < list.Count ;i++ )
            {
                var data = ( IHashObject ) list[ i ];

                for ( int j = 0 ;j < array2.Length ;j++ )
                {
                    if ( data[ "typeid" ].ToString() != array2[ j ].ToString() ) continue;

                    data[ "selected" ] = true;

                }
            }
        }

        /// <summary>
        /// On a check it removes every saved id that starts with the row's typeid and then appends
        /// that typeid. On an uncheck it drops entries equal to the typeid. strTmpStockList is
        /// appended to as it stands, so whatever the caller passes in stays at the front of the
        /// result.
        /// </summary>
        public static void AddToTempResultList( Galbenia.Windows.Controls.DataGrid grid , ColumnChangeEventArgs e ,ref string strStockList , ref string strTmpStockList , IHashObject row ) 
        {
            if ( ( bool ) e.Value )
            {
                // checkCount can set e.Cancel, but the string below is still rebuilt in the same
                // call.
                checkCount( e , grid.SequenceSelectedItems );

                var TmpArr = strStockList.Split( new char[] { ',' } );
                for ( var j = 0 ; j < TmpArr.Length ; j++ )
                {
                    if ( TmpArr[j].ToString()=="" ) continue;
                    // Entries shorter than the row's typeid cannot start with it, so they are
                    // always kept. Example: strStockList "001,00102,002", strTmpStockList "", row
                    // "001" gives ",,,002", and then ",,,002,001".
                    if ( TmpArr[ j ].ToString().Length >= row[ "typeid" ].ToString().Length )
                    {
                        if ( TmpArr[ j ].ToString().Substring( 0 , row[ "typeid" ].ToString().Length ) == row[ "typeid" ].ToString() )
                        {
                            // A matching entry leaves only a comma behind. Empty pieces produced
                            // this way are skipped by the "" check on later passes.
                            strTmpStockList = strTmpStockList + ",";
                            continue;
                        }
                        else 
                        {
                            strTmpStockList = strTmpStockList + "," + TmpArr[ j ];
                        }
                    }
                    else 
                    {
                        strTmpStockList = strTmpStockList + "," + TmpArr[ j ];
                    }
                }
                // After this line, an empty result means nothing was kept. In that case the typeid
                // becomes the whole string, with no leading comma.
                strStockList = strTmpStockList;
                if ( strStockList != "" )
                {
                    strStockList = strStockList + "," + row[ "typeid" ].ToString();
                }
                else 
                {
                    strStockList = row[ "typeid" ].ToString();
                }
            }
            else
            {
                // Unchecking compares whole entries, not prefixes. Example: "002,001" with row
                // "001" and an empty strTmpStockList becomes ",002,".
                var TmpArr = strStockList.Split( new char[] { ',' } );
                for ( var j = 0 ; j < TmpArr.Length ; j++ )
                {
                    if ( TmpArr[ j ] == "" ) continue;
                    if ( TmpArr[ j ] == row[ "typeid" ].ToString() )
                    {
                        strTmpStockList = strTmpStockList + ",";
                    }
                    else
                    {
                        strTmpStockList = strTmpStockList + "," + TmpArr[ j ];
                    }
                }
                strStockList = strTmpStockList;
            }
        }

        /// <summary>
        /// This is the check branch of AddToTempResultList without the count check and without the
        /// event args. It is useful when rows are selected in code rather than through a cell edit.
        /// </summary>
        public static void AddToTempResultList2( Galbenia.Windows.Controls.DataGrid grid , ref string strStockList , ref string strTmpStockList , IHashObject row ) 
        {
        
                var TmpArr = strStockList.Split( new char[] { ',' } );
                for ( var j = 0 ; j < TmpArr.Length ; j++ )
                {
                    if ( TmpArr[ j ].ToString() == "" ) continue;
                    if ( TmpArr[ j ].ToString().Length >= row[ "typeid" ].ToString().Length )
                    {
                        if ( TmpArr[ j ].ToString().Substring( 0 , row[ "typeid" ].ToString().Length ) == row[ "typeid" ].ToString() )
                        {
                            strTmpStockList = strTmpStockList + ",";
                            continue;
                        }
                        else
                        {
                            strTmpStockList = strTmpStockList + "," + TmpArr[ j ];
                        }
                    }
                    else
                    {
                        strTmpStockList = strTmpStockList + "," + TmpArr[ j ];
                    }
                }
                strStockList = strTmpStockList;
                if ( strStockList != "" )
                {
                    strStockList = strStockList + "," + row[ "typeid" ].ToString();
                }
                else
                {
                    strStockList = row[ "typeid" ].ToString();
                }
            
        }

        /// <summary>
        /// Turns a row picked in a base-data selector (the TC dialog's grid, or the row found by
        /// an Enter-key search) into the row handed back to the caller. The row already carries
        /// the fields of its base type ("p" gives ptypeid, pusercode, pfullname); it is copied, so
        /// fields the callers add afterwards (ubarcode, costmode) never reach the grid's own row.
        /// </summary>
        public static IHashObject ConverData( IHashObject data , string type )
        {
            // The result depends only on data. type takes no part, and callers get back whatever
            // data.Clone() returns.
            return data.Clone();
        }
    }
}
