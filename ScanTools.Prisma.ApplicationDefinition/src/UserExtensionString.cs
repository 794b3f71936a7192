using System;
using System.Diagnostics;
using System.IO;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
   /// <summary>
   /// Parse the spec string representing user extensions into its member parts:
   /// Application base, private bin path, and assemmbly list.
   /// </summary>
   [DebuggerDisplay("ApplicationBase={ApplicationBase}, Assemblies={Assemblies}, PrivateBinPath={PrivateBinPath}")]
   public sealed class UserExtensionString : IDisposable
   {
      /// <summary>
      /// The string representing the user extensions.
      /// </summary>
      string Spec = string.Empty;

      /// <summary>
      /// The individual parts are separated by semi-colons.
      /// </summary>
      readonly sbyte Separator = 59;

      /// <summary>
      /// Mark the separator between the assemblies and the path by a right-facing arrow character ('&gt;').
      /// </summary>
      readonly sbyte FieldSeparator = 62;

      /// <summary>
      /// The base of application at runtime. Typically this would be the location where Classic
      /// Prisma is installed.
      /// </summary>
      string _ApplicationBase = string.Empty;

      /// <summary>
      /// The private bin path representing the search path to be used by the runtime to load the assemblies.
      /// </summary>
      string _PrivateBinPath = string.Empty;

      /// <summary>
      /// The list of assemblies that are provided by the users as "Extensions"
      /// </summary>
      string _Assemblies = string.Empty;

      /// <summary>
      /// Initializes a new instance of the <see cref="UserExtensionString"/> class.
      /// </summary>
      /// <param name="spec">The user extension string provided by the AD.xml file via AD.xsd.</param>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public UserExtensionString(string spec)
      {
         // Spec is stored before the null check, but a null spec throws, so no instance ever keeps
         // a null Spec.
         Spec = spec;
         if (Spec == null)
            throw new ArgumentNullException(nameof(spec));
         // An empty or whitespace-only spec is accepted and leaves ApplicationBase, PrivateBinPath
         // and Assemblies as empty strings.
         if (!string.IsNullOrWhiteSpace(Spec))
         {
            // There must be exactly one FieldSeparator. Zero or two or more of them throw. For
            // example, "C:\App;bin;plugins>a.dll,b.dll" gives ApplicationBase "C:\App",
            // PrivateBinPath "bin;plugins" and Assemblies "a.dll,b.dll".
            string[] parts = Spec.Split((char)FieldSeparator);
            if (parts.Length == 2)
            {
               ParsePaths(parts[0]);
               // The assembly part is kept raw and never trimmed. In "C:\App;bin > a.dll",
               // Assemblies becomes " a.dll".
               _Assemblies = parts[1];
            }
            else
            {
               throw new ArgumentException("Input is not in the standard format 'csv-path-spec > csv-assembly-list'.",
                  nameof(spec));
            }
         }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="UserExtensionString"/> class.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public UserExtensionString() { }

      /// <summary>
      /// The path where the users are storing their extra .dlls.
      /// Usually they would be in the Binary directory of a Classic Prisma installation, to enable
      /// SmartEvaluation.
      /// </summary>
      [System.ComponentModel.DefaultValue("")]
      public string ApplicationBase
      {
         get
         {
            return _ApplicationBase;
         }
      }

      /// <summary>
      /// A list of .dll files, comma-delimited.
      /// </summary>
      [System.ComponentModel.DefaultValue("")]
      public string Assemblies
      {
         get
         {
            return _Assemblies;
         }
      }

      /// <summary>
      /// The path to privately load the user's .dll files.
      /// </summary>
      [System.ComponentModel.DefaultValue("")]
      public string PrivateBinPath
      {
         get
         {
            return _PrivateBinPath;
         }
      }

      /// <summary>
      /// Parse the '<paramref name="spec"/>', splitting it into its main components:
      /// <see cref="_ApplicationBase"/> and <see cref="_PrivateBinPath"/>
      /// </summary>
      /// <param name="spec">The string representing the concatenation of path(s).</param>
      private void ParsePaths(string spec)
      {
         string pallet;
         // Empty or blank entries, such as those from ";;" or a trailing Separator, are skipped
         // below.
         string[] pallets = spec.Split((char)Separator);
         for (int index = 0; index < pallets.Length; index++)
         {
            pallet = pallets[index];
            if (!string.IsNullOrWhiteSpace(pallet))
            {
               // Trimming comes before the rooted test and storage, so surrounding spaces affect
               // neither.
               pallet = pallet.Trim();
               if (Path.IsPathRooted(pallet))
               {
                  // The first rooted entry becomes ApplicationBase wherever it appears. Relative
                  // entries placed before it still go to PrivateBinPath.
                  if (string.IsNullOrWhiteSpace(_ApplicationBase))
                  {
                     _ApplicationBase = pallet;
                  }
                  else
                  {
                     // A repeat is matched ignoring case under the current culture. Any other
                     // second rooted path throws an ArgumentException that names no parameter.
                     if (string.Equals(pallet, _ApplicationBase, StringComparison.CurrentCultureIgnoreCase))
                     {
                        // ignore since the ApplicationBase and especially the PrivateBinPath
                        // will run into File.IO exceptions because of System cannot find the
                        // duplicate ApplicationBase repeated (e.g from PrivateBinPath)
                     }
                     else
                        throw new ArgumentException(string.Format("Too many rooted paths: '{0}' in '{1}'", pallet, _ApplicationBase));
                  }
               }
               else
               {
                  if (string.IsNullOrWhiteSpace(_PrivateBinPath))
                  {
                     _PrivateBinPath = pallet;
                  }
                  else
                  {
                     // Relative entries are joined with Separator in their original order.
                     // Duplicates are kept.
                     _PrivateBinPath += (char)Separator;
                     _PrivateBinPath += pallet;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Return the original specification string as the result for this method.
      /// </summary>
      /// <returns>The original string, '<see cref="Spec"/>'.</returns>
      public sealed override string ToString()
      {
         // This returns the spec exactly as given, untrimmed and not rebuilt from the parsed
         // parts. The parameterless constructor yields an empty string.
         return Spec;
      }

      /// <summary>
      /// Releases the managed resources used by this instance.
      /// </summary>
      void ReleaseManagedResources()
      {
      }

      /// <summary>
      /// Releases the unmanaged resources used by this instance and optionally releases the managed resources.
      /// </summary>
      /// <param name="disposing"><c>True</c> to release both managed and unmanaged resources; otherwise, <c>false</c>
      /// to release only unmanaged resources.</param>
      protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
      {
         if (disposing)
         {
            ReleaseManagedResources();
         }
      }

      /// <summary>
      /// Releases all resources used by this <see cref="UserExtensionString"/>.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
   }
}
