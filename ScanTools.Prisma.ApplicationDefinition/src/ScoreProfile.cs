/*
 * Holds a score profile's settings and its ordered list of score rules for one application, and
 * hands them to native code through CaldeviaInterop. Property setters and rule-list edits call
 * CheckReadOnly before they change any state. CreateScoreRule and InsertScoreRule check that a
 * rule's document belongs to the profile's application and that no two rules share a document.
 * InsertScoreRule, RemoveScoreRule and ClearScoreRules set or clear each rule's _Application link.
 * ValidateProfile validates the application and then every rule, and SaveToFile runs it before the
 * native save and then records the file name. GetHandle lazily obtains a native handle while
 * holding a reference on the application's handle, and Dispose releases both through Unload.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    // data export task (aka score profile)

    [DebuggerDisplay("PrintTotalScore={PrintTotalScore}, PrintSubtestScore={PrintSubtestScore}, KeysStoredInProfile={KeysStoredInProfile}, KeysStoredInOutputFile={KeysStoredInOutputFile}")]
    public sealed class ScoreProfile : Profile, IDisposable
    {
        // statics
        public static readonly String FileExtension = ".CaldeviaScrPrf";

        // data export task (aka score profile)
        // characteristics must be consistent with the associated application
        public override String Name { internal set { _Name = value; } }

        /// <summary>
        /// Output mode for key data, read through KeysStoredInOutputFile and written into the
        /// description text by AppendDescriptionTo.
        /// </summary>
        private KeyDataOutputMode _KeysStoredInOutputFile = KeyDataOutputMode.Never;
        /// <summary>
        /// When true, IsProfileComplete also requires every subtest of a rule with subtests to
        /// carry keys.
        /// </summary>
        private Boolean _KeysStoredInProfile = false;
        private Boolean _PrintTotalScore = false;
        private Boolean _PrintSubtestScore = false;
        /// <summary>
        /// The rules owned by this profile, in insertion order. Each rule in the list has its
        /// _Application set to this profile's application; Remove and Clear reset it to null when a
        /// rule leaves the list.
        /// </summary>
        private List<ScoreRule> _ScoreRules = new List<ScoreRule>();
        /// <summary>
        /// IntPtr.Zero means no native score profile is loaded; GetHandle fills it on first use and
        /// ReleaseHandle resets it.
        /// </summary>
        private IntPtr _Handle = IntPtr.Zero;
        private Boolean _ApplyEditsToKeys;
        private Boolean _IsSheetCompileCompatible;

        #region construction/destruction

        /// <summary>
        /// Only code inside this assembly can construct a profile, and every profile starts with
        /// its base bound to the given application.
        /// </summary>
        internal ScoreProfile(Application application) : base(application)
        {
        }

        /// <summary>
        /// The disposing flag is not consulted; both paths end in Unload, which releases the native
        /// handle and the application handle reference if one is held.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void Dispose(Boolean disposing)
        {
            this.Unload();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppresses finalization, since the native handle has already been released by the
            // call above.
            GC.SuppressFinalize(this);
        } // Dispose()

        #endregion

        #region properties

        /// <summary>
        /// Records whether the key data should be stored in the output file if the output file contains the data export task. Used only when the data export task is in the query for parameters to run, otherwise ignored. KeysStoredInOutputFile = KeyDataOutputMode.Never (0x0)
        /// </summary>
        [DefaultValue(KeyDataOutputMode.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public KeyDataOutputMode KeysStoredInOutputFile
        {
            get
            {
                return _KeysStoredInOutputFile;
            } // get
            set
            {
                // The read-only check runs before the field is written, so if it throws, the
                // stored value is left unchanged; the other setters follow the same order.
                this.CheckReadOnly();

                _KeysStoredInOutputFile = value;
            } // set
        } // KeysStoredInOutputFile

        /// <summary>
        /// Records whether the key data is stored within the data export task or the field names that identify the keys should be used to find the keys at scan time. KeysStoredInProfile = false
        /// </summary>
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Boolean KeysStoredInProfile
        {
            // Marshals the Boolean as a single byte when it crosses into native code; the other
            // Boolean properties use the same attribute on getter and setter.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _KeysStoredInProfile;
            } // get
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.CheckReadOnly();

                _KeysStoredInProfile = value;
            } // set
        } // KeysStoredInProfile

        /// <summary>
        /// Identifies whether the total score will be printed on the document see X/Y/Width/Height in PrintTotalScore section for layout information. PrintTotalScore = false
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(false)]
        public Boolean PrintTotalScore
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _PrintTotalScore;
            } // get
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.CheckReadOnly();

                _PrintTotalScore = value;
            } // set
        } // PrintTotalScore

        /// <summary>
        /// Identifies whether the subtest scores will be printed on the document see X/Y/Width/Height in PrintTotalScore section for layout information. PrintSubtestScore = false
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(false)]
        public Boolean PrintSubtestScore
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _PrintSubtestScore;
            } // get
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.CheckReadOnly();

                _PrintSubtestScore = value;
            } // set
        } // PrintSubtestScore

        /// <summary>
        /// Contains the score rules in the score profile. Each score rule is independent of the other score rules. score rules
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ReadOnlyCollection<ScoreRule> ScoreRules
        {
            get
            {
                // Returns a read-only wrapper over the live list, so callers see later additions
                // but cannot change it; changes go through AddScoreRule, InsertScoreRule,
                // RemoveScoreRule and ClearScoreRules.
                return _ScoreRules.AsReadOnly();
            } // get
        } // ScoreRules

        /// <summary>
        /// Shown in the description as "Apply edits to key data" or "Do not apply edits to key
        /// data".
        /// </summary>
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Boolean ApplyEditsToKeys
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _ApplyEditsToKeys;
            } // get
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.CheckReadOnly();

                _ApplyEditsToKeys = value;
            } // set
        } // ApplyEditsToKeys

        /// <summary>
        /// Shown in the description as Sheet Compile compatibility "on" or "off".
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(false)]
        public Boolean IsSheetCompileCompatible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _IsSheetCompileCompatible;
            } // get
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.CheckReadOnly();

                _IsSheetCompileCompatible = value;
            } // set
        } // IsSheetCompileCompatible

        /// <summary>
        /// True when at least one rule has a non-empty Subtests list. When keys are stored in the
        /// profile, every subtest of those rules must also have at least one key.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Boolean IsProfileComplete
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                Boolean hasSubtests = false;

#pragma warning disable CS0618 // 'ScoreRule.Subtests' is obsolete
                // Example with keys stored in the profile: rules A with subtests whose key counts
                // are 3 and 0, and B with no subtests, give hasSubtests true and missingKeys true,
                // so the result is false.
                if (_KeysStoredInProfile)
                {
                    Boolean missingKeys = false;

                    foreach (ScoreRule scoreRule in _ScoreRules.AsReadOnly())
                    {
                        if ((scoreRule.Subtests != null) && (scoreRule.Subtests.Count > 0))
                        {
                            hasSubtests = true;

                            // every subtest needs its keys when keys are stored in the profile
                            foreach (Subtest subtest in scoreRule.Subtests)
                            {
                                if (subtest.Keys.Length == 0)
                                {
                                    missingKeys = true;
                                    // Leaves only the inner subtest loop; the check below then
                                    // stops the outer rule loop as well.
                                    break;
                                } // if
                            } // foreach

                            if (missingKeys)
                            {
                                break;
                            } // if
                        } // if
                    } // foreach

                    // A profile with no rules, or with rules that have no subtests, is incomplete
                    // even though no keys are missing.
                    return hasSubtests && !missingKeys;
                } // if

                // Without stored keys, only the presence of subtests matters, so the scan stops at
                // the first rule that has any.
                foreach (ScoreRule scoreRule in _ScoreRules.AsReadOnly())
                {
                    if ((scoreRule.Subtests != null) && (scoreRule.Subtests.Count > 0))
                    {
                        hasSubtests = true;
                        break;
                    } // if
                } // foreach
#pragma warning restore CS0618 // 'ScoreRule.Subtests' is obsolete

                return hasSubtests;
            } // get
        } // IsProfileComplete

        /// <summary>
        /// Checks every rule against the profile's application and then runs the rule's own
        /// Validate, stopping at the first failure.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public sealed override void Validate()
        {
            // This check sits outside the try, so it throws a plain InvalidOperationException and
            // not an ApplicationDefinitionException.
            if (_Application == null)
            {
                throw new InvalidOperationException("Score profile must be associated with an application.");
            } // if

            // Counts the rules that have passed the application check. A rule that fails that
            // check is reported with its zero-based position, while one that fails its own
            // Validate is reported one higher. For example, if the first rule fails Validate, the
            // message names rule 1.
            Int32 index = 0;
            try
            {
                ScoreRule scoreRule;
                Application application;

                // Walks the list's struct enumerator directly; if the list changes during the
                // loop, MoveNext throws and that error is wrapped like any other.
                List<ScoreRule>.Enumerator enumerator = _ScoreRules.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    scoreRule = enumerator.Current;

                    // score rule must be the same application as the profile
                    application = scoreRule._Application;
                    // Compares by reference equality because Application overrides no operator in
                    // the code shown; a rule detached by Remove or Clear has a null application
                    // and fails here.
                    if (_Application != application)
                    {
                        throw new InvalidOperationException("Score rule is associated with another application.");
                    } // if

                    // index is used during exceptions
                    index++;

                    // ensure that the score rule is complete and consistent
                    scoreRule.Validate();

                } // while

            } // try
            catch (Exception exception)
            {
                // Every failure inside the loop, including the mismatch thrown above, becomes an
                // ApplicationDefinitionException with the original as inner exception.
                throw new ApplicationDefinitionException(String.Format("Score profile validation error in score rule {0}.",index),exception);
            }
            catch
            {
                // The bare catch handles any thrown object that the typed clause did not catch,
                // and reports it without an inner exception.
                throw new ApplicationDefinitionException(String.Format("Score profile validation error in score rule {0}.",index));
            }

        } // Validate()

        /// <summary>
        /// Validates the whole chain in order: the associated application first, then this
        /// profile's rules. SaveToFile calls it before writing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ValidateProfile()
        {
            if (_Application == null)
            {
                throw new InvalidOperationException("Score profile must be associated with an application.");
            } // if

            try
            {
                // Any failure from the application's own validation is wrapped, so callers see one
                // exception type for an invalid application.
                _Application.Validate();
            } // try
            catch (Exception exception)
            {
                throw new ApplicationDefinitionException("Score profile is associated with an application that is incomplete and/or invalid.",exception);
            }
            catch
            {
                throw new ApplicationDefinitionException("Score profile is associated with an application that is incomplete and/or invalid.");
            }

            // now ensure that the profile, too, is complete and consistent
            this.Validate();

        } // ValidateProfile()

        /// <summary>
        /// Checks only that the path is non-blank and names an existing file; File.Exists also
        /// returns false for paths that are too long or that cannot be read.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ValidateScoreProfileFile(String value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException("scoreProfileFile cannot be null or empty string.");
            } // if

            if (!System.IO.File.Exists(value))
            {
                throw new ApplicationDefinitionException("Score Profile file not found or path too long.");
            } // if

        } // ValidateScoreProfileFile()

        #endregion

        /// <summary>
        /// Appends a readable summary: the file name, the application, one tab-indented line per
        /// setting, a blank line, and then each rule's own description under a document heading.
        /// Expects _Application to be set, since it is dereferenced without a check.
        /// </summary>
        internal sealed override void AppendDescriptionTo(StringBuilder desc)
        {
            ScoreRule scoreRule;
            IEnumerator<ScoreRule> enumerator;
            String temp, possessive, configured;
            
            desc.AppendFormat(String.Format("Score Profile File Name: {0}",this.Name));
            desc.AppendLine();
#pragma warning disable CS0618 // 'Application.AppNumber' is obsolete: '"AppNumber property has been replaced by Id."'

            // AppNumber is read despite being obsolete, so the summary shows the application's
            // number and name, such as "Application: 12 - Reading".
            desc.AppendFormat(String.Format("Application: {0} - {1}",_Application.AppNumber,_Application.Name));
#pragma warning restore CS0618 // 'Application.AppNumber' is obsolete: '"AppNumber property has been replaced by Id."'

            desc.AppendLine();

            if (_KeysStoredInProfile)
            {
                desc.AppendLine("\t\tKeys stored in profile");
            }
            else
            {
                desc.AppendLine("\t\tKeys scanned at scan time");
            } // if

            if (_ApplyEditsToKeys)
            {
                desc.AppendLine("\t\tApply edits to key data");
            }
            else
            {
                desc.AppendLine("\t\tDo not apply edits to key data");
            } // if
            
            KeyDataOutputMode ou = _KeysStoredInOutputFile;
            // The text for the output mode comes from EnumHelper.GetDescription for the enum
            // value.
            desc.AppendFormat("\t\t{0}", EnumHelper.GetDescription(ou));
            
            desc.AppendLine();

            if (_PrintTotalScore)
            {
                desc.AppendLine("\t\tPrint total score on document");
            }
            else
            {
                desc.AppendLine("\t\tDo not print total score on document");
            } // if

            if (_PrintSubtestScore)
            {
                desc.AppendLine("\t\tPrint subtest score(s) on document");
            }
            else
            {
                desc.AppendLine("\t\tDo not print subtest score(s) on document");
            } // if

            if (_IsSheetCompileCompatible)
            {
                configured = "on";
            }
            else
            {
                configured = "off";
            } // if

            desc.AppendFormat("\t\tSheet Compile compatibility is {0}",configured);
            desc.AppendLine();
            desc.AppendLine();

            // Starting from null makes the first rule always emit a document heading.
            temp = null;
            enumerator = _ScoreRules.AsReadOnly().GetEnumerator();
            try
            {
                // A heading is written only when a rule's DocumentName differs from the previous
                // rule's, or the previous name was blank. Two consecutive rules whose documents
                // share a name therefore appear under a single heading.
                while (enumerator.MoveNext())
                {
                    scoreRule = enumerator.Current;

                    // new document to report on?
                    if (String.IsNullOrWhiteSpace(temp) || (scoreRule.DocumentName != temp))
                    {
                        temp = scoreRule.DocumentName;

#pragma warning disable CS0618 // 'ScoreRule.Subtests' is obsolete: ''Subtests' has been replaced by 'SubtestGroups' Subtest subtest' '
                        // Adds " (Subtests defined)" to the heading only when the rule's obsolete
                        // Subtests list has entries.
                        if (scoreRule.Subtests.Count > 0)
                        {
                            possessive = " (Subtests defined)";
                        }
                        else
                        {
                            possessive = "";
                        } // if
#pragma warning restore CS0618 // 'ScoreRule.Subtests' is obsolete: ''Subtests' has been replaced by 'SubtestGroups' Subtest subtest' '
                        // The document number is one-based: the application's first document
                        // prints as "Document: 1)". A document missing from the list would print
                        // as 0.
                        desc.AppendFormat(String.Format("\tDocument: {0}) {1} {2}",(_Application.Documents.IndexOf(scoreRule.Document) + 1), temp,possessive));
                        desc.AppendLine();
                    } // if

                    scoreRule.AppendDescriptionTo(desc);
                    
                } // while
            } // try
            finally
            {
                // Releases the enumerator even if a rule's AppendDescriptionTo throws.
                enumerator.Dispose();
            }

        } // AppendDescriptionTo()

        public sealed override String ToString()
        {
            return String.Format("PrintTotalScore={0}, PrintSubtestScore={1}, KeysStoredInProfile={2}, KeysStoredInOutputFile={3}", _PrintTotalScore, _PrintSubtestScore, _KeysStoredInProfile, _KeysStoredInOutputFile);
        } // ToString()

        #region private interface

        /// <summary>
        /// Loads the native score profile once and caches it; later calls return the cached handle.
        /// Without an application, it returns IntPtr.Zero and nothing is loaded.
        /// </summary>
        internal IntPtr GetHandle()
        {
            if (_Handle == IntPtr.Zero)
            {
                if (_Application != null)
                {
                    // Takes a reference on the application's handle before the profile handle is
                    // created; ReleaseHandle gives it back after the profile handle is released.
                    _Application.AddHandleReference();

                    IntPtr application = _Application.GetHandle();

                    // first time loaded
                    IntPtr result   = CaldeviaInterop.GetScoreProfileHandle(this, application);
                    _Handle = result;
                } // if
            } // if

            return _Handle;
        } // GetHandle()

        /// <summary>
        /// Does nothing when no handle is held, so calling it repeatedly, or through both Unload
        /// and Dispose, is harmless.
        /// </summary>
        internal void ReleaseHandle()
        {
            if (_Handle != IntPtr.Zero)
            {
                CaldeviaInterop.ReleaseScoreProfileHandle(_Handle);
                _Handle = IntPtr.Zero;
                // Drops the application handle reference taken in GetHandle, after the native
                // profile handle is gone.
                _Application.ReleaseHandleReference();
            } // if
        } // ReleaseHandle()

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected sealed override void Unload()
        {
            this.ReleaseHandle();
        } // Unload()

        #endregion

        #region actions

        /// <summary>
        /// Appends by inserting at index Count, so it runs all of InsertScoreRule's checks.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddScoreRule(ScoreRule scoreRule)
        {
            // call the real method with the optimized insertion point
            this.InsertScoreRule(_ScoreRules.Count,scoreRule);
        } // AddScoreRule()

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearScoreRules()
        {
            // The read-only check comes first, so on a read-only profile no rule loses its
            // application link.
            this.CheckReadOnly();

            List<ScoreRule>.Enumerator enumerator = _ScoreRules.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Detaches each rule from the application before the list is emptied; a detached
                // rule can be inserted again later.
                enumerator.Current._Application = null;

            } // while

            _ScoreRules.Clear();
        } // ClearScoreRules()

        /// <summary>
        /// Checks a document and an optional total score field against the application and the
        /// existing rules, then builds a rule bound to the application. The rule is not added to
        /// the profile; NewScoreRule both creates and inserts it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ScoreRule CreateScoreRule(Document document, Field totalScoreField)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            if (_Application == null)
            {
                throw new InvalidOperationException("Score profile must be associated with an application before you can create a score rule");
            }
            // A document with no application passes this check, but it must still appear in the
            // application's Documents list below.
            if (document._Application != null && !ReferenceEquals(document._Application, _Application))
            {
                throw new InvalidOperationException("Document is associated with another application.");
            }
            if (!_Application.Documents.Contains(document))
            {
                throw new InvalidOperationException("Document in score rule must belong to the application.");
            }

            // Each document may have at most one rule, compared by reference.
            foreach (ScoreRule rule in _ScoreRules)
            {
                if (ReferenceEquals(document, rule.Document))
                {
                    throw new InvalidOperationException("Score rule already exists for document");
                }
            }

            // A null total score field skips every field check, so a rule without a total score
            // field is allowed.
            if (totalScoreField != null)
            {
                if (document.Record == null)
                {
                    throw new InvalidOperationException("Record for document in score rule must be specified.");
                }
                if (!document.Record._Fields.Contains(totalScoreField))
                {
                    throw new InvalidOperationException("Field must belong to the record for the document in score rule.");
                }
                foreach (ScoreRule rule in _ScoreRules)
                {
                    if (ReferenceEquals(totalScoreField, rule.TotalScoreField))
                    {
                        throw new InvalidOperationException("Score rule already exists for field.");
                    }
                }
            }
            
            // Argument errors are raised before the read-only check, so bad input on a read-only
            // profile reports the input error first.
            this.CheckReadOnly();

            // construct associated instance
            return new ScoreRule(_Application,document,totalScoreField);
        } // CreateScoreRule()

        /// <summary>
        /// indexAt may equal Count, which appends. For example, with 2 rules, 0, 1 and 2 are
        /// accepted and 3 throws.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InsertScoreRule(Int32 indexAt, ScoreRule scoreRule)
        {
            if (scoreRule == null)
            {
                throw new ArgumentNullException("scoreRule");
            }
            if ((indexAt < 0) || (indexAt > _ScoreRules.Count))
            {
                throw new ArgumentOutOfRangeException("indexAt",indexAt,String.Format(Application.FormatProvider,"indexAt argument must be greater than or equal to 0 and less than {0}",_ScoreRules.Count));
            }
            // Rejects the same rule instance being added twice, using the list's IndexOf.
            if (_ScoreRules.IndexOf(scoreRule) >= 0)
            {
                throw new InvalidOperationException("scoreRule is already present within the score profile.");
            }
            if (scoreRule.Document == null)
            {
                throw new InvalidOperationException("Document must be specified in scoreRule");
            }

            Application application = _Application;
            if (application == null)
            {
                throw new InvalidOperationException("Score profile must be associated with an application before you can add a score rule");
            }

            Application scoreRuleApplication = scoreRule._Application;
            // A rule with a null application, for example one removed from a profile earlier, is
            // accepted and bound to this application below.
            if (scoreRuleApplication != null && !ReferenceEquals(scoreRuleApplication, application))
            {
                throw new InvalidOperationException("Score rule is from another application.");
            }
            if (!_Application.Documents.Contains(scoreRule.Document))
            {
                throw new InvalidOperationException("Document in scoreRule must belong to the application.");
            }

            // The same one-rule-per-document rule as CreateScoreRule, so NewScoreRule's insert
            // cannot fail here for a rule it has just created.
            foreach (ScoreRule rule in _ScoreRules)
            {
                if (ReferenceEquals(scoreRule.Document, rule.Document))
                {
                    throw new InvalidOperationException("Score rule already exists for document");
                }
            }
            
            if (scoreRule.TotalScoreField != null)
            {
                if (scoreRule.Document.Record == null)
                {
                    throw new InvalidOperationException("Record for document in scoreRule must be specified.");
                }
                if (!scoreRule.Document.Record._Fields.Contains(scoreRule.TotalScoreField))
                {
                    throw new InvalidOperationException("TotalScoreField in scoreRule must belong to the record for the document in scoreRule.");
                }
            }

            this.CheckReadOnly();

            // Binding happens only after every check has passed and the profile is writable, so a
            // rejected rule keeps its previous application link.
            scoreRule._Application = _Application;

            _ScoreRules.Insert(indexAt,scoreRule);
        } // InsertScoreRule()

        /// <summary>
        /// Creates a rule and appends it. If the insert throws, the created rule is returned to no
        /// one and the list is unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ScoreRule NewScoreRule(Document document, Field totalScoreField = null)
        {
            ScoreRule result = this.CreateScoreRule(document,totalScoreField);
            
            this.InsertScoreRule(_ScoreRules.Count,result);
            
            return result;
        } // NewScoreRule()

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RemoveScoreRule(ScoreRule scoreRule)
        {
            if (scoreRule == null)
            {
                throw new ArgumentNullException("scoreRule");
            }
            // The rule must be in this profile; a rule that is not in the list is never detached.
            if (_ScoreRules.IndexOf(scoreRule) < 0)
            {
                throw new InvalidOperationException("Score rule was not found within the score profile");
            }

            this.CheckReadOnly();

            _ScoreRules.Remove(scoreRule);
            // Clears the link only after removal, so the rule can later be inserted into a profile
            // of any application.
            scoreRule._Application = null;
        } // RemoveScoreRule()

        /// <summary>
        /// Requires the target directory to exist and the profile to pass ValidateProfile before
        /// any native write starts; each failure throws ApplicationDefinitionException, and a blank
        /// path throws ArgumentException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SaveToFile(String scoreProfileFile)
        {
            if (String.IsNullOrWhiteSpace(scoreProfileFile))
            {
                throw new ArgumentException("scoreProfileFile cannot be null or empty string.");
            } // if

            String directory = null;

            // get full path
            try
            {
                // Resolves a relative path against the current directory so that the directory
                // check below uses an absolute path.
                directory = System.IO.Path.GetFullPath(scoreProfileFile);
            } // try
            catch (Exception exception)
            {
                throw new ApplicationDefinitionException("Unable to get full path for file.",exception);
            }
            if (String.IsNullOrEmpty(directory))
            {
                throw new ApplicationDefinitionException("Unable to get full path for file.");
            } // if

            // strip to path
            try
            {
                // GetDirectoryName returns null for a root path such as "C:\", and the check below
                // reports that as an error.
                directory = System.IO.Path.GetDirectoryName(directory);
            } // try
            catch (Exception exception)
            {
                throw new ApplicationDefinitionException("Unable to get directory for file.",exception);
            }
            if (String.IsNullOrEmpty(directory))
            {
                throw new ApplicationDefinitionException("Unable to get directory for file.");
            } // if

            // directory exists?
            if (!Directory.Exists(directory))
            {
                throw new ApplicationDefinitionException(String.Format(Application.FormatProvider,"Directory not found for '{0}'.",directory));
            } // if

            // ensure that the profile is ready for use by the scan engine.
            this.ValidateProfile();

            try
            {
                // save it
                CaldeviaInterop.SaveScoreProfile(this,scoreProfileFile);

                // Name and _File change only after the native save succeeds. A failed save leaves
                // them unchanged. For example, "Profiles\Math.CaldeviaScrPrf" gives the name "Math".
                Name      = Path.GetFileNameWithoutExtension(scoreProfileFile);
                // _File keeps the path exactly as passed in, not the full path resolved above.
                _File       = scoreProfileFile;
            } // try
            catch (Exception exception)
            {
                // Native save failures, and failures when setting Name or _File, are wrapped with
                // the original as inner exception.
                throw new ApplicationDefinitionException("SaveScoreProfile Error",exception);
            }
            catch
            {
                throw new ApplicationDefinitionException("SaveScoreProfile Error");
            }

        } // SaveToFile()

        #endregion

    } // ScoreProfile

} // namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
