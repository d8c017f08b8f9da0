/*
 * Defines plain data carriers. Each class exposes read-write properties over private backing
 * fields, with no validation or other logic. Unset properties keep the language defaults: strings
 * start as null, integers as 0, and the char EditMode as '\0'.
 */
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data.SqlClient;
using System.Web;
using CarpaServer.Common;
using CarpaServer;
using CarpaServer.Base;
using CarpaServer.Buy;

namespace CarpaServer.Common
{
    /// <summary>
    /// Pairs a numeric size group id with its name.
    /// </summary>
    public class TSizeGroupNode
    {
        private int _iSizeGroupId;
        private string _sSizeGroupName;
        public int SizeGroupId
        {
            get { return _iSizeGroupId; }
            set { _iSizeGroupId = value; }
        }
        public string SizeGroupName
        {
            get { return _sSizeGroupName; }
            set { _sSizeGroupName = value; }
        }
    }
   /// <summary>
   /// Holds the B-type and K-type id and name for a bill header. The ids are kept as strings, like
   /// the names.
   /// </summary>
   public class  TBillHead
    {
        private string _sBtypeId;
        private string _sBtypeName;
        private string _sKTypeId;
        private string _sKTypeName;
       public string BtypeId
        {
            get { return _sBtypeId; }
            set { _sBtypeId = value; }
        }
       public string BtypeName
        {
            get { return _sBtypeName; }
            set { _sBtypeName = value; }
        }
       public string KTypeId
        {
            get { return _sKTypeId; }
            set { _sKTypeId = value; }
        }
       public string KTypeName
        {
            get { return _sKTypeName; }
            set { _sKTypeName = value; }
        }
    }
    /// <summary>
    /// A filter entry with two name strings and an integer flag. The code here gives the flag
    /// values no meaning.
    /// </summary>
    public class TRecFilter
    {
        private string _sCName;
        private string _sEName;
        private int _iFlag;
        public string sCName
        {
            get { return _sCName;}
            set { _sCName=value;}
        }
        public string sEName
        {
            get { return _sEName; }
            set { _sEName = value; }
        }
        public int iFlag
        {
            get { return _iFlag; }
            set { _iFlag = value; }
        }
    }
    /// <summary>
    /// sTypeID is an int despite its prefix; only sTypeName is a string.
    /// </summary>
    public class TRecPAssistType
    {
        private int _sTypeID;
        private string _sTypeName;
        public int sTypeID
        {
            get { return _sTypeID; }
            set { _sTypeID = value; }
        }
        public string sTypeName
        {
            get { return _sTypeName; }
            set { _sTypeName = value; }
        }

    }
    /// <summary>
    /// EditMode is a single char and stays '\0' until set. Typeid and CurRowID are both strings.
    /// </summary>
    public class TBaseComInfRec
    {
        private char _EditMode;
        public char EditMode
        {
            get { return _EditMode; }
            set { _EditMode = value; }
        }


        private string _Typeid;
        public string Typeid
        {
            get { return _Typeid; }
            set { _Typeid = value; }
        }
        private string _CurRowID;
        public string CurRowID
        {
            get { return _CurRowID;}
            set {_CurRowID=value; }
        }
    }
}
