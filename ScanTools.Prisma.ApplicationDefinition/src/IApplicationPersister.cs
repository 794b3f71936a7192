using System;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	// NOTE: Anything labelled [Not Implemented] should not be added to this list until it is ready to be processed in the application engine.

	/// <summary>WARNING! The Prisma application definition (.sda) format is <b><u>NOT</u> backwards compatible</b>. Do not modify values that could have been previously written to an application definition!</summary>
	/// <remarks>The application definition is the heart of Prisma Image and Data Capture. It defines what the application is to do in response to files in the input directory. It specifies how the Harvester is to treat PRT files, what the Document Processor is to expect to find in image files, and what it is to produce as data files. This creates dependency between these different modules of the product. Options available to one module may not be supported by others. The application engine makes every effort to check your configuration and warn you if it runs into problems. Because the Scanner and Image Editing software share most of the same configuration file formats and settings with other Renvivik software, the validation and warnings are not always specific to this application.</remarks>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface IApplicationPersister
	{
		/// <summary>
		/// The application object is passed in and filled in place rather than returned;
		/// ConversionProfile is the only loader here that returns its result.
		/// </summary>
		void LoadApplication(Application app, string appFile);
		void LoadApplication(Application app);
		void SaveApplication(Application app, string appFile);
		/// <summary>
		/// Each handle obtained from a Get method is meant to be passed to the matching Release
		/// method; the profile handles are obtained against an application handle.
		/// </summary>
		IntPtr GetApplicationHandle(Application app);
		void ReleaseApplicationHandle(IntPtr handle);
		/// <summary>
		/// The result is marshalled as a single byte, so the implementation has to return a
		/// one-byte boolean rather than a four-byte one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool IsMatchingProfile(Application app, string profileFile);

		/// <summary>
		/// Each profile loader comes in two forms, one taking the application by file path and one
		/// taking an application that is already loaded.
		/// </summary>
		void LoadEditProfile(EditProfile editProfile, string editProfileFile, string appFile);
		void LoadEditProfile(EditProfile editProfile, string editProfileFile, Application app);
		ConversionProfile LoadConversionProfile(string conversionProfileFile, string appFile);
		ConversionProfile LoadConversionProfile(string conversionProfileFile, Application app);
		void LoadScoreProfile(ScoreProfile scoreProfile, string scoreProfileFile, string appFile);
		void LoadScoreProfile(ScoreProfile scoreProfile, string scoreProfileFile, Application app);
		void SaveEditProfile(EditProfile editProfile, string editProfileFile);
		IntPtr GetEditProfileHandle(EditProfile editProfile, IntPtr appHandle);
		void ReleaseEditProfileHandle(IntPtr handle);
		void SaveScoreProfile(ScoreProfile scoreProfile, string scoreProfileFile);
		IntPtr GetScoreProfileHandle(ScoreProfile scoreProfile, IntPtr appHandle);
		void ReleaseScoreProfileHandle(IntPtr handle);
		void SaveConversionProfile(ConversionProfile conversionProfile, string conversionProfileFile);
		IntPtr GetConversionProfileHandle(ConversionProfile conversionProfile, IntPtr appHandle);
		void ReleaseConversionProfileHandle(IntPtr handle);
	}
}
