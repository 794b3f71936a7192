using System;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>HAPI map type to be applied to the captured image.</summary>
	[Flags]
	public enum HapiMapType
	{
		/// <summary>Keep the original colours of the captured image.</summary>
		[System.ComponentModel.Description("None")]
		None = 0x0,

		/// <summary>Convert the captured image to bitonal image of black and white.</summary>
		[System.ComponentModel.Description("Bitone")]
		Bitone = 0x10,

		/// <summary>Apply threshold conversion to the captured image.</summary>
		[System.ComponentModel.Description("Threshold")]
		Threshold = 0x40,

		/// <summary>Apply pass through conversion to the captured image.</summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), System.ObsoleteAttribute()] // No longer used; preserved for backwards compatibility.
		[System.ComponentModel.Description("Identity")]
		Identity = 0x80,
		// Other names that callers use.
		Intensity = 0x1,
		Red = 0x2
	}
}
