// The framework's controls' script (R.axd?Galbenia.Web/js/controls.js), in its plainest working
// form: only the control that the host pages make, the Silverlight tag's host div.
Sys.UI.Controls.Silverlight = function (element) {
    this._element = element;
};

Sys.UI.Controls.Silverlight.prototype = {
    // Focuses the plug-in's object, which Silverlight.writeHTML wrote into the host div.
    focus: function () {
        var plugin = this._element.getElementsByTagName('object')[0];
        if (plugin) plugin.focus();
    }
};
