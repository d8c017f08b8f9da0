/*
 * Turns stored selection parameters into SQL that fetches display names for the ids they hold. The
 * caller builds SchemeRegisterTypeName from a dictionary of entries, each with a BaseType, a
 * comma-separated id list in DataValue, DataText and DataField, and then calls FindSqlString. For
 * every entry, that method subscribes a handler to DataValueHandler that reports the entry's value
 * and text, then rebuilds the whole registry of descriptors. Each descriptor reads GetEventArgs
 * while being built, so its SqlString embeds the current entry's ids. The first descriptor whose
 * IncludeTypeName lists the entry's BaseType is merged with the entry into the result.
 */
using System;
using System.Collections.Generic;
namespace CarpaServer.SelectScheme
{
    /// <summary>
    /// Holds the caller's dictionary and the event that feeds the entry being processed into the
    /// SQL builders. Handlers added by FindSqlString stay subscribed, so a second call on the same
    /// instance starts with the first call's handlers already attached.
    /// </summary>
    internal class SchemeRegisterTypeName
    {
        #region ---  Private Field ---
        /// <summary>
        /// Gains one handler per dictionary entry and never loses one. Raising it runs every
        /// handler in subscription order, each overwriting the same args, so the values left are
        /// those of the most recently subscribed entry.
        /// </summary>
        private event SchemeUtilsEventHandler DataValueHandler;
        /// <summary>
        /// Only the values are read; the decimal keys play no part, except that the enumeration
        /// order of this dictionary sets the order of the returned list.
        /// </summary>
        private Dictionary<decimal, schemeTypeNameField> _basetype;
        #endregion

        /// <summary>
        /// Each read creates fresh args, raises DataValueHandler to fill them and returns them, so
        /// reading it has side effects. It must only be read after at least one handler is
        /// subscribed; with none, raising the null event throws NullReferenceException. Each
        /// descriptor builder reads it once.
        /// </summary>
        private SchemeUtilsEventArgs GetEventArgs
        {
            get
            {
                SchemeUtilsEventArgs args = new SchemeUtilsEventArgs();
                DataValueHandler(args);
                if (args.DataValue != null)
                    args.DataValue = args.DataValue.Replace("'", "''");
                return args;
            }
        }

        #region ---  Constructor 注册使用参数类型 ---
        /// <summary>
        /// Stores the dictionary reference as given, with no copy and no validation.
        /// </summary>
        internal SchemeRegisterTypeName(Dictionary<decimal, schemeTypeNameField> basetype)
        {
            _basetype = basetype;
        }
        #endregion
        #region ---  Private  ( 构造完整sql语句 )---
        internal List<schemeTypeNameField> FindSqlString()
        {
            // A null dictionary gives null rather than an empty list, so callers have to handle
            // both.
            if (_basetype == null) return null;
            List<schemeTypeNameField> resultType = new List<schemeTypeNameField>();
            schemeTypeNameField typeItem;
            foreach (var baseitem in _basetype)
            {
                // Subscribed before the registry is built, because the builders read GetEventArgs
                // while they run. Handlers of earlier entries stay attached and run first, but
                // this one runs last, so the args end with the current entry's value and text.
                DataValueHandler += delegate(SchemeUtilsEventArgs args)
                {
                    args.DataValue = baseitem.Value.DataValue;
                    args.DataText = baseitem.Value.DataText;
                };
                // The registry is rebuilt for every entry because each descriptor's SqlString is
                // fixed when it is built; reusing one list would leave every entry with the first
                // entry's ids.
                foreach (var item in RegisterItems())
                {
                    // Array.IndexOf compares strings with default equality, which is exact and
                    // case-sensitive. Example: BaseType rsbtype is absent from the ptype
                    // descriptor's names, so that descriptor is skipped, and the btype descriptor
                    // matches.
                    if (Array.IndexOf(item.IncludeTypeName, baseitem.Value.BaseType) < 0) continue;
                    // The merged item takes table, column, name list and SQL from the descriptor,
                    // and takes BaseType, value, text and field from the entry; the descriptor's
                    // own value fields are never set when it is built.
                    typeItem = new schemeTypeNameField();
                    typeItem.BaseType = baseitem.Value.BaseType;
                    typeItem.DataText = baseitem.Value.DataText;
                    typeItem.IncludeTypeName = item.IncludeTypeName;
                    typeItem.SqlString = item.SqlString;
                    typeItem.TableName = item.TableName;
                    typeItem.DataValue = baseitem.Value.DataValue;
                    typeItem.DataField = baseitem.Value.DataField;
                    typeItem.ColumnsName = item.ColumnsName;
                    // schemeTypeNameField is a struct, so Add stores a copy, and reusing typeItem
                    // for the next entry cannot change it.
                    resultType.Add(typeItem);
                    // Only the first descriptor in registry order that lists the BaseType is used.
                    break;
                }

            }
            return resultType;
        }

