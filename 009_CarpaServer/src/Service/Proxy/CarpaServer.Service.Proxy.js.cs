namespace CarpaServer.Service.Proxy {}
