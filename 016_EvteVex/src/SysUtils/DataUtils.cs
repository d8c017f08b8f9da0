/*
 * Static helpers that move row data between ADO.NET DataRow and DataTable objects and lists of
 * IHashObject key-value maps, and then search, filter, reshape and merge those lists. Rows become
 * hash objects with lowercased column keys and DBNull turned into null, while
 * ConvertListToDataTable goes the other way using the first item's keys as the schema.
 * DataTableToXml_Min and XmlToList form a pair: the first shrinks a table's XML by swapping the
 * table tag for "t" and column tags for their positions, and the second reverses exactly that
 * mapping before parsing. ChangeListKey, GetListFilter and HashObjectUnite clone their inputs
 * rather than editing them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Galbenia.Web.Script;
using System.Xml.Linq;
/*
 * 此文件中的所有函数均应为静态函数或函数套
 * */
namespace EvteVex.SysUtils {
    [Serializable()]
    public static class DataUtils {

        

        /// <summary>
        /// 转换DataRow为哈希对象，由于哈希对象的键固定为小写，所以会统一转为小写。
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public static IHashObject ConvertDataRowToHashObject( this DataRow Row ) {
            // A null row, or one whose Table is null, yields an empty hash object instead of
            // throwing.
            if ( Row == null || Row.Table == null ) {
                return new HashObject( );
            }
            DataColumnCollection cols = Row.Table.Columns;
            // Keys are lowercased column names, so a column named "ItemCode" is read back under
            // "itemcode".
            string[] strCols = new string[cols.Count];
            for ( int i = 0; i < cols.Count; i++ )
                strCols[i] = cols[i].ColumnName.ToLower( );
            object[] vals = new object[cols.Count];
            // ItemArray is in column order, so the value at position i belongs to key strCols[i].
            Row.ItemArray.CopyTo( vals , 0 );
            vals = vals.Select( d => d == System.DBNull.Value ? null : d ).ToArray( );//转换数据库的空值为null
            HashObject ho = new HashObject( strCols , vals );
            return ho;
        }
        /// <summary>
        /// 转换数据表为普通列表
        /// </summary>
        /// <param name="Table">要转换的数据表</param>
        /// <returns></returns>
        public static IList ConvertDataTableToList( this DataTable Table ) {
            // A null table gives an empty list; otherwise each row becomes its own hash object in
            // row order.
            IList lstRelt = new List<object>( );
            if ( Table == null )
                return lstRelt;
            foreach ( DataRow dr in Table.Rows ) {
                lstRelt.Add( ConvertDataRowToHashObject( dr ) );
            }
            return lstRelt;
        }
        /// <summary>
        /// 转换Lis<IHashObject>类型的列表，转换为DataTable，用于数据库更新操作。
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static DataTable ConvertListToDataTable(IList list)
        {
            var table = new DataTable( );
            // A null list, an empty list or a list whose first item is not an IHashObject all
            // return a table with no columns and no rows.
            if (list == null || list.Count == 0 || !(list[0] is IHashObject))
                return table;
            // Columns come only from the first item's keys: keys found only in later items are
            // dropped, and a later item missing a key gets null for it. Columns are added without
            // a type, so DataTable creates them as string columns.
            string[ ] cols = new string[ ( list[0] as IHashObject ).Keys.Count];
            ( list[0] as IHashObject ).Keys.CopyTo(cols,0);
            foreach (string col in cols)
                table.Columns.Add(col);
            // Every item is cast to IHashObject here, so a later item of another type throws
            // InvalidCastException.
            foreach (IHashObject item in list)
            {
                DataRow row = table.NewRow();
                foreach (string col in cols)
                    row[col] = item.GetValue<object>(col, null);
                table.Rows.Add(row);
            }
            return table;
        }
        /// <summary>
        /// 转换从数据库查询的行为DataTable对象
        /// </summary>
        /// <param name="Rows"></param>
        /// <returns></returns>
        public static DataTable ConvertRowsToTable(DataRow[] Rows)
        {
            DataTable tbRelt = new DataTable();
            // An empty array returns a blank table with no schema.
            if (Rows.Length == 0)
                return tbRelt;
            // Clone copies the first row's table schema without its data, and ImportRow then
            // copies each row's values and row state into the new table.
            tbRelt = Rows[0].Table.Clone();
            foreach (DataRow row in Rows)
                tbRelt.ImportRow(row);
            return tbRelt;
        }
        /// <summary>
        /// 转换DataTable为Xml字符串，用于在数据传输过程中，大量数据节省带宽
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string DataTableToXml( DataTable dt ) {
            // WriteXml with no mode writes the rows without an inline schema, so column types are
            // not carried in the string.
            StringWriter stringWriter = new StringWriter( );
            XmlWriter writer = XmlWriter.Create( stringWriter );
            dt.WriteXml( writer );
            string strRelt = stringWriter.ToString( );
            return strRelt;
        }
        /// <summary>
        ///转换DataTable为最小化的两个字符串数组，用于在数据传输过程中，大量数据节省带宽
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string[ ] DataTableToXml_Min( DataTable dt ) {
            // Returns the table name, the comma-joined column names and the shortened XML. For a
            // table "Goods" with columns code and qty, "<Goods>" becomes "<t>", "<code>" becomes
            // "<0>" and "<qty>" becomes "<1>"; the result is not well-formed XML until XmlToList
            // maps the tags back.
            string strName = dt.TableName;
            string strValue = DataTableToXml( dt );
            string strField = "";
            for ( int i = 0; i < dt.Columns.Count; i++ )
                strField += dt.Columns[i].ColumnName + ",";
            // Strips the trailing comma; a table with no columns makes the length -1, and
            // Substring throws.
            strField = strField.Substring( 0 , strField.Length - 1 );

            // These are plain text replacements of bare opening and closing tags, so only tags
            // written without attributes are shortened.
            strValue = strValue.Replace( "<" + strName + ">" , "<t>" );
            strValue = strValue.Replace( "</" + strName + ">" , "</t>" );

            string[ ] arrField = strField.Split( ',' );
            for ( int i = 0; i < arrField.Count( ); i++ ) {
                string strCol = arrField[i];
                strValue = strValue.Replace( "<" + strCol + ">" , "<" + i.ToString( ) + ">" );
                strValue = strValue.Replace( "</" + strCol + ">" , "</" + i.ToString( ) + ">" );
            }
            return new string[] { strName , strField , strValue };
        }
        /// <summary>
        /// 重新组织最小化的两个字符串数组为IList类型对象
        /// </summary>
        /// <param name="arrStr"></param>
        /// <returns></returns>
        public static IList XmlToList( string[ ] arrStr )
        {
            // Expects the three-item array from DataTableToXml_Min in the same order: name,
            // columns, XML.
            string strTable = arrStr[0];
            string strCol = arrStr[1];
            string strValue = arrStr[2];

            string[ ] arrCol = strCol.Split( ',' );
            // Restoring must finish before parsing: element names such as "<0>" are not valid XML,
            // and rows are later selected by the real table name.
            strValue = strValue.Replace( "<t>" , "<" + strTable + ">" );
            strValue = strValue.Replace( "</t>" , "</" + strTable + ">" );
            for ( int i = 0; i < arrCol.Length; i++ )  {
                string col = arrCol[i];
                // Position i in the column list maps back to its name; the closing bracket keeps
                // "<1>" from matching the start of "<10>".
                strValue = strValue.Replace("<" + i.ToString() + ">", "<" + col + ">");
                strValue = strValue.Replace("</" + i.ToString() + ">", "</" + col + ">");
            }

            XmlReader xmlReader = XmlReader.Create( new StringReader( strValue ) );
            XElement root = XElement.Load( xmlReader );
            // Only row elements directly under the root that carry the table's name are read.
            IEnumerable<XElement> rows = root.Elements( strTable );

            IList lstRelt = new List<object>( );
            HashObject hoNew;
            foreach ( XElement Row in rows ) {
                hoNew = new HashObject( );
                foreach ( string d in arrCol )
                    hoNew[d] = Row.Element( d ) == null ? null : Row.Element( d ).Value;//处理当字段不存在时
                lstRelt.Add( hoNew );
            }
            return lstRelt;
        }
        /// <summary>
        /// 转换列表为数组
        /// </summary>
        /// <param name="lstData"></param>
        /// <returns></returns>
        public static object[] ListToArray( IList lstData ) {
            // A null list returns null; the array holds the same item references, not copies.
            if ( lstData == null )
                return null;
            object[] arrRelt = new object[lstData.Count];
            lstData.CopyTo( arrRelt , 0 );
            return arrRelt;
        }
        /// <summary>
        /// 获取列表中每一项的部分字段,输出每一行仅保留列出的字段
        /// </summary>
        /// <param name="lstData"></param>
        /// <param name="arrKeys"></param>
        /// <returns></returns>
        public static IList GetListPartKeys( IList lstData , string[ ] arrKeys ) {
            // An empty list returns a new empty list; only the first item is checked for being an
            // IHashObject.
            if ( lstData.Count == 0 )
                return new List<object>( );
            if ( lstData[0] as IHashObject == null ) {
                throw new Exception( "需要处理的列表对象非IHashObject对象。" );
            }
            // Each item becomes a new HashObject holding only the entries whose key is in arrKeys,
            // in the item's own order; a requested key that the item lacks is simply absent.
            // Example: {a:1,b:2,c:3} with keys {a,c,x} gives {a:1,c:3}.
            IEnumerable<HashObject> lstRelt = ListToArray( lstData ).AsEnumerable( ).Select( d => new HashObject( ( d as IHashObject ).Where( o => arrKeys.Contains( o.Key ) ).Select( o => o.Key ).ToArray( ) , ( d as IHashObject ).Where( o => arrKeys.Contains( o.Key ) ).Select( o => o.Value ).ToArray( ) ) );
            return lstRelt.ToList( );
        }
        /// <summary>
        /// 转换列表中每一行的字段键名，当key不存在时，可能会引起数据丢失
        /// </summary>
        /// <param name="lstData"></param>
        /// <param name="strOldKey"></param>
        /// <param name="strNewKey"></param>
        /// <returns></returns>
        public static IList ChangeListKey( IList lstData , string strOldKey , string strNewKey ) {
            IList lstRelt = new List<object>( );
            foreach ( IHashObject objData in lstData ) {
                // Each item is cloned so the caller's list keeps its original keys.
                IHashObject objNew = objData.Clone( );
                if ( objNew.ContainsKey( strOldKey ) ) {
                    // If strNewKey already exists, its value is overwritten; an item without
                    // strOldKey is added unchanged. Example: renaming id to code in {id:1,name:x}
                    // gives {name:x,code:1}.
                    objNew[strNewKey] = objNew[strOldKey];
                    objNew.Remove( strOldKey );
                }
                lstRelt.Add( objNew );
            }
            return lstRelt;
        }
        /// <summary>
        /// 在列表中查找满足条件的行索引
        /// </summary>
        /// <param name="lstData"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        /// <param name="nStarIndex"></param>
        /// <returns></returns>
        public static int GetListIndex( this IList lstData , string Key , object Value , int nStarIndex ) {
            // Returns the position of the first item at or after nStarIndex whose Key value
            // matches Value, or -1 when none does.
            if ( lstData == null || lstData.Count == 0 )
                return -1;
            // A start equal to Count passes this check but finds nothing, so the result is still
            // -1.
            if ( lstData.Count < nStarIndex )
                return -1;
            foreach ( IHashObject dataObj in lstData ) {
                if ( lstData.IndexOf( dataObj ) < nStarIndex )
                    continue;
                // Items lacking the key never match, even when Value is null.
                if ( dataObj.ContainsKey( Key ) == false )
                    continue;
                // A null on both sides counts as a match.
                if ( dataObj[Key] == null && Value == null )
                    return lstData.IndexOf( dataObj );
                // Values are compared as text, so 5 and "5" match. If exactly one side is null,
                // the row is skipped.
                if ( dataObj.GetValue<object>( Key ) == null || Value == null )
                    continue;
                if ( dataObj.GetValue<object>( Key ).ToString( ) == Value.ToString( ) ){
                    return lstData.IndexOf( dataObj );
                }
            }
            return -1;
        }

