/*
 * Carries the results of a scheme selection back to the page that opened it: the chosen scheme
 * row, the data source from the lower-level page and the form's own data. getLastDataSource merges
 * the last two into one set.
 */
using System;
using Carpa.Collections;

namespace CarpaClient.SelectScheme
{
    public class SchemeAppEventArgs : EventArgs
    {
        private IHashObject _DataSource, _FormDataSource;
        public IHashObject DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; }
        }
        public IHashObject FormDataSource
        {
            get { return _FormDataSource; }
            set { _FormDataSource = value; }
        }
        public SchemeAppEventArgs(IHashObject selectRowData, IHashObject datasource, IHashObject formdatasource)
        {
            DataSource = datasource; //把下级菜单的数据赋给上级
            SchemeSelectRowData = selectRowData; //把附带的方案信息赋给上级
            FormDataSource = formdatasource;
        }
        /// <summary>
        /// 合并选单带过来的DataSource和form表单的数据，以更好为开单模块提供服务
        /// 在方案替换时，界面之间传递数据不会丢失的一个方法
        /// </summary>
        /// <returns>返回组合好的数据源IHashObject</returns>
        public IHashObject getLastDataSource()
        {
            string[] formdatasourKey = new string[FormDataSource.Count];
            FormDataSource.Keys.CopyTo(formdatasourKey, 0);
            object[] formdatasourValue = new object[FormDataSource.Count];
            FormDataSource.Values.CopyTo(formdatasourValue, 0);

            // Adds only the keys that DataSource lacks, so its values win on conflicts, and
            // DataSource itself is changed and returned. For example, DataSource {a:1} with
            // FormDataSource {a:2, b:3} gives {a:1, b:3}. Both sources must be non-null.
            for (int i = FormDataSource.Count - 1; i >= 0; i--)
            {
                if (!DataSource.ContainsKey(formdatasourKey[i].ToString())) DataSource.Add(formdatasourKey[i].ToString(), formdatasourValue[i]);
            }
            return DataSource;
        }
        /// <summary>
        /// 方案库选择行数据
        /// </summary>
        public IHashObject SchemeSelectRowData
        {
            get { return _SchemeSelectRowData; }
            // Set only by the constructor.
            private set { _SchemeSelectRowData = value; }
        }
        private IHashObject _SchemeSelectRowData;
    }
}
