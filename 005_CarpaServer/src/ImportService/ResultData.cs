using Galbenia.Web;
using Galbenia.Web.Script;
using System.Web;

namespace CarpaServer.ImportService
{
    /// <summary>
    /// One result line for an imported row: the row number, a return code and a message.
    /// </summary>
    public class ResultData
    {
        private int _rowid;
        private int _returnid;
        private string _errmsg;
        /// <summary>
        /// Classic data result.
        /// </summary>
        public ResultData()
        {
        }
        /// <summary>
        /// Classic data result.
        /// </summary>
        /// <param name="_rowid">The row id.</param>
        /// <param name="_returnid">The return id.</param>
        /// <param name="_msg">The message.</param>
        public ResultData(int _rowid, int _returnid, string _msg)
        {
            this.rowid = _rowid;
            this.returnid =_returnid;
            this.errmsg = _msg;
        }
 
        public int rowid
        {
            get { return _rowid; }
            set { _rowid = value; }
        }

        public int returnid
        {
            get { return _returnid; }
            set { _returnid = value; }
        }
        public string errmsg
        {
            get { return _errmsg; }
            set { _errmsg = value; }
        }
    }
}
