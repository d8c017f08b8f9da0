using System;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// Runs once when the framework first loads the assembly for its pages or resources.
    /// </summary>
    public interface IAssemblyRegistration
    {
        void Register();
    }

    /// <summary>
    /// Names the IAssemblyRegistration of an assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class AssemblyRegistrationAttribute : Attribute
    {
        private readonly Type registrationType;

        public AssemblyRegistrationAttribute(Type registrationType)
        {
            this.registrationType = registrationType;
        }

        public Type RegistrationType { get { return registrationType; } }

        public void Register()
        {
            ((IAssemblyRegistration)Activator.CreateInstance(registrationType, true)).Register();
        }
    }
}