        #endregion
        #region ---  Private ( 初始所有注册类型 ) ---
        /// <summary>
        /// Builds every descriptor anew on each call, in this fixed order, which is the order
        /// FindSqlString searches. Each builder reads GetEventArgs, so the current entry's ids are
        /// built into all of them even though at most one is used.
        /// </summary>
        private List<schemeTypeNameField> RegisterItems()
        {
            return new List<schemeTypeNameField>()
           {
                #region   Private
                // p
                 GetPTypeWithInfo(),

                // b 
                 GetBTypeWithInfo(),                   
                 
                 // e
                 GetEmployeeWithInfo(),
                 
                 // k
                 GetStockWithInfo(),
                 
                 // d
                 GetDepartmentWithInfo(),
                 
                 // a
                 GetAtypeWithInfo(),
                 
                 // area
                 GetAreaWithInfo(),
                 
                 //logionuser
                 GetLoginUserWithInfo(),
                 
                 // s
                 GetStypeWithInfo(),

                 //repairautotype
                 GetRepairAutoTypeWithInfo(),

                 //repairitems
                 GetRepairItemsWithInfo(),

                 //repairautoinfo
                 GetRepairAutoInfoWithInfo(),

                 //oftenexplain
                 GetOftenExplainWithInfo(),

                 //oftencomment
                 GetOftenCommentWithInfo(),

                 GetWX_ErrDescriptionWithInfo(),
                 //transport
                 GetTransportWithInfo(),

                 //qp_succorchargeitems
                 GetSuccorChargeItemsWithInfo(),

                 //cm_CarInfo
                 GetCarItemsWithInfo(),

                 // vipcardsign
                 GetVipItemsWithInfo(),

                 //accotype
                 GetAcTypeWithInfo(),

                 //cargotype
                 GetCargoTypeWithInfo(),

                 //accurrency
                 GetAcCurrencyWithInfo(),

                 //acvouchergroup
                 GetAcVoucherGroupWithInfo(),

                 //aacategory
                 GetAacategory(),
				//satItemType
				GetItemTyupeWithInfo(),
                 GetAssistantWithInfo(),
                 GetPtypeItemsWithInfo()
                #endregion
           };
        }
        //构造完整Sql

        private string GetPublicSql(string tableName, string columnName)
        {
            // Shared form for tables keyed by typeId, with {2} as column, {0} as table and {1} as
            // the escaped id list. Example: table btype, column fullname and value 3,5 give SELECT
            // fullname FROM btype  WHERE typeId in(SELECT a FROM f_split('3,5',',')).
            return string.Format("SELECT {2} FROM {0}  WHERE typeId in(SELECT a FROM f_split('{1}',','))", tableName, GetEventArgs.DataValue, columnName);
        }

        #region   Private

        private schemeTypeNameField GetPTypeWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "ptype";
            // Three selector names all map to the ptype table through the shared typeId form.
            typeItem.IncludeTypeName = new[] { "rmptype", "rsptype", "rtptype" };
            typeItem.ColumnsName = "fullname";
            typeItem.SqlString = GetPublicSql(typeItem.TableName, typeItem.ColumnsName);
            return typeItem;
        }

