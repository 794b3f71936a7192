/*
 * Bit flags that record why a field failed its edit checks, and they can be combined with bitwise
 * OR. Normal is 0 and means no flag, so HasFlag(Normal) is true for every value.
 */
using System;
using System.ComponentModel;

namespace Renvivik.ScanTools.Prisma.Runtime;

[Flags]
public enum EditErrorCode
{
	Normal = 0,
	Completeness = 1,
	LowerBound = 2,
	UpperBound = 4,
	IllegalChars = 8,
	Blank = 0x10,
	AlwaysDisplay = 32,
	ItemQuality = 0x40,
	BadDate = 0x80,
	/// <summary>
	/// 130 is 0x82, which is BadDate plus LowerBound, and 0x84 is BadDate plus UpperBound, so these
	/// two are combinations rather than new bits.
	/// </summary>
	DateLowerRange = 130,
	DateUpperRange = 0x84,
	[EditorBrowsable(EditorBrowsableState.Never)]
	ItemRange = 0x100,
	DocMod10 = 1024,
	GrayboxBelowThreshold = 2048,
	GrayboxAtOrOverThreshold = 4096,
	Confidence = 8192,
	[EditorBrowsable(EditorBrowsableState.Never)]
	PartialEditsLeader = 16384,
	[EditorBrowsable(EditorBrowsableState.Never)]
	BlankOk = 32768,
	/// <summary>
	/// 6 is LowerBound (2) plus UpperBound (4).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	BothBounds = 6,
	NotLeftJustified = 65536,
	NotRightJustified = 131072,
	HasMultipleMarks = 0x40000,
	CorrectionIsMandatory = 0x80000,
	Graybox = 0x100000,
	Optional = 0x200000,
	Required = 0x400000
}
