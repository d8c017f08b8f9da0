/*
 * Attributes that name a list of types for a class. ChildTypeAttribute also records a type name,
 * which defaults to the first listed type's Name.
 */
using System;

namespace Galbenia.Web.Script {
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false, Inherited=false)]
    public class ChildTypeAttribute : Attribute {
        protected Type[] childTypes;
        private string typeName = "";
        private string childTypeName = "";

        public ChildTypeAttribute(params Type[] args) {
            childTypes = args;
            if (args.Length > 0) {
                typeName = args[0].Name;
            }
        }

        public string TypeName {
            get { return typeName; }
            set { typeName = value; }
        }

        public string ChildTypeName {
            get { return childTypeName; }
            set { childTypeName = value; }
        }

        public Type[] ChildTypes {
            get { return childTypes; }
        }
    }

    public class NotChildTypeAttribute : ChildTypeAttribute {
        /// <summary>
        /// Calls the parameterless base, so TypeName stays empty instead of taking the first type's
        /// name. The types are then stored directly.
        /// </summary>
        public NotChildTypeAttribute(params Type[] args) : base() {
            childTypes = args;
        }
    }
}
