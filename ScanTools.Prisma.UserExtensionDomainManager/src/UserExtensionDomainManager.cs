/*
 * Loads user extension assemblies into separate application domains and inspects candidate
 * assemblies without running them, acting as the runtime's custom application domain manager. Load
 * turns a semicolon list of assembly files, names and directories, plus an optional base-path
 * list, into an application base, a private bin path list and a bare assembly name list, then
 * passes them to LoadHelper. The "paths > names" form skips that parsing and goes through
 * LoadDisplayNamesOnly. Inspection methods must be called in the default domain; they forward to
 * the manager instance of a lazily created "UE-Reflector" domain, where the reflection-only loads
 * and the resolve handler run. GetFirstGlobalUserExtension builds the list that
 * GetNextGlobalUserExtension walks, so it must be called first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    // Implements a class that the common language runtime uses
    // to initialize user extension application domains
    //
    public partial class UserExtensionDomainManager : AppDomainManager, IDisposable, IManagedExtensionLoader
    {
        #region Constants, Fields, and Constructors

        /// <summary>
        /// Two rules use this name: when no base is given and the current directory equals
        /// prismaExePath, the base becomes that directory plus this name;
        /// GlobalUserExtensionListFile is likewise resolved relative to prismaExePath.
        /// </summary>
        private readonly string UserExtensionsDirectoryName = "User Extensions";
        private readonly string GlobalUserExtensionListFile = @"User Extensions\gac.txt";
        /// <summary>
        /// Full assembly identities and type names. OnReflectionOnlyAssemblyResolve hands the 1.0
        /// identities to binding policy, and the type names are matched or constructed by name
        /// only, so they must stay in step with the assemblies actually deployed.
        /// </summary>
        private readonly string IdAppDef = "ScanTools.Prisma.ApplicationDefinition, Version=3.0.0.0, Culture=neutral, PublicKeyToken=2b690bb69ca05a33";
        private readonly string IdAppDef10 = "ScanTools.Prisma.ApplicationDefinition, Version=1.0.0.0, Culture=neutral, PublicKeyToken=2b690bb69ca05a33";
        private readonly string ApplicationClass = "Renvivik.ScanTools.Prisma.ApplicationDefinition.Application";
        private readonly string IdRuntime = "ScanTools.Prisma.Runtime.Net, Version=3.0.0.0, Culture=neutral, PublicKeyToken=2b690bb69ca05a33";
        private readonly string IdRuntime10 = "ScanTools.Prisma.Runtime.Net, Version=1.0.0.0, Culture=neutral, PublicKeyToken=2b690bb69ca05a33";
        /// <summary>
        /// ActivatePrismaRuntime constructs StartupClass from the IdRuntime assembly;
        /// HasUserExtensionConstructor compares parameter base types against EngineClass by full
        /// name.
        /// </summary>
        private readonly string StartupClass = "Renvivik.ScanTools.Prisma.Runtime.Aardvark";
        private readonly string EngineClass = "Renvivik.ScanTools.Prisma.Runtime.Engine";
        private readonly string UserExtensionClass = "Renvivik.ScanTools.Prisma.Runtime.UserExtensionAttribute";
        private readonly string SdkLicenseKeyClass = "Renvivik.ScanTools.Prisma.Runtime.SdkLicenseKeyAttribute";

        /// <summary>
        /// While set, CreateDomain returns this domain for every request; Unload unloads it and
        /// clears it.
        /// </summary>
        private AppDomain appDomainUserExtensions;
        /// <summary>
        /// Only the default-domain instance sets this field, lazily, in GetAssemblyInfo or
        /// GetFirstGlobalUserExtension; all reflection-only work is forwarded to the manager living
        /// inside it.
        /// </summary>
        private AppDomain appDomainReflection;
        /// <summary>
        /// Cursor into gacDeployed for the reflection-domain instance; -1 means no item has been
        /// handed out yet, so the first pre-increment yields index 0.
        /// </summary>
        private int nextIndex = -1;

        /// <summary>
        /// Stays null until BuildGlobalUserExtensionList runs in this instance, and
        /// GetNextGlobalUserExtensionHelper returns null while it is null.
        /// </summary>
        private List<IAssemblyInfo> gacDeployed = null;

        public UserExtensionDomainManager()
            : base()
        {
        }
        #endregion

        #region Properties and Methods

        /// <summary>
        /// The default domain gets MultiDomainHost loader optimization so that GAC assemblies can
        /// be shared as domain-neutral code across the extension and reflection domains; other
        /// domains keep the setup they were given.
        /// </summary>
        public override void InitializeNewDomain(AppDomainSetup appDomainSetup)
        {
            // The runtime calls this method so you can provide custom
            // application domain initialization here

            // Check if this is the default AppDomain
            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                // Enable multi-domain loading of strings in mscorlib, System.
                appDomainSetup.LoaderOptimization = LoaderOptimization.MultiDomainHost;
                // Registering with the host hands this manager instance to the unmanaged host,
                // which is how the host reaches the public Load, Unload and inspection methods.
                InitializationFlags = AppDomainManagerInitializationOptions.RegisterWithHost;
            }
        }

        /// <summary>
        /// The name, evidence and setup are ignored whenever appDomainUserExtensions is already
        /// set, so any domain created through this manager becomes that one domain; otherwise
        /// creation falls through to the base helper.
        /// </summary>
        public override AppDomain CreateDomain(string friendlyName, System.Security.Policy.Evidence securityInfo, AppDomainSetup appDomainSetup)
        {
            AppDomain appDomain;

            // Check if an app domain has been set up that will execute the
            // user extension
            if (appDomainUserExtensions != null)
            {
                appDomain = appDomainUserExtensions;
            }
            else
            {
                // Create all other application domains using the default logic
                appDomain = CreateDomainHelper(friendlyName, securityInfo, appDomainSetup);
            }

            return appDomain;
        }
        /// <summary>
        /// Host is passed through to LoadHelper unchanged. Argument exceptions name the
        /// caller-facing parameters "fileName" and "altAppBase" rather than the C# names, so the
        /// messages match what the host knows.
        /// </summary>
        public virtual void Load(String displayNames, String appBase, String prismaExePath, Int32 Host)
        {
            String executableDirectory, workingDirectory, allPrivateBinPaths, assemblyNameList;

            // These start empty so the catch block can always report how far parsing got, even
            // when the failure happens during validation.
            executableDirectory = allPrivateBinPaths = assemblyNameList = "";
            try
            {
                #region Parameter Validation

                if (String.IsNullOrWhiteSpace(displayNames))
                    throw new ArgumentNullException("fileName", "User extension assembly specification cannot be null or white space.");

                if (appBase == null)
                    throw new ArgumentNullException("altAppBase", "This must be an empty string at the very least.");

                if (String.IsNullOrWhiteSpace(prismaExePath))
                    throw new ArgumentNullException("prismaExePath", @"Specify ""<prisma-exe-path>\User Extensions"".");

                Char[] invalidPathChars = Path.GetInvalidPathChars();
                Char[] InvalidFileNameChars = Path.GetInvalidFileNameChars();

                // appBase is not a list; verify it and capture the working directory
                workingDirectory = appBase.Trim();
                // A blank appBase is allowed and leaves workingDirectory empty; a non-blank one
                // must be free of invalid path characters and rooted, because it later becomes the
                // fallback application base.
                if (!String.IsNullOrWhiteSpace(workingDirectory))
                {
                    int index;

                    index = appBase.IndexOfAny(invalidPathChars);
                    if (index >= 0)
                        throw new ArgumentOutOfRangeException("altAppBase", appBase, String.Format("Contains invalid character for a path name, '{0}' at index {1}.", appBase[index], index));

                    // altAppBase must be rooted (used for the working directory)
                    if (!Path.IsPathRooted(workingDirectory))
                        throw new ArgumentException("altAppBase", "If specified, must be a rooted path.");
                }

                #endregion Parameter Validation

                string[] tmp, items;
                // Exactly one '>' selects the pre-split form: for "C:\Ext;bin > A;B", tmp[0] is
                // "C:\Ext;bin " and tmp[1] is " A;B". Zero or several '>' characters fall through
                // to the list parsing below.
                tmp = displayNames.Split(new char[] { '>' });
                if (tmp.Length == 2)
                {
                    // The part before '>' replaces appBase only when it is non-blank, so "> A;B"
                    // keeps the caller's appBase as the path list.
                    if (!string.IsNullOrWhiteSpace(tmp[0]))
                        appBase = tmp[0];
                    if (appBase == null)
                        throw new ArgumentException(String.Format("Cannot parse path spec from '{0}' using pattern 'path-spec > assembly-list'.", displayNames),
                                                    "fileName", new ArgumentNullException("tmp[0]", "This must be an empty string at the very least."));
                    displayNames = tmp[1];
                    if (string.IsNullOrWhiteSpace(displayNames))
                        throw new ArgumentException(String.Format("Cannot parse assembly list from '{0}' using pattern 'path-spec > assembly-list'.", displayNames),
                                                    "fileName", new ArgumentNullException("tmp[1]", "User extension assembly specification cannot be null or white space."));

                    // workingDirectory still comes from the caller's original appBase and serves
                    // as the fallback base; the remaining parts of this method run only for the
                    // plain list form.
                    LoadDisplayNamesOnly(displayNames, appBase, workingDirectory, prismaExePath, Host);
                    return;
                }

                #region part 1

                {
                    int index;

                    // Check appBase - this is not a list; check for invalid characters and whether it is a rooted path.
                    index = appBase.IndexOfAny(invalidPathChars);
                    if (index >= 0)
                        throw new ArgumentOutOfRangeException("altAppBase", appBase, String.Format("Contains invalid character for a path name, '{0}' at index {1}.", appBase[index], index));

                    // Check displayNames - found to be a list above; check for invalid file characters.
                    index = displayNames.IndexOfAny(invalidPathChars);
                    if (index >= 0)
                        throw new ArgumentOutOfRangeException("fileName", displayNames, String.Format("Contains invalid character for a path name, '{0}' at index {1}.", displayNames[index], index));
                }

                // Every pass below walks the same items array, so blank entries produced by stray
                // separators such as "A;;B" are skipped in each loop.
                items = displayNames.Split(new Char[] { ';' });

                // executableDirectory is the working directory of the executable; no private bin paths.
                foreach (String item in items)
                {
                    String text;

                    // Anticipate these
                    if (String.IsNullOrWhiteSpace(item))
                        continue;

                    text = item.Trim();

                    // If there is a rooted path, then that must be the application base, i.e. the working
                    // directory of the executable.
                    if (Path.IsPathRooted(text))
                    {
                        // A rooted file contributes its directory: "C:\Ext\A.dll" gives "C:\Ext".
                        // A rooted entry with no extension is taken as the directory itself.
                        if (Path.HasExtension(text))
                            text = Path.GetDirectoryName(text);

                        if (!Directory.Exists(text))
                            throw new Exception(String.Format("Directory not found: {0}", text));

                        // Only one distinct rooted directory is accepted.
                        // "C:\Ext\A.dll;C:\Ext\B.dll" passes because both entries give the same
                        // directory under a case-insensitive comparison, while
                        // "C:\One\A.dll;C:\Two\B.dll" throws.
                        if (String.IsNullOrWhiteSpace(executableDirectory))
                            executableDirectory = text;
                        else if (!String.Equals(text, executableDirectory, StringComparison.CurrentCultureIgnoreCase))
                            throw new Exception(String.Format("UserExtensionDomainManager::Load - Too many rooted paths: '{0}' in '{1}'", text, displayNames));
                    }
                }

                #endregion part 1

                #region part 2

                // The executableDirectory points to the working directory and must exist.
                foreach (String item in appBase.Split(new Char[] { ';' }))
                {
                    String text;

                    // Anticipate these
                    if (String.IsNullOrWhiteSpace(item))
                        continue;

                    // Found a rooted path - it MUST be the application base.
                    text = item.Trim();

                    // Rooted entries in appBase must exist and fill executableDirectory only when
                    // the items did not already supply one; relative entries are collected as
                    // private bin paths.
                    if (Path.IsPathRooted(text))
                    {
                        if (!Directory.Exists(text))
                            throw new Exception(String.Format("Directory not found: {0}", text));

                        if (String.IsNullOrWhiteSpace(executableDirectory))
                            executableDirectory = text;
                        else if (!String.Equals(text, executableDirectory, StringComparison.CurrentCultureIgnoreCase))
                            continue;
                        else
                            throw new Exception(String.Format("UserExtensionDomainManager::Load - Too many rooted paths: '{0}' in '{1}'", text, appBase));
                    }
                    else
                    {
                        // Merge this into our allPrivateBinPath list
                        if (!String.IsNullOrWhiteSpace(allPrivateBinPaths))
                            allPrivateBinPaths += ";";

                        // Relative entries are joined with ';' in order, so appBase "bin; lib"
                        // yields "bin;lib".
                        allPrivateBinPaths += text;
                    }
                }

                // The base falls back in order: rooted entries, then the trimmed caller appBase,
                // then the current directory. If the current directory equals prismaExePath, for
                // example "C:\Prisma", the base becomes "C:\Prisma\User Extensions".
                if (string.IsNullOrWhiteSpace(executableDirectory))
                    executableDirectory = workingDirectory;
                if (String.IsNullOrWhiteSpace(executableDirectory))
                {
                    executableDirectory = Environment.CurrentDirectory;
                    if (String.Equals(prismaExePath, executableDirectory, StringComparison.CurrentCultureIgnoreCase))
                        executableDirectory = Path.Combine(executableDirectory, UserExtensionsDirectoryName);
                }
                #endregion part 2

                #region part 3

                // Relative items without an extension that name a directory holding no assembly
                // are merged into the private bin paths.
                foreach (String item in items)
                {
                    String text;
                    Boolean hasExtension;

                    // Anticipate these
                    if (String.IsNullOrWhiteSpace(item))
                        continue;

                    text = item.Trim();

                    // If there is a rooted path, then that must be the application base, i.e. the working
                    // directory of the executable.
                    if (Path.IsPathRooted(text))
                        continue;
                    
                    // Entries with an extension are treated as files and only checked for valid
                    // file name characters here. A bare name counts as a private bin path only
                    // when no assembly for it is found directly under the base and a directory of
                    // that name exists there.
                    hasExtension = Path.HasExtension(text);
                    if (hasExtension)
                    {
                        int index = text.IndexOfAny(InvalidFileNameChars);
                        if (index >= 0)
                            throw new ArgumentOutOfRangeException("asName", text, String.Format("Contains invalid character for a file name, '{0}' at index {1}.", text[index], index));
                    }
                    else if (!AssemblyExists(text, executableDirectory) && Directory.Exists(Path.Combine(executableDirectory, text)))
                    {
                        // Merge this into our allPrivateBinPath list
                        if (!String.IsNullOrWhiteSpace(allPrivateBinPaths))
                            allPrivateBinPaths += ";";

                        allPrivateBinPaths += text;
                    }
                }
                #endregion part 3

                #region part 4
                {
                    String text;

                    // Build the list of assembly names. Files keep their name without the extension;
                    // names without an extension must resolve to an assembly, or to a directory,
                    // in which case they are private bin paths and are not kept.
                    foreach (String item in items)
                    {
                        // Anticipate these
                        if (String.IsNullOrWhiteSpace(item))
                            continue;

                        // For items "C:\Ext\A.dll;B;lib", where C:\Ext\B.dll exists and C:\Ext\lib
                        // is a directory, this loop produces "A;B" and leaves lib to the private
                        // bin paths.
                        text = item.Trim();

                        Boolean hasExtension;

                        // Assume an assembly name or a directory
                        hasExtension = Path.HasExtension(text);

                        // A rooted directory is the application base, verified above; bypass it.
                        // A rooted file keeps only its file name.
                        if (Path.IsPathRooted(text))
                        {
                            // A rooted directory was already consumed as the base, so it is
                            // skipped; a rooted file keeps only its file name and is then handled
                            // like a relative file.
                            if (!hasExtension)
                                continue;

                            text = Path.GetFileName(text);
                        }

                        if (hasExtension)
                        {
                            int index = text.IndexOfAny(InvalidFileNameChars);
                            if (index >= 0)
                                throw new ArgumentOutOfRangeException("asName", text, String.Format("Contains invalid character for a file name, '{0}' at index {1}.", text[index], index));

                            // Names lose their extension, so "A.dll" and "A.exe" both become "A".
                            // Two files that differ only by extension therefore produce duplicate
                            // names.
                            text = Path.GetFileNameWithoutExtension(text);
                        }
                        else if (!AssemblyExists(text, executableDirectory, allPrivateBinPaths))
                        {
                            // A bare name that matches no assembly under the base or the private
                            // bin paths must at least be a directory under the base; if it is, it
                            // is dropped from the names because part 3 already added it as a
                            // private bin path.
                            if (!Directory.Exists(Path.Combine(executableDirectory, text)))
                                throw new Exception(String.Format("Assembly or Directory not found: '{0}' in '{1}'", text, executableDirectory));

                            // A directory only; not an assembly name
                            continue;
                        }

                        // Properly named; keep it
                        if (!String.IsNullOrWhiteSpace(assemblyNameList))
                            assemblyNameList += ";";

                        assemblyNameList += text;
                    }
                }
                #endregion part 4

                // A list made only of directories or blanks yields no assembly names and is
                // rejected here instead of being passed to LoadHelper.
                if (String.IsNullOrWhiteSpace(assemblyNameList))
                    throw new ArgumentException("Could not be resolved to a list of assembly names.", "fileName");
                // LoadHelper receives three semicolon lists: bare assembly names, a single base
                // directory, and base-relative private bin paths.
                LoadHelper(assemblyNameList, executableDirectory, allPrivateBinPaths, Host);
            }
            catch (COMException)
            {
                // All COMExceptions are already adequately representative; re-throw the exception.
                throw;
            }
            catch (Exception exn)
            {
                // The error message carries the raw input together with whatever each list held
                // when the failure occurred, which shows which parsing stage failed.
                Object[] args = new Object[4];

                args[0] = displayNames;
                args[1] = assemblyNameList;
                args[2] = executableDirectory;
                args[3] = allPrivateBinPaths;

                // A COMException, including one raised inside LoadDisplayNamesOnly, is caught by
                // the earlier clause and passes through unchanged; every other exception is
                // wrapped together with this parameter summary.
                throw ConvertToCOMException(String.Format("Error loading user extension(s) '{0}.' assemblyNameList '{1}' applicationBasePath: '{2}' privateBinPath: '{3}'", args), exn);
            }
        }
        /// <summary>
        /// Forwards to ActivatePrismaRuntime; pHost holds a boxed IntPtr, and zero means no host
        /// pointer is passed to the startup type.
        /// </summary>
        private void Load(String fileName, ValueType pHost)
        {
            ActivatePrismaRuntime(fileName, pHost);
        }

        /// <summary>
        /// Called only right after the reflection domain is created, so the handler is attached
        /// once per domain; attaching it again would run the resolver twice for each failed bind.
        /// </summary>
        private void LoadRuntimeAssembliesForReflection()
        {
            // Install an assembly resolver to locate the appropriate assembly binding redirections for 2.0
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += new ResolveEventHandler(OnReflectionOnlyAssemblyResolve);
        }

        /// <summary>
        /// This method determines if the given assembly contains an exported type with a
        /// constructor that takes a parameter derived from the engine class.
        /// </summary>
        /// <param name="assembly">An Assembly instance.</param>
        /// <returns>True if the given assembly has such an exported type, otherwise false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private Boolean HasUserExtensionConstructor(Assembly assembly)
        {
            // Runs in the reflection domain only, so that the assemblies it enumerates stay out of
            // the default domain.
            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
                throw new System.InvalidOperationException("UserExtensionDomainManager::HasUserExtensionConstructor must be invoked from the reflection domain.");

            if (assembly == null)
                throw new ArgumentNullException("assembly");

            foreach (Type exportedType in assembly.GetExportedTypes())
            {
                foreach (ConstructorInfo c in exportedType.GetConstructors())
                    foreach (ParameterInfo p in c.GetParameters())
                    {
                        // Only the immediate base type of each parameter type is compared. A
                        // parameter declared as the engine class itself, or as a grandchild of it,
                        // does not match.
                        Type t = p.ParameterType.BaseType;
                        if (t != null && (t.FullName == EngineClass))
                            return true;
                    }
            }

            return false;
        }
        /// <summary>
        /// Runs in the reflection domain, reached through GetAssemblyInfo in the default domain.
        /// Load failures are recorded in the returned info instead of being thrown.
        /// </summary>
        private IAssemblyInfo GetAssemblyInfoHelper(string assemblyFile)
        {
            if (String.IsNullOrWhiteSpace(assemblyFile))
                throw new ArgumentNullException("assemblyFile", "User extension assembly specification cannot be null or white space.");

            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
                throw new System.InvalidOperationException("UserExtensionDomainManager::IsUserExtensionHelper must be invoked from the reflection domain.");

            AssemblyInfo assemblyInfo = new AssemblyInfo();
            string s = GetAssemblyName(assemblyFile);
            // GetAssemblyName returns null for a file that is not a managed assembly, and the info
            // is then returned without a name and without ExceptionOccurred set.
            if (!String.IsNullOrWhiteSpace(s))
            {
                try
                {
                    // ReflectionOnlyLoadFrom loads metadata only, so no code from the candidate
                    // runs; dependencies that fail to bind go through
                    // OnReflectionOnlyAssemblyResolve.
                    UpdateAssemblyInfo(Assembly.ReflectionOnlyLoadFrom(assemblyFile), assemblyInfo);
                }
                catch (Exception exn)
                {
                    assemblyInfo.FullName = assemblyFile;
                    assemblyInfo.ExceptionOccurred = true;
                    assemblyInfo.ExceptionMessage = exn.Message;
                }
            }

            return assemblyInfo;
        }
        /// <summary>
        /// Runs in the reflection domain. It rebuilds the list from "&lt;prismaExePath&gt;\User
        /// Extensions\gac.txt", one assembly display name per non-blank line; a missing file gives
        /// an empty list rather than an error.
        /// </summary>
        private void BuildGlobalUserExtensionList(string prismaExePath)
        {
            if (String.IsNullOrWhiteSpace(prismaExePath))
                throw new ArgumentNullException("prismaExePath");

            string gacDeployedPath = Path.Combine(prismaExePath, GlobalUserExtensionListFile);

            try
            {
                // Resetting the cursor together with the list makes each
                // GetFirstGlobalUserExtension call start again from the first entry.
                nextIndex = -1;
                gacDeployed = new List<IAssemblyInfo>();

                if (File.Exists(gacDeployedPath))
                {
                    foreach (string line in File.ReadLines(gacDeployedPath))
                    {
                        if (!string.IsNullOrWhiteSpace(line))
                        {
                            AssemblyInfo assemblyInfo;

                            assemblyInfo = new AssemblyInfo();
                            try
                            {
                                // Each line is bound as a display name through normal probing, not
                                // treated as a file path. A line that fails to load still adds an
                                // entry flagged with ExceptionOccurred, so the caller sees each
                                // listed line in order.
                                UpdateAssemblyInfo(Assembly.ReflectionOnlyLoad(line), assemblyInfo);
                            }
                            catch (Exception exn)
                            {
                                assemblyInfo.FullName = line;
                                assemblyInfo.ExceptionOccurred = true;
                                assemblyInfo.ExceptionMessage = exn.Message;
                            }

                            gacDeployed.Add(assemblyInfo);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Only file-level failures such as reading the list reach this point, because
                // per-line load failures are caught inside the loop; the thrown message names the
                // list file path.
                throw new ApplicationException(String.Format("Unable to parse global user extension list file '{0}'.", gacDeployedPath));
            }
        }
        private IAssemblyInfo GetNextGlobalUserExtensionHelper()
        {
            // Pre-increments the cursor. With two entries, successive calls return entry 0, entry
            // 1, null, null, and the cursor keeps growing past the end, so null persists until the
            // list is rebuilt.
            int index;
            List<IAssemblyInfo> list = gacDeployed;

            // Anticipate these
            if (list != null)
            {
                // Else, get the next available item
                index = ++nextIndex;

                // If it is within range, keep it
                if (index < list.Count)
                    return gacDeployed[index];
            }

            return null;
        }
        /// <summary>
        /// AssemblyName.GetAssemblyName reads the manifest without loading the assembly.
        /// BadImageFormatException, raised for native or non-assembly files, maps to null; any
        /// other error is converted and thrown.
        /// </summary>
        private string GetAssemblyName(string assemblyFile)
        {
            try
            {
                return AssemblyName.GetAssemblyName(assemblyFile).FullName;
            }
            catch (BadImageFormatException)
            {
                return null;
            }
            catch (Exception exn)
            {
                throw ConvertToCOMException("UserExtensionDomainManager::GetAssemblyName", exn);
            }
        }
        /// <summary>
        /// The runtime starts as a side effect of constructing the startup type; the returned
        /// object handle is not used. The constructor receives (fileName) without a host pointer,
        /// or (host pointer, fileName) with one.
        /// </summary>
        private void ActivatePrismaRuntime(string fileName, ValueType pHost)
        {
            try
            {
                // Run the host - the managed exe or host of a host
                Activator.CreateInstance(
                    IdRuntime,
                    StartupClass,
                    false,
                    BindingFlags.CreateInstance,
                    null,
                    (IntPtr)pHost == System.IntPtr.Zero
                        ? new Object[] { fileName }
                        : new Object[] { (IntPtr)pHost, fileName },
                    null,
                    new Object[] { }
                   );
            }
            catch (TargetInvocationException invocation)
            {
                if (invocation.InnerException != null)
                {
                    // The constructor's own exception is rethrown with its original stack trace
                    // instead of the reflection wrapper.
                    ExceptionDispatchInfo.Capture(invocation.InnerException).Throw();
                    return;
                }
                throw;
            }
        }
        /// <summary>
        /// Checks the base first and then each private bin path under it. With an empty subdirs
        /// string, Split yields one empty item and Path.Combine(root, "") gives root again, so the
        /// base is simply checked twice.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private Boolean AssemblyExists(String asName, String root, String subdirs)
        {
            // Try the application base
            if (AssemblyExists(asName, root))
                return true;

            // Or try the post-pended private bin paths..
            foreach (String item in subdirs.Split(new Char[] { ';' }))
                if (AssemblyExists(asName, Path.Combine(root, item)))
                    return true;

            return false;
        }
        /// <summary>
        /// For name "B" under "C:\Ext" the candidates are C:\Ext\B.dll, C:\Ext\B\B.dll,
        /// C:\Ext\B.exe and C:\Ext\B\B.exe, in that order. ChangeExtension replaces any existing
        /// extension, so "B.x" maps to the same files.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private Boolean AssemblyExists(String asName, String path)
        {
            String ex = Path.ChangeExtension(Path.Combine(path, asName), ".dll");
            Boolean exists = File.Exists(ex) ||
            File.Exists(Path.ChangeExtension(Path.Combine(Path.Combine(path, asName), asName), ".dll")) ||
            File.Exists(Path.ChangeExtension(Path.Combine(path, asName), ".exe")) ||
            File.Exists(Path.ChangeExtension(Path.Combine(Path.Combine(path, asName), asName), ".exe"));

            return exists;
        }
        /// <summary>
        /// Handles the "paths &gt; names" form. The name list passes through unsplit after a
        /// path-character check, and the path list is parsed like the base list in Load. For
        /// "C:\Ext;bin &gt; A;B" the result is base "C:\Ext", private bin path "bin" and names
        /// "A;B".
        /// </summary>
        private void LoadDisplayNamesOnly(string assemblyNameList, string privateBinPathList, String appBase, String prismaExe, Int32 Host)
        {
            String executableDirectory, allPrivateBinPaths;
            char[] invalidPathChars, invalidFileNameChars;
            int index;

            executableDirectory =
            allPrivateBinPaths =
            "";
            try
            {
                #region Parameter Validation

                if (String.IsNullOrWhiteSpace(assemblyNameList))
                    throw new ArgumentNullException("assemblyNameList", "User extension assembly specification cannot be null or white space.");

                if (privateBinPathList == null)
                    throw new ArgumentNullException("privateBinPathList", "This must be an empty string at the very least.");

                if (String.IsNullOrWhiteSpace(prismaExe))
                    throw new ArgumentNullException("prismaExePath", @"Specify ""<prisma-exe-path>\User Extensions"".");

                invalidPathChars = Path.GetInvalidPathChars();
                invalidFileNameChars = Path.GetInvalidFileNameChars();

                // Only invalid path characters are checked in either list; individual names are
                // neither trimmed nor checked against file name rules here.
                index = privateBinPathList.IndexOfAny(invalidPathChars);
                if (index >= 0)
                    throw new ArgumentOutOfRangeException("privateBinPathList", privateBinPathList, String.Format("Contains invalid character for a path name, '{0}' at index {1}.", privateBinPathList[index], index));

                index = assemblyNameList.IndexOfAny(invalidPathChars);
                if (index >= 0)
                    throw new ArgumentOutOfRangeException("assemblyNameList", assemblyNameList, String.Format("Contains invalid character for a path name, '{0}' at index {1}.", assemblyNameList[index], index));

                // executableDirectory is the working directory of the executable; no private bin paths.
                foreach (String item in privateBinPathList.Split(new Char[] { ';' }))
                {
                    String text;

                    // Anticipate these
                    if (String.IsNullOrWhiteSpace(item))
                        continue;

                    text = item.Trim();

                    // If there is a rooted path, then that must be the application base, i.e. the working
                    // directory of the executable.
                    if (Path.IsPathRooted(text))
                    {
                        // A rooted entry must exist and becomes the base, and a second, different
                        // rooted entry is rejected.
                        if (!Directory.Exists(text))
                            throw new Exception(String.Format("Directory not found: {0}", text));

                        if (String.IsNullOrWhiteSpace(executableDirectory))
                            executableDirectory = text;
                        else if (!String.Equals(text, executableDirectory, StringComparison.CurrentCultureIgnoreCase))
                            throw new Exception(String.Format("UserExtensionDomainManager::Load - Too many rooted paths: '{0}' in '{1}'", text, privateBinPathList));
                    }
                    else
                    {
                        // Merge this into our allPrivateBinPath list
                        if (!String.IsNullOrWhiteSpace(allPrivateBinPaths))
                            allPrivateBinPaths += ";";

                        allPrivateBinPaths += text;
                    }
                }

                // Uses the same fallback chain as Load: the caller's trimmed appBase, then the
                // current directory, redirected to the User Extensions subfolder when that
                // directory equals prismaExe.
                if (string.IsNullOrWhiteSpace(executableDirectory))
                    executableDirectory = appBase;
                if (String.IsNullOrWhiteSpace(executableDirectory))
                {
                    executableDirectory = Environment.CurrentDirectory;
                    if (String.Equals(prismaExe, executableDirectory, StringComparison.CurrentCultureIgnoreCase))
                        executableDirectory = Path.Combine(executableDirectory, UserExtensionsDirectoryName);
                }

                #endregion Parameter Validation
                // The base and private bin paths have the same shape as in Load, so LoadHelper
                // cannot tell which form was used.
                LoadHelper(assemblyNameList, executableDirectory, allPrivateBinPaths, Host);
                return;
            }
            catch (COMException)
            {
                // All COMExceptions are already adequately representative; re-throw the exception.
                throw;
            }
            catch (Exception exn)
            {
                // Only the raw name list appears in this message, unlike the fuller summary
                // produced by Load.
                throw ConvertToCOMException(String.Format("Error loading user extension(s) '{0}.'", assemblyNameList), exn);
            }
        }

        #endregion Properties and Methods

        #region Event Handlers

        /// <summary>
        /// Uses a zero host, so the startup type is constructed with the file name only. If Load
        /// throws, the final Unload does not run and the domains stay loaded.
        /// </summary>
        public virtual void TestLoad(String displayNames, String appBase, String prismaExePath)
        {
            Unload();
            Load(displayNames, appBase, prismaExePath, 0);
            Unload();
        }
        /// <summary>
        /// The extension domain is unloaded before the reflection domain. A failure unloading the
        /// first throws before the second is attempted.
        /// </summary>
        public virtual void Unload()
        {
            if (appDomainUserExtensions != null)
                try
                {
                    AppDomain.Unload(appDomainUserExtensions);
                }
                catch (Exception exn)
                {
                    throw ConvertToCOMException("Unloading user extension", exn);
                }
                finally
                {
                    // The field is cleared even when unloading fails, so a later Unload will not
                    // retry that domain.
                    appDomainUserExtensions = null;
                }

            if (appDomainReflection != null)
                try
                {
                    AppDomain.Unload(appDomainReflection);
                }
                catch (Exception exn)
                {
                    throw ConvertToCOMException("Unloading appDomainReflection", exn);
                }
                finally
                {
                    appDomainReflection = null;
                }
        }
        /// <summary>
        /// Must be called in the default domain; the actual reflection-only load happens in the
        /// reflection domain, so the inspected assembly does not stay loaded here.
        /// </summary>
        public virtual IAssemblyInfo GetAssemblyInfo(string assemblyFile)
        {
            IAssemblyInfo result;

            try
            {
                if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
                    throw new System.InvalidOperationException("UserExtensionDomainManager::GetAssemblyInfoHelper must be invoked from the default domain.");

                // only load up the renderer specific runtime inside the isolated Reflection appDomain
                Boolean loadRuntimeAssemblies = appDomainReflection == null;
                // The domain is reused across calls until Unload clears it, and the resolver is
                // installed only when the domain is new.
                if (loadRuntimeAssemblies)
                    appDomainReflection = AppDomain.CreateDomain("UE-Reflector");

                // The cast assumes the new domain is also managed by this type. Calls on the
                // returned manager are marshaled into that domain, which is why the helpers there
                // see a non-default domain and pass their checks.
                UserExtensionDomainManager appDomainManager = (UserExtensionDomainManager)appDomainReflection.DomainManager;
                if (loadRuntimeAssemblies)
                    appDomainManager.LoadRuntimeAssembliesForReflection();

                result = appDomainManager.GetAssemblyInfoHelper(assemblyFile);
            }
            catch (Exception exn)
            {
                throw ConvertToCOMException(String.Format("UserExtensionDomainManager::GetAssemblyInfo '{0}.'", assemblyFile), exn);
            }

            return result;
        }
        /// <summary>
        /// Creates or reuses the reflection domain, rebuilds the global list there and returns its
        /// first entry, or null when the list is empty or the file is missing.
        /// </summary>
        public virtual IAssemblyInfo GetFirstGlobalUserExtension(string prismaExePath)
        {
            IAssemblyInfo result;

            try
            {
                if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
                    throw new System.InvalidOperationException("UserExtensionDomainManager::GetFirstGlobalUserExtension must be invoked from the default domain.");

                // only load up the renderer specific runtime inside the isolated Reflection appDomain
                Boolean loadRuntimeAssemblies = appDomainReflection == null;
                if (loadRuntimeAssemblies)
                    appDomainReflection = AppDomain.CreateDomain("UE-Reflector");

                UserExtensionDomainManager appDomainManager = (UserExtensionDomainManager)appDomainReflection.DomainManager;
                if (loadRuntimeAssemblies)
                    appDomainManager.LoadRuntimeAssembliesForReflection();

                // The list and cursor live in the reflection domain's manager, so they survive
                // between calls until Unload discards that domain.
                appDomainManager.BuildGlobalUserExtensionList(prismaExePath);
                result = appDomainManager.GetNextGlobalUserExtensionHelper();
            }
            catch (Exception exn)
            {
                throw ConvertToCOMException(String.Format("UserExtensionDomainManager::GetFirstGlobalUserExtension(s) '{0}.'", prismaExePath), exn);
            }

            return result;
        }
        /// <summary>
        /// Requires the reflection domain to exist already. If it was created only by
        /// GetAssemblyInfo and no list was built, the helper finds gacDeployed null and returns
        /// null.
        /// </summary>
        public virtual IAssemblyInfo GetNextGlobalUserExtension()
        {
            AppDomain appDomain;
            IAssemblyInfo result;

            try
            {
                if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
                    throw new System.InvalidOperationException("UserExtensionDomainManager::GetNextGlobalUserExtension must be invoked from the default domain.");

                appDomain = appDomainReflection;
                if (appDomain == null)
                    throw new System.InvalidOperationException("UserExtensionDomainManager::GetFirstGlobalUserExtension must be invoked from the default domain.");

                result = ((UserExtensionDomainManager)appDomain.DomainManager).GetNextGlobalUserExtensionHelper();
            }
            catch (Exception exn)
            {
                throw ConvertToCOMException("UserExtensionDomainManager::GetNextGlobalUserExtension(s)", exn);
            }

            return result;
        }
        // The handler for the ReflectionOnlyAssemblyResolve event.
        public Assembly OnReflectionOnlyAssemblyResolve(Object sender, ResolveEventArgs args)
        {
            // This handler is called only when the common language runtime tries to bind to the assembly and fails.

            if (args.Name.Contains("Runtime.Net"))
            {
                // Resolve the runtime by its 1.0 identity with the binding policy applied.
                return Assembly.ReflectionOnlyLoad(AppDomain.CurrentDomain.ApplyPolicy(IdRuntime10));
            }
            else if (args.Name.Contains("ApplicationDefinition"))
            {
                // Resolve the application definition by its 1.0 identity with the binding policy applied.
                return Assembly.ReflectionOnlyLoad(AppDomain.CurrentDomain.ApplyPolicy(IdAppDef10));
            }

            // Names are matched by substring, so any requested name containing "Runtime.Net" or
            // "ApplicationDefinition" is answered with the policy-applied 1.0 identity, whatever
            // version was asked for; any other name returns null and the bind fails as usual.
            return null;
        }

        /// <summary>
        /// Only the explicit Dispose path, where disposing is true, reaches ReleaseResources.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
                ReleaseResources();
        }
        private void ReleaseResources()
        {
        }
        #endregion Event Handlers

        #region IDisposable Implementations

        /// <summary>
        /// Dispose does not unload the domains; Unload must be called for that.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Implementations
    }
}
