namespace CarpaServer.ShopExchange.Proxy {}
