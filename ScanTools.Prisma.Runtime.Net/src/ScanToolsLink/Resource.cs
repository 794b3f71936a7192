/*
 * Resolves localized text from embedded resources. ResourceManager<T> wraps the framework
 * ResourceManager, and the type passed as T, one of the empty classes below, picks the resource
 * set by its full name. The enum overloads use the enum member's name as the key and return a
 * message string in place of throwing. ScanErrorActionUIResources reads its fixed set of scan
 * error dialog labels once, when it is built.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Runtime.InteropServices;

namespace ScanToolsLink {

  /// <summary>
  /// Defines the base object used to resolve type-names and message codes into localized
  /// internationalizable resource text.
  /// </summary>
  internal class ResourceManager<T> {

    /// <summary>
    /// The framework manager finds the resource set from T's full name and assembly. The culture is
    /// kept here, so every lookup uses this one culture even if the thread's culture changes later.
    /// </summary>
    internal ResourceManager(CultureInfo culture) {
      Type type = typeof(T);
      resourceManager = new System.Resources.ResourceManager(type);
      UICulture = culture;
    }

    /// <summary>
    /// Takes the UI culture of the thread that creates the instance, once, at construction.
    /// </summary>
    internal ResourceManager() : this(Thread.CurrentThread.CurrentUICulture) {

    }

    //Retrieve the resource string associated with the parameter key.
    internal string GetString(string key) {
        // Returns null when the key is absent from the set and its fallbacks. It throws when no
        // resource set can be found for T at all; only the enum overloads catch that.
        return resourceManager.GetString(key, UICulture);
    }

    internal string GetString(Renvivik.ScanTools.Prisma.Runtime.ImageQualityCheck code, [MarshalAs(UnmanagedType.U1)] bool required) {
      try {
        {
          // The key is the enum member's name. For example, EditErrorCode.Normal looks up
          // "Normal".
          string text = GetString(code.ToString());
          // When required is true and the text is null or whitespace, this returns a placeholder
          // made of T's full name and the member name, such as "ScanToolsLink.EditErrors.Normal".
          // When required is false, this can return null or an empty string.
          return required && String.IsNullOrWhiteSpace(text) ? String.Format("{0}.{1}", typeof(T).ToString(), code) : text;
        }

      }
      catch (Exception error) {
        // Any failure comes back as readable text, so callers such as EditErrorFactory never need
        // to handle an exception from a lookup.
        return String.Format("Resolving '{0}.{1}': {2}", typeof(T), code, error.Message);
      }


    }

    internal string GetString(Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode code, [MarshalAs(UnmanagedType.U1)] bool required) {
      try {
        {
          string text = GetString(code.ToString());
          return required && String.IsNullOrWhiteSpace(text) ? String.Format("{0}.{1}", typeof(T).ToString(), code) : text;
        }

      }
      catch (Exception error) {
        return String.Format("Resolving '{0}.{1}': {2}", typeof(T), code, error.Message);
      }


    }

    internal string GetString(Renvivik.ScanTools.Prisma.Runtime.CommError code, [MarshalAs(UnmanagedType.U1)] bool required) {
      try {
        {
          string text = GetString(code.ToString());
          return required && String.IsNullOrWhiteSpace(text) ? String.Format("{0}.{1}", typeof(T).ToString(), code) : text;
        }
      }
      catch (Exception error) {
        return String.Format("Resolving '{0}.{1}': {2}", typeof(T), code, error.Message);
      }
    }

    internal string GetString(Renvivik.ScanTools.Prisma.Runtime.ExpectedSheet code, [MarshalAs(UnmanagedType.U1)] bool required) {
      try {
        {
          string text = GetString(code.ToString());
          return required && String.IsNullOrWhiteSpace(text) ? String.Format("{0}.{1}", typeof(T).ToString(), code) : text;
        }

      }
      catch (Exception error) {
        return String.Format("Resolving '{0}.{1}': {2}", typeof(T), code, error.Message);
      }


    }

    internal string GetString(Renvivik.ScanTools.Prisma.ApplicationDefinition.Stacker code, [MarshalAs(UnmanagedType.U1)] bool required) {
      try {
        {
          string text = GetString(code.ToString());
          return required && String.IsNullOrWhiteSpace(text) ? String.Format("{0}.{1}", typeof(T).ToString(), code) : text;
        }

      }
      catch (Exception error) {
        return String.Format("Resolving '{0}.{1}': {2}", typeof(T), code, error.Message);
      }


    }

    /// <summary>
    /// EditErrorFactory calls this overload with required set to false, so missing texts can come
    /// back as null. MakeEditError checks its reason text for whitespace, but other texts are
    /// passed on as they are.
    /// </summary>
    internal string GetString(Renvivik.ScanTools.Prisma.Runtime.EditErrorCode code, [MarshalAs(UnmanagedType.U1)] bool required) {
      try {
        {
          string text = GetString(code.ToString());
          return required && String.IsNullOrWhiteSpace(text) ? String.Format("{0}.{1}", typeof(T).ToString(), code) : text;
        }

      }
      catch (Exception error) {
        return String.Format("Resolving '{0}.{1}': {2}", typeof(T), code, error.Message);
      }


    }

    //The implementation underlying this class.
    public System.Resources.ResourceManager resourceManager;

    //This reveals the culture to which the associated resource-object is localized to.
    public CultureInfo UICulture;
  }

  /// <summary>
  /// Specialized class relating to miscellaneous static components.
  /// </summary>
  internal class MiscResource {

    /// <summary>
    /// The empty classes below hold no data; each one exists only so its full name can act as a
    /// resource key when used as T.
    /// </summary>
    public MiscResource() {

    }

  }


  /// <summary>
  /// Specialized class relating to Scanning Errors.
  /// </summary>
  internal class ScanErrors {

    public ScanErrors() {

    }
  }

  /// <summary>
  /// Specialized class relating to Edit Support.
  /// </summary>
  internal class EditErrors {

    /// <summary>
    /// Used as T by EditErrorFactory, whose lookups are keyed by EditErrorCode names.
    /// </summary>
    public EditErrors() {

    }
  }

  internal class RecoveryInstructions {

    public RecoveryInstructions() {

    }

  }

  internal class ScanErrorActionUI {

    public ScanErrorActionUI() {

    }

  }

  /// <summary>
  /// UI Options for the scan error dialog.
  /// </summary>
  internal class ScanErrorActionUIResources {

    private ResourceManager<ScanErrorActionUI> resourceManager;

    private string GetString(string key) {
      return resourceManager.GetString(key);
    }

    /// <summary>
    /// Each label is looked up once, in the constructor's UI culture, through the plain string
    /// lookup. A missing key leaves its field null, with no placeholder.
    /// </summary>
    public ScanErrorActionUIResources() {
      resourceManager = new ResourceManager<ScanErrorActionUI>();
      IgnoreError = resourceManager.GetString("IgnoreError");
      TooltipIgnoreError = resourceManager.GetString("TooltipIgnoreError");
      RescanSheet = resourceManager.GetString("RescanSheet");
      TooltipRescanSheet = resourceManager.GetString("TooltipRescanSheet");
      ResumeScanning = resourceManager.GetString("ResumeScanning");
      TooltipResumeScanning = resourceManager.GetString("TooltipResumeScanning");
      QueueAndResume = resourceManager.GetString("QueueAndResume");
      TooltipQueueAndResume = resourceManager.GetString("TooltipQueueAndResume");
      AcceptAsIs = resourceManager.GetString("AcceptAsIs");
      TooltipAcceptAsIs = resourceManager.GetString("TooltipAcceptAsIs");
      CancelDocument = resourceManager.GetString("CancelDocument");
      TooltipCancelDocument = resourceManager.GetString("TooltipCancelDocument");
      EndSession = resourceManager.GetString("EndSession");
      TooltipEndSession = resourceManager.GetString("TooltipEndSession");
    }

    /// <summary>
    /// Each label is paired with the Tooltip field that follows it, and each field name matches its
    /// resource key.
    /// </summary>
    public readonly string IgnoreError;
    public readonly string TooltipIgnoreError;
    public readonly string RescanSheet;
    public readonly string TooltipRescanSheet;
    public readonly string ResumeScanning;
    public readonly string TooltipResumeScanning;
    public readonly string QueueAndResume;
    public readonly string TooltipQueueAndResume;
    public readonly string AcceptAsIs;
    public readonly string TooltipAcceptAsIs;
    public readonly string CancelDocument;
    public readonly string TooltipCancelDocument;
    public readonly string EndSession;
    public readonly string TooltipEndSession;
  }
}
