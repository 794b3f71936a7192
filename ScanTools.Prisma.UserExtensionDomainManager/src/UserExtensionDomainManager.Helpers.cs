using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public partial class UserExtensionDomainManager
    {
        /// <summary>
        /// Creates the user extension domain (or takes the one held) on the resolved base and bin
        /// paths, and starts the runtime there with the extension names and the host's engine.
        /// </summary>
        private void LoadHelper(String assemblyNames, String appBase, String binPaths, Int32 host)
        {
            // A copy of this domain's setup, so the new domain gets the same manager.
            AppDomainSetup appDomainSetup = AppDomain.CurrentDomain.SetupInformation;
            appDomainSetup.ApplicationBase = appBase;
            appDomainSetup.PrivateBinPath = binPaths;

            appDomainUserExtensions = CreateDomain("User Extensions", null, appDomainSetup);
            ((UserExtensionDomainManager)appDomainUserExtensions.DomainManager).Load(assemblyNames, new IntPtr(host));
        }

        /// <summary>
        /// The COM caller sees only the message and the HRESULT, so both carry the cause.
        /// </summary>
        private static COMException ConvertToCOMException(String message, Exception exn)
        {
            return new COMException(String.Format("{0} {1}: {2}", message, exn.GetType().Name, exn.Message), exn.HResult);
        }

        /// <summary>
        /// Reads the extension's attributes as metadata: the assembly is loaded reflection-only,
        /// so the attribute classes are known by name and never instantiated.
        /// </summary>
        private void UpdateAssemblyInfo(Assembly assembly, AssemblyInfo assemblyInfo)
        {
            assemblyInfo.FullName = assembly.FullName;

            foreach (CustomAttributeData attribute in CustomAttributeData.GetCustomAttributes(assembly))
            {
                String attributeClass = attribute.Constructor.DeclaringType.FullName;
                if (attributeClass != UserExtensionClass && attributeClass != SdkLicenseKeyClass)
                    continue;

                // Constructor parameters are named after the fields they set (infoMessage ->
                // InfoMessage), so both kinds of argument land in one table.
                Dictionary<String, Object> values = new Dictionary<String, Object>(StringComparer.OrdinalIgnoreCase);
                ParameterInfo[] parameters = attribute.Constructor.GetParameters();
                for (int i = 0; i < parameters.Length; i++)
                    values[parameters[i].Name] = attribute.ConstructorArguments[i].Value;
                foreach (CustomAttributeNamedArgument argument in attribute.NamedArguments)
                    values[argument.MemberInfo.Name] = argument.TypedValue.Value;

                Object value;
                if (attributeClass == SdkLicenseKeyClass)
                {
                    values.TryGetValue("SdkLicenseKey", out value);
                    assemblyInfo.SdkLicenseKey = value as String;
                    continue;
                }

                assemblyInfo.IsUserExtension = true;
                values.TryGetValue("InfoMessage", out value);
                assemblyInfo.InfoMessage = value as String;
                values.TryGetValue("PrivateBinPath", out value);
                assemblyInfo.PrivateBinPath = value as String;
                assemblyInfo.GacDeployed = values.TryGetValue("GacDeployed", out value) && (Boolean)value;
            }

            assemblyInfo.HasUserExtensionConstructor = HasUserExtensionConstructor(assembly);
        }
    }
}
