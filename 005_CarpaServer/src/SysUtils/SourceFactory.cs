/*
 * Creates data source objects by reflection, either from a Type or from a namespace-qualified
 * class name. Both methods call the type's public parameterless constructor. The Type overload
 * also casts the result to SpDrpDbPagerDataSource.
 */
using System;
using CarpaServer.DbPage;
using Galbenia.Web.Ajax;

namespace CarpaServer.SysUtils
{
    /// <summary>
    /// 数据源工厂类
    /// </summary>
    public class SourceFactory
    {
        #region 构造函数
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public SourceFactory()
        { 
        }
        #endregion

        #region 根据指定的类名得到一个数据源类
        /// <summary>
        /// 根据指定的类名得到一个数据源类
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static SpDrpDbPagerDataSource GetDataSource(Type type)
        {
            // A null Type is rejected here with a clear message, before Activator gets it.
            if (type == null)
                throw new InvalidOperationException("参数Type不能为空(null)值");
            // Throws InvalidCastException when the type does not derive from
            // SpDrpDbPagerDataSource, and MissingMethodException when it has no public
            // parameterless constructor.
            SpDrpDbPagerDataSource dataSource =
                (SpDrpDbPagerDataSource)Activator.CreateInstance(type);
            return dataSource;
        }

        /// <summary>
        /// 根据指定的类名得到一个数据源类
        /// </summary>
        /// <param name="classPath">类路径，包括名字空间(如CarpaServer.DbPage.XXXDataSource)</param>
        /// <returns></returns>
        public static object GetDataSource(string classPath)
        {
            // Type.GetType returns null for a name without its namespace. For types outside the
            // calling assembly or mscorlib, the name must also include the assembly.
            Type type = Type.GetType(classPath);
            if (type == null)
                throw new InvalidOperationException("数据源路径指定错误，通常有以下错误:\n1.未包含命名空间(格式 Namespace.ClassName).\n2.映射路径没有该类.");
            object dataSource = Activator.CreateInstance(type);
            return dataSource;
        }
        #endregion
    }
}
