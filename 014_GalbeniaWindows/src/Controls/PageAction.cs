using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The action of a page: creates its form (CreateForm), gives the form to it (SetForm, where the
    /// form's InitializeAction binds the controls' events), loads the form's server context from the
    /// page service, runs Initialize and shows the form: in the main window's page area
    /// (ExecuteMDI) or as a modal dialog (ExecuteModal).
    /// </summary>
    public abstract class PageAction : IPageAction
    {
        Form form;
        IHashObject pageParams;

        protected PageAction()
        {
        }

        protected PageAction(Form form)
        {
            SetForm(form);
        }

        public string ActionName { get; set; }

        public ActionExecuteParam ExecuteParam { get; set; }

        /// <summary>
        /// The parameters the page is opened with; the form shares them.
        /// </summary>
        public IHashObject PageParams
        {
            get { return pageParams ?? (pageParams = new HashObject()); }
            set { pageParams = value; }
        }

        /// <summary>
        /// The action's form, created on first use.
        /// </summary>
        public Form Form
        {
            get
            {
                if (form == null) SetForm(DoCreateForm());
                return form;
            }
        }

        /// <summary>
        /// The values that the page service gave the form.
        /// </summary>
        public IHashObject ServerContext
        {
            get { return Form.ServerContext; }
        }

        /// <summary>
        /// The page service proxy whose _GetServerContextData loads the form; null for a page with
        /// no service.
        /// </summary>
        internal abstract PageServiceProxy PageService { get; }

        internal abstract Form DoCreateForm();

        /// <summary>
        /// Gives the form to the action: the form's designer part binds its events to it.
        /// </summary>
        protected virtual void SetForm(Form form)
        {
            if (form == null) throw new ArgumentNullException("form");
            this.form = form;
            if (pageParams == null) pageParams = form.PageParams;
            form.Action = this;
            form.InitializeAction();
        }

        /// <summary>
        /// Runs once the form has its server context, before it shows.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Shows the form in the page area of the main window.
        /// </summary>
        public void Execute()
        {
            ExecuteMDI();
        }

        public void ExecuteMDI()
        {
            Load(delegate { PageManager.ShowMDIForm(Form); });
        }

        public void ExecuteModal()
        {
            ExecuteModal(null);
        }

        /// <summary>
        /// Shows the form as a modal dialog over the application; owner is the form it is opened
        /// from.
        /// </summary>
        public void ExecuteModal(Form owner)
        {
            Form.IsModal = true;
            if (owner != null) Form.ParentForm = owner;
            Load(delegate { PageManager.ShowModal(Form); });
        }

        /// <summary>
        /// Shows the form over the application, leaving the rest usable.
        /// </summary>
        public void ExecuteModaless()
        {
            Load(delegate { PageManager.ShowModeless(Form); });
        }

        /// <summary>
        /// The action as T (null when it is no T).
        /// </summary>
        public T As<T>() where T : class
        {
            return this as T;
        }

        /// <summary>
        /// The form's FormParams.
        /// </summary>
        public IHashObject FormParams
        {
            get { return Form.FormParams; }
            set { Form.FormParams = value; }
        }

        /// <summary>
        /// Raised when the form has given its result: its OK went through and it closed.
        /// </summary>
        public event EventHandler AfterResult;

        internal void RaiseAfterResult()
        {
            EventHandler handler = AfterResult;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Loads the form's server context again and rebinds its data.
        /// </summary>
        public virtual void Refresh()
        {
            LoadServerContext(delegate { });
        }

        internal void Load(Action show)
        {
            Form form = Form;
            form.RaiseLoading();
            LoadServerContext(delegate
            {
                Initialize();
                form.Initialize();
                show();
                form.RaiseLoaded();
            });
        }

        void LoadServerContext(Action loaded)
        {
            LoadServerContext(Form, PageService, PageParams, loaded);
        }

        /// <summary>
        /// Calls the page service's _GetServerContextData with the page parameters and what each
        /// control that takes server data asks for, and hands each control its value (no service:
        /// loaded runs at once).
        /// </summary>
        internal static void LoadServerContext(Form form, PageServiceProxy service, IHashObject pageParams, Action loaded)
        {
            if (service == null)
            {
                loaded();
                return;
            }
            IHashObject clientInfo = new HashObject();
            clientInfo["__Params"] = pageParams;
            clientInfo[ClientSettings.ClientCachesKey] = ClientSettings.GetClientCacheVersions();
            if (form.ConfigID != 0) clientInfo["__ConfigGUID"] = form.ConfigID.ToString();
            foreach (var pair in form.ServerContextControls)
            {
                clientInfo[pair.Key] = pair.Value.RequireClientInfo() ?? new HashObject();
            }
            service.GetServerContextData(form.FormId, clientInfo, delegate(IHashObject data)
            {
                form.SetServerContext(data);
                ClientSettings.SetClientCaches(form.ServerContext.GetValue<IHashObject>(ClientSettings.ClientCachesKey));
                foreach (var pair in form.ServerContextControls)
                {
                    if (form.ServerContext.ContainsKey(pair.Key)) pair.Value.SetServerContextValue(form.ServerContext[pair.Key]);
                }
                loaded();
            });
        }
    }

    /// <summary>
    /// The action of a page whose form is TForm.
    /// </summary>
    public abstract class PageAction<TForm> : PageAction where TForm : Form
    {
        protected PageAction()
        {
        }

        protected PageAction(TForm form)
            : base(form)
        {
        }

        public new TForm Form
        {
            get { return (TForm)base.Form; }
        }

        /// <summary>
        /// Creates the form, mostly from its view: GamlReader.LoadForm&lt;TForm&gt;("Folder/Page.gaml").
        /// Without an override the form's own constructor builds it.
        /// </summary>
        protected virtual TForm CreateForm()
        {
            return Activator.CreateInstance<TForm>();
        }

        internal override Form DoCreateForm()
        {
            return CreateForm();
        }

        internal override PageServiceProxy PageService
        {
            get { return null; }
        }
    }

    /// <summary>
    /// The action of a page whose form is TForm and whose page service is called through TProxy.
    /// </summary>
    public abstract class PageAction<TForm, TProxy> : PageAction<TForm>
        where TForm : Form
        where TProxy : PageServiceProxy
    {
        TProxy service;

        protected PageAction()
        {
        }

        protected PageAction(TForm form)
            : base(form)
        {
        }

        /// <summary>
        /// The page service of the page.
        /// </summary>
        public TProxy Service
        {
            get
            {
                if (service == null)
                {
                    service = Activator.CreateInstance<TProxy>();
                    service.OwningAction = this;
                }
                return service;
            }
        }

        internal override PageServiceProxy PageService
        {
            get { return Service; }
        }
    }
}
