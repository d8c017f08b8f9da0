using System;
using Galbenia.Web.Ajax.Serialization;
using Galbenia.Web.Script;

namespace Galbenia.Web.ORM
{
    /// <summary>
    /// Creates entities and fills them from hash objects, over one DbHelper (the context's
    /// helper unless one is given).
    /// </summary>
    public class DbSession
    {
        private DbHelper dbHelper;

        public DbSession()
        {
        }

        public DbSession(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DbHelper DbHelper
        {
            get
            {
                if (dbHelper == null)
                {
                    dbHelper = DbHelper.GetContextDbHelper();
                }
                return dbHelper;
            }
        }

        public T Create<T>() where T : IEntity
        {
            return (T)Create(typeof(T), null);
        }

        /// <summary>
        /// A new entity of the type, its properties set from data when data is given.
        /// </summary>
        public object Create(Type type, IHashObject data)
        {
            if (type.IsInterface || type.IsAbstract)
            {
                throw new InvalidOperationException("实体类型 " + type.FullName + " 不能创建实例");
            }
            if (data == null)
            {
                return Activator.CreateInstance(type, true);
            }
            return ObjectConverter.ConvertObjectToType(data, type, null);
        }

        /// <summary>
        /// The entity that a client sent as a hash object: its properties are set by name.
        /// </summary>
        public object ToEntity(Type type, IHashObject data)
        {
            return data == null ? null : Create(type, data);
        }
    }
}
