/*
 * Keeps a bill's detail warehouse and storage-location (cargo) fields consistent with its header
 * and with the cargotype table. The constructor fixes the bill type and registers the paired
 * out/in field names used by the two allot bill types. Other types use the plain ktypeid,
 * kfullname, cargoid and cargofullname fields. GetHeaderStockID must run first to cache the header
 * warehouse in Headerktype. ChangeData is then called per detail row: in single-warehouse mode it
 * copies the cached header warehouse into the row. Next, DisposalOfCargo replaces any cargo that
 * does not belong to the row's warehouse with that warehouse's default cargo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Vch
{
    /// <summary>
    ///  目的：解决有特殊关系的仓位字段，减少错误率。
    ///  所解决的问题包括：
    ///         明细开单时的仓位；
    ///         切换仓库时所产生的正确仓位
    /// </summary>
    class StockCargoChange
    {
        CarpaServer.Common.BillType billtype;
        /// <summary>
        ///  制单对象类型
        /// </summary>
        internal CarpaServer.Common.BillType BillType
        {
            get { return billtype; }
            set { billtype = value; }
        }

        /// <summary>
        ///  为 true 则表示启用多仓库，否则为单仓库
        /// </summary>
        internal bool IfUseMulKtype
        { 
            get {
                // Decided per bill type by AppUtils.IfMulKType. When false, ChangeData forces
                // every detail row onto the header warehouse.
                return AppUtils.IfMulKType((int)BillType); }           
        }
        /// <summary>
        ///  表示是否启用仓位管理
        /// </summary>
        public bool IfUseCargo 
        {
            get { return UserConfig.mngcargospace; }
        }

        /// <summary>
        /// Null until GetHeaderStockID runs. ChangeData reads it in single-warehouse mode, so that
        /// call must come first.
        /// </summary>
        private IHashObject _headerktype;

        /// <summary>
        ///  临时变量， 用于存储主表仓库信息
        /// </summary>
        internal IHashObject Headerktype
        {
            get { return _headerktype; }
            set { _headerktype = value; }
        }

        /// <summary>
        /// Filled by SpecialBill. Only the two allot bill types have an entry, and both share one
        /// BillControlKey instance.
        /// </summary>
        private Dictionary<CarpaServer.Common.BillType, BillControlKey> _specialItems;

        internal Dictionary<CarpaServer.Common.BillType, BillControlKey> SpecialItems
        {
            get { return _specialItems; }
            set { _specialItems = value; }
        }	

         

        /// <summary>
        /// 明细有明细仓库，由于该类缓存了主表的仓库， 如果明细上的仓库与主表的仓库一致，就不用修改， 如果不一致就产生变化
        /// </summary>
        /// <param name="details">明细表记录</param>
        /// <param name="dbHelper">数据库访问对象</param>
        internal void ChangeData(IHashObject details , DbHelper dbHelper)
        {
            // With multiple warehouses, the row keeps its own warehouse and only the cargo check
            // below runs.
            if (!IfUseMulKtype)
            {
                BillControlKey filedName;
                if (SpecialItems.TryGetValue(BillType, out filedName))
                {
                    // Null header values become empty strings. For example, an allot bill with
                    // header ktypeidout K1 and ktypeidin K2 gives the row ktypeid K1 and ktypeid2
                    // K2.
                    details[filedName.DetailsKtypeKey]= (Headerktype[filedName.HeaderKtypeKey]??"").ToString();
                    details[filedName.DetailsKtypeFullname]= (Headerktype[filedName.HeaderKtypeFullname]??"").ToString();
                    
                    details[filedName.DetailsKtype1Key]= (Headerktype[filedName.HeaderKtype1Key]??"").ToString();
                    details[filedName.DetailsKtype1Fullname]=(Headerktype[filedName.HeaderKtype1Fullname]??"").ToString();
                    
                }
                else
                {
                    // Other bill types copy only ktypeid and kfullname from the header.
                    details["ktypeid"] = Headerktype["ktypeid"];
                    details["kfullname"] = Headerktype["kfullname"];
                }
                
            }
            DisposalOfCargo(details , dbHelper);
        }

        /// <summary>
        /// 用于处理明细里面的仓位跟主表单中的仓位
        /// <para>处理情况如下：主表没有仓位， 明细含有明细仓位， 没有子仓位， 主表为子仓位， 主表有为子仓位， 不启用明细子仓位， 明细特殊处理</para>
        /// </summary>
        internal void DisposalOfCargo(IHashObject details, DbHelper dbHelper)
        {
            BillControlKey filedName;
            IHashObject o;
            //每个字段都取得合法值
           if(SpecialItems.TryGetValue(BillType, out filedName))
            {
                // Each warehouse/cargo pair is checked on its own: the out cargo against ktypeid,
                // and the in cargo against ktypeid2.
                o = GetStockForCargo(dbHelper, details.GetValue<string>(filedName.DetailsKtypeKey, ""), details.GetValue<string>(filedName.DetailsCargoKey, ""));
                // Result 0 means the cargo was not in that warehouse, so the row gets the default
                // cargo instead. Result 1, or -1 for an empty reply, leaves the row as it is.
                if (o.GetValue<int>("result", -1) == 0)
                {
                    details[filedName.DetailsCargoKey] = o.GetValue<string>("cargoid", "");
                    details[filedName.DetailsCargoFullname] = o.GetValue<string>("fullname", "");
                }


                IHashObject ol = GetStockForCargo(dbHelper, details.GetValue<string>(filedName.DetailsKtype1Key, ""), details.GetValue<string>(filedName.DetailsCargo1Key, ""));
                if (ol.GetValue<int>("result", -1) == 0)
                {
                    details[filedName.DetailsCargo1Key] = ol.GetValue<string>("cargoid", "");
                    details[filedName.DetailsCargo1Fullname] = ol.GetValue<string>("fullname", "");
                }
            }
            else
            {
                o = GetStockForCargo(dbHelper, details.GetValue<string>("ktypeid", ""), details.GetValue<string>("cargoid", ""));
                if(o.GetValue<int>("result", -1) == 0)
                {
                    details["cargoid"] = o.GetValue<string>("cargoid", "");
                    details["cargofullname"] = o.GetValue<string>("fullname", "");
                }
                
            }   
            
            
        }

        internal void GetHeaderStockID( IHashObject bill )
        {
            // A fresh object is created on each call, so values from an earlier bill never carry
            // over.
            Headerktype = new HashObject(); 

            BillControlKey filedName;
            if (SpecialItems.TryGetValue(BillType, out filedName))
            {
                Headerktype[filedName.HeaderKtypeKey] = (bill[filedName.HeaderKtypeKey] ?? "").ToString();
                Headerktype[filedName.HeaderKtypeFullname] = (bill[filedName.HeaderKtypeFullname] ?? "").ToString();
                Headerktype[filedName.HeaderKtype1Key] = (bill[filedName.HeaderKtype1Key] ?? "").ToString();
                Headerktype[filedName.HeaderKtype1Fullname] = (bill[filedName.HeaderKtype1Fullname] ?? "").ToString();
            }
            else
            {
                Headerktype["ktypeid"] = (bill["ktypeid"] ?? "").ToString();
                Headerktype["kfullname"] = (bill["kfullname"] ?? "").ToString();
            }
        }




        /// <summary>
        ///    适用于所有切换单据的类型， 根据ktypeid 获取对的应的存储过程的返回结果
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="ktypeid"></param>
        /// <param name="cargoid"></param>
        /// <returns></returns>
        internal IHashObject GetStockForCargo(DbHelper dbHelper, string ktypeid, string cargoid)
        {
            // An empty warehouse returns an empty object, which callers read as result -1 and
            // leave alone. A null ktypeid passes this test and is queried as an empty string.
            if (ktypeid == "") return new HashObject();

            // Single quotes are doubled because both ids are placed straight into the SQL text.
            string safeKtypeid = (ktypeid ?? "").Replace("'", "''");
            string safeCargoid = "'" + (cargoid ?? "").Replace("'", "''") + "'";

            StringBuilder sb = new StringBuilder();
            // If the pair exists, the batch echoes it with result 1. Otherwise it returns the
            // warehouse's default cargo (isdefault=1) with result 0.
            sb.AppendLine(" IF NOT  EXISTS (SELECT 1 FROM cargotype where  ktypeid='"+safeKtypeid+"' AND cargoid="+safeCargoid+") ");
            sb.AppendLine("        SELECT cargoid,fullname,ktypeid, 0 as result FROM cargotype where  ktypeid='" + safeKtypeid + "' AND isdefault=1 ");
            sb.AppendLine("ELSE ");
            sb.AppendLine("        SELECT  '"+safeKtypeid+"' as ktypeid, " + safeCargoid + " as cargoid  ,1 as result ");
                

            IHashObject cargoTablev3 =  dbHelper.SelectFirstRow(sb.ToString());
            // No row, as when the warehouse has no default cargo, becomes an empty object, so
            // callers always get a non-null result.
            if (cargoTablev3 == null)
            {
                cargoTablev3 = new HashObject();

            }
            return cargoTablev3;
        }

        /// <summary>
        /// 初始化特殊单据的仓库对应关系
        /// </summary>
        internal void SpecialBill()
        { 
            // One mapping serves both allot types. Header out/in warehouses go to detail
            // ktypeid/ktypeid2, and the detail cargo pair is outcargoid/incargoid.
            BillControlKey raw = new BillControlKey();
            raw.HeaderKtypeKey = "ktypeidout";
            raw.HeaderKtypeFullname = "kfullnameout";
            raw.HeaderKtype1Key = "ktypeidin";
            raw.HeaderKtype1Fullname = "kfullnamein";
            raw.DetailsKtypeKey = "ktypeid";
            raw.DetailsKtypeFullname = "kfullname";
            raw.DetailsKtype1Key = "ktypeid2";
            raw.DetailsKtype1Fullname = "kfullname2";
            raw.DetailsCargoKey = "outcargoid";
            raw.DetailsCargoFullname = "cargofullnameout";
            raw.DetailsCargo1Key = "incargoid";
            raw.DetailsCargo1Fullname = "cargofullnamein";

            SpecialItems = new Dictionary<CarpaServer.Common.BillType, BillControlKey>();
            SpecialItems.Add(Common.BillType.ALLOT_VCHTYPE, raw);
            SpecialItems.Add(Common.BillType.PRICE_ALLOT_VCHTYPE, raw);
        }

        /// <summary>
        /// 构造函数,目前只用于添加特殊单据
        /// </summary>
        /// <param name="billtype"></param>
        internal StockCargoChange( int billtype)
        {
            // The int is cast straight to the enum. SpecialBill runs here so SpecialItems is never
            // null after construction.
            BillType = (CarpaServer.Common.BillType)billtype;
            
            SpecialBill();
        }
    }    
}