        /// <summary>
        /// 过滤列表数据
        /// </summary>
        /// <param name="lstData"></param>
        /// <param name="lstFilter"></param>
        /// <returns></returns>
        public static IList GetListFilter( IList lstData , IList lstFilter ) {
            // Filter entries are maps with "key", "value", "oper" and an optional "tostringoper";
            // an item is kept only when it passes every entry, and kept items are cloned. An empty
            // filter list keeps all items, and an oper other than "=", ">", ">=", "<" or "<="
            // places no condition.
            IList lstRelt = new List<object>( );
            bool flag;
            foreach ( IHashObject dataObj in lstData ) {
                flag = true;
                foreach ( IHashObject param in lstFilter ) {
                    object val = dataObj.GetValue<object>( param.GetValue<string>( "key" ) );
                    object val2 = param.GetValue<object>( "value" );
                    string oper = param.GetValue<string>( "oper" );
                    bool bStringOper = param.GetValue<bool>( "tostringoper" , false );
                    // For "=", a null on both sides passes; otherwise a null side becomes an empty
                    // string before comparing.
                    if ( oper == "=" ) {
                        if ( val == null && val2 == null )
                            continue;
                        val = val == null ? "" : val;
                        val2 = val2 == null ? "" : val2;
                        if ( bStringOper == true && val.ToString( ) != val2.ToString( ) ) {
                            flag = false;
                            break;
                        }
                        // Without tostringoper, Equals is type-sensitive: a boxed int 5 does not
                        // equal a long 5 or the string "5".
                        if ( bStringOper == false && !val.Equals( val2 ) ) {
                            flag = false;
                            break;
                        }
                    }
                    if ( oper == ">=" || oper == ">" || oper == "<" || oper == "<=" ) {
                        // A null on either side fails the item for any ordering operator.
                        if ( val == null || val2 == null ) {
                            flag = false;
                            break;
                        }
                        // Ordering works only when the filter value is a double, decimal, short,
                        // int or long; the item's value goes through Convert.ToDecimal, so a value
                        // of "12" passes {oper ">=", value 10}. Any other filter value type fails
                        // the item.
                        if ( val2.GetType( ) == typeof( double ) || val2.GetType( ) == typeof( decimal ) || val2.GetType( ) == typeof( short ) || val2.GetType( ) == typeof( int ) || val2.GetType( ) == typeof( long ) ) {
                            if ( oper == ">=" && Convert.ToDecimal( val ) >= Convert.ToDecimal( val2 ) )
                                continue;
                            if ( oper == ">" && Convert.ToDecimal( val ) > Convert.ToDecimal( val2 ) )
                                continue;
                            if ( oper == "<" && Convert.ToDecimal( val ) < Convert.ToDecimal( val2 ) )
                                continue;
                            if ( oper == "<=" && Convert.ToDecimal( val ) <= Convert.ToDecimal( val2 ) )
                                continue;
                        }
                        flag = false;
                        break;
                    }
                }
                if ( flag == false )
                    continue;
                lstRelt.Add( dataObj.Clone( ) );
            }
            return lstRelt;
        }


