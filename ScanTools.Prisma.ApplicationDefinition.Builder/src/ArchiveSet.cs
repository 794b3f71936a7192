using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
  public sealed class ArchiveSet
  {
    /// <summary>
    /// Upper bound on archive set name length, enforced by ValidateName.
    /// </summary>
    public static int MaxName { get; } = 80;

    Application App;
    internal ApplicationDefinition.ArchiveSet Underlying;

    const int MAX_ASET_NAME = 81;                     // Adding one for null terminator

    [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
    [Return: MarshalAs(UnmanagedType.Bool)]
    static extern bool PathIsUNCServerShare([In] String pszSpec);

    [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
    [Return: MarshalAs(UnmanagedType.Bool)]
    static extern bool PathIsUNC([In] String pszSpec);

    /// <summary>
    /// Seeds the field names that an NCSHeaderField archive item may refer to. The constructor
    /// appends the rest.
    /// </summary>
    List<string> AvailableFields = new List<string>()
    {
      "NCS Header"
    };


    [EditorBrowsable(EditorBrowsableState.Never)]
    internal ArchiveSet(Application app, string name)
    {
      // New sets start with CCITT Group 4 compression. A format method called later may change it.
      App = app;
      Underlying = App.App.NewArchiveSet(name);
      Underlying.ImageCompression = ImageCompression.CCITTGroup4;
      // Walks every field of every record once at construction. Fields added to the application
      // afterwards are not accepted by ValidateArchiveItem.
      foreach (var record in app.App.Records)
        foreach (var item in record.Fields)
          if (!item.IsHeader)
            AvailableFields.Add(item.Name);
    }


    /// <summary>
    /// Builds a standalone archive set with uncompressed black-and-white TIFF at 200 DPI, combined
    /// into one multi-page file.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    void CreateArchiveSet(ApplicationDefinition.Application App, string name, ApplicationDefinition.Sheet sheet)
    {
      var lightSource = LightSource.Round1Degree;
      var clippingLightSource = ClippingLightSource.White;
      var imageBitDepth = ImageBitDepth.BlackAndWhite;
      var scanResolution = ScanResolution.DPI200;
      var archiveType = ApplicationDefinition.ImageFileType.Tiff;
      var imageCompression = ImageCompression.None;


      ImageScannerSettings iScanSet = App.ImageScannerSettings;
      iScanSet.LightSource = lightSource;
      iScanSet.ScanResolution = scanResolution;
      iScanSet.ClippingLightSource = clippingLightSource;
      iScanSet.ScanResolution = scanResolution;

      // The scanner settings above are applied to the application as a whole, not only to this
      // set.
      var archiveSet = App.NewArchiveSet(name);
      archiveSet.ArchiveType = archiveType;
      archiveSet.ImageCompression = imageCompression;
      archiveSet.ImageBitDepth = imageBitDepth;
      archiveSet.CombineToMultiPage = true;

      //archive paths go in priority order and are used as directory structure
      archiveSet.AddPathItem(App.CreateArchiveItem(ArchiveItemType.DataFilesPath, "dfp")); //archive path component 1
      archiveSet.AddPathItem(App.CreateArchiveItem(ArchiveItemType.DataFileName, "dfn")); //archive path component 2
      // The file name item carries an empty value.
      archiveSet.AddFileItem(App.CreateArchiveItem(ArchiveItemType.DataFileName, String.Empty)); //empty file name component

      //make Clip1 the front of the sheet and Clip2 the back of the sheet
      archiveSet.AddClipItem(archiveSet.CreateClipItem(sheet.Front));
      // Clips are added front first, then back, so the front comes first.
      archiveSet.AddClipItem(archiveSet.CreateClipItem(sheet.Back));
    }


    internal void Commit()
    {
      // An archive set with no clips cannot be committed. A missing path or file name is filled
      // with the defaults instead of failing.
      if (Underlying.ClipItems.Count < 1)
        throw new InvalidOperationException($"Archive set '{Underlying.Name}' has no clips.");

      // Defaults are applied only when nothing was set, so an explicit ArchivePath or
      // ImageFileName call is never overwritten.
      if (Underlying.PathItems.Count < 1)
        ArchivePath(null);

      if (Underlying.FileItems.Count < 1)
        ImageFileName(null);
    }


    void ValidateArchiveItem(ArchiveItemType itemType, string value)
    {
      // Only NCSHeaderField items are checked. Their value must be "NCS Header" or the name of a
      // non-header field from some record. All other item types pass unchecked.
      if (
        itemType == ArchiveItemType.NCSHeaderField &&
        !AvailableFields.Contains(value)
      )
        throw new ArgumentException($"Field '{value}' not found in  application.", "value");
    }


    ArchiveItem CreateArchiveItem(ArchiveItemType itemType, string value)
    {
      ValidateArchiveItem(itemType, value);
      return App.App.CreateArchiveItem(itemType, value, Underlying);
    }


    void PathMustBeRootedOrUNCShare(string value)
    {
      // Forward slashes become backslashes so "D:/scans" is checked like "D:\scans". Only the root
      // is kept, so "D:\scans\x" is checked as "D:\". A relative path has an empty root and fails
      // IsPathRooted.
      value = value.Replace('/', '\\');
      value = Path.GetPathRoot(value);
      if (!Path.IsPathRooted(value))
        throw new ArgumentException("Must be a rooted path or UNC server share.", "value");

      // A UNC root passes only when the shell reports it as a server share. Any other UNC form is
      // rejected with the same message as an unrooted path.
      if (PathIsUNC(value) && !PathIsUNCServerShare(value))
        throw new ArgumentException("Must be a rooted path or UNC server share.", "value");
    }


    ArchiveSet PathItem(ArchiveItemType itemType, string value)
    {
      // Every path item, literal or not, is screened against the path characters that System.IO
      // rejects. This happens before the first-item rule is checked.
      char[] invalidCharacters = Path.GetInvalidPathChars();
      if (value.Any(c => invalidCharacters.Contains(c)))
        throw new ArgumentException("Contains 1 or more char(s) that are invalid for a path. See System.IO.Path.GetInvalidPathChars().", "value");

      // Only the first path item is restricted. It must be DataFilesPath, or literal text whose
      // root is a drive or UNC server share. Later items may be any type, because they become
      // subfolders under that root.
      if (Underlying.PathItems.Count < 1 && itemType != ArchiveItemType.DataFilesPath)
      {
        if (itemType == ArchiveItemType.LiteralText)
          PathMustBeRootedOrUNCShare(value);
        else
          throw new ArgumentException("First item must be DataFilesPath or Literal that is a rooted path or UNC server share.", "itemType");
      }

      Underlying.AddPathItem(CreateArchiveItem(itemType, value));
      return this;
    }


    ArchiveSet FileItem(ArchiveItemType itemType, string value)
    {
      // File name parts use the stricter file-name character set, so separators such as '\' or '/'
      // are refused here even though path items allow them.
      char[] invalidFileChars = Path.GetInvalidFileNameChars();
      if (value.Any(c => invalidFileChars.Contains(c)))
        throw new ArgumentException("Contains 1 or more char(s) that are invalid for a file name. See System.IO.Path.GetInvalidFileNameChars().", "value");

      Underlying.AddFileItem(CreateArchiveItem(itemType, value));
      return this;
    }


    internal static void ValidateName(string name)
    {
      // The SDK name rules run first, then the length limit, then the invalid-character check.
      name.ValidateAsPrismaSDKName();

      if (name.Length > MaxName)
        throw new ApplicationDefinitionException($"The length of the archive set name cannot be more than {MaxName}.");

      if (name.IndexOfAny(Document.GetInvalidNameChars()) >= 0)
        throw new ArgumentException("Contains characters that are invalid for naming a archive set. See GetInvalidNameChars method.", nameof(name));
    }


    public static char[] GetInvalidNameChars()
    {
      return ApplicationDefinition.Document.GetInvalidNameChars();
    }


    /// <summary>
    /// Specify the path where the scanned document images will be saved.
    /// If nothing is specified, it defaults to the data files path followed by the data file name.
    /// </summary>
    /// <param name="more">
    /// <para>Specify which scan metadata should form the file path.</para>
    /// <para>VALIDATION: Literal must represent a rooted path if it is the first path item. For example, @"\\myserver\scans" or @"D:\scans".</para>
    /// </param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet ArchivePath(Action<ScanMetadata> more = null)
    {
      // A path can be set only once. A second call, or a call after Commit has filled in the
      // default, throws instead of appending.
      if(Underlying.PathItems.Count > 0)
        throw new InvalidOperationException($"Archive set '{Underlying.Name}' already has a Archive Path.");

      var metadata = new ScanMetadata(App.App, Underlying.Name);

      // A null callback means "use the default". A callback that adds nothing is treated as an
      // error rather than falling back to the default.
      more?.Invoke(metadata);
      if (more != null && metadata.Items.Count < 1)
        throw new InvalidOperationException($"Archive set '{Underlying.Name}' has NO Archive Path.");

      // The default path is the data files path followed by the data file name, in that order.
      // Path items are laid out as directories in the order they are added.
      if (metadata.Items.Count < 1)
        metadata
          .DataFilesPath()
          .DataFileName();

      // Each item goes through PathItem, so the first-item rule and the character checks apply to
      // defaults and user items alike.
      foreach (var m in metadata.Items)
        PathItem(m.Item1, m.Item2);

      return this;
    }


    public ArchiveSet ImageFileName(Action<ScanMetadata> more = null)
    {
      // A file name can be set only once, matching ArchivePath.
      if (Underlying.FileItems.Count > 0)
        throw new InvalidOperationException($"Archive set '{Underlying.Name}' already has an Image File Name.");

      // This ScanMetadata gets a list containing DataFilesPath, which the path version does not
      // pass.
      var metadata = new ScanMetadata(App.App, Underlying.Name, new List<ArchiveItemType> { ArchiveItemType.DataFilesPath });

      more?.Invoke(metadata);
      // An empty callback throws rather than falling back to the default, as in ArchivePath.
      if (more != null && metadata.Items.Count < 1)
        throw new InvalidOperationException($"Archive set '{Underlying.Name}' has NO Image File Name.");

      // The default file name is the serial number followed by the clip name.
      if (metadata.Items.Count < 1)
        metadata
          .SerialNumber()
          .ClipName();

      foreach (var m in metadata.Items)
        FileItem(m.Item1, m.Item2);

      return this;
    }


    void AddClipItem(ResolvedGrid grid)
    {
      Underlying.AddClipItem(Underlying.CreateClipItem(grid));
    }


    void AddClipItem(Side side)
    {
      Underlying.AddClipItem(Underlying.CreateClipItem(side));
    }


    /// <summary>
    /// The specified clips will be included in the archive scanned sheets; all others will be excluded.
    /// </summary>
    /// <param name="document">Document to which the clip name(s) belong.</param>
    /// <param name="clips">The sheet side and grid names of the fields to be scanned for archive</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Clip(string document, IEnumerable<string> clips)
    {
      if (string.IsNullOrWhiteSpace(document))
        throw new ArgumentNullException(nameof(document));

      if (clips == null)
        throw new ArgumentNullException(nameof(clips));

      var doc = from d in App.App.Documents
                where d.Name == document
                select d;

      var singleDoc = doc.SingleOrDefault();
      if (singleDoc == null)
        throw new ArgumentException($"Document '{document}' not found.", nameof(document));

      // This working copy loses each name as it is matched. Whatever remains at the end is
      // reported as not found.
      var found = new List<string>(clips);
      foreach (var s in singleDoc.Sheets)
      {
        var sides = new List<Side>();
        sides.Add(s.Front);
        sides.Add(s.Back);

        foreach (var side in sides)
        {
          // Sides are matched against the full clips list, so a side name shared by several sheets
          // adds a clip for each such sheet. SingleOrDefault throws if the same name appears twice
          // in clips.
          string fName = (from c in clips
                          where c == side.Name
                          select c).SingleOrDefault();
          if (fName != null)
          {
            AddClipItem(side);
            found.Remove(fName);
          }
        }

        foreach (var g in s.Grids)
        {
          var rg = g as ResolvedGrid;
          if (rg != null)
          {
            // Grids are matched against the remaining names only, so a name already used by a side
            // is not matched again as a grid.
            string gName = (from c in found
                            where c == rg.Name
                            select c).SingleOrDefault();
            if (gName != null)
            {
              AddClipItem(rg);
              found.Remove(gName);
            }
          }
        }
      }

      // any names still left were not found
      if (found.Count > 0)
      {
        // For example, leftover names A and B give "Clip(s) 'A', 'B' not found in document 'X'."
        var quotedClips = from s in found select $"'{s}'";
        throw new ArgumentException($"Clip(s) {string.Join(", ", quotedClips)} not found in document '{document}'.", nameof(clips));
      }

      return this;
    }


    /// <summary>
    /// Uses the first document, and throws if the application has no documents.
    /// </summary>
    public ArchiveSet Clip(IEnumerable<string> clips) =>
      Clip(App.App.Documents.First().Name, clips);


    /// <summary>
    /// Only the specified clip will be included in the archive scanned sheets; all others will be excluded.
    /// </summary>
    /// <param name="document">Document to which the clip name(s) belong.</param>
    /// <param name="clip">The sheet side or grid name of the field to be scanned for archive</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Clip(string document, string clip)
    {
      if (string.IsNullOrWhiteSpace(document))
        throw new ArgumentNullException(nameof(document));

      if (string.IsNullOrWhiteSpace(clip))
        throw new ArgumentNullException(nameof(clip));

      var intermediate = from d in App.App.Documents
                         where d.Name == document
                         from s in d.Sheets
                         select s;

      // This fails both when the document is absent and when it has no sheets.
      if (intermediate.Count() < 1)
        throw new ArgumentException($"Document '{document}' not found.", nameof(document));

      // SingleOrDefault throws if more than one side in the document carries this name.
      var side = (from s in intermediate
                 from _side in new List<Side>() { s.Front, s.Back }
                  where _side.Name == clip
                  select _side).SingleOrDefault();
      // A side name takes precedence. Grids are searched only when no side matches.
      if (side != null)
        AddClipItem(side);
      else
      {
        // Only ResolvedGrid instances can be clipped. A grid of another type with the same name is
        // ignored and leads to "not found".
        var grid = (from a in
                      (from s in intermediate
                       from g in s.Grids
                       select new { s, g })
                    where a.g is ResolvedGrid && a.g.Name == clip
                    select a.g as ResolvedGrid).SingleOrDefault();
        if (grid == null)
          throw new ArgumentException($"Clip '{clip}' not found in document '{document}'.", nameof(clip));

        AddClipItem(grid);
      }

      return this;
    }


    /// <summary>
    /// Only the specified clip will be included in the archive scanned sheets; all others will be excluded.
    /// If you have multiple documents, the clip must be found in the first document.
    /// </summary>
    /// <param name="clip">The sheet side or grid name of the field to be scanned for archive</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Clip(string clip) =>
      Clip(App.App.Documents.First().Name, clip);


    /// <summary>
    /// Only one side of the sheet will be included in the archive scanned sheets; all others will be excluded.
    /// If you have multiple documents, the first sheet of the first document will be referenced.
    /// </summary>
    /// <param name="side">The side of the sheet to include in the archive.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Clip(SideOfSheet side)
    {
      // Throws if there are no documents or the first document has no sheets.
      var sheet = App.App.Documents.First().Sheets.First();

      AddClipItem(side == SideOfSheet.Front ?
                    sheet.Front :
                    sheet.Back);

      return this;
    }


    /// <summary>
    /// Only the specified clip will be included in the archive scanned sheets; all others will be excluded.
    /// If multiple sheets of the document have the same side, only the first sheet will be referenced.
    /// </summary>
    /// <param name="document">Document to which the clip name(s) belong.</param>
    /// <param name="side">The side of the sheet to include in the archive.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Clip(string document, SideOfSheet side)
    {
      if (string.IsNullOrWhiteSpace(document))
        throw new ArgumentNullException(nameof(document));

      // Only the first sheet of the document is used. The result is null both for an unknown
      // document and for a document without sheets.
      var intermediate = (from d in App.App.Documents
                          where d.Name == document
                          from s in d.Sheets
                          select s).FirstOrDefault();

      if (intermediate == null)
        throw new ArgumentException($"Document '{document}' not found.", nameof(document));

      AddClipItem(side == SideOfSheet.Front ?
                    intermediate.Front :
                    intermediate.Back);

      return this;
    }


    /// <summary>
    /// All clips of all sheets from all documents will be included in the archive.
    /// </summary>
    /// <param name="wholeSheetsOnly">If true, resolved grids will NOT be included in the archive. Only whole sheets will be included.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Clip(bool wholeSheetsOnly = false)
    {
      // Every sheet of every document contributes its front and back, plus its resolved grids
      // unless wholeSheetsOnly is set.
      foreach (var d in App.App.Documents)
        foreach (var s in d.Sheets)
        {
          AddClipItem(s.Front);
          AddClipItem(s.Back);

          if (!wholeSheetsOnly)
            foreach (var g in s.Grids)
              if (g is ResolvedGrid)
                AddClipItem(g as ResolvedGrid);
        }

      return this;
    }


    /// <summary>
    /// All clips of all sheets from the specified document will be included in the archive.
    /// </summary>
    /// <param name="document">Document to which the clip name(s) belong.</param>
    /// <param name="wholeSheetsOnly">If true, resolved grids will NOT be included in the archive. Only whole sheets will be included.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Clip(string document, bool wholeSheetsOnly)
    {
      if (string.IsNullOrWhiteSpace(document))
        throw new ArgumentNullException(nameof(document));

      var intermediate = from d in App.App.Documents
                         where d.Name == document
                         from s in d.Sheets
                         select s;

      // Stays true if the document is unknown or has no sheets, and both cases give the same
      // error.
      bool isEmpty = true;
      foreach (var s in intermediate)
      {
        isEmpty = false;

        AddClipItem(s.Front);
        AddClipItem(s.Back);

        if (!wholeSheetsOnly)
          foreach (var g in s.Grids)
            if (g is ResolvedGrid)
              AddClipItem(g as ResolvedGrid);
      }

      if (isEmpty)
        throw new ArgumentException($"Document '{document}' not found.", nameof(document));

      return this;
    }


    /// <summary>
    /// If the document contains a background form image, it will be printed on the archived images.
    /// </summary>
    /// <param name="value">Default is True.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet MergeBackgroundFormImage(bool value = true)
    {
      Underlying.MergeBackgroundFormImage = value;
      return this;
    }


    /// <summary>
    /// Sets the archive images file format to TIFF.
    /// </summary>
    /// <param name="more">Specify file format options.</param>
    /// <param name="multiPage">Combine the clips into one multi-page file. Default is false.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Tiff(Action<ImageFileType.Tiff> more = null, bool multiPage = false)
    {
      // Each multi-page format call overwrites CombineToMultiPage. Formats without a multiPage
      // parameter leave the value from any earlier call.
      Underlying.CombineToMultiPage = multiPage;

      // The format object is handed this builder, and the optional callback then adjusts its
      // options.
      var fileType = new ImageFileType.Tiff(this);
      more?.Invoke(fileType);

      return this;
    }


    /// <summary>
    /// Sets the archive images file format to JPEG.
    /// </summary>
    /// <param name="more">Specify file format options.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Jpeg(Action<ImageFileType.Jpeg> more = null)
    {
      // JPEG and JPEG 2000 share one options class and differ only in the file type passed in.
      var fileType = new ImageFileType.Jpeg(this, ApplicationDefinition.ImageFileType.Jpeg);
      more?.Invoke(fileType);

      return this;
    }


    /// <summary>
    /// Sets the archive images file format to JPEG 2000.
    /// </summary>
    /// <param name="more">Specify file format options.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Jpeg2000(Action<ImageFileType.Jpeg> more = null)
    {
      var fileType = new ImageFileType.Jpeg(this, ApplicationDefinition.ImageFileType.Jpeg2000);
      more?.Invoke(fileType);

      return this;
    }


    /// <summary>
    /// Sets the archive images file format to bitonal PDF.
    /// </summary>
    /// <param name="more">Specify file format options.</param>
    /// <param name="multiPage">Combine the clips into one multi-page file. Default is false.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet PdfBitone(Action<ImageFileType.PdfBitone> more, bool multiPage = false)
    {
      Underlying.CombineToMultiPage = multiPage;

      var fileType = new ImageFileType.PdfBitone(this);
      more?.Invoke(fileType);

      return this;
    }


    /// <summary>
    /// Sets the archive images file format to 4-bit PDF.
    /// </summary>
    /// <param name="more">Specify file format options.</param>
    /// <param name="multiPage">Combine the clips into one multi-page file. Default is false.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Pdf4Bit(Action<ImageFileType.Pdf4Bit> more = null, bool multiPage = false)
    {
      Underlying.CombineToMultiPage = multiPage;

      var fileType = new ImageFileType.Pdf4Bit(this);
      more?.Invoke(fileType);

      return this;
    }


    /// <summary>
    /// Sets the archive images file format to 8-bit grayscale PDF.
    /// </summary>
    /// <param name="more">Specify file format options.</param>
    /// <param name="multiPage">Combine the clips into one multi-page file. Default is false.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Pdf8BitGrayscale(Action<ImageFileType.Pdf8Bit256LevelsGrayscale> more = null, bool multiPage = false)
    {
      Underlying.CombineToMultiPage = multiPage;

      var fileType = new ImageFileType.Pdf8Bit256LevelsGrayscale(this);
      more?.Invoke(fileType);

      return this;
    }


    /// <summary>
    /// Sets the archive images file format to 8-bit color PDF.
    /// </summary>
    /// <param name="more">Specify file format options.</param>
    /// <param name="multiPage">Combine the clips into one multi-page file. Default is false.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Pdf8BitColor(Action<ImageFileType.Pdf8BitColor> more = null, bool multiPage = false)
    {
      Underlying.CombineToMultiPage = multiPage;

      var fileType = new ImageFileType.Pdf8BitColor(this);
      more?.Invoke(fileType);

      return this;
    }


    /// <summary>
    /// Sets the archive images file format to 24-bit full color PDF.
    /// </summary>
    /// <param name="more">Specify file format options.</param>
    /// <param name="multiPage">Combine the clips into one multi-page file. Default is false.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Pdf24BitFullColor(Action<ImageFileType.Pdf24BitFullColor> more = null, bool multiPage = false)
    {
      Underlying.CombineToMultiPage = multiPage;

      var fileType = new ImageFileType.Pdf24BitFullColor(this);
      more?.Invoke(fileType);

      return this;
    }


    /// <summary>
    /// Sets the archive images file format to PSD.
    /// </summary>
    /// <param name="more">Specify file format options.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Psd(Action<ImageFileType.Psd> more = null)
    {
      var fileType = new ImageFileType.Psd(this);
      more?.Invoke(fileType);

      return this;
    }


    /// <summary>
    /// Sets the archive images file format to PNG.
    /// </summary>
    /// <param name="more">Specify file format options.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Png(Action<ImageFileType.Png> more = null)
    {
      var fileType = new ImageFileType.Png(this);
      more?.Invoke(fileType);

      return this;
    }


    /// <summary>
    /// Sets the archive images file format to BMP.
    /// </summary>
    /// <param name="more">Specify file format options.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Bmp(Action<ImageFileType.Bmp> more = null)
    {
      var fileType = new ImageFileType.Bmp(this);
      more?.Invoke(fileType);

      return this;
    }


    /// <summary>
    /// Sets the archive images file format to GIF.
    /// </summary>
    /// <param name="more">Specify file format options.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet Gif(Action<ImageFileType.Gif> more = null)
    {
      var fileType = new ImageFileType.Gif(this);
      more?.Invoke(fileType);

      return this;
    }


    /// <summary>
    /// Turns image enhancement of the archived images on or off.
    /// </summary>
    /// <param name="value">Default is True.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet DisableImageEnhancement(bool value = true)
    {
      Underlying.DisableImageEnhancement = value;
      return this;
    }


    /// <summary>
    /// Specify the output resolution of the saved images.
    /// </summary>
    /// <param name="value">Default is OriginalOutputResolution.</param>
    /// <returns>ArchiveSet</returns>
    public ArchiveSet OutputResolution(ImageScaling value = ImageScaling.OriginalOutputResolution)
    {
      Underlying.ImageScaling = value;
      return this;
    }
  }
}
