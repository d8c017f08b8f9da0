using System;
using System.IO;
using Galbenia.Web.Framework;
using Galbenia.Web.Framework.Internal;
using Xunit;

namespace Tests.ServerFramework
{
    public interface IGreeter
    {
        string Greet(string name);
    }

    public class Greeter : IGreeter
    {
        public string Prefix { get; set; }

        public string Greet(string name)
        {
            return Prefix + name;
        }
    }

    public interface IPoliteGreeter : IGreeter
    {
        string Farewell(string name);
    }

    public class PoliteGreeter : Greeter, IPoliteGreeter
    {
        public string Farewell(string name)
        {
            return "Bye, " + name;
        }
    }

    public class PluginTests
    {
        [Fact]
        public void AFacadeComesFromThePluginFileInBinWithItsProperties()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestPlugin");
            Directory.CreateDirectory(folder);
            // A plug-in folder holds its assembly beside its .plugin file.
            File.Copy(typeof(Greeter).Assembly.Location, Path.Combine(folder, "Tests.dll"), true);
            File.WriteAllText(Path.Combine(folder, "test.plugin"),
                "<Plugin Assembly=\"Tests\">\n" +
                "  <Facade Interface=\"Tests.ServerFramework.IGreeter\" Type=\"Tests.ServerFramework.Greeter\">\n" +
                "    <Property Name=\"Prefix\" Value=\"Hello, \" />\n" +
                "  </Facade>\n" +
                "</Plugin>\n");

            IGreeter greeter = ObjectFactory.GetFacade<IGreeter>();

            Assert.Equal("Hello, Ann", greeter.Greet("Ann"));
        }

        [Fact]
        public void AnAdvisedFacadesProxyCallsTheMethodsItsInterfaceInherits()
        {
            // The proxy that ObjectFactory wraps a facade with when advices are configured for it.
            IPoliteGreeter proxy = new DynamicProxy().Create<IPoliteGreeter>(new PoliteGreeter { Prefix = "Hi, " });

            Assert.Equal("Hi, Ann", proxy.Greet("Ann"));
            Assert.Equal("Bye, Ann", proxy.Farewell("Ann"));
        }
    }
}
