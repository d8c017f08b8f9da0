using System;
using System.Collections.Generic;
using System.Reflection;
using Galbenia.Web.Ajax;

namespace Galbenia.Web.Validation
{
    /// <summary>
    /// Runs the validators declared on parameters and on the members of parameter types, and
    /// renders them as client rules.
    /// </summary>
    public static class ValidationManager
    {
        /// <summary>
        /// Runs the parameter's own validators; hasValidators tells whether it has any.
        /// </summary>
        public static void Validate(ParameterInfo parameter, object value, ValidationResults results, out bool hasValidators)
        {
            object[] attributes = parameter.GetCustomAttributes(typeof(ValidatorAttribute), true);
            hasValidators = attributes.Length > 0;
            foreach (ValidatorAttribute validator in attributes)
            {
                string error = validator.Validate(value, parameter.Name);
                if (error != null) results.Add(error);
            }
        }

        /// <summary>
        /// Runs the validators of the type's public properties and fields on value's members.
        /// </summary>
        public static void Validate(Type type, object value, string name, ValidationResults results)
        {
            if (value == null) return;
            ValidationRule rule = GetTypeRule(type);
            if (rule == null) return;
            foreach (KeyValuePair<string, ValidationRule> pair in rule.Children)
            {
                object memberValue = GetMemberValue(value, pair.Key);
                foreach (ValidatorAttribute validator in pair.Value.Validators)
                {
                    string error = validator.Validate(memberValue, pair.Key);
                    if (error != null) results.Add(error);
                }
            }
        }

        /// <summary>
        /// The client rule of a type's validators; false when the type declares none.
        /// </summary>
        public static bool RenderScript(Type type, out string script, JavaScriptSerializer serializer)
        {
            ValidationRule rule = GetTypeRule(type);
            script = rule == null ? null : serializer.Serialize(rule.ToClientRule());
            return rule != null;
        }

        public static bool RenderScriptFromRule(string key, ValidationRule rule, out string script, JavaScriptSerializer serializer)
        {
            bool has = rule != null && (rule.Validators.Count > 0 || rule.Children.Count > 0);
            script = has ? serializer.Serialize(rule.ToClientRule()) : null;
            return has;
        }

        private static ValidationRule GetTypeRule(Type type)
        {
            ValidationRule rule = null;
            foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!(member is PropertyInfo) && !(member is FieldInfo)) continue;
                foreach (ValidatorAttribute validator in member.GetCustomAttributes(typeof(ValidatorAttribute), true))
                {
                    if (rule == null) rule = new ValidationRule();
                    rule.AddChild(member.Name, validator);
                }
            }
            return rule;
        }

        private static object GetMemberValue(object value, string name)
        {
            IDictionary<string, object> dictionary = value as IDictionary<string, object>;
            if (dictionary != null)
            {
                object v;
                return dictionary.TryGetValue(name, out v) ? v : null;
            }
            Type type = value.GetType();
            PropertyInfo property = type.GetProperty(name);
            if (property != null) return property.GetValue(value, null);
            FieldInfo field = type.GetField(name);
            return field != null ? field.GetValue(value) : null;
        }
    }
}
