// Stand-in for the native scan host's CLR hosting. That host has the runtime make
// UserExtensionDomainManager the manager of every application domain, and takes the default
// domain's manager as its IManagedExtensionLoader (RegisterWithHost). Mono never creates an
// AppDomainManager (AppDomain.DomainManager stays null), so this does it through Mono's own
// AppDomain members: the default domain's setup, which Mono copies into every domain created
// without one, gets an initializer that gives each new domain its manager. The default domain's
// manager is only handed to the caller: set in Mono's field, Mono would ask it for a host security
// manager whenever a domain is created. Run as a program, it lists the extension assemblies it is
// given, as that host does.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Renvivik.ScanTools.Prisma.Runtime;

namespace ExtensionHost
{
    public static class ExtensionHost
    {
        /// <summary>
        /// Prints each file's info, or the loader's error (exit code 1).
        /// </summary>
        public static int Main(string[] args)
        {
            IManagedExtensionLoader loader = Start();
            try
            {
                foreach (string file in args)
                    Console.WriteLine(Describe(loader.GetAssemblyInfo(file)));
                return 0;
            }
            catch (COMException exn)
            {
                Console.WriteLine(exn.Message);
                return 1;
            }
            finally
            {
                loader.Unload();
            }
        }

        public static string Describe(IAssemblyInfo info)
        {
            return String.Format("FullName: {0}\nExceptionOccurred: {1} {2}\nUserExtension: {3} InfoMessage: {4} GacDeployed: {5} PrivateBinPath: {6}\nSdkLicenseKey: {7}\nUserExtensionConstructor: {8}",
                info.FullName ?? "(none: not an assembly)", info.ExceptionOccurred, info.ExceptionMessage,
                info.IsUserExtension, info.InfoMessage, info.GacDeployed, info.PrivateBinPath, info.SdkLicenseKey, info.HasUserExtensionConstructor);
        }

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
