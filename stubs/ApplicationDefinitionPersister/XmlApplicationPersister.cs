// Stand-in for the SDK's native application-definition persister (the assembly that 006's
// CaldeviaInterop loads by name). It keeps definitions by handle and writes and reads the
// definition and profile files as plain XML (System.Xml.Linq): the application's records and
// fields, documents, sheets and their grids, and the profiles' names and score rules. It is not
// the SDK's file format.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinitionPersister
{
	public sealed class XmlApplicationPersister : IApplicationPersister
	{
		private static readonly Dictionary<IntPtr, XElement> Handles = new Dictionary<IntPtr, XElement>();
		private static long _LastHandle;

		private static IntPtr Keep(XElement definition)
		{
			lock (Handles)
			{
				IntPtr handle = new IntPtr(++_LastHandle);
				Handles.Add(handle, definition);
				return handle;
			}
		}

		private static void Release(IntPtr handle)
		{
			lock (Handles)
				Handles.Remove(handle);
		}

		private static string S(int value) { return value.ToString(CultureInfo.InvariantCulture); }
		private static int I(XElement e, string name) { return int.Parse((string)e.Attribute(name) ?? "0", CultureInfo.InvariantCulture); }
		private static T E<T>(XElement e, string name) { return (T)Enum.Parse(typeof(T), (string)e.Attribute(name)); }

		#region Application

		public void LoadApplication(Application app)
		{
			app._RuntimeDefaults = new RuntimeDefaults(app);
		}

		public void SaveApplication(Application app, string appFile)
		{
			new XDocument(Write(app)).Save(appFile);
		}

		public void LoadApplication(Application app, string appFile)
		{
			XElement root = XDocument.Load(appFile).Root;
			if (root == null || root.Name != "Application")
				throw new ApplicationDefinitionException(string.Format("'{0}' is not an application definition.", appFile));
			Read(app, root);
		}

		public IntPtr GetApplicationHandle(Application app) { return Keep(Write(app)); }
		public void ReleaseApplicationHandle(IntPtr handle) { Release(handle); }

		private static XElement Write(Application app)
		{
			XElement root = new XElement("Application",
				new XAttribute("Name", app.Name ?? string.Empty),
				new XAttribute("AppNumber", app.AppNumber ?? string.Empty),
				new XAttribute("RuntimeDefaults", app._RuntimeDefaults != null),
				WriteSettings("ImageScannerSettings", app.ImageScannerSettings),
				WriteSettings("ReadParameters", app.ReadParameters),
				WriteSettings("RuntimeDefaultsSettings", app._RuntimeDefaults));
			foreach (Record record in app.Records)
			{
				root.Add(new XElement("Record", new XAttribute("Name", record.Name),
					record._Fields.Select(f => new XElement("Field",
						new XAttribute("Name", f.Name),
						new XAttribute("DataType", f.DataType),
						new XAttribute("FixedLength", S(f.FixedLength)),
						new XAttribute("Attributes", f.Attributes)))));
			}
			foreach (Document document in app.Documents)
			{
				root.Add(new XElement("Document",
					new XAttribute("Name", document.Name),
					new XAttribute("Record", document.RecordName),
					document.Sheets.Select(WriteSheet)));
			}
			return root;
		}

		/// <summary>
		/// The settable plain properties (enums, numbers, flags, text) of a settings object.
		/// </summary>
		private static IEnumerable<System.Reflection.PropertyInfo> Settings(object settings)
		{
			return settings.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
				.Where(p => p.GetSetMethod(true) != null && p.GetIndexParameters().Length == 0 && p.Name != "Name" && p.Name != "Tag"
					&& (p.PropertyType.IsEnum || p.PropertyType.IsPrimitive || p.PropertyType == typeof(string)));
		}

		private static XElement WriteSettings(string name, object settings)
		{
			return settings == null ? null : new XElement(name, Settings(settings)
				.Select(p => new XAttribute(p.Name, Convert.ToString(p.GetValue(settings), CultureInfo.InvariantCulture) ?? string.Empty)));
		}

		private static void ReadSettings(object settings, XElement e)
		{
			if (settings == null || e == null)
				return;
			foreach (System.Reflection.PropertyInfo p in Settings(settings))
			{
				string text = (string)e.Attribute(p.Name);
				if (text == null || text == Convert.ToString(p.GetValue(settings), CultureInfo.InvariantCulture))
					continue;
				object value = p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, text) : Convert.ChangeType(text, p.PropertyType, CultureInfo.InvariantCulture);
				p.GetSetMethod(true).Invoke(settings, new[] { value });
			}
		}

		private static XElement WriteSheet(Sheet sheet)
		{
			return new XElement("Sheet",
				new XAttribute("Name", sheet.Name ?? string.Empty),
				new XAttribute("PaperWidth", S(sheet.PaperWidth)),
				new XAttribute("PaperHeight", S(sheet.PaperHeight)),
				new[] { sheet.Front, sheet.Back }.Select(side => new XElement("Side",
					new XAttribute("SideOfSheet", side.SideOfSheet),
					new XAttribute("TimingMarks", S(side.TimingMarkCount)),
					new XAttribute("ClipName", side.ClipName ?? string.Empty))),
				sheet.FormIds.Select(id => new XElement("FormId",
					new XAttribute("SideOfSheet", id.SideOfSheet), new XAttribute("Type", id.FormIdType),
					new XAttribute("CellColumn", S(id.CellColumn)), new XAttribute("TimingLine", S(id.TimingLine)))),
				sheet.Grids.Select(WriteGrid));
		}

		private static XElement WriteGrid(Grid grid)
		{
			XElement e = new XElement("Grid",
				new XAttribute("Kind", grid.GetType().Name),
				new XAttribute("Name", grid.Name ?? string.Empty),
				new XAttribute("Field", grid.FieldName),
				new XAttribute("DataLength", S(grid.DataLength)),
				new XAttribute("Start", S(grid.StartingPositionOnLoad)));
			LiteralGrid literal = grid as LiteralGrid;
			if (literal != null)
				e.Add(new XAttribute("Text", literal.Text));
			ResolvedGrid resolved = grid as ResolvedGrid;
			if (resolved != null && resolved.ClipRegion != null && !resolved.ClipRegion.IsEmpty())
				e.Add(WriteRegion("ClipRegion", resolved.ClipRegion));
			MarkResponseGrid omr = grid as MarkResponseGrid;
			if (omr != null)
			{
				e.Add(new XAttribute("TranslateTable", TableName(omr.TranslateTable)),
					new XAttribute("ResponseStyle", omr.ResponseStyle),
					new XAttribute("MarkStyle", omr.MarkStyle),
					new XAttribute("MinSum", S(omr.MinSum)), new XAttribute("MaxSum", S(omr.MaxSum)),
					omr.EvaluationRegions.Select(r => new XElement("Region",
						new XAttribute("SideOfSheet", r.Start.SideOfSheet),
						new XAttribute("StartCell", S(r.Start.CellColumn)), new XAttribute("StartLine", S(r.Start.TimingLine)),
						new XAttribute("EndCell", S(r.End.CellColumn)), new XAttribute("EndLine", S(r.End.TimingLine)),
						new XAttribute("Orientation", r.ElementOrientation),
						new XAttribute("ChoiceSpacing", S(r.ChoiceSpacing)), new XAttribute("ElementSpacing", S(r.ElementSpacing)))));
			}
			return e;
		}

		private static XElement WriteRegion(string name, Region region)
		{
			return new XElement(name, new XAttribute("Side", region.Side), new XAttribute("Unit", region.Start.UnitOfMeasure),
				new XAttribute("Start", string.Join(" ", S(region.Start.X), S(region.Start.Y), S(region.Start.WorldOffsetX), S(region.Start.WorldOffsetY))),
				new XAttribute("End", string.Join(" ", S(region.End.X), S(region.End.Y), S(region.End.WorldOffsetX), S(region.End.WorldOffsetY))));
		}

		private static Region ReadRegion(XElement e)
		{
			UnitOfMeasure unit = E<UnitOfMeasure>(e, "Unit");
			int[] s = ((string)e.Attribute("Start")).Split(' ').Select(int.Parse).ToArray();
			int[] n = ((string)e.Attribute("End")).Split(' ').Select(int.Parse).ToArray();
			return new Region(E<SideOfSheet>(e, "Side"), new Position(unit, s[0], s[1], s[2], s[3]), new Position(unit, n[0], n[1], n[2], n[3]));
		}

		/// <summary>
		/// A built-in translate table by its property name, else the application's by its name.
		/// </summary>
		private static string TableName(TranslateTable table)
		{
			System.Reflection.PropertyInfo builtIn = typeof(TranslateTable).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
				.FirstOrDefault(p => p.PropertyType == typeof(TranslateTable) && ReferenceEquals(p.GetValue(null), table));
			return builtIn != null ? builtIn.Name : table.Name;
		}

		private static TranslateTable Table(Application app, string name)
		{
			System.Reflection.PropertyInfo builtIn = typeof(TranslateTable).GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			if (builtIn != null && builtIn.PropertyType == typeof(TranslateTable))
				return (TranslateTable)builtIn.GetValue(null);
			return app.TranslateTables.First(t => t.Name == name);
		}

		private static void Read(Application app, XElement root)
		{
			app.Name = (string)root.Attribute("Name");
			app.AppNumber = (string)root.Attribute("AppNumber");
			if ((bool)root.Attribute("RuntimeDefaults"))
				app._RuntimeDefaults = new RuntimeDefaults(app);
			ReadSettings(app.ImageScannerSettings, root.Element("ImageScannerSettings"));
			ReadSettings(app.ReadParameters, root.Element("ReadParameters"));
			ReadSettings(app._RuntimeDefaults, root.Element("RuntimeDefaultsSettings"));
			foreach (XElement r in root.Elements("Record"))
			{
				Record record = app.NewRecord((string)r.Attribute("Name"));
				foreach (XElement f in r.Elements("Field"))
				{
					Field field = record.NewField((string)f.Attribute("Name"), E<FieldType>(f, "DataType"), I(f, "FixedLength"));
					field.Attributes = E<FieldAttributes>(f, "Attributes");
				}
			}
			foreach (XElement d in root.Elements("Document"))
			{
				Record record = app.Records.First(r => r.Name == (string)d.Attribute("Record"));
				Document document = app.NewDocument((string)d.Attribute("Name"), record);
				foreach (XElement s in d.Elements("Sheet"))
					ReadSheet(app, document, s);
			}
		}

		private static void ReadSheet(Application app, Document document, XElement s)
		{
			Sheet sheet = document.CreateSheet();
			sheet.Name = (string)s.Attribute("Name");
			sheet.PaperWidth = I(s, "PaperWidth");
			sheet.PaperHeight = I(s, "PaperHeight");
			foreach (XElement e in s.Elements("Side"))
			{
				Side side = E<SideOfSheet>(e, "SideOfSheet") == SideOfSheet.Front ? sheet.Front : sheet.Back;
				side.TimingMarkCount = I(e, "TimingMarks");
				side.ClipName = (string)e.Attribute("ClipName");
			}
			sheet.SetFormIds(s.Elements("FormId").Select(e => new FormId(E<SideOfSheet>(e, "SideOfSheet"), E<FormIdType>(e, "Type"), I(e, "CellColumn"), I(e, "TimingLine"))));
			document.AddSheet(sheet);
			foreach (XElement g in s.Elements("Grid"))
				ReadGrid(app, document, sheet, g);
		}

		private static void ReadGrid(Application app, Document document, Sheet sheet, XElement g)
		{
			string name = (string)g.Attribute("Name");
			Field field = document.Record[(string)g.Attribute("Field")];
			int length = I(g, "DataLength");
			Grid grid;
			switch ((string)g.Attribute("Kind"))
			{
				case "LiteralGrid":
					grid = sheet.NewLiteralGrid(field, (string)g.Attribute("Text"));
					break;
				case "MarkResponseGrid":
					List<MarkResponseRegion> regions = g.Elements("Region").Select(r => sheet.CreateEvaluationRegion(
						new MarkLocation(E<SideOfSheet>(r, "SideOfSheet"), I(r, "StartCell"), I(r, "StartLine")),
						new MarkLocation(E<SideOfSheet>(r, "SideOfSheet"), I(r, "EndCell"), I(r, "EndLine")),
						E<MarkResponseElementOrientation>(r, "Orientation"), I(r, "ChoiceSpacing"), I(r, "ElementSpacing"))).ToList();
					MarkResponseGrid omr = sheet.NewMarkResponseGrid(name, field, regions, Region.Empty, Table(app, (string)g.Attribute("TranslateTable")),
						E<MarkResponseStyle>(g, "ResponseStyle"), I(g, "MinSum"), I(g, "MaxSum"));
					omr.MarkStyle = E<MarkStyle>(g, "MarkStyle");
					grid = omr;
					break;
				case "BarcodeGrid":
					grid = sheet.CreateBarcodeGrid(name, field, Region.Empty, length);
					sheet.AddGrid(grid, -1);
					break;
				case "HardwareBarcodeGrid":
					grid = sheet.CreateHardwareBarcodeGrid(name, field, length);
					sheet.AddGrid(grid, -1);
					break;
				case "RecognitionGrid":
					grid = sheet.CreateRecognitionGrid(name, field, length);
					sheet.AddGrid(grid, -1);
					break;
				default:
					grid = sheet.NewGrayboxGrid(name, field, length);
					break;
			}
			grid.StartingPositionOnLoad = I(g, "Start");
			XElement clip = g.Element("ClipRegion");
			if (clip != null && grid is ResolvedGrid)
				((ResolvedGrid)grid).ClipRegion = ReadRegion(clip);
		}

		#endregion

		#region Profiles

		private static XElement WriteProfile(Profile profile)
		{
			XElement e = new XElement(profile.GetType().Name,
				new XAttribute("Name", profile.Name ?? string.Empty),
				new XAttribute("Application", profile.Application != null ? profile.Application.Name : string.Empty));
			ConversionProfile conversion = profile as ConversionProfile;
			if (conversion != null)
				e.Add(new XAttribute("OutputFormatType", conversion.OutputFormat.OutputFormatType));
			ScoreProfile score = profile as ScoreProfile;
			if (score != null)
			{
				e.Add(score.ScoreRules.Select(rule => new XElement("ScoreRule",
					new XAttribute("Document", rule.Document.Name),
					new XAttribute("TotalScoreField", rule.TotalScoreFieldName ?? string.Empty),
					rule.Subtests.Select(t => new XElement("Subtest", new XAttribute("Name", t.Name ?? string.Empty),
						new XAttribute("Field", t.SubtestScoreField != null ? t.SubtestScoreField.Name : string.Empty),
						new XAttribute("Keys", t.Keys))))));
			}
			return e;
		}

		private static XElement ReadProfile(string file, string kind)
		{
			XElement root = XDocument.Load(file).Root;
			if (root == null || root.Name != kind)
				throw new ApplicationDefinitionException(string.Format("'{0}' is not a {1} file.", file, kind));
			return root;
		}

		private static void Save(Profile profile, string file)
		{
			new XDocument(WriteProfile(profile)).Save(file);
		}

		public bool IsMatchingProfile(Application app, string profileFile)
		{
			XElement root = XDocument.Load(profileFile).Root;
			return root != null && (string)root.Attribute("Application") == app.Name;
		}

		public void LoadEditProfile(EditProfile editProfile, string editProfileFile, string appFile)
		{
			LoadEditProfile(editProfile, editProfileFile, (Application)null);
		}

		public void LoadEditProfile(EditProfile editProfile, string editProfileFile, Application app)
		{
			editProfile.Name = (string)ReadProfile(editProfileFile, "EditProfile").Attribute("Name");
		}

		public ConversionProfile LoadConversionProfile(string conversionProfileFile, string appFile)
		{
			return LoadConversionProfile(conversionProfileFile, Application.LoadApplication(appFile));
		}

		public ConversionProfile LoadConversionProfile(string conversionProfileFile, Application app)
		{
			XElement root = ReadProfile(conversionProfileFile, "ConversionProfile");
			ConversionProfile profile = app.CreateConversionProfile(E<OutputFormatType>(root, "OutputFormatType"));
			profile.Name = (string)root.Attribute("Name");
			return profile;
		}

		public void LoadScoreProfile(ScoreProfile scoreProfile, string scoreProfileFile, string appFile)
		{
			LoadScoreProfile(scoreProfile, scoreProfileFile, scoreProfile.Application);
		}

		public void LoadScoreProfile(ScoreProfile scoreProfile, string scoreProfileFile, Application app)
		{
			XElement root = ReadProfile(scoreProfileFile, "ScoreProfile");
			scoreProfile.Name = (string)root.Attribute("Name");
			foreach (XElement r in root.Elements("ScoreRule"))
			{
				Document document = app.Documents.First(d => d.Name == (string)r.Attribute("Document"));
				ScoreRule rule = scoreProfile.NewScoreRule(document, document.Record[(string)r.Attribute("TotalScoreField")]);
				foreach (XElement t in r.Elements("Subtest"))
				{
					Subtest subtest = rule.NewSubtest(document, document.Record[(string)t.Attribute("Field")]);
					subtest.Name = (string)t.Attribute("Name");
					subtest.Keys = (string)t.Attribute("Keys");
				}
			}
		}

		public void SaveEditProfile(EditProfile editProfile, string editProfileFile) { Save(editProfile, editProfileFile); }
		public void SaveScoreProfile(ScoreProfile scoreProfile, string scoreProfileFile) { Save(scoreProfile, scoreProfileFile); }
		public void SaveConversionProfile(ConversionProfile conversionProfile, string conversionProfileFile) { Save(conversionProfile, conversionProfileFile); }

		public IntPtr GetEditProfileHandle(EditProfile editProfile, IntPtr appHandle) { return Keep(WriteProfile(editProfile)); }
		public IntPtr GetScoreProfileHandle(ScoreProfile scoreProfile, IntPtr appHandle) { return Keep(WriteProfile(scoreProfile)); }
		public IntPtr GetConversionProfileHandle(ConversionProfile conversionProfile, IntPtr appHandle) { return Keep(WriteProfile(conversionProfile)); }
		public void ReleaseEditProfileHandle(IntPtr handle) { Release(handle); }
		public void ReleaseScoreProfileHandle(IntPtr handle) { Release(handle); }
		public void ReleaseConversionProfileHandle(IntPtr handle) { Release(handle); }

		#endregion
	}
}
