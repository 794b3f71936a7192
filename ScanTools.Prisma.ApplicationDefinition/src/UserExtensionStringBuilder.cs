using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
  /// <summary>
  /// Class to build a UserExtensionString structure
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public sealed class UserExtensionStringBuilder : IDisposable
  {
    #region construction

    /// <summary>
    /// Construct a UserExtensionStringBuilder object
    /// </summary>
    /// <param name="applicationBase">String value specifying the path to the application assemblies</param>
    public UserExtensionStringBuilder(String applicationBase)
    {
      // Only null is rejected. An empty string is allowed and is what the parameterless
      // constructor forwards, and the value is not stored afterwards.
      if (applicationBase == null)
        throw new ArgumentNullException("applicationBase");
    }

    /// <summary>
    /// Constructs an empty UserExtensionStringBuilder object
    /// </summary>
    public UserExtensionStringBuilder() : this(String.Empty)
    {
      // Nothing to do in this constructor. Use the weird forwarding pattern to allow the optimizer
      // to throw away this never to be used else code.
    }
    #endregion

    #region public members

    /// <summary>
    /// The maximum number of TCHARs that the UserExtensionString acan hold
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int MaxUserExtensionString => CaldeviaInterop.MaxPath - 1;

    /// <summary>
    /// Adds a private assembly to the assembly string.
    /// </summary>
    /// <param name="assembly">The path of the assembly</param>
    /// <param name="privateBinPath">Additional private paths to search</param>
    public void AddAssembly(String assembly, String privateBinPath)
    {
    }

    /// <summary>
    /// Adds a private assembly to the assembly string.
    /// </summary>
    /// <param name="assembly">The library or executible name of the assembly</param>
    public void AddAssembly(String assembly)
    {
    }

    /// <summary>
    /// Adds a private path that the driver will search to find assemblies.
    /// </summary>
    /// <param name="privateBinPath">The path to add</param>
    public void AddPrivateBinPath(String privateBinPath)
    {
    }

    /// <summary>
    /// Builds and returns the <c>UserExtensionString</c>
    /// </summary>
    public UserExtensionString ToUserExtensionString()
    {
      // Always yields an empty UserExtensionString, whatever was passed to the add methods,
      // because nothing they receive is kept.
      return new UserExtensionString(String.Empty);
    }

    #endregion

    #region IDisposable Members
    /// <summary>
    /// Release resources used by the object
    /// </summary>
    /// <param name="disposing">True if being called by <see cref="Dispose()" />, false for finalizer</param>
    protected void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
      if (!disposing)
      {
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Frees the resources used by this object
    /// </summary>
    public void Dispose()
    {
      // With disposing set to true, Dispose(bool) takes no action, so this call has no effect
      // here.
      Dispose(true);
      // This suppresses finalization even though Dispose(true) did nothing, so a repeated Dispose
      // call is harmless.
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
