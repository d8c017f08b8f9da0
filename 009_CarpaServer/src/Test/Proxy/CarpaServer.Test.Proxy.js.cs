namespace CarpaServer.Test.Proxy {}
