namespace CarpaServer.Tray.Proxy {}
