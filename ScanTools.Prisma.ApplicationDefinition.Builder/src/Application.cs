using System;
using AppDef = Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    public sealed class Application : IShow<Application>
    {
        Document _PrimaryDocument;

        internal static Application Singleton;
        internal AppDef.Application App;

        public static int MaxName { get; } = AppDef.Application.MaxName;
        public static readonly int MaxAppNumber = 999;

        internal static AppVisualizer AppVisualizer;
        string TestFile = @"C:\Scanner\ScanTools Prisma\Applications\_SPA.CaldeviaAppDef";

        public static char[] GetInvalidNameChars()
        {
            return AppDef.Document.GetInvalidNameChars();
        }

        [ExcludeFromCodeCoverage]
        public static bool IsValidName(string name)
        {
            // Null, empty and whitespace-only names are rejected before the length and character
            // checks run.
            if (String.IsNullOrWhiteSpace(name))
            {
                return false;
            }

            if (name.Length > MaxName)
            {
                return false;
            }

            if (name.IndexOfAny(GetInvalidNameChars()) >= 0)
            {
                return false;
            }

            return (name.IsPrismaIdentifier());
        }

#pragma warning disable 0612

        /// <summary>
        /// Create an API <see cref="Application"/> with a single 
        /// <see cref="Document"/> configured with a <b>Primary</b> <see cref="Sheet"/>.
        /// The <see cref="Application"/> is ready to load directly into Prisma.
        /// </summary>
        /// <param name="name">
        /// A string equal to or less than <see cref="AppDef.Application.MaxName"/> containing only characters 
        /// allowed for a file name. Invalid characters are given by <see cref="GetInvalidNameChars"/>.
        /// <br/> 
        /// The memory file and application will be named with <paramref name="name"/>. 
        /// Each application file has an extension named <see cref="AppDef.Application.FileExtension"/>.
        /// </param>
        /// <param name="frontTimingMarkCount">Sets <see cref="Side.TimingMarkCount"/> for the front of the OMR sheet.</param>
        /// <param name="frontClip">Sets the <see cref="Side.Clip"/> for the front of the OMR sheet.</param>
        /// <param name="backTimingMarkCount">Sets <see cref="Side.TimingMarkCount"/> for the back of the OMR sheet.</param>
        /// <param name="backClip">Sets the <see cref="Side.Clip"/> for the back of the OMR sheet.</param>
        /// 
        /// <param name="more">If more is not null, it is invoked from <see cref="Document.PrimarySheet" />
        /// with the record and the primary sheet.
        /// <br/>
        /// </param>
        public static Application WithSingletonOMRForm(string name, int frontTimingMarkCount,
            Clip frontClip,
            int backTimingMarkCount = 0, Clip backClip = null, 
            Action<Record, Sheet> more = null)
        {
            // At least one side must have timing marks. A form with no timing marks on either side
            // must be created with WithSingletonPlainPaperForm.
            if (frontTimingMarkCount == 0 && backTimingMarkCount == 0)
            {
                throw new ArgumentOutOfRangeException("frontTimingMarkCount or backTimingMarkCount", frontTimingMarkCount,
                    "Timing marks not specified for any side. You should call ApplicationWithSingletonPlainPaperForm to create a plain paper application.");
            }
            // Each side allows 0 to MaxTimingMarks. A count of zero on one side is valid as long
            // as the other side has marks.
            if (frontTimingMarkCount < 0 || frontTimingMarkCount > AppDef.Sheet.MaxTimingMarks)
            {
                throw new ArgumentOutOfRangeException("frontTimingMarkCount", frontTimingMarkCount,
                    string.Format("Must be between 0 and {0}.", AppDef.Sheet.MaxTimingMarks));
            }
            if (backTimingMarkCount < 0 || backTimingMarkCount > AppDef.Sheet.MaxTimingMarks)
            {
                throw new ArgumentOutOfRangeException("backTimingMarkCount", backTimingMarkCount,
                    string.Format("Must be between 0 and {0}.", AppDef.Sheet.MaxTimingMarks));
            }

            var app = new Application(name, frontTimingMarkCount, frontClip, backTimingMarkCount, backClip);
            // PrimarySheet is always called, even when more is null, so the primary sheet is
            // always configured. Only the callback is optional.
            app.PrimaryDocument.PrimarySheet((pr, ps) =>
            {
                if (more != null)
                {
                    // The application's Record is passed to the callback, not the pr argument. The
                    // plain-paper factory passes pr instead.
                    more.Invoke(app.Record, ps);
                }
            });
            return app;
        }

        public static Application WithSingletonOMRForm(string name, int frontTimingMarkCount,
            int backTimingMarkCount = 0, Action<Record, Sheet> more = null)
        {
            return WithSingletonOMRForm(name, frontTimingMarkCount, frontClip: null, backTimingMarkCount: backTimingMarkCount, backClip: null, more: more);
        }

        public static Application WithSingletonOMRForm(int frontTimingMarkCount, int backTimingMarkCount = 0,
            Action<Record, Sheet> more = null)
        {
            return WithSingletonOMRForm("OMR Form", frontTimingMarkCount, frontClip: null, backTimingMarkCount: backTimingMarkCount, backClip: null, more: more);
        }

        public static Application WithSingletonPlainPaperForm(string name, Clip frontClip,
            Clip backClip = null, Action<Record, Sheet> more = null)
        {
            // Both sides get zero timing marks and no clips. The frontClip and backClip arguments
            // are accepted but not passed on.
            var app = new Application(name, 0, null, 0, null);
            app.PrimaryDocument.PrimarySheet((pr, ps) =>
            {
                if (more != null)
                {
                    more.Invoke(pr, ps);
                }
            });
            return app;
        }

        public static Application WithSingletonPlainPaperForm(string name, Action<Record, Sheet> more = null)
        {
            return WithSingletonPlainPaperForm(name, frontClip: null, backClip: null, more: more);
        }

        public static Application WithSingletonPlainPaperForm(Action<Record, Sheet> more = null)
        {
            return WithSingletonPlainPaperForm("Any Plain Paper Form", frontClip: null, backClip: null, more: more);
        }

        /// <summary>
        /// ctor: This constructor sets up and configures an <see cref="AppDef.Application">Application</see> 
        /// to read an OMR form.
        /// </summary>
        /// <remarks>
        /// This constructor creates a set of matching <see cref="AppDef.Application">Application</see>, 
        /// <see cref="AppDef.Record">Record</see>, <see cref="AppDef.Document">Document</see>, and 
        /// <see cref="AppDef.Sheet">Sheet</see> objects. If <see cref="PrimaryDocument">PrimaryDocument</see> 
        /// has not been called prior to calling <see cref="WithSingletonOMRForm"/>, the user then becomes
        /// responsible for configuring the <see cref="Builder.Sheet">Sheet</see> by calling 
        /// <see cref="Document.PrimarySheet">PrimarySheet</see>. Failure to configure will result in
        /// a sheet encoded with default values.
        /// <br /> 
        /// Documents and Sheets are required by the ScanTools application to read this sheet format.
        /// </remarks>
        /// <param name="name">
        /// A string equal to or less than <see cref="AppDef.Application.MaxName"/> containing only characters 
        /// allowed for a file name. Invalid characters are given by <see cref="GetInvalidNameChars"/>.
        /// <br/> 
        /// The memory file and application will be named with <paramref name="name"/>. 
        /// Each application file has an extension named <see cref="AppDef.Application.FileExtension"/>.
        /// </param>
        /// <param name="frontTimingMarkCount">Sets <see cref="Side.TimingMarkCount"/> for the front of the OMR sheet.</param>
        /// <param name="frontClip">Sets the <see cref="Side.Clip"/> for the front of the OMR sheet.</param>
        /// <param name="backTimingMarkCount">Sets <see cref="Side.TimingMarkCount"/> for the back of the OMR sheet.</param>
        /// <param name="backClip">Sets the <see cref="Side.Clip"/> for the back of the OMR sheet.</param>
        Application(string name, int frontTimingMarkCount = 0,
                Clip frontClip = null, int backTimingMarkCount = 0, Clip backClip = null)
        {
            // The name is checked four ways: the SDK naming rule, the length limit of MaxName, the
            // invalid file-name characters, and the document name rules. All of these run before
            // anything is created.
            name.ValidateAsPrismaSDKName();

            if (name.Length > MaxName)
            {
                throw new AppDef.ApplicationDefinitionException(
                    string.Format("The length of the application name cannot be more than {0}.", MaxName));
            }

            if (name.IndexOfAny(GetInvalidNameChars()) >= 0)
            {
                throw new ArgumentException("Contains characters that are invalid for naming a Application. See GetInvalidNameChars method.", "name");
            }

            Document.ValidateName(name);

            App = Create(name);

            // The record, the document and the primary sheet all take the application's name.
            var doc = App.NewDocument(name, App.NewRecord(name));
            var primarySheet = doc.NewSheet();

            var front = primarySheet.Front;
            var back = primarySheet.Back;

            front.TimingMarkCount = frontTimingMarkCount;
            back.TimingMarkCount = backTimingMarkCount;

            // Null clips are passed through as they are, and PopulateFullPageClipNames handles
            // them.
            Document.PopulateFullPageClipNames(doc, frontClip, backClip);
            // Both sides allow the background image to be used for merging, whatever the
            // timing-mark counts are.
            front.BackgroundImageCanUseForMerge = true;
            back.BackgroundImageCanUseForMerge = true;

            // Every constructor replaces the static Singleton, so only the most recently built
            // Application is reachable through it.
            Singleton = this;

            InitShow();
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="id">Form ids for the primary sheet.</param>
        [ExcludeFromCodeCoverage]
        Application(string name, int frontTimingMarkCount = 0,
                Clip frontClip = null, int backTimingMarkCount = 0, Clip backClip = null,
                AppDef.FormId[] id = null)
        {
            name.ValidateAsPrismaSDKName();

            if (name.Length > MaxName)
            {
                throw new AppDef.ApplicationDefinitionException(
                    string.Format("The length of the application name cannot be more than {0}.", MaxName));
            }

            if (name.IndexOfAny(GetInvalidNameChars()) >= 0)
            {
                throw new ArgumentException("Contains characters that are invalid for naming a Application. See GetInvalidNameChars method.", "name");
            }

            Document.ValidateName(name);

            App = Create(name);

            var doc = App.NewDocument(name, App.NewRecord(name));
            var primarySheet = doc.NewSheet();

            var front = primarySheet.Front;
            var back = primarySheet.Back;

            front.TimingMarkCount = frontTimingMarkCount;
            back.TimingMarkCount = backTimingMarkCount;

            // Form ids are applied only when the array is non-empty. Null and empty arrays both
            // leave the sheet's form ids untouched.
            if (id != null && id.Length > 0)
            {
                primarySheet.SetFormIds(id);
            }

            Document.PopulateFullPageClipNames(doc, frontClip, backClip);
            front.BackgroundImageCanUseForMerge = true;
            back.BackgroundImageCanUseForMerge = true;

            Singleton = this;

            InitShow();
        }

        /// <summary>
        /// InitShow
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ExcludeFromCodeCoverage]
        void InitShow()
        {
            // The visualizer is created only when TestFile exists on this machine. Otherwise
            // AppVisualizer keeps its previous value, which is null unless an earlier instance set
            // it.
            if (File.Exists(TestFile))
            {
                AppVisualizer = new AppVisualizer(true);
            }
        }

        /// <summary>
        /// OMRLightSource: This method allows the user to set all <b>ScanTools Prisma</b> related 
        /// ImageScannerSettings options.
        /// </summary>
        /// <remarks>
        /// Changing the default value of <paramref name="omrLightSource"/> while testing with Application 
        /// Visualizer will cause OMR column recognition failures.
        /// </remarks>
        /// <param name="omrLightSource">
        /// Enum used to select the OMR visible light color used during the scan. (Red - relates
        /// to the default OMR Sense Mode.) Example: light that is used to detect bubbles filled 
        /// in with graphite or "no-read" ink.
        /// <para>
        /// Default value: <b>Red</b>.
        /// </para>
        /// </param>
        /// <returns>
        /// An <see cref="Application"/> reference containing all previously excuted methods and is
        /// ready to define the rest of its functionality.
        /// </returns>
        public Application OMRLightSource(AppDef.LightSource omrLightSource = AppDef.LightSource.Red)
        {
            App.ImageScannerSettings.LightSource = omrLightSource;
            return this;
        }

        /// <summary>
        /// ClippingLightSource
        /// </summary>
        public Application ClippingLightSource(AppDef.ClippingLightSource clippingLightSource = AppDef.ClippingLightSource.Blue)
        {
            App.ImageScannerSettings.ClippingLightSource = clippingLightSource;
            return this;
        }

        /// <summary>
        /// ScanResolution: This method sets the image resolution.
        /// </summary>
        /// <remarks>
        /// Testing performed in ScanTools Prisma <b>Application Visualizer</b> used to identify
        /// and resolve issues with Application definitions detecting OMR bubbles, timing marks, 
        /// and column numbers is highly effective. The Application Visualizer requires an 
        /// ScanTools Prisma image scanner. (<i>Images of test forms will need to be created for 
        /// scanner instrument usage</i>.)
        /// </remarks>
        /// <param name="scanResolution">
        /// Enum setting for the scanned image resolution.
        /// <para>
        /// <b>Update 10/30/20: Silver WM </b>
        /// If ATS gives a 300 dpi warning when images are resolved to 200 or greater, the
        /// Silver WM timing marks are not being recognized. The default resolution needs to be
        /// set to 600 dpi for the Silver WM.  OMR 200 is known to read Silver WM timing marks
        /// at the required 200 dpi, but this is most likely unpredictable.
        /// </para>
        /// </param>
        /// <returns>
        /// An <see cref="Application"/> reference containing all previously excuted methods 
        /// and is ready to define the rest of its functionality.
        /// </returns>
        public Application ScanResolution(AppDef.ScanResolution scanResolution = AppDef.ScanResolution.DPI200)
        {
            App.ImageScannerSettings.ScanResolution = scanResolution;
            return this;
        }

        public Application ImageCompression(AppDef.ImageCompressionLevel compressionLevel = AppDef.ImageCompressionLevel.TIFF)
        {
            App.ImageScannerSettings.ImageCompressionLevel = compressionLevel;
            return this;
        }

        public Application DoNotProcessBackSideImage(bool value = true)
        {
            App.ImageScannerSettings.IgnoreBackSideImage = value;
            return this;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Application IgnoreBackSideImage(bool value = true)
        {
            return DoNotProcessBackSideImage(value);
        }

        public Application LimitBitoneDynamicThresholding(bool value = true)
        {
            App.ImageScannerSettings.LimitBitoneDynamicThresholding = value;
            return this;
        }

        /// <summary>
        /// EnableFormIdHorizontalAdjustOnFirstTimingMark
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application EnableFormIdHorizontalAdjustOnFirstTimingMark(bool value = true)
        {
            App.ImageScannerSettings.EnableFormIdHorizontalAdjustOnFirstTimingMark = value;
            return this;
        }

        /// <summary>
        /// EnableFormIdHorizontalAdjustOnLastTimingMark
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application EnableFormIdHorizontalAdjustOnLastTimingMark(bool value = true)
        {
            App.ImageScannerSettings.EnableFormIdHorizontalAdjustOnLastTimingMark = value;
            return this;
        }

        public Application ScanFlex(bool active = true, bool minimumGrayboxes = true,
            bool timingMarkHeightWidthCheck = true, bool timingMarkSkewCheckAndRepair = true)
        {
            var scannerSettings = App.ImageScannerSettings;

            scannerSettings.EnableScanFlex = active;
            scannerSettings.EnableMinimumGrayboxes = minimumGrayboxes;
            scannerSettings.EnableTMHeightAndWidthCheck = timingMarkHeightWidthCheck;
            scannerSettings.EnableTMSkewCheckAndRepair = timingMarkSkewCheckAndRepair;

            return this;
        }

        public Application InvertedTransportPrinting(bool value = true)
        {
            App.InvertedTransportPrinting = value;
            return this;
        }
#pragma warning disable 0612
        [Obsolete("Use ExcessiveThicknessAllowanceWindow")]
        public Application ThicknessSheetLength(AppDef.ThicknessSheetLength thicknessSheetLength = AppDef.ThicknessSheetLength.Length12)
        {
            App.ImageScannerSettings.ThicknessSheetLength = thicknessSheetLength;
            return this;
        }

        public Application ExcessiveThicknessAllowanceWindow(AppDef.ExcessiveThicknessAllowanceWindow excessiveThicknessAllowanceWindow = 0)
        {
            App.ImageScannerSettings.ExcessiveThicknessAllowanceWindow = excessiveThicknessAllowanceWindow;
            return this;
        }
#pragma warning restore 0612
        public Application ImageQualitySentry(Action<ImageQualitySentry> more)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            more(new ImageQualitySentry(this));

            return this;

        }

        /// <summary>
        /// UserExtensionSpecification may be used if more expessive methods such as AddToxxx are not sufficient
        /// </summary>
        /// <param name="ueSpecification">Must be no more than <see cref="Builder.UserExtensionSpecification.MaxLength" /> in length.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Application UserExtensionSpecification(string ueSpecification)
        {
            // A null specification throws NullReferenceException here, because Length is read
            // before any null check.
            if (ueSpecification.Length > Builder.UserExtensionSpecification.MaxLength)
            {
                throw new ArgumentException(string.Format("User extension specification '{0}' exceeded the internal storage capacity {1}.",
                    ueSpecification, Builder.UserExtensionSpecification.MaxLength));
            }

            App.UserExtensionString = new UserExtensionString(ueSpecification);
            return this;
        }

        public Application UserExtensions(Action<Builder.UserExtensionSpecification> more)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            var ueSpec = new Builder.UserExtensionSpecification(this);
            more(ueSpec);
            // The UserExtensionSpecification is committed only after the callback returns. An
            // exception thrown by the callback stops Commit from running.
            ueSpec.Commit();

            return this;

        }

        public Application ReadControls(Action<ReadControls> more)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            var readControls = new ReadControls(this.App.ReadParameters);
            more(readControls);
            // The read controls are built over App.ReadParameters and written back through Commit
            // once the callback finishes.
            readControls.Commit();

            return this;

        }

        public Application ArchiveSet(string name, Action<ArchiveSet> more)
        {
            // The archive set name is validated before the callback is checked.
            Builder.ArchiveSet.ValidateName(name);
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            var archiveSet = new ArchiveSet(this, name);
            more(archiveSet);
            archiveSet.Commit();
            return this;

        }

        public Application ArchiveIndices(Action<ArchiveIndices> more)
        {
            // At least one archive set must already be defined, so ArchiveSet has to be called
            // before ArchiveIndices.
            if (App.ArchiveSets.Count < 1)
            {
                throw new InvalidOperationException("Application has no archive sets.");
            }

            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            var archiveIndices = new ArchiveIndices(this);
            more(archiveIndices);

            return this;

        }

        /// <summary>
        /// The primary document is created lazily and cached, wrapping the first document in
        /// App.Documents. App.Documents must not be empty here.
        /// </summary>
        Document getPrimaryDocument()
        {
            if (_PrimaryDocument == null)
            {
                _PrimaryDocument = new Document(App.Documents.First());
            }

            return _PrimaryDocument;
        }

        internal Document PrimaryDocument
        {
            get { return getPrimaryDocument(); }
        }

        internal Record Record
        {
            get { return PrimaryDocument.Record; }
        }

        public Application RuntimeDefaults(Action<RuntimeDefaults> more)
        {

            // The RuntimeDefaults wrapper is constructed before the null check on more, so a null
            // callback throws only after that construction.
            var rd = new RuntimeDefaults(App);

            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            more(rd);

            return this;

        }

        public Application DocumentSequence(Action<DocumentSequences> more)
        {
            // A document sequence needs at least two documents. With fewer, this throws before the
            // callback is checked.
            if (App.Documents.Count < 2)
            {
                throw new InvalidOperationException("Application must have at least 2 documents in order to establish the document sequence.");
            }

            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            var builder = new DocumentSequences(App);
            more(builder);
            builder.Commit();

            return this;

        }

        /// <summary>
        /// Every edit profile must contain at least one edit rule. Every score profile must have at
        /// least one score rule, and each of its score rules must have at least one subtest. A
        /// score profile that stores its keys must also report IsProfileComplete. Conversion
        /// profiles are checked by PrecommitOutputFormatVisitor. The first failure throws
        /// ApplicationDefinitionException.
        /// </summary>
        internal void PreCommitProfiles()
        {
            // validate profiles
            foreach (var editProfile in App.EditProfiles)
            {
                if (editProfile.EditRules.Count < 1)
                {
                    // An unnamed edit profile gets a message without a name, so the text does not
                    // contain an empty pair of quotes.
                    if (string.IsNullOrWhiteSpace(editProfile.Name))
                    {
                        throw new AppDef.ApplicationDefinitionException("Edit profile has no edit rules.");
                    }
                    else
                    {
                        throw new AppDef.ApplicationDefinitionException("Edit profile '" + editProfile.Name + "' has no edit rules.");
                    }
                }
            }
            foreach (var scoreProfile in App.ScoreProfiles)
            {
                if ((scoreProfile.ScoreRules.Count <= 0) ||
                    !scoreProfile.ScoreRules.All(sr => sr.Subtests.Count > 0))
                {
                    throw new AppDef.ApplicationDefinitionException("Score profile '" + scoreProfile.Name + "' is not complete. Define at least 1 subtest.");
                }
                if (scoreProfile.KeysStoredInProfile && !scoreProfile.IsProfileComplete)
                {
                    throw new AppDef.ApplicationDefinitionException("Score profile '" + scoreProfile.Name + "' is not complete. Creating a score profile with embedded keys. One or more subtests is missing a key.");
                }
            }
            foreach (var conversionProfile in App.ConversionProfiles)
            {
                conversionProfile.Accept(new PrecommitOutputFormatVisitor());
            }
        }

        internal void CommitProfiles()
        {
            // workaround to get around limitations of the XSD generated by XS.exe which does not declare ScoreProfile (and Edit Profile) in the same namespace as Application
            // Workaroune: Create a temp Application with no profiles, then save each profile using just its XML, then load the Application and add it to the existing App
            var tempFile = Path.ChangeExtension(Path.GetTempFileName(), AppDef.Application.FileExtension);
            try
            {
                // The application file has to exist before the profiles are written, because each
                // profile Commit is given this path and writes its file into the same folder.
                App.SaveToFile(tempFile);
                CommitProfiles(tempFile);
                // App is replaced by the reloaded instance. Any reference to the previous App that
                // a caller or builder still holds no longer points at the committed definition.
                App = AppDef.Application.LoadApplication(tempFile, includeMatchingProfiles: true);
            }
            finally
            {
                // Rollback runs even when the commit succeeds, because the temporary application
                // and its profile files were only needed to produce the reloaded App.
                Rollback(tempFile);
                // The reloaded App would otherwise still point at the deleted temporary file, so
                // its File is reset to empty.
                App.File = string.Empty;
            }
        }

        internal void CommitProfiles(string file)
        {
            foreach (var scoreProfile in App.ScoreProfiles)
            {
                Builder.ScoreProfile.Commit(file, scoreProfile);
            }

            foreach (var editProfile in App.EditProfiles)
            {
                Builder.EditProfile.Commit(file, editProfile);
            }

            foreach (var conversionProfile in App.ConversionProfiles)
            {
                Builder.ConversionProfile.Commit(file, conversionProfile);
            }
        }

        internal void Rollback(string file)
        {
            // The application file is deleted first. The profile files are then looked up in the
            // same folder by name.
            if (File.Exists(file))
            {
                File.Delete(file);
            }

            foreach (var scoreProfile in App.ScoreProfiles)
            {
                // Each profile file sits in the same folder as the application file and is named
                // after the profile plus a type extension. Score profiles use .CaldeviaScrPrf, edit
                // profiles .CaldeviaEdtPrf and conversion profiles .CaldeviaCnvPrf. A profile whose file
                // does not exist is skipped.
                var sameFileNameInSameFolder = Path.Combine(Path.GetDirectoryName(file), scoreProfile.Name + ".CaldeviaScrPrf");
                if (File.Exists(sameFileNameInSameFolder))
                {
                    File.Delete(sameFileNameInSameFolder);
                }
            }

            foreach (var editProfile in App.EditProfiles)
            {
                var sameFileNameInSameFolder = Path.Combine(Path.GetDirectoryName(file), editProfile.Name + ".CaldeviaEdtPrf");
                if (File.Exists(sameFileNameInSameFolder))
                {
                    File.Delete(sameFileNameInSameFolder);
                }
            }

            foreach (var conversionProfile in App.ConversionProfiles)
            {
                var sameFileNameInSameFolder = Path.Combine(Path.GetDirectoryName(file), conversionProfile.Name + ".CaldeviaCnvPrf");
                if (File.Exists(sameFileNameInSameFolder))
                {
                    File.Delete(sameFileNameInSameFolder);
                }
            }
        }

        /// <summary>
        /// Commit
        /// </summary>
        /// <param name="file">The application file to write.</param>
        public void Commit(string file)
        {
            if (string.IsNullOrWhiteSpace(file))
            {
                throw new ArgumentNullException("file");
            }

            // Profiles are validated before anything is written, so an incomplete edit or score
            // profile throws without leaving any file behind.
            PreCommitProfiles();

            try
            {
                App.SaveToFile(file);
                CommitProfiles(file);
            }
            catch
            {
                // If saving the application or any profile fails, the application file and any
                // profile file with a matching name in its folder are deleted, and the exception
                // is rethrown unchanged.
                Rollback(file);
                throw;
            }
        }

        /// <summary>
        /// Validates <see cref="Application"/> contents and returns the live 
        /// <see cref="AppDef.Application">Application</see> instance.
        /// </summary>
        /// <remarks>
        /// Validation consists of ensuring certain settings like the number
        /// of score profile subtests has been created (for example).
        /// </remarks>
        /// <param name="appNumber">
        /// Integer from 1 to <see cref="MaxAppNumber" />. When deploying the 
        /// application file, this number should be used to ensure uniqueness in 
        /// when written to the production scanner.
        /// </param>
        /// <returns>
        /// Returns the live <see cref="AppDef.Application">Application</see> instance.
        /// </returns>
        public AppDef.Application Commit(int appNumber)
        {
            // The accepted range is 1 to MaxAppNumber (999). Zero and negative numbers are
            // rejected.
            if (appNumber < 1 || appNumber > MaxAppNumber)
            {
                throw new ArgumentOutOfRangeException("appNumber", appNumber,
                    string.Format("Must be between 1 and {0}", MaxAppNumber));
            }

            // AppNumber is stored as exactly three digits, formatted with the invariant culture so
            // the output does not depend on the current culture. For example, 7 becomes "007" and
            // 42 becomes "042".
            App.AppNumber = appNumber.ToString("D3", CultureInfo.InvariantCulture);

            // PreCommitProfiles runs here and again inside Commit(). Validating twice leaves the
            // definition unchanged.
            PreCommitProfiles();

            return Commit();

        }

        public void Commit(int appNumber, string file)
        {
            if (appNumber < 1 || appNumber > MaxAppNumber)
            {
                throw new ArgumentOutOfRangeException("appNumber", appNumber,
                    string.Format("Must be between 1 and {0}", MaxAppNumber));
            }

            App.AppNumber = appNumber.ToString("D3", CultureInfo.InvariantCulture);

            Commit(file);
        }

        public void Commit(int appNumber, string file, bool withoutRuntimeDefaults)
        {
            if (appNumber < 1 || appNumber > MaxAppNumber)
            {
                throw new ArgumentOutOfRangeException("appNumber", appNumber,
                    string.Format("Must be between 1 and {0}", MaxAppNumber));
            }

            App.AppNumber = appNumber.ToString("D3", CultureInfo.InvariantCulture);

            // this eliminates the user's ability to call RuntimeDefaults
            // and a RuntimeDefaults section will not be written to the application file 
            if (withoutRuntimeDefaults)
            {
                // Setting _RuntimeDefaults to null drops any RuntimeDefaults configured earlier,
                // so the saved file contains no RuntimeDefaults section.
                App._RuntimeDefaults = null;
            }

            Commit(file);
        }

        /// <summary>
        /// Commit
        /// </summary>
        public AppDef.Application Commit()
        {
            PreCommitProfiles();
            CommitProfiles();
            // After a commit the returned definition is marked ReadOnly.
            App.ReadOnly = true;
            return App;
        }

        /// <summary>
        /// Show also writes this number into the app before saving it for the visualizer.
        /// </summary>
        static string TestAppNumber = "999";
        /// <summary>
        /// Every new definition starts with TestAppNumber ("999"). The Commit overloads that take
        /// an appNumber overwrite it.
        /// </summary>
        static AppDef.Application Create(string name)
        {
            var app = new AppDef.Application();
            app.Name = name;
            app.AppNumber = TestAppNumber;
            return app;
        }

        /// <summary>
        /// Create an API <see cref="Application"/> with a single 
        /// <see cref="Document"/> configured with a <b>Primary</b> <see cref="Sheet"/>.
        /// The <see cref="Application"/> is ready to load directly into Prisma.
        /// </summary>
        /// <param name="name">
        /// A string equal to or less than <see cref="AppDef.Application.MaxName"/> containing only characters 
        /// allowed for a file name. Invalid characters are given by <see cref="GetInvalidNameChars"/>.
        /// <br/> 
        /// The memory file and application will be named with <paramref name="name"/>. 
        /// Each application file has an extension named <see cref="AppDef.Application.FileExtension"/>.
        /// </param>
        /// <param name="frontTimingMarkCount">Sets <see cref="Side.TimingMarkCount"/> for the front of the OMR sheet.</param>
        /// <param name="frontClip">Sets the <see cref="Side.Clip"/> for the front of the OMR sheet.</param>
        /// <param name="backTimingMarkCount">Sets <see cref="Side.TimingMarkCount"/> for the back of the OMR sheet.</param>
        /// <param name="backClip">Sets the <see cref="Side.Clip"/> for the back of the OMR sheet.</param>
        /// <param name="data">
        /// If <paramref name="data"/> is not null, it is invoked to define the fields. Afterwards
        /// <see cref="Record.IsFrozen"/> is set to true and no more <see cref="Field"/>'s can be added.
        /// <br/>
        /// </param>
        /// <param name="more">If more is not null, it is invoked from <see cref="Document.PrimarySheet" />
        /// with the record and the primary sheet.
        /// <br/>
        /// </param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Application WithSingleOMRForm(string name, int frontTimingMarkCount,
            Clip frontClip, int backTimingMarkCount = 0, Clip backClip = null,
            Action<Fields> data = null, Action<Record, Sheet> more = null)
        {
            // This older factory requires at least one front timing mark. The back side may have
            // zero.
            if (frontTimingMarkCount < 1 || frontTimingMarkCount > AppDef.Sheet.MaxTimingMarks)
            {
                throw new ArgumentOutOfRangeException("frontTimingMarkCount", frontTimingMarkCount,
                    string.Format("Must be between 1 and {0}.", AppDef.Sheet.MaxTimingMarks));
            }
            if (backTimingMarkCount < 0 || backTimingMarkCount > AppDef.Sheet.MaxTimingMarks)
            {
                throw new ArgumentOutOfRangeException("backTimingMarkCount", backTimingMarkCount,
                    string.Format("Must be between 0 and {0}.", AppDef.Sheet.MaxTimingMarks));
            }

            var app = new Application(name, frontTimingMarkCount, frontClip, backTimingMarkCount, backClip);

            // Fields are defined before the record is frozen. Once IsFrozen is set, no more fields
            // can be added, including from the more callback.
            data?.Invoke(new Fields(app.Record));

            app.Record.IsFrozen = true;

            app.PrimaryDocument.PrimarySheet((pr, ps) => more?.Invoke(app.Record, ps));

            return app;

        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Application WithSingleOMRForm(string name, int frontTimingMarkCount, int backTimingMarkCount = 0,
            Action<Fields> data = null, Action<Record, Sheet> more = null)
        {
            return WithSingleOMRForm(name, frontTimingMarkCount, null, backTimingMarkCount, null, data, more);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Application WithSingleOMRForm(int frontTimingMarkCount, int backTimingMarkCount = 0,
            Action<Fields> data = null, Action<Record, Sheet> more = null)
        {
            return WithSingleOMRForm("OMR Form", frontTimingMarkCount, null, backTimingMarkCount, null, data, more);
        }

        /// <summary>
        /// Given just a name the user can define a Plain Paper record.
        /// </summary>
        /// <remarks>
        /// This configures the Application with a single Document with a Primary Sheet. The Primary Sheet is
        /// configured to be a plain paper form. There are User Extension elements that are be added to the
        /// the configured Primary Sheet to make it a plain paper form.
        /// </remarks>
        /// <param name="name">Form name.</param>
        /// <returns>An Application with the above criteria. Ready to load in Prisma to read plain paper forms.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Application WithSinglePlainPaperForm(string name, Clip frontClip,
            Clip backClip = null, Action<Fields> data = null, Action<Record, Sheet> more = null)
        {
            var app = new Application(name, 0, null, 0, null);

            data?.Invoke(new Fields(app.Record));

            app.Record.IsFrozen = true;
            app.PrimaryDocument.PrimarySheet((pr, ps) => more?.Invoke(pr, ps));

            return app;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Application WithSinglePlainPaperForm(string name, Action<Fields> data = null, Action<Record, Sheet> more = null)
        {
            return WithSinglePlainPaperForm(name, frontClip: null, backClip: null, data: data, more: more);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Application WithSinglePlainPaperForm(Action<Fields> data = null, Action<Record, Sheet> more = null)
        {
            return WithSinglePlainPaperForm("Any Plain Paper Form", frontClip: null, backClip: null, data: data, more: more);
        }

        Application(AppDef.Application app)
        {
            App = app;
            Singleton = this;

            InitShow();
        }

        internal static Application Attach(AppDef.Application app)
        {
            return new Application(app);
        }

        public static Application Import(string file)
        {
            // The file is loaded with the second argument set to true, and the loaded definition
            // is wrapped without adding a document or sheet.
            var app = AppDef.Application.LoadApplication(file, true);
            return Attach(app);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ExcludeFromCodeCoverage]
        public Application VisitDetails(Action<AppDef.Application> details)
        {
            if (details == null)
            {
                throw new ArgumentNullException("details");
            }

            details(App);

            return this;
        }

        /// <summary>
        /// Prerequisites
        /// </summary>
        /// <remarks>
        /// Prerequisites - defines Application instance setting that must be completed before
        /// Application.Sheet's are defined.
        /// </remarks>
        public static Prerequisites Prerequisites(string name, AppDef.FormIdMatching formIdMatchingRule = AppDef.FormIdMatching.Disable,
                AppDef.ReadCellSpacing readCellSpacing = AppDef.ReadCellSpacing.Extended)
        {
            // The name is checked the same way as in the constructors, but the document name check
            // is not applied.
            name.ValidateAsPrismaSDKName();

            if (name.Length > MaxName)
            {
                throw new AppDef.ApplicationDefinitionException(
                    string.Format("The length of the application name cannot be more than {0}.", MaxName));
            }

            if (name.IndexOfAny(GetInvalidNameChars()) >= 0)
            {
                throw new ArgumentException("Contains characters that are invalid for naming a Application. See GetInvalidNameChars method.", "name");
            }

            var app = Create(name);
            app.ImageScannerSettings.ReadCellSpacing = readCellSpacing;
            app.FormIdMatching = formIdMatchingRule;

            return new Prerequisites(app);

        }

        internal Application(AppDef.Application app, int frontTimingMarkCount = 0,
                Clip frontClip = null, int backTimingMarkCount = 0, Clip backClip = null)
        {
            // The record is frozen only when the definition already had records. A record created
            // here stays open for new fields.
            var freeze = app.Records.Count > 0;
            App = app;

            var name = app.Name;

            // Record and document name checks apply only when a new record has to be created from
            // the application name.
            if (App.Records.Count < 1)
            {
                if (!Record.IsValidName(name))
                {
                    throw new ArgumentException("Not a valid identifier for Record name", "name");
                }

                if (!AppDef.Document.IsValidName(name))
                {
                    throw new ArgumentException("Not a valid identifier for naming a Document", "name");
                }
            }

            // An existing first record is reused, and the new document then takes that record's
            // name instead of the application name.
            var rec = App.Records.Count < 1 ? App.NewRecord(name) : App.Records[0];
            var documentName = rec.Name;

            if (!AppDef.Document.IsValidName(documentName))
            {
                throw new ArgumentException("Not a valid identifier for naming a Document", "documentName");
            }

            var doc = App.NewDocument(documentName, rec);
            var primarySheet = doc.NewSheet();

            var front = primarySheet.Front;
            var back = primarySheet.Back;

            front.TimingMarkCount = frontTimingMarkCount;
            back.TimingMarkCount = backTimingMarkCount;

            Document.PopulateFullPageClipNames(doc, frontClip, backClip);
            front.BackgroundImageCanUseForMerge = true;
            back.BackgroundImageCanUseForMerge = true;

            this.Record.IsFrozen = freeze;

            Singleton = this;
            InitShow();
        }

        internal Application(AppDef.Application app, string name, int frontTimingMarkCount = 0,
                Clip frontClip = null, int backTimingMarkCount = 0, Clip backClip = null)
        {
            var freeze = app.Records.Count > 0;
            Document.ValidateName(name);
            // The record name is checked only when a record will be created from name. Otherwise
            // the first existing record is reused under a document called name.
            if (app.Records.Count < 1)
            {
                Record.ValidateName(name);
            }

            App = app;

            var rec = App.Records.Count < 1 ? App.NewRecord(name) : App.Records[0];
            var doc = App.NewDocument(name, rec);
            var primarySheet = doc.NewSheet();

            var front = primarySheet.Front;
            var back = primarySheet.Back;

            front.TimingMarkCount = frontTimingMarkCount;
            back.TimingMarkCount = backTimingMarkCount;

            Document.PopulateFullPageClipNames(doc, frontClip, backClip);
            front.BackgroundImageCanUseForMerge = true;
            back.BackgroundImageCanUseForMerge = true;

            this.Record.IsFrozen = freeze;

            Singleton = this;

            InitShow();
        }

        /// <summary>
        /// ConversionProfile
        /// </summary>
        /// <remarks>
        /// Supported delimiters: ',', '|', ':', '\t', ';'
        /// </remarks>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application ConversionProfile(Action<ConversionProfile.DelimitedAscii> more)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            // The ConversionProfile instance is not kept. Its constructor is expected to run the
            // callback and attach the result to App.
            new ConversionProfile(App, more, null);

            return this;
        }

        /// <summary>
        /// ConversionProfile
        /// </summary>
        /// <remarks>
        /// Supported delimiters: ',', '|', ':', '\t', ';'
        /// </remarks>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application ConversionProfile(Action<ConversionProfile.DelimitedAscii> more, string name)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            // Conversion profile names are validated with the same rule as score profile names.
            Builder.ScoreProfile.ValidateProfileName(name);

            new ConversionProfile(App, more, name);

            return this;
        }

        /// <summary>
        /// ConversionProfile
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application ConversionProfile(Action<ConversionProfile.Fixed> more)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            new ConversionProfile(App, more, null);

            return this;
        }

        /// <summary>
        /// ConversionProfile
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application ConversionProfile(Action<ConversionProfile.Spss> more)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            new ConversionProfile(App, more, null);

            return this;
        }

        /// <summary>
        /// ConversionProfile
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application ConversionProfile(Action<ConversionProfile.Dossier> more)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            new ConversionProfile(App, more, null);

            return this;
        }

        /// <summary>
        /// ConversionProfile
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application ConversionProfile(Action<ConversionProfile.Ibm3881> more)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            new ConversionProfile(App, more, null);

            return this;
        }

        /// <summary>
        /// ConversionProfile
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application ConversionProfile(Action<ConversionProfile.Fixed> more, string name)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            Builder.ScoreProfile.ValidateProfileName(name);

            new ConversionProfile(App, more, name);

            return this;
        }

        /// <summary>
        /// ConversionProfile
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application ConversionProfile(Action<ConversionProfile.Spss> more, string name)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            Builder.ScoreProfile.ValidateProfileName(name);

            new ConversionProfile(App, more, name);

            return this;
        }

        /// <summary>
        /// ConversionProfile
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application ConversionProfile(Action<ConversionProfile.Dossier> more, string name)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            Builder.ScoreProfile.ValidateProfileName(name);

            new ConversionProfile(App, more, name);

            return this;
        }

        /// <summary>
        /// ConversionProfile
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application ConversionProfile(Action<ConversionProfile.Ibm3881> more, string name)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            Builder.ScoreProfile.ValidateProfileName(name);

            new ConversionProfile(App, more, name);

            return this;
        }

        /// <summary>
        /// EditProfile
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application EditProfile(Action<EditProfile> more, string name)
        {
            Builder.ScoreProfile.ValidateProfileName(name);

            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            more(new EditProfile(App, name));

            return this;
        }

        /// <summary>
        /// EditProfile
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application EditProfile(Action<EditProfile> more)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            more(new EditProfile(App, null));

            return this;
        }

        /// <summary>
        /// ScoreProfile
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application ScoreProfile(Action<ScoreProfile> more,
            ScoreProfile.KeyAcquisitionMode keyAcquisitionMode = null,
            ScoreProfile.KeyOutputMode keyOutputMode = Builder.ScoreProfile.KeyOutputMode.Never,
            ScoreProfile.PrintMode printMode = Builder.ScoreProfile.PrintMode.None)
        {
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            // An empty string is passed as the name when no name is given, and that string is not
            // validated.
            more(new ScoreProfile(App, string.Empty, keyAcquisitionMode, keyOutputMode, printMode));

            return this;
        }

        /// <summary>
        /// ScoreProfile
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        public Application ScoreProfile(Action<ScoreProfile> more,
            string name,
            ScoreProfile.KeyAcquisitionMode keyAcquisitionMode = null,
            ScoreProfile.KeyOutputMode keyOutputMode = Builder.ScoreProfile.KeyOutputMode.Never,
            ScoreProfile.PrintMode printMode = Builder.ScoreProfile.PrintMode.None)
        {
            Builder.ScoreProfile.ValidateProfileName(name);
            if (more == null)
            {
                throw new ArgumentNullException("more");
            }

            more(new ScoreProfile(App, name, keyAcquisitionMode, keyOutputMode, printMode));

            return this;
        }

        /// <summary>
        /// ShowWithAV
        /// </summary>
        /// <returns>An <see cref="Application">Application</see> reference.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ExcludeFromCodeCoverage]
        public Application Show(int fieldIndex = 0, int gridIndex = 0, int docIndex = 0, string file = null)
        {
            // Show does nothing unless the visualizer was created, which requires TestFile to
            // exist.
            if (AppVisualizer == null)
            {
                return this;
            }

            if (string.IsNullOrWhiteSpace(file))
            {
                // The file falls back to TestFile. Because TestFile is never empty, the
                // temporary-file branch below is not taken.
                file = TestFile;
            }

            var existing = false;
            if (string.IsNullOrWhiteSpace(file))
            {
                file = Path.GetTempFileName();
                // The existing flag is set only when a temporary file was created. It suppresses
                // the visualizer and causes the file to be deleted afterwards.
                existing = true;
            }

            try
            {
                // The extension is forced to FileExtension, so a caller's file keeps its name but
                // may end up with a different extension.
                file = Path.ChangeExtension(file, AppDef.Application.FileExtension);

                // Show overwrites AppNumber with "999", which replaces any number set by an
                // earlier Commit(appNumber).
                App.AppNumber = TestAppNumber;

                App.SaveToFile(file);

                // validate app
                AppDef.Application.LoadApplication(file);
                if (!existing)
                {
                    AppVisualizer.Show(file, fieldIndex, gridIndex, docIndex);
                }
                return this;
            }
            finally
            {
                if (existing)
                {
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ExcludeFromCodeCoverage]
        internal void ShowDocument(int docIndex)
        {
            Show(0, 0, docIndex);
        }

        [ExcludeFromCodeCoverage]
        Application IShow<Application>.Show()
        {
            return Show();
        }
    }
}
