namespace CarpaServer.QP.Repair.Proxy {}
