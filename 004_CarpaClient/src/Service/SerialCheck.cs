namespace CarpaClient.Service
{
    /// <summary>
    /// Checks of a typed-in number string (SelectPhoneAction keeps only the phone numbers that pass).
    /// </summary>
    public class SerialCheck
    {
        /// <summary>True when the text is not empty and holds digits only.</summary>
        public bool doCheckIsNumeric(string text)
        {
            if (string.IsNullOrEmpty(text)) return false;
            foreach (char c in text)
            {
                if (c < '0' || c > '9') return false;
            }
            return true;
        }
    }
}
