/*
 * Gives application definition elements a common base. Each element keeps a list of diagnostics (a
 * message with a severity), a link to its owning Application, a name, a tag and an id set in the
 * base constructor. Read-only state is taken from the owning Application, and CheckReadOnly throws
 * when that state is set. Description text is built by each derived class's AppendDescriptionTo.
 * File-backed elements and profiles add a file path, an existence check, and the naming and
 * duplicate checks used while loading; DescriptionHelper turns booleans and blank strings into
 * display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Provides readability optionally showing current selection.
	/// </summary>
	internal class DescriptionHelper {

		/// <summary>
		/// Get human or binary readable Enabled or Disabled
		/// </summary>
		/// <param name="enabled"></param>
		/// <returns></returns>
		public static string ToStringEnabled(bool enabled) {
			if (enabled) {
				return "Enabled";
			}

			return "Disabled";
		}

		/// <summary>
		/// Get human readable Yes
		/// </summary>
		/// <param name="yes"></param>
		/// <returns></returns>
		public static string ToStringYes(bool yes) {
			if (yes) {
				return "Yes";
			}

			return "No";
		}

		/// <summary>
		/// Get human readable on or off.
		/// </summary>
		/// <param name="on"></param>
		/// <returns></returns>
		public static string ToStringOn(bool on) {
			if (on) {
				return "on";
			}

			return "off";
		}

		/// <summary>
		/// Readable form of an empty barcode symbology
		/// </summary>
		/// <param name="inputValue"></param>
		/// <returns></returns>
		public static string ToStringOrCurrentFileBarSelection(string inputValue) {
			// Whitespace-only input counts as empty, so "   " yields the placeholder rather than
			// the blanks; the same holds for ToStringDefault and ToStringOrCurrentDate.
			if (!String.IsNullOrWhiteSpace(inputValue)) {
				return inputValue;
			}

			return "*** current file bar selection ***";
		}

		/// <summary>
		/// Readable form of a default value
		/// </summary>
		/// <param name="inputValue"></param>
		/// <returns></returns>
		public static string ToStringDefault(string inputValue) {
			if (!String.IsNullOrWhiteSpace(inputValue)) {
				return inputValue;
			}

			return "*** default ***";
		}

		/// <summary>
		/// Readable form of an empty date string
		/// </summary>
		/// <param name="inputValue"></param>
		/// <returns></returns>
		public static string ToStringOrCurrentDate(string inputValue) {
			if (!String.IsNullOrWhiteSpace(inputValue)) {
				return inputValue;
			}

			return "*** current date ***";
		}

		/// <summary>
		/// Returns the replacement option depending on the incoming data
		/// </summary>
		/// <param name="convReplaceExistingFiles"></param>
		/// <returns></returns>
		public static ConversionOutputMode GetReplaceOption(bool convReplaceExistingFiles)
		{
			ConversionOutputMode replaceOption;

			// Only two modes come out of this mapping: true gives Replace and false gives Append.
			if (convReplaceExistingFiles) {
				replaceOption = ConversionOutputMode.Replace;
			} else {
				replaceOption = ConversionOutputMode.Append;
			}

			return replaceOption;
		}
	}

	// *************************************************************************
	// *** public ***
	// *************************************************************************

	#region Diagnostic

	/// <summary>
	/// A message with a severity attached to an application definition element
	/// </summary>
	public sealed class Diagnostic
	{
		/// <summary>
		/// Both fields are set once in the internal constructor, so code outside the assembly
		/// creates instances only through the Warning, Info and Error factories below.
		/// </summary>
		internal readonly string _Message;
		internal readonly DiagnosticSeverity _DiagnosticSeverity;

		internal Diagnostic(string message, DiagnosticSeverity severity)
		{
			_Message = message;
			_DiagnosticSeverity = severity;
		}

		public static Diagnostic Warning(string message)
		{
			return new Diagnostic(message, DiagnosticSeverity.Warning);
		}

		public static Diagnostic Info(string message)
		{
			return new Diagnostic(message, DiagnosticSeverity.Info);
		}

		public static Diagnostic Error(string message)
		{
			return new Diagnostic(message, DiagnosticSeverity.Error);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string Message {
			get {
				return _Message;
			}
		}

		[DefaultValue("ApplicationDefinition::DiagnosticSeverity::Hidden")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DiagnosticSeverity DiagnosticSeverity {
			get {
				return _DiagnosticSeverity;
			}
		}
	}

	#endregion // Diagnostic

	#region ApplicationElement

	/// <summary>
	/// Base class to all application definition elements
	/// </summary>
	public abstract class ApplicationElement
	{
		/// <summary>
		/// This public field and the Tag property share the same storage, so writing the field
		/// changes Tag even though Tag's setter is internal.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object _Tag = null;

		#region Diagnostics 

		/// <summary>
		/// Diagnostics wraps this same list without copying it, so entries added later through
		/// Warning, Info or Error show up in a wrapper obtained earlier.
		/// </summary>
		internal List<Diagnostic> _Diagnostics = new List<Diagnostic>();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadOnlyCollection<Diagnostic> Diagnostics {
			get {
				return _Diagnostics.AsReadOnly();
			}
		}

		#endregion // Diagnostics

		#region Application

		internal Application _Application;

		public Application Application {
			get {
				return _Application;
			}
			internal set {
				_Application = value;
			}
		}

		#endregion // Application

		#region IsReadOnly

		/// <summary>
		/// The Application's ReadOnly flag is read on every call, so an element follows later
		/// changes to it. An element with no Application is never read-only.
		/// </summary>
		public bool IsReadOnly
		{
			get {
				if (_Application != null) {
					return _Application.ReadOnly;
				}

				return false;
			}
		}

		/// <summary>
		/// Throws InvalidOperationException whenever IsReadOnly is true, so a member that calls
		/// this before changing anything leaves the element unchanged in that case.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected void CheckReadOnly()
		{
			if (IsReadOnly)
				throw new InvalidOperationException("Object is read-only and cannot be modified");
		}
		#endregion // IsReadOnly

		internal long CaldeviaId;

		#region Error, Warning, Info

		/// <summary>
		/// These add to this element's own list and do not call CheckReadOnly, so diagnostics can
		/// still be recorded on a read-only element.
		/// </summary>
		internal void Warning(string message)
		{
			Diagnostic diag = new Diagnostic(message, DiagnosticSeverity.Warning);
			_Diagnostics.Add(diag);
		}

		internal void Info(string message)
		{
			Diagnostic diag = new Diagnostic(message, DiagnosticSeverity.Info);
			_Diagnostics.Add(diag);
		}

		internal void Error(string message)
		{
			Diagnostic diag = new Diagnostic(message, DiagnosticSeverity.Error);
			_Diagnostics.Add(diag);
		}

		#endregion // Error, Warning, Info

		#region Description

		/// <summary>
		/// Description calls this with a new, empty builder each time, so an override only appends
		/// and never needs to clear earlier text.
		/// </summary>
		internal abstract void AppendDescriptionTo(StringBuilder desc);

		#endregion // Description

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected string _Name = string.Empty;

		#region Construction

		/// <summary>
		/// The application may be null; the element then reports IsReadOnly as false until
		/// Application is set.
		/// </summary>
		internal ApplicationElement(Application application)
		{
			_Application = application;
			// Every element gets its own CaldeviaId at construction, before any derived constructor
			// runs.
			CaldeviaId = CaldeviaInterop.CreateCaldeviaGuid();
		}

		#endregion // Construction

		#region Unload
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void Unload()
		{
		}

		#endregion // Unload

		#region Proprties

		public virtual object Tag
		{
			get {
				return _Tag;
			}
			internal set {
				_Tag = value;
			}
		}

		#region Validate

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Validate()
		{
		}

		#endregion // Validate

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual string Name {
			get {
				return _Name;
			}
			internal set {
				_Name = value;
			}
		}

		#region ToString

		/// <summary>
		/// Reports only the read-only state, not the name or the file.
		/// </summary>
		public override string ToString()
		{
			return string.Format("IsReadOnly={0}", IsReadOnly);
		}

		#endregion // ToString

		#region Description

		/// <summary>
		/// Nothing is cached. Every read runs AppendDescriptionTo again, so the text reflects the
		/// element's current state.
		/// </summary>
		public virtual string Description
		{
			get {
				StringBuilder desc = new StringBuilder();

				AppendDescriptionTo(desc);

				return desc.ToString();
			}
		}

		#endregion // Description

		#endregion // Proprties
	} // public abstract class ApplicationElement

	#endregion // ApplicationElement

	#region FileBackedElement

	/// <summary>
	/// Base class for all profile definition elements
	/// </summary>
	public abstract class FileBackedElement : ApplicationElement
	{
		/// <summary>
		/// Starts as an empty string rather than null, so ThrowIfSameFile can call ToUpper on it
		/// for a profile whose file was never set.
		/// </summary>
		protected internal string _File = string.Empty;
		internal FileBackedElement(Application application) : base(application)
		{
		}

		/// <summary>
		/// A null or blank path gives ArgumentException. Any path for which File.Exists returns
		/// false gives ApplicationDefinitionException.
		/// </summary>
		internal static void EnsureFileExists(string file)
		{
			if (string.IsNullOrWhiteSpace(file)) {
				throw new ArgumentException("Cannot be null or empty string.", "file");
			}

			if (!System.IO.File.Exists(file)) {
				throw new ApplicationDefinitionException(string.Format("'{0}' not found or path too long.", file));
			}
		}

		#region Properties

		public string File
		{
			get {
				return _File;
			}
			internal set {
				_File = value;
			}
		}

		#endregion // Properties

	}

	#endregion // FileBackedElement

	#region Profile
	/// <summary>
	/// Base class for profiles loaded from a file
	/// </summary>
	public abstract class Profile : FileBackedElement
	{
		internal Profile(Application application) : base(application)
		{
		}

		/// <summary>
		/// The name is the file name without its folder or extension, so "C:\p\Invoice.xml" gives
		/// "Invoice". The comparison is case-sensitive, so an existing "invoice" does not block it,
		/// but an existing "Invoice" throws.
		/// </summary>
		internal static string MakeNameFromFile<T>(string fileBeingLoaded, IEnumerable<T> profiles) where T: Profile {
			string newName = Path.GetFileNameWithoutExtension(fileBeingLoaded);

			foreach (T profile in profiles) {
				if (profile.Name == newName) {
					throw new InvalidOperationException(string.Format("'{0}' has the same Name as existing file '{1}'", fileBeingLoaded, profile.File));
				}
			}

			return newName;
		}

		/// <summary>
		/// Derives the name the same way without checking it against loaded profiles.
		/// </summary>
		internal static string MakeNameFromFile(string file) {
			return Path.GetFileNameWithoutExtension(file);
		}

		/// <summary>
		/// This method never returns normally; every call throws, and the message combines both
		/// paths.
		/// </summary>
		internal static void AlreadyLoadedException(string fileBeingLoaded, string existingFile)
		{
			throw new InvalidOperationException(string.Format("'{0}' is already loaded or has the same underlying ID as existing file '{1}'", fileBeingLoaded, existingFile));
		}

		#region loading

		/// <summary>
		/// Throws an exception if the file has been loaded already.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="fileBeingLoaded"></param>
		/// <param name="profiles"></param>
		internal static void ThrowIfSameFile<T>(string fileBeingLoaded, IEnumerable<T> profiles) where T: Profile
		{
			// The paths are compared as plain strings after upper-casing them with the current
			// culture. Two different spellings of the same file, such as a relative and a full
			// path, do not match.
			foreach (T profile in profiles) {
				if (profile._File.ToUpper() == fileBeingLoaded.ToUpper()) {
					throw new InvalidOperationException(string.Format("Profile '{0}' already loaded.", fileBeingLoaded));
				}
			}
		}

		internal void ThrowIfSameID<T>(string fileBeingLoaded, IEnumerable<T> profiles) where T: Profile
		{
		}

		#endregion // loading

	} // public abstract class Profile
	#endregion // Profile
}
