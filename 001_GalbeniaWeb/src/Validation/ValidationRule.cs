using System.Collections.Generic;
using Galbenia.Web.Script;

namespace Galbenia.Web.Validation
{
    /// <summary>
    /// Validators by data field, as a page declares them for its controls.
    /// </summary>
    public class ValidationRule
    {
        private readonly List<ValidatorAttribute> validators = new List<ValidatorAttribute>();
        private readonly Dictionary<string, ValidationRule> children = new Dictionary<string, ValidationRule>();

        public IList<ValidatorAttribute> Validators { get { return validators; } }

        public IDictionary<string, ValidationRule> Children { get { return children; } }

        /// <summary>
        /// Adds the validator to the rule of dataField, made on first use, and gives that rule.
        /// </summary>
        public ValidationRule AddChild(string dataField, ValidatorAttribute validator)
        {
            ValidationRule child;
            if (!children.TryGetValue(dataField, out child))
            {
                child = new ValidationRule();
                children[dataField] = child;
            }
            child.validators.Add(validator);
            return child;
        }

        /// <summary>
        /// The client form: { rules: [...], fields: { dataField: {...} } }.
        /// </summary>
        internal IHashObject ToClientRule()
        {
            HashObject result = new HashObject();
            if (validators.Count > 0)
            {
                HashObjectList rules = new HashObjectList();
                foreach (ValidatorAttribute v in validators) rules.Add(v.GetClientRule());
                result["rules"] = rules;
            }
            if (children.Count > 0)
            {
                HashObject fields = new HashObject();
                foreach (KeyValuePair<string, ValidationRule> pair in children) fields[pair.Key] = pair.Value.ToClientRule();
                result["fields"] = fields;
            }
            return result;
        }
    }
}
