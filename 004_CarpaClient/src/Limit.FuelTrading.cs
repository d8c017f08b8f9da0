/*
 * Exposes operator permissions as named, read-only static bool properties on Limit, so calling
 * code can test one by name, for example Limit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_PASS, instead of
 * passing OperatorLimit members around. Every getter works the same way: it takes one
 * OperatorLimit member, casts it to int and back to OperatorLimit, passes the result to
 * Limit.GetValue, and returns that bool unchanged. This part of the class holds no fields and
 * caches nothing, so each property read is a fresh GetValue call, and the getters can be read in
 * any order. Related flags share a name stem followed by suffixes such as _PASS, _PRINT or _DEL,
 * but each property reads only its own member and never checks the stem flag.
 */
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public partial class Limit : IClientCacheConsumer
    {
        #region 燃油发票管理

          /// <summary>
        /// 临时存储_进货单
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESSTORAGEBILL
        {
            // The property has a getter and no setter, so callers can only read the flag. Because
            // it is static, no Limit instance is needed, which lets any form test it directly, for
            // example in a condition that enables a control.
            get
            {
                // The argument is the member itself: casting to int and back to OperatorLimit
                // yields the same member, so a member with underlying value 42 becomes 42 and then
                // that member again. The property is tied to the member's name, so a renumbered
                // enum is still read correctly, while a renamed or removed member stops this line
                // from compiling.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESSTORAGEBILL));
            }
        }
          /// <summary>
        /// 临时存储_进货单_审核
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESSTORAGEBILL_PASS
        {
            // This getter reads only the _PASS member. It does not also require
            // LIMIT_BUYBILL_TEMPESSTORAGEBILL to be true, so a caller that needs both the base
            // flag and this action must test both properties and combine them.
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_PASS));
            }
        }
          /// <summary>
        /// 临时存储_进货单_检索
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESSTORAGEBILL_SEARCH
        {
            get
            {
                // _SEARCH and the _QUERY property further down in this family read two different
                // OperatorLimit members. A screen that offers both actions has to consult each
                // one, because a true value for one says nothing about the other.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_SEARCH));
            }
        }
          /// <summary>
        /// 临时存储_进货单_打印
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESSTORAGEBILL_PRINT
        {
            get
            {
                // _PRINT and _EXPORT are separate members, so an operator can hold one without the
                // other. Code that shares a single button state between printing and exporting
                // must decide how to combine the two results.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_PRINT));
            }
        }
          /// <summary>
        /// 临时存储_进货单_导出
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESSTORAGEBILL_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_EXPORT));
            }
        }
          /// <summary>
        /// 临时存储_进货单_导入
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESSTORAGEBILL_INEXPORT
        {
            get
            {
                // _INEXPORT reads its own member, separate from _EXPORT above. Elsewhere in this
                // part the matching suffix is spelled _EXPORTIN (for example in the depository and
                // unit groups), so a text search for one suffix will not find the other.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_INEXPORT));
            }
        }
          /// <summary>
        /// 临时存储_进货单_修改
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESSTORAGEBILL_EDIT
        {
            get
            {
                // The _EDIT member is read on every access. A caller that tests it once when a
                // form opens keeps that result in its own variable; a later read of the property
                // makes a new GetValue call.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_EDIT));
            }
        }
          /// <summary>
        /// 临时存储_进货单_查询
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESSTORAGEBILL_QUERY
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_QUERY));
            }
        }
          /// <summary>
        /// 临时存储_进货单_删除
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESSTORAGEBILL_DEL
        {
            get
            {
                // _DEL closes the nine-property temporary-storage purchase group: the base name
                // plus _PASS, _SEARCH, _PRINT, _EXPORT, _INEXPORT, _EDIT, _QUERY and _DEL, each
                // tied to the OperatorLimit member with the identical name.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_DEL));
            }
        }
          /// <summary>
        /// 临时存储_退货单
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESBACKBILL
        {
            get
            {
                // The return-bill group under the TEMPESBACKBILL stem repeats the same nine-name
                // layout as the TEMPESSTORAGEBILL group above. Adding a new action to one group
                // does not add it to the other; each needs its own property and enum member.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESBACKBILL));
            }
        }
          /// <summary>
        /// 临时存储_退货单_审核
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESBACKBILL_PASS
        {
            get
            {
                // Approval for return bills is its own member, separate from approval for the
                // storage bills above. A caller handling both bill kinds has to choose the
                // property that matches the bill in front of it.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESBACKBILL_PASS));
            }
        }
          /// <summary>
        /// 临时存储_退货单_检索
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESBACKBILL_SEARCH
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESBACKBILL_SEARCH));
            }
        }
          /// <summary>
        /// 临时存储_退货单_打印
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESBACKBILL_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESBACKBILL_PRINT));
            }
        }
          /// <summary>
        /// 临时存储_退货单_导出
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESBACKBILL_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESBACKBILL_EXPORT));
            }
        }
          /// <summary>
        /// 临时存储_退货单_导入
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESBACKBILL_INEXPORT
        {
            get
            {
                // _INEXPORT for return bills, like the one for storage bills, has no link to the
                // _EXPORT flag; both are looked up independently through GetValue.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESBACKBILL_INEXPORT));
            }
        }
          /// <summary>
        /// 临时存储_退货单_修改
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESBACKBILL_EDIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESBACKBILL_EDIT));
            }
        }
          /// <summary>
        /// 临时存储_退货单_查询
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESBACKBILL_QUERY
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESBACKBILL_QUERY));
            }
        }
          /// <summary>
        /// 临时存储_退货单_删除
        /// </summary>
        public static bool LIMIT_BUYBILL_TEMPESBACKBILL_DEL
        {
            get
            {
                // Last member of the return-bill group. As in every group in this part, the
                // property name and the OperatorLimit member name are spelled identically, except
                // for the few IMIT_ properties further down.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYBILL_TEMPESBACKBILL_DEL));
            }
        }
          /// <summary>
        /// 临时存储_进货统计
        /// </summary>
        public static bool LIMIT_BUYREPORT_TEMPESSTATISTICS_QUERY
        {
            get
            {
                // The purchase statistics group has no bare base property; it starts at _QUERY and
                // adds only _PRINT and _EXPORT. Callers that gate opening the report therefore
                // test _QUERY, since no base property exists here.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYREPORT_TEMPESSTATISTICS_QUERY));
            }
        }
          /// <summary>
        /// 临时存储_进货统计_打印
        /// </summary>
        public static bool LIMIT_BUYREPORT_TEMPESSTATISTICS_PRINT
        {
            get
            {
                // Printing the statistics report reads its own member and does not require _QUERY
                // to be true.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYREPORT_TEMPESSTATISTICS_PRINT));
            }
        }
          /// <summary>
        /// 临时存储_进货统计_导出
        /// </summary>
        public static bool LIMIT_BUYREPORT_TEMPESSTATISTICS_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYREPORT_TEMPESSTATISTICS_EXPORT));
            }
        }
          /// <summary>
        /// 销售配送出库单
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEOUTBILL
        {
            get
            {
                // The sales delivery outbound group follows the same nine-property layout as the
                // purchase bill groups, with its own OperatorLimit members under the SALEBILL
                // prefix.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEOUTBILL));
            }
        }
          /// <summary>
        /// 销售配送出库单_审核
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEOUTBILL_PASS
        {
            get
            {
                // Approval of delivery outbound bills is checked only through this member. Whether
                // the base flag is also true has to be tested separately by the caller.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_PASS));
            }
        }
          /// <summary>
        /// 销售配送出库单_检索
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEOUTBILL_SEARCH
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_SEARCH));
            }
        }
          /// <summary>
        /// 销售配送出库单_打印
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEOUTBILL_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_PRINT));
            }
        }
          /// <summary>
        /// 销售配送出库单_导出
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEOUTBILL_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_EXPORT));
            }
        }
          /// <summary>
        /// 销售配送出库单_导入
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEOUTBILL_INEXPORT
        {
            get
            {
                // _INEXPORT for delivery outbound bills reads its own member, independent of
                // _EXPORT on the line above.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_INEXPORT));
            }
        }
          /// <summary>
        /// 销售配送出库单_修改
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEOUTBILL_EDIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_EDIT));
            }
        }
          /// <summary>
        /// 销售配送出库单_查询
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEOUTBILL_QUERY
        {
            get
            {
                // _QUERY and _SEARCH again map to two members. Keep them distinct when wiring UI
                // actions, because swapping them would check the wrong member.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_QUERY));
            }
        }
          /// <summary>
        /// 销售配送出库单_删除
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEOUTBILL_DEL
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_DEL));
            }
        }
          /// <summary>
        /// 销售配送退货单
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEBACKBILL
        {
            get
            {
                // The sales delivery return group mirrors the outbound group: base name plus eight
                // suffixes, each read on its own.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEBACKBILL));
            }
        }
          /// <summary>
        /// 销售配送退货单_审核
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEBACKBILL_PASS
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_PASS));
            }
        }
          /// <summary>
        /// 销售配送退货单_检索
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEBACKBILL_SEARCH
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_SEARCH));
            }
        }
          /// <summary>
        /// 销售配送退货单_打印
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEBACKBILL_PRINT
        {
            get
            {
                // A print action on a delivery return bill needs this flag. The outbound group's
                // _PRINT member is different and does not cover returns.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_PRINT));
            }
        }
          /// <summary>
        /// 销售配送退货单_导出
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEBACKBILL_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_EXPORT));
            }
        }
          /// <summary>
        /// 销售配送退货单_导入
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEBACKBILL_INEXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_INEXPORT));
            }
        }
          /// <summary>
        /// 销售配送退货单_修改
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEBACKBILL_EDIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_EDIT));
            }
        }
          /// <summary>
        /// 销售配送退货单_查询
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEBACKBILL_QUERY
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_QUERY));
            }
        }
          /// <summary>
        /// 销售配送退货单_删除
        /// </summary>
        public static bool LIMIT_SALEBILL_SENDPTYPEBACKBILL_DEL
        {
            get
            {
                // Deletion of a delivery return bill is read only from this member.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_DEL));
            }
        }
          /// <summary>
        /// 销售配送销售统计
        /// </summary>
        public static bool LIMIT_SALEREPORT_SENDPTYPESTATISTICS_QUERY
        {
            get
            {
                // The sales delivery statistics group, like the purchase statistics group, has
                // _QUERY, _PRINT and _EXPORT and no bare base property.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_QUERY));
            }
        }
          /// <summary>
        /// 销售配送销售统计_打印
        /// </summary>
        public static bool LIMIT_SALEREPORT_SENDPTYPESTATISTICS_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_PRINT));
            }
        }
          /// <summary>
        /// 销售配送销售统计_导出
        /// </summary>
        public static bool LIMIT_SALEREPORT_SENDPTYPESTATISTICS_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_EXPORT));
            }
        }
          /// <summary>
        /// 临时存储统购配送发票管理
        /// </summary>
        public static bool LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL
        {
            get
            {
                // The temporary-storage invoice group under the BTYPEBILL prefix has eight
                // properties: the base name, _PASS, _SEARCH, _PRINT, _EXPORT, _EDIT, _QUERY and
                // _DEL. It has no _INEXPORT, unlike the bill groups above, so an import action
                // here has no flag of its own in this part.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL));
            }
        }
          /// <summary>
        /// 临时存储统购配送发票管理_审核
        /// </summary>
        public static bool LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_PASS
        {
            get
            {
                // Invoice approval reads a member separate from the bill-level approval members
                // above. Approving an invoice is checked independently of approving the bills it
                // relates to.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_PASS));
            }
        }
          /// <summary>
        /// 临时存储统购配送发票管理_检索
        /// </summary>
        public static bool LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_SEARCH
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_SEARCH));
            }
        }
          /// <summary>
        /// 临时存储统购配送发票管理_打印
        /// </summary>
        public static bool LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_PRINT));
            }
        }
          /// <summary>
        /// 临时存储统购配送发票管理_导出
        /// </summary>
        public static bool LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_EXPORT));
            }
        }
          /// <summary>
        /// 临时存储统购配送发票管理_修改
        /// </summary>
        public static bool LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_EDIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_EDIT));
            }
        }
          /// <summary>
        /// 临时存储统购配送发票管理_查询
        /// </summary>
        public static bool LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_QUERY
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_QUERY));
            }
        }
          /// <summary>
        /// 临时存储统购配送发票管理_删除
        /// </summary>
        public static bool LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_DEL
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_DEL));
            }
        }
          /// <summary>
        /// 销售配送发票管理
        /// </summary>
        public static bool LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL
        {
            get
            {
                // The sales delivery invoice group has the same eight-name layout as the
                // temporary-storage invoice group, again without _INEXPORT.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL));
            }
        }
          /// <summary>
        /// 销售配送发票管理_审核
        /// </summary>
        public static bool LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_PASS
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_PASS));
            }
        }
          /// <summary>
        /// 销售配送发票管理_检索
        /// </summary>
        public static bool LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_SEARCH
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_SEARCH));
            }
        }
          /// <summary>
        /// 销售配送发票管理_打印
        /// </summary>
        public static bool LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_PRINT));
            }
        }
          /// <summary>
        /// 销售配送发票管理_导出
        /// </summary>
        public static bool LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_EXPORT));
            }
        }
          /// <summary>
        /// 销售配送发票管理_修改
        /// </summary>
        public static bool LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_EDIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_EDIT));
            }
        }
          /// <summary>
        /// 销售配送发票管理_查询
        /// </summary>
        public static bool LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_QUERY
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_QUERY));
            }
        }
          /// <summary>
        /// 销售配送发票管理_删除
        /// </summary>
        public static bool LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_DEL
        {
            get
            {
                // Final property of the invoice groups. It is read on its own, like _DEL in the
                // bill groups.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_DEL));
            }
        }
        /// <summary>
        /// 票据中心票据操作-票据审核
        /// </summary>
        public static bool LIMIT_BILLCENTEROT_BILLCHECK
        {
            get
            {
                // Bill-centre checking uses the BILLCENTEROT prefix, while the batch-approval,
                // reversal and voucher flags below use BETYPOT. The prefixes must match the enum
                // member names exactly, so each property keeps its own spelling.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BILLCENTEROT_BILLCHECK));
            }
        }
        /// <summary>
        /// 临时出库统计表_借入草稿
        /// </summary>
        public static bool LIMIT_STOCKREPORT_LENDBILLDRAFT_QUERY
        {
            get
            {
                // The lend-draft report group has _QUERY, a print member spelled _PIRNT, and
                // _EXPORT. There is no bare base property.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_STOCKREPORT_LENDBILLDRAFT_QUERY));
            }
        }
        /// <summary>
        /// 临时出库统计表_借入草稿_打印
        /// </summary>
        public static bool LIMIT_STOCKREPORT_LENDBILLDRAFT_PIRNT
        {
            get
            {
                // The property and the OperatorLimit member are both spelled
                // LIMIT_STOCKREPORT_LENDBILLDRAFT_PIRNT. Callers refer to that exact name, so
                // renaming the property means updating every caller as well.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_STOCKREPORT_LENDBILLDRAFT_PIRNT));
            }
        }
        /// <summary>
        /// 临时出库统计表_借入草稿_导出
        /// </summary>
        public static bool LIMIT_STOCKREPORT_LENDBILLDRAFT_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_STOCKREPORT_LENDBILLDRAFT_EXPORT));
            }
        }
        /// <summary>
        /// 客户信用额度
        /// </summary>
        public static bool LIMIT_BTYPEOT_OVERCREDITSALESAVE
        {
            get
            {
                // The credit-limit pair are two members: the ...SALESAVE flag read here and the
                // ...SALEPASS flag below. Code that handles a sale over the customer's credit
                // limit reads whichever member matches its step, and the two results are not
                // combined in this part.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEOT_OVERCREDITSALESAVE));
            }
        }
        /// <summary>
        /// 客户信用额度_强制
        /// </summary>
        public static bool LIMIT_BTYPEOT_OVERCREDITSALEPASS
        {
            get
            {
                // The ...SALEPASS member is read independently of ...SALESAVE. A true value here
                // does not imply a true value there.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPEOT_OVERCREDITSALEPASS));
            }
        }
        /// <summary>
        /// 单据批量审核
        /// </summary>
        public static bool LIMIT_BETYPOT_RECEIPTBILLBACTHPASS
        {
            get
            {
                // The member name is spelled BACTHPASS, and the property uses the same spelling. A
                // search for "BATCH" will not find it.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BETYPOT_RECEIPTBILLBACTHPASS));
            }
        }
        /// <summary>
        /// 单据冲红
        /// </summary>
        public static bool LIMIT_BETYPOT_RECEIPTBILLRED
        {
            get
            {
                // Reversal of a receipt bill is gated by this single member. No companion flags
                // for printing or exporting exist for it in this part.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BETYPOT_RECEIPTBILLRED));
            }
        }

        /// <summary>
        /// 票据中心票据操作-生成凭证
        /// </summary>
        public static bool LIMIT_BETYPOT_RECEIPTBILLCREATEVOURCH
        {
            get
            {
                // The member name ends in CREATEVOURCH, and the property matches that spelling.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BETYPOT_RECEIPTBILLCREATEVOURCH));
            }
        }
        #endregion

        #region 销售价格属性修改
        /// <summary>
        /// 销售价格属性修改
        /// </summary>
        public static bool LIMIT_NPOS_SALEMANUPDATE
        {
            get
            {
                // This is the only property in its region. It reads the NPOS_SALEMANUPDATE member
                // like any other flag here.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_NPOS_SALEMANUPDATE));
            }
        }
        #endregion

        #region 燃油交易平台管理权限

        #region 燃油首页权限
        /// <summary>
        ///  后台管理
        /// </summary>
        public static bool LIMIT_BELVOVEL_BACKGROUND_MANAGE
        {
            get
            {
                // The first property of the nested trading-platform regions. All of the BELVOVEL
                // properties use the same getter pattern and have no extra checks between them.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_BACKGROUND_MANAGE));
            }
        }
        /// <summary>
        ///  品项上传
        /// </summary>
        public static bool LIMIT_BELVOVEL_PTYPE_UPLOAD
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_PTYPE_UPLOAD));
            }
        }
        /// <summary>
        ///  买家管理
        /// </summary>
        public static bool LIMIT_BELVOVEL_BUYER_MANAGE
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_BUYER_MANAGE));
            }
        }
        /// <summary>
        ///  销售订单管理
        /// </summary>
        public static bool LIMIT_BELVOVEL_SALEORDERBILL_MANAGE
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_SALEORDERBILL_MANAGE));
            }
        }
        /// <summary>
        /// 销售订单管理打印
        /// </summary>
        public static bool LIMIT_BELVOVEL_SALEORDERBILL_MANAGE_PRINT
        {
            get
            {
                // The print flag for sale order management does not depend on
                // LIMIT_BELVOVEL_SALEORDERBILL_MANAGE. A caller that needs management access plus
                // printing must test both.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_SALEORDERBILL_MANAGE_PRINT));
            }
        }
        /// <summary>
        /// 销售订单管理导出
        /// </summary>
        public static bool LIMIT_BELVOVEL_SALEORDERBILL_MANAGE_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_SALEORDERBILL_MANAGE_EXPORT));
            }
        }
        /// <summary>
        /// This property has no summary. It reads the LIMIT_BELVOVEL_UPLOADSTYPE member and sits
        /// between the sale order and sale back groups without belonging to either suffix set.
        /// </summary>
        public static bool LIMIT_BELVOVEL_UPLOADSTYPE
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_UPLOADSTYPE));
            }
        }
        /// <summary>
        ///  销售退单管理
        /// </summary>
        public static bool LIMIT_BELVOVEL_SALEBACKAPPLY_MANAGE
        {
            get
            {
                // Sale back management has its own _PRINT and _EXPORT members below, parallel to
                // the sale order layout.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_SALEBACKAPPLY_MANAGE));
            }
        }
        /// <summary>
        /// 销售退单管理打印
        /// </summary>
        public static bool LIMIT_BELVOVEL_SALEBACKAPPLY_MANAGE_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_SALEBACKAPPLY_MANAGE_PRINT));
            }
        }

        /// <summary>
        /// 销售退单管理导出
        /// </summary>
        public static bool LIMIT_BELVOVEL_SALEBACKAPPLY_MANAGE_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_SALEBACKAPPLY_MANAGE_EXPORT));
            }
        }
        /// <summary>
        ///  供应商管理
        /// </summary>
        public static bool LIMIT_BELVOVEL_SUPPLIER_MANAGE
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_SUPPLIER_MANAGE));
            }
        }
        /// <summary>
        ///  采购
        /// </summary>
        public static bool LIMIT_BELVOVEL_BUY
        {
            get
            {
                // LIMIT_BELVOVEL_BUY is a single flag with no suffixed variants, unlike the
                // BUYORDERBILL and BUYBACKAPPLY groups that follow.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_BUY));
            }
        }
        /// <summary>
        ///  品项管理
        /// </summary>
        public static bool LIMIT_BELVOVEL_PTYPE_MANAGE
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_PTYPE_MANAGE));
            }
        }
        /// <summary>
        ///  采购订单管理
        /// </summary>
        public static bool LIMIT_BELVOVEL_BUYORDERBILL_MANAGE
        {
            get
            {
                // The purchase order management group repeats the layout of the sale order group:
                // a _MANAGE base plus _PRINT and _EXPORT members read separately.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_BUYORDERBILL_MANAGE));
            }
        }
        /// <summary>
        ///  采购订单管理打印
        /// </summary>
        public static bool LIMIT_BELVOVEL_BUYORDERBILL_MANAGE_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_BUYORDERBILL_MANAGE_PRINT));
            }
        }
        /// <summary>
        ///  采购订单管理导出
        /// </summary>
        public static bool LIMIT_BELVOVEL_BUYORDERBILL_MANAGE_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_BUYORDERBILL_MANAGE_EXPORT));
            }
        }
        /// <summary>
        /// 采购退货管理
        /// </summary>
        public static bool LIMIT_BELVOVEL_BUYBACKAPPLY_MANAGE
        {
            get
            {
                // Purchase return management uses the BUYBACKAPPLY stem. Its print and export
                // flags below are separate members, like those of the other _MANAGE groups.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_BUYBACKAPPLY_MANAGE));
            }
        }
        /// <summary>
        /// 采购退货打印
        /// </summary>
        public static bool LIMIT_BELVOVEL_BUYBACKAPPLY_MANAGE_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_BUYBACKAPPLY_MANAGE_PRINT));
            }
        }
        /// <summary>
        /// 采购退货导出
        /// </summary>
        public static bool LIMIT_BELVOVEL_BUYBACKAPPLY_MANAGE_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_BUYBACKAPPLY_MANAGE_EXPORT));
            }
        }
        /// <summary>
        /// 个人账户管理
        /// </summary>
        public static bool LIMIT_BELVOVEL_ACCOUNT_MANAGE
        {
            get
            {
                // Last property of the trading-platform block. Two #endregion lines follow,
                // closing both the inner home-page region and the outer platform region.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BELVOVEL_ACCOUNT_MANAGE));
            }
        }
        #endregion
        #endregion

        #region 辅助核算项目
        /// <summary>
        /// The auxiliary check-item base group has four properties: _BASE, _ADDNEW, _EDIT and
        /// _DELETE. These groups spell the suffix _DELETE rather than _DEL, so searching for one
        /// form misses the other.
        /// </summary>
        public static bool LIMIT_ASSISTCHECKITEMS_BASE
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_ASSISTCHECKITEMS_BASE));
            }
        }
        /// <summary>
        /// Adding a check item is checked only through this member. The _BASE flag above is not
        /// consulted here.
        /// </summary>
        public static bool LIMIT_ASSISTCHECKITEMS_BASE_ADDNEW
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_ASSISTCHECKITEMS_BASE_ADDNEW));
            }
        }
        public static bool LIMIT_ASSISTCHECKITEMS_BASE_EDIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_ASSISTCHECKITEMS_BASE_EDIT));
            }
        }
        public static bool LIMIT_ASSISTCHECKITEMS_BASE_DELETE
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_ASSISTCHECKITEMS_BASE_DELETE));
            }
        }
        #endregion

        #region 辅助核算项目
        /// <summary>
        /// The detail group reuses the same region title as the group above but reads a different
        /// set of members under the ASSISTCHECKITEMSDETAIL stem. It has five properties, including
        /// _ADDSORT.
        /// </summary>
        public static bool LIMIT_ASSISTCHECKITEMSDETAIL_BASE
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_ASSISTCHECKITEMSDETAIL_BASE));
            }
        }
        public static bool LIMIT_ASSISTCHECKITEMSDETAIL_ADDNEW
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_ASSISTCHECKITEMSDETAIL_ADDNEW));
            }
        }
        public static bool LIMIT_ASSISTCHECKITEMSDETAIL_EDIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_ASSISTCHECKITEMSDETAIL_EDIT));
            }
        }
        /// <summary>
        /// _ADDSORT exists only in the detail group; the base group above has no matching member.
        /// </summary>
        public static bool LIMIT_ASSISTCHECKITEMSDETAIL_ADDSORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_ASSISTCHECKITEMSDETAIL_ADDSORT));
            }
        }
        public static bool LIMIT_ASSISTCHECKITEMSDETAIL_DELETE
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_ASSISTCHECKITEMSDETAIL_DELETE));
            }
        }
        #endregion

        #region 禁止调整凭证冲销编号
        /// <summary>
        /// This is a single flag in its own region, like most of the one-property regions that
        /// follow. Each of them calls GetValue with its own member.
        /// </summary>
        public static bool LIMIT_AC_VOUCHERFAULTNOADJUST
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_AC_VOUCHERFAULTNOADJUST));
            }
        }
        #endregion

        #region 允许借出转销售
        public static bool LIMIT_SALE_ALLOWTOLENDTOSELL
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SALE_ALLOWTOLENDTOSELL));
            }
        }
        #endregion

        #region 许购订单界面能借用采购库存数量
        /// <summary>
        /// The member name uses the BUYLOADORDER prefix, and the property copies it exactly.
        /// </summary>
        public static bool LIMIT_BUYLOADORDER_ALLOWEDTOBORROWTOBUY
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUYLOADORDER_ALLOWEDTOBORROWTOBUY));
            }
        }
        #endregion

        #region 允许设置账套启用状态
        /// <summary>
        /// Reading this flag only reports the permission. Nothing in the getter changes any account
        /// state.
        /// </summary>
        public static bool LIMIT_SYSTEM_SETACCOUNTACTIVATED
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SYSTEM_SETACCOUNTACTIVATED));
            }
        }
        #endregion

        #region 已审销售分析_检索
        /// <summary>
        /// The audited sales analysis flags are split across several regions: _SEARCH, _PRINT and
        /// _EXPORT here, the base and _PASS near the IMIT_ properties below. Their position in the
        /// file has no effect on how they are read.
        /// </summary>
        public static bool LIMIT_AUDITEDSALEBILL_SEARCH
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_AUDITEDSALEBILL_SEARCH));
            }
        }
        #endregion

        #region 已审销售分析_打印
        public static bool LIMIT_AUDITEDSALEBILL_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_AUDITEDSALEBILL_PRINT));
            }
        }
        #endregion

        #region 已审销售分析_导出
        public static bool LIMIT_AUDITEDSALEBILL_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_AUDITEDSALEBILL_EXPORT));
            }
        }
        #endregion

        #region 科目明细账辅助核算项目
        public static bool LIMIT_BASE_ACCOUNTASSISTCHECKITEMSCHANGELIMIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BASE_ACCOUNTASSISTCHECKITEMSCHANGELIMIT));
            }
        }
        #endregion

        #region 允许编辑整单活价变动
        public static bool LIMIT_BILL_ALLOWEDITOVERALLBILL
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BILL_ALLOWEDITOVERALLBILL));
            }
        }
        #endregion

        #region 允许手工计算成本
        public static bool LIMIT_COSTCALCULATION
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_COSTCALCULATION));
            }
        }
        #endregion

        #region 允许编辑系统生成进货单
        public static bool LIMIT_BUY_ALLOWEDITSYSTEMBILL
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUY_ALLOWEDITSYSTEMBILL));
            }
        }
        #endregion

        #region 权限组 仓库管理_导入导出
        public static bool LIMIT_DEPOSITORY_BASE_EXPORTIN
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_DEPOSITORY_BASE_EXPORTIN));
            }
        }
        #endregion

        #region 已审销售分析
        /// <summary>
        /// Base flag of the audited sales analysis group. The _SEARCH, _PRINT and _EXPORT
        /// properties above do not check it.
        /// </summary>
        public static bool LIMIT_AUDITEDSALEBILL
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_AUDITEDSALEBILL));
            }
        }
        #endregion

        #region 已审销售分析_审核
        public static bool LIMIT_AUDITEDSALEBILL_PASS
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_AUDITEDSALEBILL_PASS));
            }
        }
        #endregion
        #region 已审销售分析_编辑
        /// <summary>
        /// The property name begins IMIT_ and contains a double underscore, while the member it
        /// reads is OperatorLimit.LIMIT_AUDITEDSALEBILL__EDIT. Callers must use the property name
        /// exactly as spelled here.
        /// </summary>
        public static bool IMIT_AUDITEDSALEBILL__EDIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_AUDITEDSALEBILL__EDIT));
            }
        }
        #endregion
        #region 已审销售分析_查询
        /// <summary>
        /// The property is named IMIT_AUDITEDSALEBILL_QUERY but reads
        /// OperatorLimit.LIMIT_AUDITEDSALEBILL_QUERY. Searching for the LIMIT_ form finds the enum
        /// member, not this property.
        /// </summary>
        public static bool IMIT_AUDITEDSALEBILL_QUERY
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_AUDITEDSALEBILL_QUERY));
            }
        }
        #endregion
        #region 已审销售分析_删除
        /// <summary>
        /// Same naming pattern as the two properties above: the property is
        /// IMIT_AUDITEDSALEBILL_DEL and the member is LIMIT_AUDITEDSALEBILL_DEL.
        /// </summary>
        public static bool IMIT_AUDITEDSALEBILL_DEL
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_AUDITEDSALEBILL_DEL));
            }
        }
        #endregion

        #region 当前价格网格中允许编辑进货价
        public static bool LIMIT_BUY_ALLOWCURRENTPRICEINSTORAGE
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BUY_ALLOWCURRENTPRICEINSTORAGE));
            }
        }
        #endregion
        /// <summary>
        /// 期初库存
        /// </summary>
        public static bool LIMIT_INI_STOCKAGE
        {
            // The opening-stock group (base, _PRINT, _EXPORT) sits outside any region and uses ///
            // summaries instead. Regions only affect editor folding, so that does not change
            // behaviour.
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_INI_STOCKAGE));
            }
        }
        /// <summary>
        /// 期初库存_打印
        /// </summary>
        public static bool LIMIT_INI_STOCKAGE_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_INI_STOCKAGE_PRINT));
            }
        }
        /// <summary>
        /// 期初库存_导出
        /// </summary>
        public static bool LIMIT_INI_STOCKAGE_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_INI_STOCKAGE_EXPORT));
            }
        }
        #region 允许单据自定义设置
        public static bool LIMIT_BILL_CUSTOMSETTINGS
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BILL_CUSTOMSETTINGS));
            }
        }
        #endregion

        #region 修改个人密码
        /// <summary>
        /// Permission to change one's own password is read from a single member, with no separate
        /// flag for other operators' passwords in this part.
        /// </summary>
        public static bool LIMIT_MODIFY_OPERATOR_PASSWORD
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_MODIFY_OPERATOR_PASSWORD));
            }
        }
        #endregion

        #region 系统菜单页面权限
        /// <summary>
        /// The page-level menu flag is one member. Any per-page decision made with it happens in
        /// the calling code.
        /// </summary>
        public static bool LIMIT_SYSMENU_UIPAGELIMIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SYSMENU_UIPAGELIMIT));
            }
        }
        #endregion



        #region 凭证辅助核算 权限
        public static bool LIMIT_VOUCHERASSIST
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_VOUCHERASSIST));
            }
        }
        #endregion


        /// <summary>
        /// 激励账户-动态分页查账权限
        /// </summary>
        public static bool LIMIT_INCENTIVE_ACCOUNT_COPY
        {
            // The property name ends in _COPY; it reads the OperatorLimit member with that exact
            // name.
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_INCENTIVE_ACCOUNT_COPY));
            }
        }
        #region 系统设置_数据重置
        /// <summary>
        /// The data-reset flag only reports the permission. The getter performs no reset and has no
        /// side effects of its own.
        /// </summary>
        public static bool LIMIT_SYSTEMSET_PREDATAINCLEAR
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_SYSTEMSET_PREDATAINCLEAR));
            }
        }
        #endregion
        #region 凭证界面摘要名称下拉列表
        public static bool LIMIT_AC_ASSISTCHECKITEMSLIMIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_AC_ASSISTCHECKITEMSLIMIT));
            }
        }
        #endregion

        /// <summary>
        /// This property has no summary or region. It reads LIMIT_ACTUALBHL_EXPRESS_SET like every
        /// other getter here.
        /// </summary>
        public static bool LIMIT_ACTUALBHL_EXPRESS_SET
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_ACTUALBHL_EXPRESS_SET));
            }
        }

        #region  品项进销存统计表多计量单位
        /// <summary>
        /// 品项进销存统计表多计量单位
        /// </summary>
        public static bool LIMIT_PTYPE_MULUNITINFO
        {
            // The multi-unit statistics group has three properties: base, _PRINT and _EXPORT, each
            // read separately.
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_PTYPE_MULUNITINFO));
            }
        }
        /// <summary>
        /// 品项进销存统计表多计量单位打印
        /// </summary>
        public static bool LIMIT_PTYPE_MULUNITINFO_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_PTYPE_MULUNITINFO_PRINT));
            }
        }
        /// <summary>
        /// 品项进销存统计表多计量单位导出
        /// </summary>
        public static bool LIMIT_PTYPE_MULUNITINFO_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_PTYPE_MULUNITINFO_EXPORT));
            }
        }
        #endregion

        #region  权限组 设备资产_变动原因库
        /// <summary>
        /// 设备资产_变动原因库
        /// </summary>
        public static bool LIMIT_FIXED_REASONSFORCHANGE
        {
            // The fixed-asset change-reason group has the base, _ADD, _MODIFY, _DEL, _PRINT and
            // _EXPORT properties. It uses _ADD and _MODIFY where other groups use _ADDNEW, _NEW,
            // _EDIT or _MOD, so the suffix depends on the group.
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_REASONSFORCHANGE));
            }
        }
        /// <summary>
        /// 添加
        /// </summary>
        public static bool LIMIT_FIXED_REASONSFORCHANGE_ADD
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_REASONSFORCHANGE_ADD));
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        public static bool LIMIT_FIXED_REASONSFORCHANGE_MODIFY
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_REASONSFORCHANGE_MODIFY));
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public static bool LIMIT_FIXED_REASONSFORCHANGE_DEL
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_REASONSFORCHANGE_DEL));
            }
        }
        /// <summary>
        /// 打印
        /// </summary>
        public static bool LIMIT_FIXED_REASONSFORCHANGE_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_REASONSFORCHANGE_PRINT));
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        public static bool LIMIT_FIXED_REASONSFORCHANGE_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_REASONSFORCHANGE_EXPORT));
            }
        }
        /// <summary>
        /// 设备资产_卡片净值变动
        /// </summary>
        public static bool LIMIT_FIXED_CARDSNETVALUECHANGE
        {
            // The net-value change group adds _INPUT and _RETURNPASS to the usual suffixes.
            // Approval and un-approval are separate members, so holding _PASS says nothing about
            // _RETURNPASS.
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_CARDSNETVALUECHANGE));
            }
        }
        /// <summary>
        /// 录入
        /// </summary>
        public static bool LIMIT_FIXED_CARDSNETVALUECHANGE_INPUT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_CARDSNETVALUECHANGE_INPUT));
            }
        }
        /// <summary>
        /// 审核
        /// </summary>
        public static bool LIMIT_FIXED_CARDSNETVALUECHANGE_PASS
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_CARDSNETVALUECHANGE_PASS));
            }
        }
        /// <summary>
        /// 反审
        /// </summary>
        public static bool LIMIT_FIXED_CARDSNETVALUECHANGE_RETURNPASS
        {
            get
            {
                // _RETURNPASS is read independently of _PASS. A caller offering both approve and
                // un-approve needs both flags.
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_CARDSNETVALUECHANGE_RETURNPASS));
            }
        }
        /// <summary>
        /// 编辑
        /// </summary>
        public static bool LIMIT_FIXED_CARDSNETVALUECHANGE_EDIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_CARDSNETVALUECHANGE_EDIT));
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public static bool LIMIT_FIXED_CARDSNETVALUECHANGE_DEL
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_CARDSNETVALUECHANGE_DEL));
            }
        }
        /// <summary>
        /// 打印
        /// </summary>
        public static bool LIMIT_FIXED_CARDSNETVALUECHANGE_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_CARDSNETVALUECHANGE_PRINT));
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        public static bool LIMIT_FIXED_CARDSNETVALUECHANGE_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_CARDSNETVALUECHANGE_EXPORT));
            }
        }
        /// <summary>
        /// 设备资产_拆分合并单
        /// </summary>
        public static bool LIMIT_FIXED_BILLSPLITCARDS
        {
            // The split-and-merge bill group has the same eight-property layout as the net-value
            // change group: base, _INPUT, _PASS, _RETURNPASS, _EDIT, _DEL, _PRINT and _EXPORT.
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_BILLSPLITCARDS));
            }
        }
        /// <summary>
        /// 录入
        /// </summary>
        public static bool LIMIT_FIXED_BILLSPLITCARDS_INPUT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_BILLSPLITCARDS_INPUT));
            }
        }
        /// <summary>
        /// 审核
        /// </summary>
        public static bool LIMIT_FIXED_BILLSPLITCARDS_PASS
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_BILLSPLITCARDS_PASS));
            }
        }
        /// <summary>
        /// 反审
        /// </summary>
        public static bool LIMIT_FIXED_BILLSPLITCARDS_RETURNPASS
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_BILLSPLITCARDS_RETURNPASS));
            }
        }
        /// <summary>
        /// 编辑
        /// </summary>
        public static bool LIMIT_FIXED_BILLSPLITCARDS_EDIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_BILLSPLITCARDS_EDIT));
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public static bool LIMIT_FIXED_BILLSPLITCARDS_DEL
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_BILLSPLITCARDS_DEL));
            }
        }
        /// <summary>
        /// 打印
        /// </summary>
        public static bool LIMIT_FIXED_BILLSPLITCARDS_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_BILLSPLITCARDS_PRINT));
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        public static bool LIMIT_FIXED_BILLSPLITCARDS_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_BILLSPLITCARDS_EXPORT));
            }
        }
        /// <summary>
        /// 设备资产_拆分合并单
        /// </summary>
        public static bool LIMIT_FIXED_SPLITASSETSCARDS
        {
            // This property has the same summary text as LIMIT_FIXED_BILLSPLITCARDS but reads the
            // different member LIMIT_FIXED_SPLITASSETSCARDS. Its group has only _PRINT and _EXPORT
            // besides the base.
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_SPLITASSETSCARDS));
            }
        }
        /// <summary>
        /// 打印
        /// </summary>
        public static bool LIMIT_FIXED_SPLITASSETSCARDS_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_SPLITASSETSCARDS_PRINT));
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        public static bool LIMIT_FIXED_SPLITASSETSCARDS_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_FIXED_SPLITASSETSCARDS_EXPORT));
            }
        }
        #endregion

        #region 仓库管理_存货类型
        /// <summary> 仓库管理_存货类型 </summary>
        public static bool LIMIT_BASE_INVENTORYTYPE
        {
            // The inventory-type group spells its suffixes _NEW and _MOD, alongside _DEL, _PRINT
            // and _EXPORT.
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BASE_INVENTORYTYPE));
            }
        }

        /// <summary> 仓库管理_存货类型_新增 </summary>
        public static bool LIMIT_BASE_INVENTORYTYPE_NEW
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BASE_INVENTORYTYPE_NEW));
            }
        }

        /// <summary> 仓库管理_存货类型_修改 </summary>
        public static bool LIMIT_BASE_INVENTORYTYPE_MOD
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BASE_INVENTORYTYPE_MOD));
            }
        }

        /// <summary> 仓库管理_存货类型_删除 </summary>
        public static bool LIMIT_BASE_INVENTORYTYPE_DEL
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BASE_INVENTORYTYPE_DEL));
            }
        }

        /// <summary> 仓库管理_存货类型_打印 </summary>
        public static bool LIMIT_BASE_INVENTORYTYPE_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BASE_INVENTORYTYPE_PRINT));
            }
        }

        /// <summary> 仓库管理_存货类型_导出 </summary>
        public static bool LIMIT_BASE_INVENTORYTYPE_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BASE_INVENTORYTYPE_EXPORT));
            }
        }
        #endregion

        #region 权限组  采购管理_供应商_存货计量单位
        /// <summary> 权限组  采购管理_供应商_存货计量单位 </summary>
        public static bool LIMIT_BTYPE_UNIT
        {
            // The unit group under the BTYPE prefix has seven properties: base, _ADDNEW, _EDIT,
            // _DELETE, _PRINT, _EXPORT and _EXPORTIN.
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPE_UNIT));
            }
        }
        /// <summary> 采购管理_供应商_存货计量单位_新增 </summary>
        public static bool LIMIT_BTYPE_UNIT_ADDNEW
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPE_UNIT_ADDNEW));
            }
        }
        /// <summary> 采购管理_供应商_存货计量单位_修改 </summary>
        public static bool LIMIT_BTYPE_UNIT_EDIT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPE_UNIT_EDIT));
            }
        }
        /// <summary> 采购管理_供应商_存货计量单位_删除 </summary>
        public static bool LIMIT_BTYPE_UNIT_DELETE
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPE_UNIT_DELETE));
            }
        }
        /// <summary> 采购管理_供应商_存货计量单位_打印 </summary>
        public static bool LIMIT_BTYPE_UNIT_PRINT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPE_UNIT_PRINT));
            }
        }
        /// <summary> 采购管理_供应商_存货计量单位_导出 </summary>
        public static bool LIMIT_BTYPE_UNIT_EXPORT
        {
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPE_UNIT_EXPORT));
            }
        }
        /// <summary> 采购管理_供应商_存货计量单位_导入 </summary>
        public static bool LIMIT_BTYPE_UNIT_EXPORTIN
        {
            // _EXPORTIN is the last property in this part. Like LIMIT_DEPOSITORY_BASE_EXPORTIN, it
            // uses EXPORTIN rather than the INEXPORT spelling of the bill groups.
            get
            {
                return Limit.GetValue((OperatorLimit)((int)OperatorLimit.LIMIT_BTYPE_UNIT_EXPORTIN));
            }
        }
        #endregion
    }
}
