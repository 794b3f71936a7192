using System;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    /// <summary>
    /// Builder for Image Quality Sentry. This class may be used to configure
    /// Image Quality Sentry protection features.
    /// </summary>
    public sealed class ImageQualitySentry
    {
        /// <summary>
        /// Every setter below writes straight into App.App.ImageQualitySentrySettings; there is no
        /// Commit step, so each call takes effect immediately.
        /// </summary>
        internal ImageQualitySentry(Application app) {
            App = app;
        }

        /// <summary>
        /// <para>Configure streak protection.</para>
        /// </summary>
        /// <param name="streakProtection">Streak protection value. This value ranges from 0 (disabled) to <see cref="MaxStreakProtection"/>.
        /// The default value is 40.
        /// </param>
        public ImageQualitySentry StreakProtection(int streakProtection = 40) {
            // Zero is accepted and disables the check; the upper bound comes from
            // ImageQualitySentrySettings.
            if (streakProtection < 0 || streakProtection > MaxStreakProtection) {
                throw new ArgumentOutOfRangeException("streakProtection", streakProtection, String.Format("Must be between 0 and {0}.", MaxStreakProtection));
            }
            App.App.ImageQualitySentrySettings.StreakProtection = streakProtection; return this;
        }

        /// <summary>
        /// <para>Configure overall protection.</para>
        /// </summary>
        /// <param name="overallProtection">Overall protection value. This value ranges from 0 (disabled) to <see cref="MaxOverallProtection"/>.
        /// The default value is 50.
        /// </param>
        public ImageQualitySentry OverallProtection(int overallProtection = 50) {
            // Zero is accepted and disables the check, just as for streak protection.
            if (overallProtection < 0 || overallProtection > MaxOverallProtection) {
                throw new ArgumentOutOfRangeException("overallProtection", overallProtection, String.Format("Must be between 0 and {0}.", MaxOverallProtection));
            }
            App.App.ImageQualitySentrySettings.OverallProtection = overallProtection; return this;
        }

        /// <summary>
        /// <para>Configure whether the timing track area is skipped.</para>
        /// </summary>
        /// <param name="skipTimingTrackArea">Specify true (default) to skip the timing track area. Specify false
        /// to include it.</param>
        public ImageQualitySentry SkipTimingTrackArea(bool skipTimingTrackArea = true) {
            App.App.ImageQualitySentrySettings.SkipTimingTrackArea = skipTimingTrackArea; return this;
        }

        /// <summary>
        /// <para>Configure OMR Dark Check.</para>
        /// </summary>
        /// <param name="performOMRDarkCheck">Specify true to indicate that OMR Dark Check should be enabled. Specify false (default)
        /// to disable OMR Dark Check.</param>
        public ImageQualitySentry PerformOMRDarkCheck(bool performOMRDarkCheck = false) {
            App.App.ImageQualitySentrySettings.PerformMarkResponseDarkCheck = performOMRDarkCheck; return this;
        }

        /// <summary>
        /// These values mirror ImageQualitySentrySettings so callers can check ranges without
        /// referencing that type.
        /// </summary>
        public static readonly int MaxStreakProtection = ImageQualitySentrySettings.MaxStreakProtection;
        public static readonly int DefaultStreakProtection = ImageQualitySentrySettings.DefaultStreakProtection;
        public static readonly int MaxOverallProtection = ImageQualitySentrySettings.MaxOverallProtection;
        public static readonly int DefaultOverallProtection = ImageQualitySentrySettings.DefaultOverallProtection;

        private Application App;
    }
}
