// Stand-in for the native scan host's CLR hosting. That host has the runtime make
// UserExtensionDomainManager the manager of every application domain, and takes the default
// domain's manager as its IManagedExtensionLoader (RegisterWithHost). Mono never creates an
// AppDomainManager (AppDomain.DomainManager stays null), so this does it through Mono's own
// AppDomain members: the default domain's setup, which Mono copies into every domain created
// without one, gets an initializer that gives each new domain its manager. The default domain's
// manager is only handed to the caller: set in Mono's field, Mono would ask it for a host security
// manager whenever a domain is created.
using System;
using System.Reflection;
using Renvivik.ScanTools.Prisma.Runtime;

namespace ExtensionHost
{
    public static class ExtensionHost
    {
        public static IManagedExtensionLoader Start()
        {
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            setup.AppDomainInitializer = InstallDomainManager;
            return new UserExtensionDomainManager();
        }

        private static void InstallDomainManager(string[] args)
        {
            typeof(AppDomain).GetField("_domain_manager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(AppDomain.CurrentDomain, new UserExtensionDomainManager());
        }
    }
}
