// Stand-in for Silverlight.js, the Silverlight plug-in's own page script, which comes with the
// plug-in and is not had here (README, Stand-ins). It holds only what the host pages call:
// Silverlight.writeHTML writes the plug-in's object tag where the calling script stands, with a
// param for each property it is given and the start parameters that the page put into
// Silverlight.__initParams; the alternate HTML (the install prompt) is the object's content, which
// the browser shows when no plug-in takes the object.
var Silverlight = {
    __initParams: null,

    writeHTML: function (properties, alternateHtml) {
        function text(value) {
            return String(value).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/"/g, '&quot;').replace(/'/g, '&#39;');
        }
        function param(name, value) {
            return '<param name="' + text(name) + '" value="' + text(value) + '" />';
        }

        var html = '<object type="application/x-silverlight-2" data="data:application/x-silverlight-2,"'
            + ' width="' + text(properties.width) + '" height="' + text(properties.height) + '">';
        for (var name in properties) {
            if (name != 'width' && name != 'height') html += param(name, properties[name]);
        }
        if (Silverlight.__initParams != null) html += param('initParams', Silverlight.__initParams);
        document.write(html + (alternateHtml || '') + '</object>');
    }
};
