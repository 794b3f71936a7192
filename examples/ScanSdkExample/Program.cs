using System;
using System.Linq;
using System.Runtime.InteropServices;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using Renvivik.ScanTools.Prisma.Runtime.Hosting;
using Builder = Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder;

namespace ScanSdkExample
{
	/// <summary>
	/// A short tour of the scanning SDK, one verb per job: appdef FILE builds the essay form's
	/// application definition with the Builder, commits it to FILE and reads it back; scanners lists
	/// the scanner models the runtime supports; scan runs 004's Host.Scan path and prints what comes back;
	/// extension DLL shows what the user-extension loader reports of DLL.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			switch (args.Length > 0 ? args[0] : string.Empty)
			{
				case "appdef":
					return AppDef(args.Length > 1 ? args[1] : "PRIRATOR Essay.CaldeviaAppDef");
				case "scanners":
					return Scanners();
				case "scan":
					return Scan();
				case "extension":
					return Extension(args.Length > 1 ? args[1] : "Sample_User_Extension.dll");
				default:
					Console.Error.WriteLine("usage: ScanSdkExample appdef FILE | scanners | scan | extension DLL");
					return 2;
			}
		}

		/// <summary>The scanner models the runtime (008) can drive, and what each can do.</summary>
		private static int Scanners()
		{
			foreach (var scanner in Renvivik.ScanTools.Prisma.Runtime.Scanner.EnumerateSupportedScanners())
				Console.WriteLine("{0,-24} {1,-15} imaging {2,-5} serial port {3}", scanner, scanner.Model, scanner.ImageCapable, scanner.IsSerialPortConfigurable);
			return 0;
		}

		/// <summary>
		/// 004's Host.Scan from a console: the host (whose constructor checks this assembly's
		/// SdkLicenseKey with the licence decoder), the scanner's engine with 004's handlers, and a
		/// session on the essay definition in the current directory. Prints the session's message or
		/// the error that stopped it.
		/// </summary>
		private static int Scan()
		{
			try
			{
				using (var scanHost = new ScanHost())
					AsyncContext.Run(async () =>
					{
						using (var scanEngine = await scanHost.GetScanEngineAsync())
						{
							new Sample_User_Extension.Scan(scanEngine);
							var result = await scanEngine.ScanAsync(Environment.CurrentDirectory + "/PRIRATOR Essay.CaldeviaAppDef");
							Console.WriteLine(result.Message);
						}
					});
				return 0;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				return 1;
			}
		}

		/// <summary>
		/// The essay form 004 scans: after the 40-character NCS header its record holds the
		/// student ID (4 digits; 004 reads it as the "form version" and reports a bad one as the
		/// student ID), the judge (1), the ten answers (PointValue) and two chemicals marks.
		/// </summary>
		private static int AppDef(string file)
		{
			Builder.Application.WithSingleOMRForm("PRIRATOR W-F-17052", 48,
				data: fields => fields
					.Numeric("StudentID", 4)
					.Numeric("JudgeNumber", 1)
					.OneDigitItem("PointValue", 10)
					.AlphaNumeric("Chemicals", 2),
				more: (record, sheet) =>
				{
					record["StudentID"].Bind(sheet).Numeric(Builder.Position.Create(2, 5), choiceCount: 10, elementCount: 4);
					record["JudgeNumber"].Bind(sheet).Numeric(Builder.Position.Create(8, 5), choiceCount: 10);
					record["PointValue"].Bind(sheet).OneDigitResponse(Builder.Position.Create(12, 5), choiceCount: 10, elementCount: 10);
					record["Chemicals"].Bind(sheet).AlphabeticNoSpace(Builder.Position.Create(26, 5), choiceCount: 26, elementCount: 2);
				})
				.Commit(1, file);

			Application app = Application.LoadApplication(file);
			Console.WriteLine("{0} (application {1})", file, app.AppNumber);
			foreach (Document document in app.Documents)
			{
				Console.WriteLine("Document {0}, record {1}", document.Name, document.RecordName);
				foreach (Sheet sheet in document.Sheets)
					Console.WriteLine("  Sheet {0}: {1} timing marks, grids {2}", document.Sheets.IndexOf(sheet) + 1, sheet.Front.TimingMarkCount,
						string.Join(", ", sheet.Grids.Select(g => g.Name)));
				foreach (Field field in document.Record.Fields)
					Console.WriteLine("  Field {0,-12} {1,-13} length {2}", field.Name, EnumHelper.GetDescription(field.DataType), field.Length);
			}
			return 0;
		}

		/// <summary>
		/// The loader as the scan host holds it. A file that isn't an assembly gets no name; one it
		/// can't read, its error. The runtime an extension names is resolved beside this program.
		/// </summary>
		private static int Extension(string file)
		{
			var loader = ExtensionHost.ExtensionHost.Start();
			try
			{
				var info = loader.GetAssemblyInfo(file);
				Console.WriteLine("FullName: {0}", info.FullName ?? "(none: not an assembly)");
				Console.WriteLine("ExceptionOccurred: {0} {1}", info.ExceptionOccurred, info.ExceptionMessage);
				Console.WriteLine("UserExtension: {0} InfoMessage: {1} GacDeployed: {2} PrivateBinPath: {3}", info.IsUserExtension, info.InfoMessage, info.GacDeployed, info.PrivateBinPath);
				Console.WriteLine("SdkLicenseKey: {0}", info.SdkLicenseKey);
				Console.WriteLine("UserExtensionConstructor: {0}", info.HasUserExtensionConstructor);
				return 0;
			}
			catch (COMException exn)
			{
				Console.WriteLine(exn.Message);
				return 1;
			}
			finally
			{
				loader.Unload();
			}
		}
	}
}
