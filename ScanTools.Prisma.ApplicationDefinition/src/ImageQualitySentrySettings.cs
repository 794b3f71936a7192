using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
// OverallProtection is defined here as a stored value, but it's inverted with respect to how it will be 
// reflected in the scanner's user interface.

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Represents the parameters that influence the behavior of the scanning device during the Image Quality Sentry
	/// thickness verification pass.  The best value for these settings depends on both the scanning hardware and the
	/// intricacies of the marks on the sheets being scanned.
	/// </summary>
	[
	DebuggerDisplay("StreakProtection={StreakProtection}, OverallProtection={OverallProtection}, " +
	 "UseDefaults={UseDefaults}, SkipTimingTrackArea={SkipTimingTrackArea}, " +
	 "PerformMarkResponseDarkCheck={PerformMarkResponseDarkCheck}")
	]
	public sealed class ImageQualitySentrySettings: ApplicationElement
	{
		/// <summary>
		/// Describes the scanner's thickness verification pass. It starts with UseDefaults on and
		/// every value set to its default.
		/// </summary>
		internal ImageQualitySentrySettings(Application application) : base(application)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string Name
		{
			get
			{
				return "IQS Settings";
			}
		}


		/// <summary>
		/// Shows 100 minus the stored overall value, which is the same number the OverallProtection
		/// getter returns.
		/// </summary>
		internal sealed override void AppendDescriptionTo(StringBuilder desc)
		{
			desc.AppendLine("\tImage Quality Sentry Settings:");
			desc.AppendFormat("\t\tStreak Protection:              \t\t{0}%", _StreakProtection);
			desc.AppendLine();
			desc.AppendFormat("\t\tOverall Protection:             \t\t{0}%", 100 - this._OverallProtection);
			desc.AppendLine();
			
			if (_SkipTimingTrackArea == true)
			{
				desc.AppendFormat("\t\tSkip Timing Track:              \t\t{0}", "Yes");
			}
			else
			{
				desc.AppendFormat("\t\tSkip Timing Track:              \t\t{0}", "No");
			}
			desc.AppendLine();

			if (_PerformMarkResponseDarkCheck == true)
			{
				desc.AppendFormat("\tPerform OMR Dark Check:         \t\t{0}", "Yes");
			}
			else
			{
				desc.AppendFormat("\tPerform OMR Dark Check:         \t\t{0}", "No");
			}
		}

		/// <summary>
		/// Prints the raw stored overall value. The description and the property show 100 minus it
		/// instead.
		/// </summary>
		public sealed override string ToString()
		{
			return string.Format
				("StreakProtection={0}, OverallProtection={1}, UseDefaults={2}, SkipTimingTrackArea={3}, " +
				"PerformanceMarkResponseDarkCheck={4}", this._StreakProtection, this._OverallProtection,
				this._UseDefaults, this._SkipTimingTrackArea, this._PerformMarkResponseDarkCheck);
		}
		
		
		public static readonly Int32 MaxStreakProtection = 90;
		public static readonly Int32 DefaultStreakProtection = 40;
		
		[DefaultValue(40)]
		public Int32 StreakProtection
		{
			get
			{
				return _StreakProtection;
			}
			// Changing the value turns UseDefaults off. Setting the current value changes nothing,
			// and does not call CheckReadOnly.
			set
			{
				if ((value < 0) || (value > MaxStreakProtection))
				{
					throw new ArgumentOutOfRangeException("value", string.Format("Streak protection value must be between 0 and {0}.", MaxStreakProtection));
				}

				if (value != _StreakProtection)
				{
					CheckReadOnly();
					_StreakProtection = value;
					_UseDefaults = false;
				}
			}
		}


		public static readonly Int32 MaxOverallProtection = 100;
		public static readonly Int32 DefaultOverallProtection = 50;

		[DefaultValue(50)]
		public Int32 OverallProtection
		{
			get
			{
                return 100 - _OverallProtection;
			}
			// The value is stored inverted, so the range check applies to 100 minus the input.
			// Inputs from 0 to 100 are accepted. For example, setting 30 stores 70, and the getter
			// returns 30.
			set
			{
                value = 100 - value; // value will now be used to compare to _OverallProtection.
				if ((value < 0) || (value > MaxOverallProtection))
				{
					throw new ArgumentOutOfRangeException("value", string.Format("Overall protection value must be between 0 and {0}.", MaxOverallProtection));
				}

				if (value != _OverallProtection)
				{
					CheckReadOnly();
					_OverallProtection = value;
					_UseDefaults = false;
				}
			}
		}
		
		
		public static readonly Boolean DefaultPerformMarkResponseDarkCheck = false;

		[DefaultValue(false)]
		public Boolean PerformMarkResponseDarkCheck
		{
			get
			{
				return _PerformMarkResponseDarkCheck;
			}
			set
			{
				// Like the other settings, a real change clears UseDefaults.
				if (value != _PerformMarkResponseDarkCheck)
				{
					CheckReadOnly();
					_PerformMarkResponseDarkCheck = value;
					_UseDefaults = false;
				}
			}
		}


		public static readonly Boolean DefaultSkipTimingTrackArea = true;

		[DefaultValue(true)]
		public Boolean SkipTimingTrackArea
		{
			get
			{
				return _SkipTimingTrackArea;
			}
			set
			{
				if (value != _SkipTimingTrackArea)
				{
					CheckReadOnly();
					_SkipTimingTrackArea = value;
					_UseDefaults = false;
				}
			}
		}


		[DefaultValue(true)]
		public Boolean UseDefaults
		{
			get
			{
				return _UseDefaults;
			}
			// Turning it on resets the four settings to their defaults. Turning it off leaves the
			// current values in place.
			set
			{
				if (value != _UseDefaults)
				{
					CheckReadOnly();
					_UseDefaults = value;

					if (value) // true only when switching ON.
					{
						_SkipTimingTrackArea = true;
						_PerformMarkResponseDarkCheck = false;
						_StreakProtection = DefaultStreakProtection;
						// DefaultOverallProtection is written straight to the inverted field, so
						// after a reset the getter returns 100 - 50 = 50.
						_OverallProtection = DefaultOverallProtection;
					}
				}
			}
		}


		private Int32 _StreakProtection = DefaultStreakProtection;
		/// <summary>
		/// Holds the inverted value, which is 100 minus what the OverallProtection property
		/// reports.
		/// </summary>
		internal Int32 _OverallProtection = DefaultOverallProtection; // There is a backward-compatibility code in part in the Application class that requires this to be internal...;
		private Boolean _PerformMarkResponseDarkCheck = DefaultPerformMarkResponseDarkCheck;
		private Boolean _SkipTimingTrackArea = DefaultSkipTimingTrackArea;
		private Boolean _UseDefaults = true;
	}
}
