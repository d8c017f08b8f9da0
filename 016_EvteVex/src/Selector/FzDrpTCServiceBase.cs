/*
 * A base class for services that feed a tree-shaped condition picker. A subclass turns on the
 * class, channel, area and employee groups through ConditionTreeConfig. GetConditionTree then adds
 * one group node per enabled flag, each tagged with checked, idfield and data. The checked nodes
 * come back as a list of hashes, which the GetConditionTreeSelected overloads turn into either a
 * SQL filter fragment or a one-column id table stored in Params. List data comes from
 * GetBaseListData overrides, and QuickQueryBaseInfo calls whichever overload IsPageData selects.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using System.Web;
using System.Data;
using System.Linq;
using EvteVex.BaseInfo;

namespace EvteVex.Selector
{
    /// <summary>
    /// 树级条件选择器基类服务(供子类继承使用)
    /// </summary>
    [Serializable]
    public class FzDrpTCServiceBase:IFzDrpTCService
    {
        /// <summary>
        /// This is the fallback operator id for the channel and area lookups when Params has no
        /// "operatorid". The employee lookup falls back to the constructor's OperatorId instead.
        /// </summary>
        private const string _PowerOperId = "admin";//没有权限编号关系时默认给它配置的权限编号关系
        public const string KEY_OUTSERVICE_TYPE = "outservice_type";//本键对应的值表示意义见报表用户自定义表fzreports.outservicetype的注释
        public const string KEY_OUTSERVICE_PARAMS = "outservice_params";
        
        /// <summary>
        /// These four keys serve as on/off flags in ConditionTreeConfig and name the matching
        /// groups in the tree.
        /// </summary>
        protected const string _Condition_Class = "class";
        protected const string _Condition_Channel = "channel";
        protected const string _Condition_Area = "area";
        protected const string _Condition_Employee = "employee";

        /// <summary>
        /// These fields are set only by the constructor and are passed to every BaseInfoCache
        /// lookup.
        /// </summary>
        private string _AcntCode = string.Empty;
        private string _ConnectString = string.Empty;
        private string _OperatorId = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AcntCode">帐套编号</param>
        /// <param name="ConnectString">帐套对应的数据库连接串</param>
        public FzDrpTCServiceBase(string AcntCode, string ConnectString, string OperatorId)
        {
            this._AcntCode = AcntCode;
            this._ConnectString = ConnectString;
            this._OperatorId = OperatorId;
        }

        #region IFzDrpTCService Members

        /// <summary>
        /// 条件选择树配置(数据项与IHashObject键相同)
        /// 类型：IHashObject，包括child(IHashObject) property
        /// child用于条件选择树形配置，选中对应child将会请求相应的节点，并自动生成相应的控件。
        /// child可包括以下属性：
        /// class(bool)
        /// area(bool)
        /// employee(bool)
        /// channel(bool)
        /// </summary>
        public virtual IHashObject ConditionTreeConfig
        {
            get
            {
                // The base config is a new empty hash each time, so every flag reads false. Until
                // a subclass overrides this, GetConditionTree returns null and the selection
                // builders return nothing. The getter is called once per flag check.
                IHashObject hash = new HashObject();
                return hash;
            }
        }

        /// <summary>
        /// 获取数据是否为页数据
        /// </summary>
        public virtual bool IsPageData
        {
            get
            {
                // With false, QuickQueryBaseInfo calls the unpaged GetBaseListData overload.
                return false;
            }
        }

         /// <summary>
        /// 本服务所选表的基表别名(必须继承时重载指定)
        /// </summary>
        public virtual string BaseTableSpell
        {
            get
            {
                return "A";
            }
        }
        /// <summary>
        /// 获取条件树数据
        /// </summary>
        /// <param name="Params">额外参数{hashTable)</param>
        /// <returns>树状数据(返回null标识本条件不需要选择)</returns>
        public virtual TreeNodeData GetConditionTree(IHashObject Params)
        {
            TreeNodeData nodRoot = new TreeNodeData();

            // Groups are added in the order class, channel, area, employee, and each is added only
            // when its flag is true.
            if (ConditionTreeConfig.GetValue<bool>(_Condition_Class,false)) GetConditionTree_Class(nodRoot, Params);
            if (ConditionTreeConfig.GetValue<bool>(_Condition_Channel,false)) GetConditionTree_Channel(nodRoot, Params);
            if (ConditionTreeConfig.GetValue<bool>(_Condition_Area,false)) GetConditionTree_Area(nodRoot, Params);
            if (ConditionTreeConfig.GetValue<bool>(_Condition_Employee,false)) GetConditionTree_Employee(nodRoot, Params);
            
            // The result is null when no group was added. That includes enabled groups whose
            // lookup returned no rows.
            return nodRoot.ChildNodes.Count > 0 ? nodRoot : null;
        }
        /// <summary>
        /// 获取基表数据
        /// </summary>
        /// <param name="Params">额外参数{hashTable)</param>
        /// <returns>基表数据</returns>
        public virtual DataTable GetBaseListData(IHashObject Params)
        {            
            // QuickQueryBaseInfo reads Rows on this result, so a subclass must override whichever
            // overload IsPageData selects.
            return null;
        }
        /// <summary>
        /// 获取基表数据(分页)
        /// </summary>
        /// <param name="Params">额外参数{hashTable)</param>
        /// <param name="PageIndex">页索引(每页从0开始计数)，若pageIndex<0则代笔返回全部数据而忽略pageSize</param>
        /// <param name="PageSize">页大小</param>
        /// <param name="Count">基表总行数</param>
        /// <returns>基表数据</returns>
        public virtual DataTable GetBaseListData(IHashObject Params, int PageIndex, int PageSize, out long Count)
        {
            // The base returns no data and a total of 0.
            Count = 0;
            return null;
        }
        /// <summary>
        /// 快速查询获取第一笔单据
        /// </summary>
        /// <param name="Params">查询条件</param>
        /// <returns>注释(returndatacount:数据行数,returndata:仅有一行时的数据)</returns>
        public virtual IHashObject QuickQueryBaseInfo(IHashObject Params)
        {
            IHashObject hashReturn = new HashObject();

            DataTable dtReturnData = new DataTable();
            long nCount = 0;               
            
            // A page index of -1 asks for all rows. The returned total in nCount is not used.
            if(IsPageData)
                dtReturnData = GetBaseListData(Params, -1, 0, out nCount);
            else
                dtReturnData = GetBaseListData(Params);
            
            // The count always reflects the full result.
            hashReturn["returndatacount"] = dtReturnData.Rows.Count;
            // The whole table is returned only when exactly one row came back. Zero rows or two or
            // more rows give null alongside the count.
            hashReturn["returndata"] = dtReturnData.Rows.Count == 1 ? dtReturnData : null;

            return hashReturn;
        }

        #endregion

        #region 已实现可被继承的条件选择方法

        #region 确认获取

        /// <summary>
        /// 获取类别条件节点(由子类实现)
        /// </summary>
        /// <param name="nodRoot">树根节点</param>
        protected virtual void GetConditionTree_Class(TreeNodeData nodRoot, IHashObject Params)
        {
        }
        /// <summary>
        /// 获取渠道条件节点(data:cnlid)
        /// </summary>
        /// <param name="nodRoot">树根节点</param>
        protected virtual void GetConditionTree_Channel(TreeNodeData nodRoot, IHashObject Params)
        {
            // Params must be non-null here. An empty or missing "operatorid" falls back to the
            // default operator id.
            DataTable dtChannels = BaseInfoCache.GetChannel(_AcntCode, _ConnectString, string.IsNullOrEmpty(Params.GetValue<string>("operatorid", "")) ? _PowerOperId : Params.GetValue<string>("operatorid"));
            if (dtChannels == null || dtChannels.Rows.Count == 0) return;

            TreeNodeData nodChannel = new TreeNodeData("渠道");
            // The group node carries the idfield cnlid with data 0. Its children carry the real
            // channel ids.
            nodChannel.Data = new HashObject(new string[] { "checked", "idfield", "data" }, new object[] { true, "cnlid", 0 });
            nodRoot.AddChild(nodChannel);

            // Channels are nested by their parent id (parid), with cnlname as the text. Areas and
            // employees below are added as flat lists.
            SelectorUtils.AddChildNode(dtChannels, nodChannel, null, "cnlid", "parid", "cnlname");
        }
        /// <summary>
        /// 获取区域条件节点(data:areaid)
        /// </summary>
        /// <param name="nodRoot">树根节点</param>
        protected virtual void GetConditionTree_Area(TreeNodeData nodRoot, IHashObject Params)
        {
            DataTable dtAreas = BaseInfoCache.GetArea(_AcntCode, _ConnectString, string.IsNullOrEmpty(Params.GetValue<string>("operatorid", "")) ? _PowerOperId : Params.GetValue<string>("operatorid"));
            if (dtAreas == null || dtAreas.Rows.Count == 0) return;

            TreeNodeData nodAreas = new TreeNodeData("区域");
            nodAreas.Data = new HashObject(new string[] { "checked", "idfield", "data" }, new object[] { true, "areaid", 0 });
            nodRoot.AddChild(nodAreas);

            foreach (DataRow rowArea in dtAreas.Rows)
            {
                // Each area row becomes one child whose data is the areaid as a string, the form
                // that the selection builders parse back.
                TreeNodeData nodArea = new TreeNodeData(rowArea["areaname"].ToString());
                nodArea.Data = new HashObject(new string[] { "checked", "idfield", "data" }, new object[] { true, "areaid", rowArea["areaid"].ToString() });
                nodAreas.AddChild(nodArea);                 
            }
        }
        /// <summary>
        /// 获取职员条件节点(data:elyid)
        /// </summary>
        /// <param name="nodRoot">树根节点</param>
        protected virtual void GetConditionTree_Employee(TreeNodeData nodRoot, IHashObject Params)
        {
            // When "operatorid" is missing, this lookup uses the constructor's operator id rather
            // than the default operator id.
            DataTable dtEmployees = BaseInfoCache.GetEmployee(_AcntCode, _ConnectString, string.IsNullOrEmpty(Params.GetValue<string>("operatorid", "")) ?_OperatorId : Params.GetValue<string>("operatorid"));
            if (dtEmployees == null || dtEmployees.Rows.Count == 0) return;

            TreeNodeData nodEmployees = new TreeNodeData("职员");
            nodEmployees.Data = new HashObject(new string[] { "checked", "idfield", "data" }, new object[] { true, "elyid", 0 });
            nodRoot.AddChild(nodEmployees);

            foreach (DataRow rowEmployee in dtEmployees.Rows)
            {
                TreeNodeData nodEmployee = new TreeNodeData(rowEmployee["elyname"].ToString());
                // Employee nodes follow the same pattern as areas, with elyid as the idfield and
                // elyname as the text.
                nodEmployee.Data = new HashObject(new string[] { "checked", "idfield", "data" }, new object[] { true, "elyid", rowEmployee["elyid"].ToString() });
                nodEmployees.AddChild(nodEmployee);               
            }
        }

        #endregion

        #region 条件选择
        
        /// <summary>
        /// 获取条件选择的对应的sql查询语句,条件选择拼成查询字符串
        /// </summary>
        /// <param name="lstSelected">选择的条件列表</param>
        /// <returns>条件选择拼接的SQL查询字符串</returns>
        protected virtual string GetConditionTreeSelected(IList<object> lstSelected)
        {     
            // Fragments are appended in the order class, area, channel, employee. Each non-empty
            // fragment starts with " And (", so the result can be appended to an existing WHERE
            // clause.
            string SqlStr = string.Empty;

            //获取类别条件查询串
            if (ConditionTreeConfig.GetValue<bool>(_Condition_Class, false))
                SqlStr += GetConditionTreeSelected_Class(lstSelected);

            //获取区域条件查询串
            if (ConditionTreeConfig.GetValue<bool>(_Condition_Area, false))
                SqlStr += GetConditionTreeSelected_ByIdField(lstSelected,"areaid");

            //获取渠道条件查询串
            if (ConditionTreeConfig.GetValue<bool>(_Condition_Channel, false))
                SqlStr += GetConditionTreeSelected_ByIdField(lstSelected,"cnlid");

            //获取职员条件查询串
            if (ConditionTreeConfig.GetValue<bool>(_Condition_Employee, false))
                SqlStr += GetConditionTreeSelected_ByIdField(lstSelected, "elyid");

            return SqlStr;
        }
        /// <summary>
        /// 获取条件选择的对应的sql查询语句,非标准方式可重载,条件选择保存在参数中(hashobject) 
        /// </summary>
        /// <param name="lstSelected">选择的条件列表</param>
        /// <param name="Param">额外参数</param>
        protected virtual void GetConditionTreeSelected(IList<object> lstSelected, ref IHashObject Param)
        {
             //获取类别条件查询串
            if (ConditionTreeConfig.GetValue<bool>(_Condition_Class, false))
                GetConditionTreeSelected_Class(lstSelected ,ref Param);

            //获取区域条件查询串
            if (ConditionTreeConfig.GetValue<bool>(_Condition_Area, false))
                GetConditionTreeSelected_ByIdField(lstSelected, "areaid", ref Param);

            //获取渠道条件查询串
            if (ConditionTreeConfig.GetValue<bool>(_Condition_Channel, false))
                GetConditionTreeSelected_ByIdField(lstSelected, "cnlid", ref Param);

            //获取职员条件查询串
            if (ConditionTreeConfig.GetValue<bool>(_Condition_Employee, false))
                GetConditionTreeSelected_ByIdField(lstSelected, "elyid", ref Param);

        }
        /// <summary>
        /// 获取类别条件选择的对应的sql查询语句,条件选择(where)拼成查询字符串,可继承重载
        /// </summary>
        /// <param name="lstSelected">选择的条件列表</param>
        /// <returns>类别条件选择转换的sql语句字符串</returns>
        protected virtual string GetConditionTreeSelected_Class(IList<object> lstSelected)
        {     
            return "";          
        }
        /// <summary>
        /// 获取条件选择的对应的SQL查询字符串(拼成IdField包含的字符串)
        /// </summary>
        /// <param name="lstSelected">选择的条件列表</param>
        /// <param name="IdField">要选择idfield</param>
        /// <returns></returns>
        protected virtual string GetConditionTreeSelected_ByIdField(IList<object> lstSelected,string IdField)
        {
            //字段之间都为or关系
            string SqlStr = string.Empty;
            // Each element is cast to IHashObject, so an element of another type throws
            // InvalidCastException.
            foreach (IHashObject rowdata in lstSelected)
            {
                // 不是这字段下选择的，就不是属于这个字段查询范围的。
                if (!rowdata.GetValue<bool>("checked", false) || !rowdata.GetValue<string>("idfield", "").Equals(IdField))
                    continue;
                long nId;
                // Only checked nodes of this idfield whose data parses as a long are used.
                // Anything non-numeric is skipped, so only integers enter the SQL text.
                if (!long.TryParse(rowdata.GetValue<string>("data", ""), out nId))
                    continue;
                // Checked areaid nodes with data 3 and 7 give " Or areaid=3 Or areaid=7".
                SqlStr += " Or " + IdField + '=' + nId;
            }
            
            // Substring(4) removes the leading " Or ", which is four characters. In the example
            // the result is " And (areaid=3 Or areaid=7) ". With no match the result is empty.
            if (string.IsNullOrEmpty(SqlStr))
                return "";
            else
                return " And (" + SqlStr.Substring(4) + ") ";//去掉开头的 Or
        }

        /// <summary>
        /// 获取类别条件选择的对应的sql查询语句,非标准方式可重载,条件选择保存在参数中(hashobject)        
        /// </summary>
        /// <param name="lstSelected">选择的条件列表</param>
        /// <param name="Param">额外参数</param>
        protected virtual void GetConditionTreeSelected_Class(IList<object> lstSelected ,ref IHashObject Param)
        {

        }
        /// <summary>
        /// 获取条件选择的对应的sql查询语句,非标准方式可重载,条件选择保存在参数中(hashobject)
        /// </summary>
        /// <param name="lstSelected">选择的条件列表</param>
        /// <param name="IdField">要选择idfield</param>
        /// <param name="Params">额外参数</param>
        protected virtual void GetConditionTreeSelected_ByIdField(IList<object> lstSelected, string IdField, ref IHashObject Params)
        {
            // Unlike the SQL path, a node without data yields "-1" rather than being skipped. The
            // query is deferred and runs only inside SetTableID.
            IEnumerable<string> query = from IHashObject rowdata in lstSelected
                                        where rowdata.GetValue<bool>("checked", false) &&
                                              rowdata.GetValue<string>("idfield", "").Equals(IdField)
                                        select rowdata.GetValue<string>("data", "-1");
            SetTableID(IdField, ref Params, query);
        }
        /// <summary>
        /// 把参数转化为数据表格。
        /// </summary>
        /// <param name="IdField">字段名</param>
        /// <param name="Params">参数数据</param>
        /// <param name="Query">要转换的数值</param>
        private static void SetTableID(string IdField,ref IHashObject Params,IEnumerable<string> Query)
        {
            DataTable Data = new DataTable();
            // The table has a single long column named Id.
            Data.Columns.Add("Id", typeof(long));
            if (Query != null)
            {
                foreach (string s in Query)
                {
                    // Empty strings are skipped. Non-numeric data makes Convert.ToInt64 throw
                    // FormatException, whereas the SQL path skips such data.
                    if(string.IsNullOrEmpty(s))
                        continue;

                    DataRow row = Data.NewRow();
                    row.SetField<long>("Id", Convert.ToInt64(s));
                    Data.Rows.Add(row);
                }
            }
            // The table is always stored under the idfield key, even when it is empty, and it
            // replaces any earlier value under that key.
            Params[IdField] = Data;
        }

        #endregion

        #region 其它

        /// <summary>
        /// 获取列表数据项
        /// </summary>
        /// <param name="Params">额外的参数</param>
        protected virtual DataTable GetDataTable(IHashObject Params)
        {
            // The base returns null; subclasses supply the data.
            return null;
        }
        #endregion
        
        #endregion
    }
}
