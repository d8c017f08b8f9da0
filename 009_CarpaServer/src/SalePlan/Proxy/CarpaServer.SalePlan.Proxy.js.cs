namespace CarpaServer.SalePlan.Proxy {}
