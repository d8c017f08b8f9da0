namespace CarpaServer.Sale.Proxy {}
