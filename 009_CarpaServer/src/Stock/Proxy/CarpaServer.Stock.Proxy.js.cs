namespace CarpaServer.Stock.Proxy {}
