// Stands in for IIS's Microsoft.Web.Administration (IIS is a host program that no machine here
// has and no registry serves): only the members 008_InstalledConfig calls. With no IIS, the
// server has no application pools and there is no configuration to commit changes to.
using System;
using System.Collections.Generic;

namespace Microsoft.Web.Administration
{
    public enum ProcessModelIdentityType
    {
        LocalSystem = 0,
        LocalService = 1,
        NetworkService = 2,
        SpecificUser = 3,
        ApplicationPoolIdentity = 4
    }

    public class ApplicationPoolProcessModel
    {
        public ProcessModelIdentityType IdentityType { get; set; }
    }

    public class ApplicationPoolDefaults
    {
        private readonly ApplicationPoolProcessModel processModel = new ApplicationPoolProcessModel();

        public ApplicationPoolProcessModel ProcessModel
        {
            get { return processModel; }
        }
    }

    public class ApplicationPool : ApplicationPoolDefaults
    {
    }

    public class ApplicationPoolCollection
    {
        private readonly List<ApplicationPool> pools = new List<ApplicationPool>();

        public int Count
        {
            get { return pools.Count; }
        }

        public ApplicationPool this[int index]
        {
            get { return pools[index]; }
        }
    }

    public class ServerManager : IDisposable
    {
        private readonly ApplicationPoolDefaults applicationPoolDefaults = new ApplicationPoolDefaults();
        private readonly ApplicationPoolCollection applicationPools = new ApplicationPoolCollection();

        public ApplicationPoolDefaults ApplicationPoolDefaults
        {
            get { return applicationPoolDefaults; }
        }

        public ApplicationPoolCollection ApplicationPools
        {
            get { return applicationPools; }
        }

        public void CommitChanges()
        {
        }

        public void Dispose()
        {
        }
    }
}
