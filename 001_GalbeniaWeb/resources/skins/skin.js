// The skin that no skin name names (skins//skin.js): no script.
