using System;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// What the native scan host calls on the default domain's manager, which the runtime hands
    /// it (RegisterWithHost).
    /// </summary>
    public interface IManagedExtensionLoader
    {
        void Load(String displayNames, String appBase, String prismaExePath, Int32 Host);
        void TestLoad(String displayNames, String appBase, String prismaExePath);
        void Unload();
        IAssemblyInfo GetAssemblyInfo(string assemblyFile);
        IAssemblyInfo GetFirstGlobalUserExtension(string prismaExePath);
        IAssemblyInfo GetNextGlobalUserExtension();
    }
}
