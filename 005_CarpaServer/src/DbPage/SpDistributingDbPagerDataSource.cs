using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CarpaServer.DbPage
{
    /// <summary>
    /// A procedure-paged report source (SpDrpDbPagerDataSource) whose fields are spread across the
    /// distributing columns by name, as DistributingDbPagerDataSource's ShowFields are: the show
    /// fields are the child fields that the distributing worker puts under each distributing key.
    /// The report template page tells these sources apart by its "isdis" parameter.
    /// </summary>
    [Serializable]
    public abstract class SpDistributingDbPagerDataSource : SpDrpDbPagerDataSource
    {
        private readonly ShowFieldCollection showFields;

        public SpDistributingDbPagerDataSource(string connectionString)
            : base(connectionString)
        {
            showFields = new ShowFieldCollection(this);
        }

        /// <summary>
        /// The fields shown under each distributing column; adding, removing or clearing one
        /// changes the child fields of the distribution.
        /// </summary>
        public IList<string> ShowFields
        {
            get { return showFields; }
        }

        [Serializable]
        private class ShowFieldCollection : Collection<string>
        {
            private readonly SpDistributingDbPagerDataSource owner;

            public ShowFieldCollection(SpDistributingDbPagerDataSource owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, string item)
            {
                owner.AddChildField(item);
                base.InsertItem(index, item);
            }

            protected override void SetItem(int index, string item)
            {
                base.SetItem(index, item);
                Resync();
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                Resync();
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                owner.ClearChildFields();
            }

            private void Resync()
            {
                owner.ClearChildFields();
                foreach (string field in this)
                {
                    owner.AddChildField(field);
                }
            }
        }
    }
}