        private schemeTypeNameField GetAacategory()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "Ac_Assist_CheckItems";
            typeItem.IncludeTypeName = new[] { "aacategory" };
            typeItem.ColumnsName = "fullname";
            // Ac_Assist_CheckItems is matched on AscIds rather than typeId, so the shared form is
            // not used; the placeholder order here is column, table, value.
            typeItem.SqlString = string.Format("SELECT {0} FROM {1}  WHERE AscIds in(SELECT a FROM f_split('{2}',','))", typeItem.ColumnsName, typeItem.TableName, GetEventArgs.DataValue);
            return typeItem;

        }

        private schemeTypeNameField GetAcCurrency()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "Ac_Currency";
            typeItem.IncludeTypeName = new[] { "daccurrency" };
            typeItem.ColumnsName = "fullname";
            // Matched on CId in Ac_Currency, with placeholders in the shared form's order.
            typeItem.SqlString = string.Format("SELECT {2} FROM {0}  WHERE CId in(SELECT a FROM f_split('{1}',','))", typeItem.TableName, GetEventArgs.DataValue, typeItem.ColumnsName);
            return typeItem;
        }

        private schemeTypeNameField GetBTypeWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "btype";
            // Every name in this list, whatever its prefix, resolves through btype and typeId.
            typeItem.IncludeTypeName = new[] { "rmbtype", "rsbtype", "rtbtype", "rmjtype", "rsjtype", "rtjtype", "rmgtype", "rsgtype", "rtgtype", "rsfybtype", "rtfybtype", "rssrbtype", "rtsrbtype", "btypecolumn", "bgtype", "bktype", "btype" };
            typeItem.ColumnsName = "fullname";
            typeItem.SqlString = GetPublicSql(typeItem.TableName, typeItem.ColumnsName);
            return typeItem;
        }

        private schemeTypeNameField GetEmployeeWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "Employee";
            typeItem.IncludeTypeName = new[] { "rmetype", "rsetype", "rtetype", "etypecolumn", "etype" };
            typeItem.ColumnsName = "fullname";
            typeItem.SqlString = GetPublicSql(typeItem.TableName, typeItem.ColumnsName);
            return typeItem;
        }

        private schemeTypeNameField GetStockWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "Stock";
            typeItem.IncludeTypeName = new[] { "rmktype", "rsktype", "rtktype", "ktype", "ktypeallot", "ktypeInclude", "ktypeExclude", "ktypemb" };
            typeItem.ColumnsName = "fullname";
            typeItem.SqlString = GetPublicSql(typeItem.TableName, typeItem.ColumnsName);
            return typeItem;
        }

        private schemeTypeNameField GetDepartmentWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "Department";
            typeItem.IncludeTypeName = new[] { "rmdtype", "rsdtype", "rtdtype", "dtypecolumn", "dtype" };
            typeItem.ColumnsName = "fullname";
            typeItem.SqlString = GetPublicSql(typeItem.TableName, typeItem.ColumnsName);
            return typeItem;
        }

        private schemeTypeNameField GetAtypeWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "Ac_Items";
            // Ac_Items is keyed by nid, so the typeId form is not reused, though the placeholder
            // order matches it.
            typeItem.IncludeTypeName = new[] { "rmfytype", "rmsrbtype", "rmfybtype", "rsfytype", "rtfytype", "rmatype", "rsatype", "rtatype", "rmgdzctype", "rsgdzctype", "rtgdzctype", "rmsrtype", "rssrtype", "rtsrtype", "atypecolumn", "atypeout", "atypein", "atype" };
            typeItem.ColumnsName = "fullname";
            typeItem.SqlString = string.Format("SELECT {2} FROM {0}  WHERE nid in(SELECT a FROM f_split('{1}',','))", typeItem.TableName, GetEventArgs.DataValue, typeItem.ColumnsName);
            return typeItem;
        }

        private schemeTypeNameField GetAreaWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "AreaType";
            typeItem.IncludeTypeName = new[] { "rmareatype", "rsareatype", "rtareatype", "rmzctype", "rszctype", "rtzctype" };
            typeItem.ColumnsName = "fullname";
            typeItem.SqlString = GetPublicSql(typeItem.TableName, typeItem.ColumnsName);
            return typeItem;
        }

        private schemeTypeNameField GetLoginUserWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "loginuser";
            typeItem.IncludeTypeName = new[] { "rmoperator" };
            typeItem.ColumnsName = "fullname";
            // Names come from Employee inner-joined to loginuser on etypeid, so only employees
            // with a loginuser row are returned. The filter is on the employee typeId, and
            // fullname is aliased to ColumnsName.
            typeItem.SqlString = string.Format("SELECT e.fullname as {1}  FROM Employee e "
                                                 + " INNER JOIN " + typeItem.TableName + " l ON e.typeid=l.etypeid "
                                                 + "  WHERE e.typeId in(SELECT a FROM f_split('{0}',','))", GetEventArgs.DataValue, typeItem.ColumnsName);
            return typeItem;
        }


        private schemeTypeNameField GetStypeWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "stype";
            typeItem.IncludeTypeName = new[] { "rmstype", "rsstype", "rtstype", "rtkstype", "stypecolumn", "stype", "allstype" };
            typeItem.ColumnsName = "fullname";
            typeItem.SqlString = GetPublicSql(typeItem.TableName, typeItem.ColumnsName);
            return typeItem;
        }

        private schemeTypeNameField GetRepairAutoTypeWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "QP_RepairAutoType";
            typeItem.IncludeTypeName = new[] { "rmwctype", "rswctype", "rtwctype" };
            typeItem.ColumnsName = "fullname";
            typeItem.SqlString = GetPublicSql(typeItem.TableName, typeItem.ColumnsName);
            return typeItem;
        }

        private schemeTypeNameField GetRepairItemsWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "QP_RepairItems";
            typeItem.IncludeTypeName = new[] { "rmwitype", "rswitype", "rtwitype", "ritypecolumn" };
            typeItem.ColumnsName = "fullname";
            typeItem.SqlString = GetPublicSql(typeItem.TableName, typeItem.ColumnsName);
            return typeItem;
        }

        private schemeTypeNameField GetRepairAutoInfoWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "QP_RepairAutoInfo";
            typeItem.IncludeTypeName = new[] { "rmwcitype", "rswcitype", "rtwcitype", "ratype", "autotype" };
            typeItem.ColumnsName = "platenumber";
            // The table and column are concatenated into the format string first, so {0} is its
            // only placeholder and receives the escaped ids; this query returns plate numbers, not
            // full names.
            typeItem.SqlString = string.Format("SELECT " + typeItem.ColumnsName + " FROM " + typeItem.TableName + "  WHERE typeId in(SELECT a FROM f_split('{0}',','))", GetEventArgs.DataValue);
            return typeItem;
        }

        private schemeTypeNameField GetOftenExplainWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "OftenExplain";
            typeItem.IncludeTypeName = new[] { "rtexplain" };
            typeItem.ColumnsName = "content";
            typeItem.SqlString = GetOftenSql(typeItem.TableName, typeItem.ColumnsName);
            return typeItem;
        }

        //生成OftenSql
        private string GetOftenSql(string tableName, string columnsName)
        {
            // Form shared by the two Often tables, keyed by id and returning the content column.
            return string.Format("SELECT {2} FROM {0}  WHERE id IN(SELECT a FROM f_split('{1}',','))", tableName, GetEventArgs.DataValue, columnsName);
        }

        private schemeTypeNameField GetOftenCommentWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "OftenComment";
            typeItem.IncludeTypeName = new[] { "rtcomment" };
            typeItem.ColumnsName = "content";
            typeItem.SqlString = GetOftenSql(typeItem.TableName, typeItem.ColumnsName);
            return typeItem;
        }

        private schemeTypeNameField GetWX_ErrDescriptionWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "frtype";
            typeItem.IncludeTypeName = new[] { "rmfrtype" };
            typeItem.ColumnsName = "faultexplain";
            // Returns faultexplain from frtype by typeId, built with the concatenate-then-format
            // pattern.
            typeItem.SqlString = string.Format("SELECT " + typeItem.ColumnsName + " FROM " + typeItem.TableName + "  WHERE typeId in(SELECT a FROM f_split('{0}',','))", GetEventArgs.DataValue);
            return typeItem;
        }

        private schemeTypeNameField GetTransportWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "QP_Transport";
            typeItem.IncludeTypeName = new[] { "rttransport" };
            typeItem.ColumnsName = "fullname";
            // QP_Transport is keyed by id rather than typeId.
            typeItem.SqlString = string.Format("SELECT " + typeItem.ColumnsName + " FROM " + typeItem.TableName + "  WHERE id in(SELECT a FROM f_split('{0}',','))", GetEventArgs.DataValue);
            return typeItem;
        }

        private schemeTypeNameField GetSuccorChargeItemsWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "Qp_SuccorChargeItems";
            typeItem.IncludeTypeName = new[] { "succorcolumn" };
            typeItem.ColumnsName = "fullname";
            // Matched on succorchargeid.
            typeItem.SqlString = string.Format("SELECT " + typeItem.ColumnsName + " FROM " + typeItem.TableName + "  WHERE succorchargeid in(SELECT a FROM f_split('{0}',','))", GetEventArgs.DataValue);
            return typeItem;
        }

        private schemeTypeNameField GetCarItemsWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "CM_CarInfo";
            typeItem.IncludeTypeName = new[] { "rtratype" };
            typeItem.ColumnsName = "platenumber";
            // Car records are looked up by typeid and return plate numbers.
            typeItem.SqlString = string.Format("SELECT " + typeItem.ColumnsName + " FROM " + typeItem.TableName + "  WHERE typeid in(SELECT a FROM f_split('{0}',','))", GetEventArgs.DataValue);
            return typeItem;
        }

        private schemeTypeNameField GetVipItemsWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "nVipCardSign ";
            typeItem.IncludeTypeName = new[] { "vcitype", "viptype" };
            typeItem.ColumnsName = "vipcardcode";
            // Returns card codes for the listed vipcardid values; two selector names share this
            // lookup.
            typeItem.SqlString = string.Format("SELECT " + typeItem.ColumnsName + " FROM " + typeItem.TableName + "  WHERE vipcardid in(SELECT a FROM f_split('{0}',','))", GetEventArgs.DataValue);
            return typeItem;
        }


        private schemeTypeNameField GetAcCurrencyWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "AC_CURRENCY";
            typeItem.IncludeTypeName = new[] { "accurrency", "daccurrency" };
            typeItem.ColumnsName = "fullname";
            // Both accurrency and daccurrency resolve here, matched on cid.
            typeItem.SqlString = string.Format("SELECT {2} FROM {0}  WHERE cid in(SELECT a FROM f_split('{1}',','))", typeItem.TableName, GetEventArgs.DataValue, typeItem.ColumnsName);
            return typeItem;
        }


        private schemeTypeNameField GetAcVoucherGroupWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "AC_VOUCHER_GROUP";
            typeItem.IncludeTypeName = new[] { "acvouchergroup", "dacvouchergroup" };
            typeItem.ColumnsName = "fullname";
            // Voucher groups are matched on vgid.
            typeItem.SqlString = string.Format("SELECT {2} FROM {0}  WHERE vgid in(SELECT a FROM f_split('{1}',','))", typeItem.TableName, GetEventArgs.DataValue, typeItem.ColumnsName);
            return typeItem;
        }


        private schemeTypeNameField GetCargoTypeWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "CARGOTYPE";
            typeItem.IncludeTypeName = new[] { "rmcargotype", "rscargotype" };
            typeItem.ColumnsName = "fullname";
            // Matched on CargoId.
            typeItem.SqlString = string.Format("SELECT {2} FROM {0}  WHERE CargoId in(SELECT a FROM f_split('{1}',','))", typeItem.TableName, GetEventArgs.DataValue, typeItem.ColumnsName);
            return typeItem;
        }

        private schemeTypeNameField GetAcTypeWithInfo()
        {
            //从参数数组中获得stypeid的数值，传加参数中
            string stypeid = string.Empty;
            // Scans every entry, not only the current one, for a field named stypeid; if several
            // entries have it, the last in enumeration order wins.
            foreach (KeyValuePair<decimal, schemeTypeNameField> item in _basetype)
            {
                if (item.Value.DataField == "stypeid")
                    stypeid = item.Value.DataValue;
            }

            // The literal default applies only when no entry supplied stypeid and productName is
            // V3. An entry whose DataValue is null leaves stypeid null, so this default is
            // skipped.
            if (stypeid == string.Empty && AppUtils.productName == "V3")
                stypeid = "00001";
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "AC_ACCOUNT";
            typeItem.IncludeTypeName = new[] { "rmactype", "rsactype", "rtactype" };
            typeItem.ColumnsName = "fullname";
            // stypeid is escaped here because it does not pass through GetEventArgs. A null or
            // empty value yields StypeId='', and DISTINCT removes repeated names.
            typeItem.SqlString = string.Format("SELECT DISTINCT {2} FROM {0}  WHERE StypeId='{3}' And typeId in(SELECT a FROM f_split('{1}',','))", typeItem.TableName, GetEventArgs.DataValue, typeItem.ColumnsName, (stypeid ?? string.Empty).Replace("'", "''"));
            return typeItem;

        }		

			
        private schemeTypeNameField GetItemTyupeWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "vWeb_ItemIDByIsCombined";
            typeItem.IncludeTypeName = new[] { "reportitem" };
            typeItem.ColumnsName = "fullname";
            // Same query as the multiitemselector descriptor; only the selector name differs.
            typeItem.SqlString = string.Format("SELECT {2} FROM {0}  WHERE itemid in (SELECT a FROM f_split('{1}',','))", typeItem.TableName, GetEventArgs.DataValue, typeItem.ColumnsName);
            return typeItem;
        }

        /// <summary>
        /// 辅助核算项目
        /// </summary>
        /// <returns></returns>
        private schemeTypeNameField GetAssistantWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "Ac_Assist_CheckItems";
            typeItem.IncludeTypeName = new[] { "maacategory" };
            typeItem.ColumnsName = "fullname";
            // Same table and AscIds filter as the aacategory descriptor, reached through the
            // maacategory name instead.
            typeItem.SqlString = string.Format("SELECT {2} FROM {0}  WHERE AscIds in (SELECT a FROM f_split('{1}',','))", typeItem.TableName, GetEventArgs.DataValue, typeItem.ColumnsName);
            return typeItem;
        }


        private schemeTypeNameField GetPtypeItemsWithInfo()
        {
            schemeTypeNameField typeItem;
            typeItem = new schemeTypeNameField();
            typeItem.TableName = "vWeb_ItemIDByIsCombined";
            typeItem.IncludeTypeName = new[] { "multiitemselector" };
            typeItem.ColumnsName = "fullname";
            // Registered last, so it is the final candidate FindSqlString tries.
            typeItem.SqlString = string.Format("SELECT {2} FROM {0}  WHERE itemid in (SELECT a FROM f_split('{1}',','))", typeItem.TableName, GetEventArgs.DataValue, typeItem.ColumnsName);
            return typeItem;
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Carries the value and text a handler supplies; GetEventArgs makes a new one per read, so
    /// nothing persists between reads.
    /// </summary>
    internal class SchemeUtilsEventArgs : EventArgs
    {
        #region --- Return  Field (初始参数信息返回) ---
        private string _datavalue;
        private string _datatext;


        /// <summary>
        /// 初始参数Value数值
        /// </summary>
        public string DataValue
        {
            get { return _datavalue; }
            set { _datavalue = value; }
        }

        /// <summary>
        /// 初始参数Text数值
        /// </summary>
        public string DataText
        {
            get { return _datatext; }
            set { _datatext = value; }
        }

        #endregion
    }
    /// <summary>
    /// A value type that mixes fields and auto-properties. Descriptors fill table, column, names
    /// and SQL; entries fill value, text, base type and field; FindSqlString merges the two halves.
    /// </summary>
    internal struct schemeTypeNameField
    {
        #region  初始参数信息字段
        /// <summary>
        /// 初始参数Value数值
        /// </summary>
        internal string DataValue { get; set; }
        /// <summary>
        /// 初始参数Text数值
        /// </summary>
        internal string DataText { get; set; }
        /// <summary>
        /// 参数类型
        /// </summary>
        internal string BaseType { get; set; }
        /// <summary>
        ///  数据库table类型名称
        /// </summary>
        internal string ColumnsName;
        /// <summary>
        /// 数据库table名称
        /// </summary>
        internal string TableName;
        /// <summary>
        ///需要设置类型名称
        /// </summary>
        internal string[] IncludeTypeName;
        /// <summary>
        /// 初始参数form表单字段名称
        /// </summary>
        internal string DataField { get; set; }
        /// <summary>
        /// 构造完整sql语句
        /// </summary>
        internal string SqlString;
        #endregion
    }


}
