using System;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A page run inside a form: the page at Url, opened with PageParams, is the control's
    /// content (ChildForm). ChildFormInitialized is raised once each child form has loaded.
    /// </summary>
    public class Run : Control
    {
        string url;
        IHashObject pageParams = new HashObject();

        public event EventHandler ChildFormInitialized;

        public Form ChildForm { get; private set; }

        public IHashObject PageParams
        {
            get { return pageParams; }
            set { pageParams = value ?? new HashObject(); }
        }

        /// <summary>The page's address; setting it opens that page.</summary>
        public string Url
        {
            get { return url; }
            set { Refresh(value, pageParams); }
        }

        /// <summary>The child page opens read-only (its IsReadOnly page parameter).</summary>
        public bool IsReadOnly
        {
            get { return pageParams.GetValue<bool>("IsReadOnly"); }
            set { pageParams["IsReadOnly"] = value; }
        }

        /// <summary>Opens the page at url with pageParams in place of the child page; an empty url empties the control.</summary>
        public void Refresh(string url, IHashObject pageParams)
        {
            this.url = url;
            PageParams = pageParams;
            if (ChildForm != null) ChildForm.Close(true);
            ChildForm = null;
            Content = null;
            if (string.IsNullOrEmpty(url)) return;
            PageManager.Open(url, PageParams, null, delegate(Form form)
            {
                ChildForm = form;
                form.ParentForm = Form;
                Content = form;
                if (ChildFormInitialized != null) ChildFormInitialized(this, EventArgs.Empty);
            });
        }
    }
}
