using System;

namespace CarpaClient.Test
{
    /// <summary>
    /// Holds one record's fields, and some getters swap missing values for display defaults while
    /// the stored field keeps what was set.
    /// </summary>
    public class DiyStructName
    {
        private string name;
        private string price;
        private int count;
        private string comment;

        private string typeid;
        public string Typeid
        {
            get { return typeid; }
            set { typeid = value; }
        }

        private string diystructname;
        public string Diystructname
        {
            get { return diystructname; }
            set { diystructname = value; }
        }

        public string Name
        {
            // Null or empty both read back as an empty string, so callers never get null here.
            get { return string.IsNullOrEmpty(name) ? "" : name; }
            set { name = value; }
        }

        public string Price
        {
            // Null, empty or exactly "0.0000" read as "-". The match is on text, so "0.00" or "0"
            // is returned unchanged.
            get { return string.IsNullOrEmpty(price) || price.Equals("0.0000") ? "-" : price; }
            set { price = value; }
        }

        public int Count
        {
            get { return count.Equals("") ? 0 : count; }
            set { count = value; }
        }

        private string ptypeid;

        public string Ptypeid
        {
            get { return ptypeid; }
            set { ptypeid = value; }
        }

        public string Comment
        {
            // Like Name, a null comment reads back as an empty string.
            get { return string.IsNullOrEmpty(comment) ? "" : comment; }
            set { comment = value; }
        }
    }
}
