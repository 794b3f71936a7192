/*
 * Forwards the loading, saving and handle requests of an application definition to a persister
 * object that is found at run time. LoadFile loads the assembly whose full name is this assembly's
 * full name with "ApplicationDefinition" replaced by "ApplicationDefinitionPersister". It then
 * creates the first type in that assembly that implements the matching IApplicationPersister
 * interface and caches it in a static field. Only the members that take file paths call LoadFile.
 * The handle methods, IsMatchingProfile and the overloads that take an Application object use the
 * cached persister directly, so they need an earlier load or save call.
 */
using System;
using System.Reflection;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    internal class CaldeviaInterop
    {
        #region Constructors

        /// <summary>
        /// The private constructor prevents instances, so the class is used only through its static
        /// members.
        /// </summary>
        private CaldeviaInterop()
        {

        }

        #endregion

        #region Private Constants and Static Variables

        /// <summary>
        /// Ordinal comparison is case-sensitive and culture-independent, so "Name" and "name" are
        /// different names here.
        /// </summary>
        private static readonly StringComparison StringComparison = StringComparison.Ordinal;
        /// <summary>
        /// This field is null until LoadFile finds an implementation. While it is null, any
        /// forwarding call throws NullReferenceException.
        /// </summary>
        private static IApplicationPersister _Persister = null;
        /// <summary>
        /// This is the seed for CreateCaldeviaGuid. The counter is incremented before it is
        /// returned, so the first id is 32769 and the next is 32770.
        /// </summary>
        private static long _prev = 32768;

        #endregion

        #region Private Methods

        private static int CompareNames(string first, string second)
        {
            return string.Compare(first, second, StringComparison);
        }

        private static void LoadFile()
        {
            // If no matching type was found on an earlier call, the field is still null, so the
            // search runs again on the next call.
            if (_Persister == null)
            {
                #region Find Local Assembly

                AssemblyName appName = Assembly.GetExecutingAssembly().GetName();
                // The full name carries the version, culture and public key token, so the
                // persister assembly must match them; only the name text is replaced. Replace
                // changes every occurrence of the substring.
                foreach (Type type in Assembly.Load(appName.FullName.Replace("ApplicationDefinition", "ApplicationDefinitionPersister")).GetTypes())
                {
                    // The interface name is built from the simple assembly name. For example, a
                    // simple name of X gives "Renvivik.X.IApplicationPersister". Types are checked
                    // in the order GetTypes returns them.
                    if (type.GetInterface(string.Format("Renvivik.{0}.IApplicationPersister", appName.Name)) != null)
                    {
                        // Activator.CreateInstance needs a parameterless constructor on the chosen
                        // type.
                        _Persister = (IApplicationPersister)Activator.CreateInstance(type);
                        break;
                    }
                }

                #endregion
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a pseudo-unique GUID
        /// </summary>
        /// <returns>new guid</returns>
        internal static long CreateCaldeviaGuid()
        {
            // Each call returns a value one higher than the last. The counter is static, so the
            // ids are unique only within this process run.
            ++_prev;
            return _prev;
        }

        /// <summary>
        /// This requires _Persister to be set already, because this method does not call LoadFile.
        /// </summary>
        internal static IntPtr GetApplicationHandle(Application app)
        {
            return _Persister.GetApplicationHandle(app);
        }

        internal static void ReleaseApplicationHandle(IntPtr handle)
        {
            _Persister.ReleaseApplicationHandle(handle);
        }

        public static IntPtr GetEditProfileHandle(EditProfile editProfile, IntPtr appHandle)
        {
            return _Persister.GetEditProfileHandle(editProfile, appHandle);
        }

        public static void ReleaseEditProfileHandle(IntPtr handle)
        {
            _Persister.ReleaseEditProfileHandle(handle);
        }

        public static IntPtr GetScoreProfileHandle(ScoreProfile scoreProfile, IntPtr appHandle)
        {
            return _Persister.GetScoreProfileHandle(scoreProfile, appHandle);
        }

        public static void ReleaseScoreProfileHandle(IntPtr handle)
        {
            _Persister.ReleaseScoreProfileHandle(handle);
        }

        public static IntPtr GetConversionProfileHandle(ConversionProfile conversionProfile, IntPtr appHandle)
        {
            return _Persister.GetConversionProfileHandle(conversionProfile, appHandle);
        }

        public static void ReleaseConversionProfileHandle(IntPtr handle)
        {
            _Persister.ReleaseConversionProfileHandle(handle);
        }

        public static void LoadApplication(Application app, string appFile)
        {
            LoadFile();
            _Persister.LoadApplication(app, appFile);
        }

        public static void LoadApplication(Application app)
        {
            LoadFile();
            _Persister.LoadApplication(app);
        }

        public static void SaveApplication(Application app, string appFile)
        {
            LoadFile();
            _Persister.SaveApplication(app, appFile);
        }

        public static bool IsMatchingProfile(Application app, string profileFile)
        {
            return _Persister.IsMatchingProfile(app, profileFile);
        }

        public static void LoadEditProfile(EditProfile editProfile, string editProfileFile, string appFile)
        {
            LoadFile();
            _Persister.LoadEditProfile(editProfile, editProfileFile, appFile);
        }

        /// <summary>
        /// Unlike the overload that takes appFile, this one does not call LoadFile.
        /// </summary>
        public static void LoadEditProfile(EditProfile editProfile, string editProfileFile, Application app)
        {
            _Persister.LoadEditProfile(editProfile, editProfileFile, app);
        }

        public static ConversionProfile LoadConversionProfile(string conversionProfileFile, string appFile)
        {
            LoadFile();
            return _Persister.LoadConversionProfile(conversionProfileFile, appFile);
        }

        public static ConversionProfile LoadConversionProfile(string conversionProfileFile, Application app)
        {
            return _Persister.LoadConversionProfile(conversionProfileFile, app);
        }

        public static void LoadScoreProfile(ScoreProfile scoreProfile, string scoreProfileFile, string appFile)
        {
            LoadFile();
            _Persister.LoadScoreProfile(scoreProfile, scoreProfileFile, appFile);
        }

        public static void LoadScoreProfile(ScoreProfile scoretProfile, string scoreProfileFile, Application app)
        {
            _Persister.LoadScoreProfile(scoretProfile, scoreProfileFile, app);
        }

        public static void SaveEditProfile(EditProfile editProfile, string editProfileFile)
        {
            LoadFile();
            _Persister.SaveEditProfile(editProfile, editProfileFile);
        }

        public static void SaveScoreProfile(ScoreProfile scoreProfile, string scoreProfileFile)
        {
            LoadFile();
            _Persister.SaveScoreProfile(scoreProfile, scoreProfileFile);
        }

        public static void SaveConversionProfile(ConversionProfile conversionProfile, string conversionProfileFile)
        {
            LoadFile();
            _Persister.SaveConversionProfile(conversionProfile, conversionProfileFile);
        }
        #endregion

        #region Public Constants and Static Properties

        public static int MaxPath
        {
            get { return 260; }
        }

        public static int MaxFieldName
        {
            get { return 39; }
        }

        public static int MaxRecordLength
        {
            get { return 9999; }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// The comparison is ordinal, so only exact, case-sensitive matches count as duplicates;
        /// two null strings are also equal.
        /// </summary>
        public static bool Duplicates(string first, string second)
        {
            return (0 == string.Compare(first, second, StringComparison));
        }

        #endregion
    }
}
