using System;
using System.Collections.Generic;

namespace Galbenia.Web.Validation
{
    /// <summary>
    /// The failures of one validation, in the order found.
    /// </summary>
    public class ValidationResults
    {
        private readonly List<string> errors = new List<string>();

        public bool IsValid { get { return errors.Count == 0; } }

        public int Count { get { return errors.Count; } }

        public IList<string> Errors { get { return errors; } }

        public void Add(string message)
        {
            errors.Add(message);
        }

        public override string ToString()
        {
            return String.Join("\n", errors.ToArray());
        }
    }
}