        /// <summary>
        /// 比较两个对象的指定主键是否相同
        /// </summary>
        /// <param name="objData1"></param>
        /// <param name="objData2"></param>
        /// <param name="lstKey"></param>
        /// <returns></returns>
        public static bool CompareData( IHashObject objData1 , IHashObject objData2 , IList<string> lstKey ) {
            foreach ( string KeyName in lstKey ) {
                // Values are compared as strings with "" as the default, so a missing key equals
                // an empty one; an empty key list returns true.
                if ( objData1.GetValue<string>( KeyName , "" ) != objData2.GetValue<string>( KeyName , "" ) )
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 联合两个哈希对象，包括联合数据集合。当有重复属性时，根据指定规则替换原始对象的属性值
        /// </summary>
        /// <param name="objTarget"></param>
        /// <param name="objSource"></param>
        /// <param name="IsReplaceExists"></param>
        /// <returns></returns>
        public static IHashObject HashObjectUnite( IHashObject objTarget , IHashObject objSource , bool IsReplaceExists ) {
            // The target is cloned, so neither input changes.
            IHashObject objRelt = objTarget.Clone( );
            foreach ( string Key in objSource.Keys ) {
                // Keys already in the target are kept unless IsReplaceExists is true, and null
                // source values are never copied, so they cannot clear a target value. Example:
                // target {a:1} and source {a:2,b:null,c:3} give {a:1,c:3}, or {a:2,c:3} when
                // replacing.
                if ( objTarget.ContainsKey( Key ) && IsReplaceExists == false )
                    continue;
                if ( objSource[Key] == null )
                    continue;
                objRelt[Key] = objSource[Key];
            }
            return objRelt;
        }
        /// <summary>
        /// 从一个哈希对象，使用指定的键数组，拆分为一个键值对哈希对象。（该对象包括指定键数组中指定的键值对）
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="arrKeys"></param>
        /// <returns></returns>
        public static IHashObject HashObjectPartKeys( IHashObject obj , string[ ] arrKeys ) {
            // A null object returns null; otherwise only the listed keys that the object has
            // appear in the result.
            if ( obj == null )
                return null;
            return new HashObject(
                obj.Where( o => arrKeys.Contains( o.Key ) ).Select( o => o.Key ).ToArray( ),
                obj.Where( o => arrKeys.Contains( o.Key ) ).Select( o => o.Value ).ToArray( )
                );
        }
    }
}
