namespace CarpaServer.QP.Vch.Proxy {}
