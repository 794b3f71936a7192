/*
 * Holds the settings for converting scanned data: whether to suppress the data file, the NCS
 * header year format, and one output-format object chosen when the profile is constructed. Setters
 * call CheckReadOnly before they change anything. ValidateProfile checks the application link,
 * then the application, then the output format. SaveToFile checks the target path, validates, and
 * then passes the profile to CaldeviaInterop. A native handle is fetched lazily by GetHandle,
 * which also takes a reference on the application; ReleaseHandle gives both back, and Unload and
 * Dispose both lead there.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.ConstrainedExecution;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;


namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{   
    [DebuggerDisplay("OutputFormat={OutputFormat}, SuppressDataFile={SuppressDataFile}, NcsHeaderYearFormat={NcsHeaderYearFormat} ConvertedRecords.Count={ConvertedRecords.Count}")]
    public sealed class ConversionProfile : Profile, IDisposable
    {
        #region Public

        #region Nested Types

        /// <summary>
        /// The Description texts serve as display labels; EnumHelper.GetDescription is how this
        /// class turns its other enum values into such text.
        /// </summary>
        public enum ScanningMode
        {
            [Description("Write data file and converted data")]
            WriteDataAndConvertedDataFiles,

            [Description("Write converted data only")]
            WriteConvertedDataOnly
        };

        #endregion

        #region Static Data

        /// <summary>
        /// SaveToFile neither appends nor checks this extension; it uses whatever path the caller
        /// passes.
        /// </summary>
        public static readonly string FileExtension = ".CaldeviaCnvPrf";
        /// <summary>
        /// Has one overload per concrete output format. Accept chooses the overload from the
        /// profile's OutputFormatType, so a visitor never has to test types itself.
        /// </summary>
        public interface IOutputFormatVisitor
        {
            void Visit(Ibm3881OutputFormat outputFormat);
            void Visit(DossierOutputFormat outputFormat);
            void Visit(SpssOutputFormat outputFormat);
            void Visit(FixedOutputFormat outputFormat);
            void Visit(DelimitedAsciiOutputFormat outputFormat);
        }

        /// <summary>
        /// TwoDigits has the same underlying value as TwoDigit, so the two names compare equal, and
        /// a switch cannot list both as separate case labels.
        /// </summary>
        public enum YearFormatType
        {
            [Description("Two Digit")]
            TwoDigit,
            [Description("Four Digit (19xx)")]
            FourDigit19xx,
            [Description("Four Digit (20xx)")]
            FourDigit20xx,
            // Other names that callers use.
            TwoDigits = TwoDigit
        }
        #endregion

        #region Construction
        /// <summary>
        /// A whitespace-only path is rejected along with null and empty. File.Exists also returns
        /// false for malformed or inaccessible paths, which is why the second message is worded
        /// broadly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ValidateConversionProfileFile(string value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException("conversionProfileFile cannot be null or empty string.");
            }
            if (!System.IO.File.Exists(value))
            {
                throw new ApplicationDefinitionException("Conversion Profile file not found or path too long.");
            }
        }

        #endregion
        #region Data
        /// <summary>
        /// DefaultValue(false) matches the field initializer. The MarshalAs U1 attributes marshal
        /// the bool as a single byte.
        /// </summary>
        [DefaultValue(false)]
        public bool SuppressDataFile
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => _SuppressDataFile;
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // The read-only check runs first, so a read-only profile throws here even when the
                // value would be rejected for SPSS anyway.
                CheckReadOnly();
                // Only true is refused, and only for SPSS; setting false is accepted for every
                // format. The check reads the format bound at construction.
                if (value && _OutputFormat.OutputFormatType == OutputFormatType.SpssForWindows)
                {
                    throw new ArgumentException("Setting SuppressDataFile to true is invalid for SPSS.");
                }
                _SuppressDataFile = value;
            }
        }

        #endregion
        #region ExecutionEnvironment

        /// <summary>
        /// No range check is made, so any value is stored as given. Until it is set, the field's
        /// zero default means TwoDigit.
        /// </summary>
        public YearFormatType NcsHeaderYearFormat
        {
            get => _NcsHeaderYearFormat;
            set 
            {
                CheckReadOnly();
                _NcsHeaderYearFormat = value;
            }
        }
        #endregion
        #region Validation
        /// <summary>
        /// Checks only that an application is attached and that the output format is valid; it does
        /// not check the application itself, which ValidateProfile adds.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override sealed void Validate()
        {
            if (_Application == null)
            {
                throw new InvalidOperationException("Conversion profile must be associated with an application.");
            }
           
            _OutputFormat.Validate();
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ValidateProfile()
        {
            if (_Application == null)
            {
                throw new InvalidOperationException("Conversion profile must be associated with an application.");
            }
            // Any failure from the application is rethrown as ApplicationDefinitionException,
            // keeping the original as the inner exception, so callers handle a single exception
            // type.
            try
            {
                _Application.Validate();
            }
            catch (Exception exception)
            {
                throw new ApplicationDefinitionException("Conversion profile is associated with an application that is incomplete and/or invalid.", exception);
            }
            catch
            {
                throw new ApplicationDefinitionException("Conversion profile is associated with an application that is incomplete and/or invalid.");
            }

            // Runs after the application check, so a problem in the application is reported before
            // a problem in the output format.
            Validate();
        }
		#endregion
		#region OutputFormat

        /// <summary>
        /// Dispatches on the OutputFormatType value rather than the runtime type. Each cast relies
        /// on BindToOutputFormat having created the class that matches that value; for example,
        /// Fixed leads to Visit(FixedOutputFormat).
        /// </summary>
        public void Accept(IOutputFormatVisitor visitor)
        {
            if (visitor == null)
            {
                throw new ArgumentNullException("visitor");
            }

            switch (_OutputFormat.OutputFormatType)
            {
                case OutputFormatType.DelimitedAscii:
                    {
                        var outputFormat = _OutputFormat;
                        visitor.Visit((DelimitedAsciiOutputFormat)outputFormat);
                    } break;

                case OutputFormatType.Dossier:
                    {
                        var outputFormat = _OutputFormat;
                        visitor.Visit((DossierOutputFormat)outputFormat);
                    } break;

                case OutputFormatType.Fixed:
                    {
                        var outputFormat = _OutputFormat;
                        visitor.Visit((FixedOutputFormat)outputFormat);
                    } break;

                case OutputFormatType.Ibm3881:
                    {
                        var outputFormat = _OutputFormat;
                        visitor.Visit((Ibm3881OutputFormat)outputFormat);
                    } break;

                case OutputFormatType.SpssForWindows:
                    {
                        var outputFormat = _OutputFormat;
                        visitor.Visit((SpssOutputFormat)outputFormat);
                    } break;

                // Reached for any OutputFormatType value not listed above.
                default:
                    throw new InternalException("ConversionProfile::Visit: encountered invalid output format type");
            }
        }

        /// <summary>
        /// With Content visibility, a designer serializer writes out the format's own properties
        /// rather than a reference to the object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        internal OutputFormat OutputFormat => _OutputFormat;
        #endregion
        #region String
        /// <summary>
        /// Writes labelled lines in a fixed order: file name, application number and name, suppress
        /// flag, output format, and year format, followed by the output format's own description
        /// and a blank line. The application is used without a null check, so one must be attached.
        /// </summary>
        internal sealed override void AppendDescriptionTo(StringBuilder desc)
        {
            desc.AppendFormat(string.Format("Conversion Profile File Name: {0}", Name));
            desc.AppendLine();

            var app = _Application;
            desc.AppendFormat(string.Format("Application: {0} - {1}", app.AppNumber, app.Name));
            desc.AppendLine();

            string suppressDataFileString = _SuppressDataFile ? "Yes" : "No";
            desc.AppendFormat(string.Format("During Scanning, Suppress Data File: {0}", suppressDataFileString));
            desc.AppendLine();

            var outputFormat = _OutputFormat;
            desc.AppendFormat(string.Format("Output format: {0}", EnumHelper.GetDescription(outputFormat.OutputFormatType)));
            desc.AppendLine();

            var ncsHeaderYearFormat = _NcsHeaderYearFormat;
            desc.AppendFormat(string.Format("NCS Header Year Format: {0}", EnumHelper.GetDescription(ncsHeaderYearFormat)));
            desc.AppendLine();

            _OutputFormat.AppendDescriptionTo(desc);
            desc.AppendLine();
        }

        /// <summary>
        /// Gives a one-line summary using enum names rather than descriptions, e.g.
        /// "OutputFormat=Fixed, SuppressDataFile=False, NcsHeaderYearFormat=TwoDigit".
        /// </summary>
        public override sealed string ToString()
        {
            var outputFormat = _OutputFormat;
            return $"OutputFormat={outputFormat.OutputFormatType}, SuppressDataFile={_SuppressDataFile}, NcsHeaderYearFormat={_NcsHeaderYearFormat}";
        }
        #endregion
		#region C

        /// <summary>
        /// Both branches end in Unload through different helpers, so the handle is released
        /// whichever way disposal happens.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                 DisposeManagedResources();
            }
            else
            {
                DisposeUnmanagedResources();
            }
        }
        public void Dispose()
        {
            // Cleanup has already run, so SuppressFinalize tells the runtime not to finalize the
            // object again.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
		#region Save/Conversion
        /// <summary>
        /// Checks the path step by step, with each failure becoming an
        /// ApplicationDefinitionException. It then validates the profile, and only after that
        /// writes through CaldeviaInterop.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SaveToFile(string conversionProfileFile)
        {
            if (String.IsNullOrWhiteSpace(conversionProfileFile))
            {
                throw new ArgumentException("conversionProfileFile cannot be null or empty string.");
            }
            string filePath = null;
            try
            {
                // A relative path is resolved against the process's current directory; invalid
                // path characters or formats throw here.
                filePath = Path.GetFullPath(conversionProfileFile);
            }
            catch (Exception exc)
            {
                throw new ApplicationDefinitionException("Unable to get full path for file.", exc);
            }
            if (String.IsNullOrEmpty(filePath))
            {
                throw new ApplicationDefinitionException("Unable to get full path for file.");
            }
            try
            {
                // Returns null for a root such as "C:\", which the empty check below turns into an
                // exception.
                filePath = Path.GetDirectoryName(filePath);
            }
            catch (Exception exc)
            {
                throw new ApplicationDefinitionException("Unable to get directory for file.", exc);
            }
            if (String.IsNullOrEmpty(filePath))
            {
                throw new ApplicationDefinitionException("Unable to get directory for file.");
            }
            // Only the parent directory has to exist; the file itself does not.
            if (!Directory.Exists(filePath))
            {
                throw new ApplicationDefinitionException(String.Format(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application.FormatProvider, "Directory not found for '{0}'.", filePath));
            }
            // An invalid profile throws here, before SaveConversionProfile is ever called.
            ValidateProfile();
            try
            {
                // Receives the path exactly as the caller gave it, not the full path worked out
                // above.
                CaldeviaInterop.SaveConversionProfile(this, conversionProfileFile);
                // Name and _File change only after the save succeeds, e.g.
                // "C:\Forms\Exam1.CaldeviaCnvPrf" gives Name "Exam1".
                Name = Path.GetFileNameWithoutExtension(conversionProfileFile);
                _File = conversionProfileFile;
            }
            catch (Exception exc)
            {
                throw new ApplicationDefinitionException("SaveConversionProfile Error", exc);
            }
            catch
            {
                throw new ApplicationDefinitionException("SaveConversionProfile Error");
            }
        }

        #endregion
        #endregion
        #region Internal

        #region Construction
        /// <summary>
        /// Creates the output format at once; an unsupported type throws ArgumentException, so the
        /// constructor fails.
        /// </summary>
        internal ConversionProfile(Application application, OutputFormatType outputFormatType) : base(application)
        {
            BindToOutputFormat(outputFormatType);
        }

        #endregion
        #region Diagnostics

        #endregion
        #region Handle Management

        /// <summary>
        /// Fetches the handle on first use and caches it. It returns IntPtr.Zero, and asks for
        /// nothing, when no application is attached. The application's reference count goes up
        /// before its handle is used to get this profile's handle.
        /// </summary>
        internal IntPtr GetHandle()
        {
            if (_Handle == IntPtr.Zero)
            {
                var app = _Application;
                if (app != null)
                {
                    app.AddHandleReference();
                    _Handle = CaldeviaInterop.GetConversionProfileHandle(this, _Application.GetHandle());
                }
            }
            return _Handle;
        }
        /// <summary>
        /// Does nothing when no handle is held, so repeated calls are harmless. Each release gives
        /// back the one application reference taken in GetHandle.
        /// </summary>
        internal void ReleaseHandle()
        {
            if (_Handle != IntPtr.Zero)
            {
                CaldeviaInterop.ReleaseConversionProfileHandle(_Handle);
                // Zeroing the field before the application's reference is released means a later
                // GetHandle asks for a new handle instead of reusing the freed one.
                _Handle = IntPtr.Zero;
                _Application.ReleaseHandleReference();
            }
        }
        #endregion
        #region Prisma Unmanaged Resource Management

        #endregion


        #endregion Internal

        #region Private

        #region Construction

        /// <summary>
        /// Together with DisposeUnmanagedResources, both paths end in the same Unload call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void DisposeManagedResources()
        {
            Unload();
        }

        [EditorBrowsable(EditorBrowsableState.Never)] 
        private void DisposeUnmanagedResources()
        {
            Unload();
        }

        #endregion
        #region Data

        private bool _SuppressDataFile = false;

        /// <summary>
        /// Set only by BindToOutputFormat, and cleared to null there when the type is not
        /// supported.
        /// </summary>
        private OutputFormat _OutputFormat;

        #endregion
        #region ExecutionEnvironment

        /// <summary>
        /// The setter is internal; SaveToFile sets it from the saved file's name.
        /// </summary>
        public override string Name { get => _Name; internal set => _Name = value; }

        #endregion
        #region Execution Monitoring

        #endregion
        #region Handle Management

        private YearFormatType _NcsHeaderYearFormat;

        /// <summary>
        /// IntPtr.Zero means no native handle is held right now.
        /// </summary>
        private IntPtr _Handle = IntPtr.Zero;

        #endregion

        #region OutputFormat
        /// <summary>
        /// Maps each format class to its enum value. The comparison is on exact types, so any other
        /// type, including a subclass, throws ArgumentException carrying the type name.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private T BindToOutputFormat<T>() where T : OutputFormat
        {
            if (typeof(T) == typeof(SpssOutputFormat))
            {
                return (T)BindToOutputFormat(OutputFormatType.SpssForWindows);
            }
            if (typeof(T) == typeof(Ibm3881OutputFormat))
            {
                return (T)BindToOutputFormat(OutputFormatType.Ibm3881);
            }
            if (typeof(T) == typeof(DossierOutputFormat))
            {
                return (T)BindToOutputFormat(OutputFormatType.Dossier);
            }
            if (typeof(T) == typeof(FixedOutputFormat))
            {
                return (T)BindToOutputFormat(OutputFormatType.Fixed);
            }
            if (typeof(T) == typeof(DelimitedAsciiOutputFormat))
            {
                return (T)BindToOutputFormat(OutputFormatType.DelimitedAscii);
            }
            throw new ArgumentException(typeof(T).ToString());
        }

        /// <summary>
        /// Creates a new format bound to this profile and stores it in _OutputFormat, replacing any
        /// earlier format object.
        /// </summary>
        private OutputFormat BindToOutputFormat(OutputFormatType outputFormatType)
        {
            switch (outputFormatType)
            {
                case OutputFormatType.DelimitedAscii:
                    {
                        var outputFormat = new DelimitedAsciiOutputFormat(this);
                     _OutputFormat = outputFormat;
                        return outputFormat;
                    }

                case OutputFormatType.Dossier:
                    {
                        var outputFormat = new DossierOutputFormat(this);
                        _OutputFormat = outputFormat;
                        return outputFormat;
                    }

                case OutputFormatType.Fixed:
                    {
                        var outputFormat = new FixedOutputFormat(this);
                        _OutputFormat = outputFormat;
                        return outputFormat;
                    }

                case OutputFormatType.Ibm3881:
                    {
                        var outputFormat = new Ibm3881OutputFormat(this);
                        _OutputFormat = outputFormat;
                        return outputFormat;
                    }

                case OutputFormatType.SpssForWindows:
                    {
                        var outputFormat = new SpssOutputFormat(this);
                        _OutputFormat = outputFormat;
                        return outputFormat;
                    }

                default:
                    // Cleared before throwing, so the profile is left with no format at all rather
                    // than a mismatched one.
                    _OutputFormat = null;
                    throw new ArgumentException(nameof(outputFormatType));
            }
        }
        #endregion
        #region Execution Monitoring

        #endregion
        #region Prisma Unmanaged Resource Management

        /// <summary>
        /// Unloading here consists only of releasing the native handle together with its
        /// application reference.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected sealed override void Unload()
        {
            ReleaseHandle();
        }

        #endregion

        #endregion Private
    }
}
