/*
 * Turns the hash returned after saving a bill into a typed SaveResult. FromHash first lets the
 * base mapper fill the plain fields. It then rebuilds the three nested tables: errortable and
 * virtualstocktable rows become ErrorDetail and VirtualStockDetail objects, and mindiscountdetail
 * rows are kept as raw hashes. A table property is set only when its key is present and its list
 * has at least one entry, so callers must expect null rather than an empty list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common;

namespace CarpaClient.Vch
{
    public class SaveResult : ObjectHashMapper
    {
        public string type;
        public string comment;
        public bool relategivebill;
        public string billnumberid;

        public string message;

        public int checkindex;
        public int billindextype;
        public string inoutflag;
        public string usercode;
        public string ktypeid;
        public string checke;

        public IList<IHashObject> mindiscountdetail { get; set; }

        private IList<ErrorDetail> _errortable;
        private IList<VirtualStockDetail> _virtualstocktable;
 
        public IList<ErrorDetail> errortable
        {
            get { return _errortable; }
            set { _errortable = value; }
        }
        public IList<VirtualStockDetail> virtualstocktable
        {
            get { return _virtualstocktable; }
            set { _virtualstocktable = value; }
        }

        /// <summary>
        /// The base call runs first so the scalar fields are filled before the list properties are
        /// built. Each list loop then casts every element to IHashObject, so a list holding any
        /// other element type throws during the foreach.
        /// </summary>
        public override void FromHash(IHashObject data_)
        {
            base.FromHash(data_);

            SaveResult result = this;

            #region
            // If the key is missing or the list is empty, errortable keeps its previous value,
            // which is null on a fresh object.
            if (data_.ContainsKey("errortable"))
            {
                IList list = (IList)data_["errortable"];
                if (list.Count > 0)
                {
                    result.errortable = new List<ErrorDetail>();
                    foreach (IHashObject data1 in list)
                    {
                        ErrorDetail file1 = new ErrorDetail();
                        file1.FromHash(data1);
                        result.errortable.Add(file1);
                    }
                }
            }

            if (data_.ContainsKey("virtualstocktable"))
            {
                IList list = (IList)data_["virtualstocktable"];
                if (list.Count > 0)
                {
                    result.virtualstocktable = new List<VirtualStockDetail>();
                    foreach (IHashObject data1 in list)
                    {
                        VirtualStockDetail file1 = new VirtualStockDetail();
                        file1.FromHash(data1);
                        result.virtualstocktable.Add(file1);
                    }
                }
            }
            
            //增加最小批发价检查不通过的单据包括明细
            if (data_.ContainsKey("mindiscountdetail"))
            {
                IList list = (IList)data_["mindiscountdetail"];
                if (list.Count > 0)
                {
                    // Rows are added by reference as they arrived, without mapping to a typed
                    // class. Callers therefore read their columns by key.
                    result.mindiscountdetail = new List<IHashObject>();
                    foreach (IHashObject data1 in list)
                    {
                        result.mindiscountdetail.Add(data1);
                    }
                }
            }
            #endregion
        }
    }
}
