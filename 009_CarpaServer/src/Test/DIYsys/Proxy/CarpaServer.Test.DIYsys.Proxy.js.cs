namespace CarpaServer.Test.DIYsys.Proxy {}
