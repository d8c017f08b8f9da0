namespace CarpaServer.Stat.Proxy {}
