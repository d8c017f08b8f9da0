// The framework's page script (R.axd?Galbenia.Web/js/galbenia.js), in its plainest working form:
// what the script that PageTag and the controls write into a page calls (Sys.Application, the
// page's form, $create), and the handler that the Silverlight tag names for the plug-in's errors.
var Sys = {
    UI: { Controls: {} }
};

// The form of one page: the controls that $create made for it, and what the page tells it.
Sys.UI.Form = function (id) {
    this._id = id;
    this._controls = {};
};

Sys.UI.Form.prototype = {
    set_internalId: function (value) {
        this._internalId = value;
    },

    set_rootUrl: function (value) {
        this._rootUrl = value;
    },

    set_baseUrl: function (value) {
        this._baseUrl = value;
    },

    // Called once the page's controls are made; service is the page's web service (the
    // controller's _staticInstance) when it has one.
    doInit: function (service) {
        this._service = service || null;
    },

    // Focuses the control that the page names (its ActiveControl), else the form's first control.
    focusActiveControl: function (name) {
        var id = name ? '$' + this._id + '$' + name : null;
        for (var key in this._controls) {
            if (id == null || key == id) {
                this._controls[key].focus();
                return;
            }
        }
    }
};

Sys.Application = {
    _settings: {},
    _handlers: [],
    _started: false,
    _forms: {},

    // Takes the client settings (Settings.ClientSettings, resourceBaseURI, ...); the init handlers
    // run once the document is read.
    initialize: function (settings) {
        var app = this;
        this._settings = settings || {};
        if (document.readyState == 'loading') {
            document.addEventListener('DOMContentLoaded', function () { app._start(); }, false);
        } else {
            setTimeout(function () { app._start(); }, 0);
        }
    },

    add_init: function (handler) {
        if (this._started) handler();
        else this._handlers.push(handler);
    },

    set_scriptPath: function (path) {
        this._scriptPath = path;
    },

    getForm: function (id) {
        return this._forms[id] || (this._forms[id] = new Sys.UI.Form(id));
    },

    // Each script that R.axd serves ends with this call (JavaScriptResouce). The page's script
    // tags load them in order, so no loader waits to be told.
    notifyScriptLoaded: function () {
    },

    _start: function () {
        var handlers = this._handlers;
        this._started = true;
        this._handlers = [];
        for (var i = 0; i < handlers.length; i++) handlers[i]();
    }
};

// Makes a control of type on the element of that id, sets its properties (set_<name>), adds its
// event handlers (add_<name>) and puts it into the form.
function $create(type, properties, id, events, form) {
    var control = new type(id ? document.getElementById(id) : null);
    for (var name in properties) control['set_' + name](properties[name]);
    for (var name in events) control['add_' + name](events[name]);
    form._controls[id] = control;
    return control;
}

// The Silverlight plug-in calls this on an error (the Silverlight tag's onerror).
function onSilverlightError(sender, args) {
    var message = 'Silverlight ' + args.errorType + ' ' + args.errorCode + ': ' + args.errorMessage;
    if (Sys.Application._settings.disableErrorAlert) throw new Error(message);
    alert(message);
}
