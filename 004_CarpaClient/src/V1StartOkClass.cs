/*
 * Holds one item's values as ten get/set properties over private fields, with no logic or
 * validation of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient
{
    public class V1StartOkClass 
    {
        /// <summary>
        /// String fields start as null and bool fields as false until a caller sets them.
        /// </summary>
        private string _xuhao;
        private string _startokid;
        private string _startokitemsid;
        private string _itemsname;
        private string _otheritemsname;
        private string _expain;
        private string _import;
        private bool _complete;
        private bool _limitscan;
        private bool _limitexport;

        /// <summary>
        /// Each property reads or writes its field directly. The class raises no change
        /// notifications, so a bound view does not pick up later updates by itself.
        /// </summary>
        public string xuhao
        {
            get { return _xuhao; }
            set { _xuhao = value; }
        }
        public string startokid
        {
            get { return _startokid; }
            set { _startokid = value; }
        }
        public string startokitemsid
        {
            get { return _startokitemsid; }
            set { _startokitemsid = value; }
        }
        public string itemsname
        {
            get { return _itemsname; }
            set { _itemsname = value; }
        }
        public string otheritemsname
        {
            get { return _otheritemsname; }
            set { _otheritemsname = value; }
        }
        public string expain
        {
            get { return _expain; }
            set { _expain = value; }
        }
        public string import
        {
            get { return _import; }
            set { _import = value; }
        }
        public bool complete
        {
            get { return _complete; }
            set { _complete = value; }
        }
        public bool limitscan
        {
            get { return _limitscan; }
            set { _limitscan = value; }
        }
        public bool limitexport
        {
            get { return _limitexport; }
            set { _limitexport = value; }
        }
    }
}
