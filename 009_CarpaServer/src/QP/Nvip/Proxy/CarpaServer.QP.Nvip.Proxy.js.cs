namespace CarpaServer.QP.Nvip.Proxy {}
