using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LTK = Leadtools.Drawing;
using XMLCfg = Renvivik.ScanTools.Prisma;
using System.ComponentModel;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// The Sheet class is inherited from the IDisposable interface.
    /// Desposing of this object releases all retained resources.
    /// Instances of the Sheet class are normally unshared, so the owner should dispose as soon as possible.
    /// </summary>
    public sealed partial class Sheet
        : IDisposable
    {
        #region Internals

        private ScannedDocument _Document = null;

        internal ImageSource _Slk = null;
        internal XMLCfg.ApplicationDefinition.Sheet _SheetDefinition = null;
        internal IntPtr _ApplicationHandle = IntPtr.Zero;
        internal int _BubbleMaskHeight = 0;
        internal int _BubbleMaskWidth = 0;
        /// <summary>
        /// Sheet numbers start at 1 until they are assigned.
        /// </summary>
        internal int _SheetNumber = 1;
        internal int _SerialNumber = 0;
        internal ulong _DocId = 0;

        internal XMLCfg.ApplicationDefinition.Stacker? _Stacker = null;

        private ThicknessMeasure _Thickness = new ThicknessMeasure(0, 0, 0);
        internal readonly Side _Front = new Side(XMLCfg.ApplicationDefinition.SideOfSheet.Front);
        internal readonly Side _Back = new Side(XMLCfg.ApplicationDefinition.SideOfSheet.Back);

        internal bool _IsOmrForm = false;

        internal bool _HasImage;
        internal bool _HasAlternateStream;
        internal ImageBuffer _GrayScaleBuffer = null;
        internal ImageBuffer _AlternateStreamBuffer = null;

        internal string _PrintString = string.Empty;
        internal string _RawBarcodeData = string.Empty;

        internal string _SQLSheet = string.Empty;
        internal string _SQLSheetCumulative = string.Empty;
        internal string _SQLSimpleSheet = string.Empty;
        internal string _SQLSimpleSheetCumulative = string.Empty;

        internal unsafe RenderHelper* m_pSharedRenderer;

        internal SheetState _State;

        #endregion Internals
        //---

        internal Sheet()
        {
        }

        #region Thickness

        /// <summary>
        /// Get Thickness of a Sheet
        /// </summary>
        public ThicknessMeasure Thickness
        {
            get { return _Thickness; }
            internal set { _Thickness = value; }
        }

        #endregion
        #region Document

        /// <summary>
        /// Not implemented. Accessor function that returns ScannedDocument object from which sheet is created.
        /// </summary>
        public ScannedDocument Document
        {
            get { return _Document; }
            internal set { _Document = value; }
        }

        private void EnsureSlk()
        {
            if (_Slk == null) throw new System.InvalidOperationException("The object has been disconnected from the underlying image source.");
        }

        /// <summary>
        /// An identified sheet needs both an image source and a definition. Methods that read
        /// _SheetDefinition call this first.
        /// </summary>
        private void EnsureSheetIsIdentified()
        {
            if (_Slk == null) throw new System.InvalidOperationException("The object has been disconnected from the underlying image source.");
            if (_SheetDefinition == null) throw new System.InvalidOperationException("Sheet not identified.");
        }

        #endregion Document
        #region ApplicationHandling

        private void ReleaseApplicationHandle()
        {
            // The handle is reset to zero only after a reference was released through the
            // definition's Application. Without a definition or application it keeps its value.
            if (_ApplicationHandle != System.IntPtr.Zero)
            {
                XMLCfg.ApplicationDefinition.Sheet sheetDef = _SheetDefinition;
                if (sheetDef != null && sheetDef.Application != null)
                {
                    _SheetDefinition.Application.ReleaseHandleReference();
                    _ApplicationHandle = System.IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Accessor function that returns the ImageSource object.
        /// </summary>
        internal ImageSource Slk
        {
            get { return _Slk; }
            // The image source is pushed down to both sides so the sheet and its sides always work
            // from the same source. Setting it to null disconnects all three.
            set
            {
                _Slk = value;
                if (_Front != null) _Front._Slk = value;
                if (_Back != null) _Back._Slk = value;
            }
        }

        #endregion ApplicationHandling
        #region Sheet Level Info Accessors

        /// <summary>
        /// Accessor function that returns the Sheet container for the front image of the current sheet.
        /// </summary>
        public Side Front
        {
            get { return _Front; }
        }

        /// <summary>
        /// Accessor function that returns the Sheet container for the back the current sheet.
        /// </summary>
        public Side Back
        {
            get { return _Back; }
        }

        /// <summary>
        /// Accessor function that returns the XML sheet definition for the current sheet .
        /// </summary>
        public XMLCfg.ApplicationDefinition.Sheet Definition
        {
            get { return _SheetDefinition; }
            // The handle reference is released before the definition is replaced. The release goes
            // through the current definition's Application, which would no longer be reachable
            // afterwards.
            internal set
            {
                ReleaseApplicationHandle();
                _SheetDefinition = value;
            }
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int BubbleMaskHeight
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            get { return _BubbleMaskHeight; }
            internal set { _BubbleMaskHeight = value; }
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int BubbleMaskWidth
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            get { return _BubbleMaskWidth; }
            internal set { _BubbleMaskWidth = value; }
        }

        /// <summary>
        /// Accessor function that returns the sheet number.
        /// </summary>
        public int SheetNumber
        {
            get { return _SheetNumber; }
            internal set { _SheetNumber = value; }
        }

        /// <summary>
        /// Accessor function that returns the physical sheet serial number.
        /// </summary>
        internal int SerialNumber { get { return _SerialNumber; } set { _SerialNumber = value; } }

        /// <summary>
        /// Accessor function that returns the unique document-based serial number for the current sheet.
        /// </summary>
        internal ulong DocId { get { return _DocId; } set { _DocId = value; } }

        /// <summary>
        /// Accessor function that returns the XML defination for the stacker in which the protocol instance the sheet was directed.
        /// </summary>
        public XMLCfg.ApplicationDefinition.Stacker? Stacker { get { return _Stacker; } internal set { _Stacker = value; } }

        /// <summary>
        /// Accessor function that returns a string representation of the print data encoded into the barcode or OCR for this sheet.
        /// </summary>
        public string PrintString { get { return _PrintString; } internal set { _PrintString = value; } }

        /// <summary>
        /// Not implemented.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string RawBarcodeData { [EditorBrowsable(EditorBrowsableState.Never)] get { return _RawBarcodeData; } internal set { _RawBarcodeData = value; } }

        /// <summary>
        /// Not Implemented.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string SQLSheet { [EditorBrowsable(EditorBrowsableState.Never)] get { return _SQLSheet; } internal set { _SQLSheet = value; } }
        /// <summary>
        /// Not Implemented.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string SQLSheetCumulative { [EditorBrowsable(EditorBrowsableState.Never)] get { return _SQLSheetCumulative; } internal set { _SQLSheetCumulative = value; } }
        /// <summary>
        /// Not Implemented.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string SQLSimpleSheet { [EditorBrowsable(EditorBrowsableState.Never)] get { return _SQLSimpleSheet; } internal set { _SQLSimpleSheet = value; } }
        /// <summary>
        /// Not Implemented.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string SQLSimpleSheetCumulative { [EditorBrowsable(EditorBrowsableState.Never)] get { return _SQLSimpleSheetCumulative; } internal set { _SQLSimpleSheetCumulative = value; } }

        #endregion Sheet Level Info Accessors
        #region Mark

        /// <summary>
        /// This method reads a grid, returning the aggregate readlevels of all markzones that compose the grid based on the applications application definition.
        /// </summary>
        /// <param name="markResponseGrid">The grid to read.</param>
        /// <returns>The combined read levels of the grid's evaluation regions.</returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if markResponseGrid is null.</exception>
        /// <exception cref="ArgumentException">
        /// Thrown if the sheet does not contain the grid.
        /// </exception>
        public MarkReadLevels GetReadLevels(XMLCfg.ApplicationDefinition.MarkResponseGrid markResponseGrid)
        {
            if (markResponseGrid == null) throw new ArgumentNullException("markResponseGrid");
            // A grid belongs to the sheet if either side's definition lists it.
            if (!_SheetDefinition.Front.Grids.Contains(markResponseGrid) && !_SheetDefinition.Back.Grids.Contains(markResponseGrid))
                throw new ArgumentException("Sheet does not contain this grid.", "markResponseGrid");
            MarkReadLevels result = null;
            // The first evaluation region's levels become the result, and each later region is
            // appended in the order EvaluationRegions enumerates them. A grid with no evaluation
            // regions returns null.
            bool first = false;
            foreach (XMLCfg.ApplicationDefinition.MarkResponseRegion mkRgn in markResponseGrid.EvaluationRegions)
            {
                // The side is taken from the region's start point. Any value other than Front
                // reads the back side.
                Side side = mkRgn.Start.SideOfSheet == XMLCfg.ApplicationDefinition.SideOfSheet.Front ? _Front : _Back;
                if (!first)
                {
                    first = true;
                    result = side.GetReadLevels(mkRgn);
                }
                else
                {
                    result = result.Append(side.GetReadLevels(mkRgn));
                }
            }
            return result;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Mark GetMark(XMLCfg.ApplicationDefinition.SideOfSheet sos, int track, int cell)
        {
            // Any side value other than Front is routed to the back side.
            return sos == XMLCfg.ApplicationDefinition.SideOfSheet.Front ? _Front.GetMark(track, cell) : _Back.GetMark(track, cell);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Mark SetMark(XMLCfg.ApplicationDefinition.SideOfSheet sos, int track, int cell, Mark mark)
        {
            // Any side value other than Front is routed to the back side.
            return sos == XMLCfg.ApplicationDefinition.SideOfSheet.Front ? _Front.SetMark(track, cell, mark) : _Back.SetMark(track, cell, mark);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void BuildMarks(XMLCfg.ApplicationDefinition.MarkStyle markStyle)
        {
            if (_Slk == null) throw new System.InvalidOperationException("The object has been disconnected from the underlying image source.");
            // Populate runs after every mark change so this sheet is refreshed from the image
            // source. BuildMarks and RebuildMarks differ only in the flag passed here.
            _Slk.BuildAllMarks(false, markStyle);
            _Slk.Populate(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void ClearMarks()
        {
            if (_Slk == null) throw new System.InvalidOperationException("The object has been disconnected from the underlying image source.");
            // As with building, the sheet is repopulated after clearing so its sides match the
            // image source.
            _Slk.ClearAllMarks();
            _Slk.Populate(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void RebuildMarks(XMLCfg.ApplicationDefinition.MarkStyle markStyle)
        {
            if (_Slk == null) throw new System.InvalidOperationException("The object has been disconnected from the underlying image source.");
            // The true flag is the only difference from BuildMarks.
            _Slk.BuildAllMarks(true, markStyle);
            _Slk.Populate(this);
        }

        #endregion Mark
        #region Sheet Utilities

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsOmrForm
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return _IsOmrForm; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            internal set { _IsOmrForm = value; }
        }

        /// <summary>
        /// Accessor function that returns true if the current sheet has image data.
        /// </summary>
        public bool HasImage
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _HasImage; }
            [param: MarshalAs(UnmanagedType.U1)]
            internal set { _HasImage = value; }
        }

        /// <summary>
        /// Accessor function that returns true if the current sheet has gray scale data.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool HasAlternateStream
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _HasImage && _HasAlternateStream; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _HasAlternateStream = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ImageBuffer GrayScaleBuffer
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            get { return _HasImage ? _GrayScaleBuffer : null; }
            set { _GrayScaleBuffer = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ImageBuffer AlternateStreamBuffer
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            get { return (_HasImage && _HasAlternateStream) ? _AlternateStreamBuffer : null; }
            set { _AlternateStreamBuffer = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public XMLCfg.ApplicationDefinition.Region GetRegion(XMLCfg.ApplicationDefinition.SideOfSheet side, XMLCfg.ApplicationDefinition.UnitOfMeasure unitOfMeasure)
        {
            if (_Slk == null) throw new System.InvalidOperationException("The object has been disconnected from the underlying image source.");
            return _Slk.GetRegion(side, unitOfMeasure);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public XMLCfg.ApplicationDefinition.Region Convert(XMLCfg.ApplicationDefinition.Region region, XMLCfg.ApplicationDefinition.UnitOfMeasure unitOfMeasure)
        {
            if (_Slk == null) throw new System.InvalidOperationException("The object has been disconnected from the underlying image source.");
            return _Slk.Convert(region, unitOfMeasure);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ValidateRegion(XMLCfg.ApplicationDefinition.Region region)
        {
            if (_Slk == null) throw new System.InvalidOperationException("The object has been disconnected from the underlying image source.");
            _Slk.ValidateRegion(region);
        }

        internal unsafe CCaldeviaImage* GetCaldeviaImage(XMLCfg.ApplicationDefinition.Region region, [MarshalAs(UnmanagedType.U1)] bool alternateStream)
        {
            if (_Slk == null) throw new System.InvalidOperationException("The object has been disconnected from the underlying image source.");
            CCaldeviaImage* caldeviaImage = _Slk.GetCaldeviaImage(region, alternateStream);
            // The image source is expected to throw on failure rather than return null, so a null
            // here is treated as an internal error.
            if (caldeviaImage == null)
            {
                throw new InternalException("Renvivik::ScanTools::Prisma::Runtime::Sheet::GetCaldeviaImage: received null CCaldeviaImage from Slk. Expected an exception.");
            }

            ClipDescriptor* clipDescriptor = NativeMethods.GetClipDescriptor(caldeviaImage);
            if (clipDescriptor == null)
            {
                throw new InternalException("Renvivik::ScanTools::Prisma::Runtime::Sheet::GetCaldeviaImage: received null clip descriptor from CCaldeviaImage.");
            }
            // Each clip descriptor is stamped with this sheet's serial number and a freshly
            // generated id. Callers that clip by grid or clip name later overwrite m_Guid with a
            // definition CaldeviaId.
            clipDescriptor->RefID = _SerialNumber;
            clipDescriptor->m_Guid = (long)NativeMethods.GenCreateCaldeviaGuid();
            // Sheet and document ids are written only once the sheet is identified. For an
            // unidentified sheet those descriptor fields keep whatever the image source left in
            // them.
            if (_SheetDefinition != null)
            {
                // The CaldeviaId is chosen by the side named in the region. Any side other than Front
                // takes the back side's CaldeviaId.
                clipDescriptor->m_SheetCaldeviaId = region.Side == XMLCfg.ApplicationDefinition.SideOfSheet.Front ? _SheetDefinition.CaldeviaId : _SheetDefinition.Back.CaldeviaId;
                // DocId is unsigned, so values above long.MaxValue wrap to negative here. For
                // example, 9223372036854775808 becomes -9223372036854775808.
                clipDescriptor->m_DocumentId = (long)_DocId;
            }

            // GC.KeepAlive holds this sheet reachable until the descriptor has been written.
            // Without it the sheet could be collected while native pointers taken through it are
            // still in use.
            GC.KeepAlive(this);
            return caldeviaImage;
        }

        internal unsafe CCaldeviaImage* GetCaldeviaImage(XMLCfg.ApplicationDefinition.Region region)
        {
            return GetCaldeviaImage(region, true);
        }

        internal unsafe Clip GetClip(XMLCfg.ApplicationDefinition.ResolvedGrid resolvedGrid, [MarshalAs(UnmanagedType.U1)] bool alternateStream)
        {
            EnsureSheetIsIdentified();
            if (resolvedGrid == null) throw new ArgumentNullException("resolvedGrid");
            // Only grids of this sheet's definition are accepted. This is checked after the sheet
            // is known to be identified, because it reads _SheetDefinition.
            if (_SheetDefinition.Grids.IndexOf(resolvedGrid) < 0) throw new ArgumentException("Grid does not belong to this sheet", "resolvedGrid");
            Clip clip;
            // Grids with conditional clipping produce a clip only when their evaluation region
            // reaches the cutoff; otherwise clip is null. Both conditional branches call the
            // four-argument overload, which always requests the alternate stream whatever
            // alternateStream says.
            if (resolvedGrid is XMLCfg.ApplicationDefinition.GrayboxGrid && ((XMLCfg.ApplicationDefinition.GrayboxGrid)resolvedGrid).EnableConditionalClipping)
            {
                XMLCfg.ApplicationDefinition.GrayboxGrid grayboxGrid = (XMLCfg.ApplicationDefinition.GrayboxGrid)resolvedGrid;
                clip = GetClip(grayboxGrid.ClipRegion, grayboxGrid.EvaluationRegion,
                    GrayboxSubtype.Standard, (MarkLevel)grayboxGrid.CutoffValue);
            }
            else if (resolvedGrid is XMLCfg.ApplicationDefinition.RecognitionGrid && ((XMLCfg.ApplicationDefinition.RecognitionGrid)resolvedGrid).EnableConditionalClipping)
            {
                XMLCfg.ApplicationDefinition.RecognitionGrid recognitionGrid
                    = (XMLCfg.ApplicationDefinition.RecognitionGrid)resolvedGrid;
                clip = GetClip(recognitionGrid.ClipRegion, recognitionGrid.EvaluationRegion,
                   GrayboxSubtype.CharRecognition, (MarkLevel)recognitionGrid.CutoffValue);
            }
            else
            {
                clip = GetClip(resolvedGrid.ClipRegion, alternateStream);
            }
            // Rotation and CaldeviaId are applied only to a clip that was actually produced. A grid
            // below its cutoff returns null to the caller.
            if (clip != null)
            {
                clip.Rotation = resolvedGrid.ClipRotation;
                ClipDescriptor* clipDescriptor = clip.ClipDescriptor();
                // The definition CaldeviaId replaces the id generated in GetCaldeviaImage, so the clip can
                // be traced back to its grid.
                clipDescriptor->m_Guid = resolvedGrid.CaldeviaId;
            }
            return clip;
        }

        internal Clip GetClip(XMLCfg.ApplicationDefinition.ResolvedGrid resolvedGrid)
        {
            return GetClip(resolvedGrid, true);
        }

        /// <summary>
        /// Names are matched case-insensitively, in this order: the front side's clip name, then
        /// the back side's clip name, then the Name of each resolved grid. The first match wins.
        /// </summary>
        internal unsafe Clip GetClip(string clipName, [MarshalAs(UnmanagedType.U1)] bool alternateStream)
        {
            EnsureSheetIsIdentified();
            // Whitespace-only names are rejected along with null and empty ones.
            if (string.IsNullOrWhiteSpace(clipName)) throw new ArgumentException("Cannot be null or empty", "clipName");
            XMLCfg.ApplicationDefinition.Region reg;
            XMLCfg.ApplicationDefinition.Side sideDef = _SheetDefinition.Front;
            reg = null;
            if (string.Compare(sideDef.ClipName, clipName, StringComparison.OrdinalIgnoreCase) == 0)
            {
                reg = _Front.GetRegion(XMLCfg.ApplicationDefinition.UnitOfMeasure.Pixels);
            }
            else
            {
                // From here on sideDef refers to the back side. It is used below only when one of
                // the two side names matched.
                sideDef = _SheetDefinition.Back;
                if (string.Compare(sideDef.ClipName, clipName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    reg = _Back.GetRegion(XMLCfg.ApplicationDefinition.UnitOfMeasure.Pixels);
                }
            }
            // A side whose name matched but whose region is empty does not produce a clip. The
            // lookup then falls through to the grid search.
            if (reg != null && reg.IsEmpty() == false)
            {
                Clip clip = GetClip(reg, alternateStream);
                if (clip != null)
                {
                    // Side clips take their rotation and CaldeviaId from the side definition, the same
                    // way grid clips take them from the grid.
                    clip.Rotation = sideDef.ClipRotation;
                    ClipDescriptor* clipDescriptor = clip.ClipDescriptor();
                    clipDescriptor->m_Guid = sideDef.CaldeviaId;
                }
                return clip;
            }
            foreach (XMLCfg.ApplicationDefinition.Grid grid in _SheetDefinition.Grids)
            {
                XMLCfg.ApplicationDefinition.ResolvedGrid rgrid = grid as XMLCfg.ApplicationDefinition.ResolvedGrid;
                if (rgrid != null)
                {
                    if (string.Compare(rgrid.Name, clipName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return GetClip(rgrid, alternateStream);
                    }
                }
            }
            // Reaching this point means neither side nor any resolved grid carries the name.
            throw new ArgumentException(string.Format("Resolved grid with Clip Name '{0}' not found in sheet.", clipName), "clipName");
        }

        internal Clip GetClip(string clipName)
        {
            return GetClip(clipName, true);
        }

        internal Clip GetClip(XMLCfg.ApplicationDefinition.Region region, XMLCfg.ApplicationDefinition.Region evaluateRegion,
            GrayboxSubtype grayboxSubtype, MarkLevel grayboxCutoff, [MarshalAs(UnmanagedType.U1)] bool alternateStream)
        {
            if (evaluateRegion == null) throw new ArgumentNullException("evaluateRegion");
            if (region == null) throw new System.ArgumentNullException("region");
            // A level equal to the cutoff still counts as reached. For example, a cutoff of 5 with
            // a measured level of 5 yields a clip, while a measured level of 4 returns null.
            if (EvaluateRegion(evaluateRegion, grayboxSubtype, grayboxCutoff) >= grayboxCutoff)
            {
                return GetClip(region, alternateStream);
            }
            return null;
        }

        internal Clip GetClip(XMLCfg.ApplicationDefinition.Region region, XMLCfg.ApplicationDefinition.Region evaluateRegion,
            GrayboxSubtype grayboxSubtype, MarkLevel grayboxCutoff)
        {
            if (evaluateRegion == null) throw new ArgumentNullException("evaluateRegion");
            if (region == null) throw new System.ArgumentNullException("region");
            if (EvaluateRegion(evaluateRegion, grayboxSubtype, grayboxCutoff) >= grayboxCutoff)
            {
                return GetClip(region, true);
            }
            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe Clip GetClip(XMLCfg.ApplicationDefinition.Region region, [MarshalAs(UnmanagedType.U1)] bool alternateStream)
        {
            if (_Slk == null) throw new System.InvalidOperationException("The object has been disconnected from the underlying image source.");
            // The disconnection check runs before GetCaldeviaImage, so a disconnected sheet throws
            // before any Clip is built.
            return new Clip(region, GetCaldeviaImage(region, alternateStream), this.m_pSharedRenderer);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe Clip GetClip(XMLCfg.ApplicationDefinition.Region region)
        {
            // GetCaldeviaImage performs the disconnection check, so none is repeated here.
            CCaldeviaImage* caldeviaImage = GetCaldeviaImage(region, true);
            return new Clip(region, caldeviaImage, this.m_pSharedRenderer);
        }

        internal MarkLevel EvaluateRegion(XMLCfg.ApplicationDefinition.Region evaluateRegion,
            GrayboxSubtype grayboxSubtype, MarkLevel grayboxCutoff)
        {
            if (_Slk == null) throw new System.InvalidOperationException("The object has been disconnected from the underlying image source.");
            return _Slk.EvaluateRegion(evaluateRegion, grayboxSubtype, grayboxCutoff);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public XMLCfg.ApplicationDefinition.Region GetClipRegion(string clipName, XMLCfg.ApplicationDefinition.UnitOfMeasure unitOfMeasure, [MarshalAs(UnmanagedType.U1)] bool alternateStream)
        {
            // Only SheetPixels is accepted. It is checked before the identification check, so a
            // wrong unit is reported even on an unidentified sheet.
            if (unitOfMeasure != XMLCfg.ApplicationDefinition.UnitOfMeasure.SheetPixels) throw new ArgumentException("Must be SheetPixels.", "unitOfMeasure");
            EnsureSheetIsIdentified();
            if (string.IsNullOrWhiteSpace(clipName)) throw new ArgumentException("Cannot be null or empty", "clipName");
            // Only resolved grids are searched here. Side clip names are not considered by this
            // method, unlike GetClip by name.
            foreach (XMLCfg.ApplicationDefinition.Grid grid in _SheetDefinition.Grids)
            {
                XMLCfg.ApplicationDefinition.ResolvedGrid rgrid = grid as XMLCfg.ApplicationDefinition.ResolvedGrid;
                if (rgrid != null)
                {
                    if (string.Compare(rgrid.Name, clipName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return GetClipRegion(rgrid.ClipRegion, unitOfMeasure, alternateStream);
                    }
                }
            }
            throw new ArgumentException(
                string.Format("Resolved grid with Clip Name '{0}' not found in sheet.", clipName), "clipName");
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SheetState State
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            get { return _State; }
            internal set { _State = value; }
        }

        #endregion Sheet Utilities
        #region Clipping

        internal void Clip(XMLCfg.ApplicationDefinition.Region region, Action<Clip> action)
        {
            // With a null action no clip is taken. The clip handed to the action is not disposed
            // here, so the action owns it.
            if (action != null)
            {
                action(GetClip(region));
            }
        }

        internal void ClipAndDone(XMLCfg.ApplicationDefinition.Region region, Action<Clip> action)
        {
            if (action != null)
            {
                // The clip is disposed after the action returns, so the action must not keep it.
                Clip clip = GetClip(region);
                action(clip);
                if (clip != null)
                {
                    clip.Dispose();
                }
            }
        }

        /// <summary>
        /// The returned clips are not disposed here and belong to the caller. They are listed in
        /// the same order as regions.
        /// </summary>
        internal IList<Clip> GetMultipleClips(List<XMLCfg.ApplicationDefinition.Region> regions)
        {
            if (regions == null) throw new ArgumentNullException("regions");
            List<Clip> result = new List<Clip>();
            foreach (XMLCfg.ApplicationDefinition.Region region in regions)
            {
                result.Add(GetClip(region));
            }
            return result;
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="file">
        /// The file that will contain the clip.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if
        /// <B>
        /// file
        /// </B>
        /// is
        /// <see langword="null"/>.
        /// </exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CreateMultiPageFile(string file)
        {
            if (file == null) throw new ArgumentNullException("file");
            _Back._Region.IsEmpty();
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="regions">
        /// A list of regions that will be clipped out of the sheet and added to the file specified.
        /// </param>
        /// <param name="file">
        /// The file that will contain the clip.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if
        /// <B>
        /// regions
        /// </B>
        /// is
        /// <see langword="null"/>.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if
        /// <B>
        /// file
        /// </B>
        /// is
        /// <see langword="null"/>.
        /// </exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CreateMultiPageFile(List<XMLCfg.ApplicationDefinition.Region> regions, string file)
        {
            if (file == null) throw new ArgumentNullException("file");
            if (regions == null) throw new ArgumentNullException("regions");
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="regions">
        /// A list of regions that will be clipped out of the sheet and added to the file specified.
        /// </param>
        /// <param name="clipRenderOptions">
        /// A structure that specifies how the renderer should compose the clip.
        /// </param>
        /// <param name="file">
        /// The file that will contain the clip.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if
        /// <B>
        /// regions
        /// </B>
        /// is
        /// <see langword="null"/>.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if
        /// <B>
        /// file
        /// </B>
        /// is
        /// <see langword="null"/>.
        /// </exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CreateMultiPageFile(List<XMLCfg.ApplicationDefinition.Region> regions,
            ClipRenderOptions clipRenderOptions, string file)
        {
            if (file == null) throw new ArgumentNullException("file");
            if (regions == null) throw new ArgumentNullException("regions");
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// Thrown if
        /// <B>
        /// region
        /// </B>
        /// is
        /// <see langword="null"/>.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if stream is not specified.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Thrown if stream is not writable.
        /// </exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void WriteClip(
            XMLCfg.ApplicationDefinition.Region region,
            ClipRenderOptions clipRenderOptions,
            System.IO.Stream stream,
            long offset,
            int firstSavePageNumber,
            WriteMode writeMode)
        {
            if (region == null) throw new ArgumentNullException("region", "");
            if (stream == null) throw new ArgumentNullException("stream", "");
            if (!stream.CanWrite) throw new ArgumentException("Stream is not writable", "stream");
        }

        internal System.IO.Stream GetClipAsStream(XMLCfg.ApplicationDefinition.Region region)
        {
            return null;
        }

        internal System.Drawing.Image GetClipAsImage(XMLCfg.ApplicationDefinition.Region region)
        {
            throw new ArgumentNullException("region", "");
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CreateClip(XMLCfg.ApplicationDefinition.Region region, ClipRenderOptions clipRenderOptions, string file)
        {
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CreateClip(XMLCfg.ApplicationDefinition.Region region, string file)
        {
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AppendClip(XMLCfg.ApplicationDefinition.Region region, ClipRenderOptions clipRenderOptions, string file)
        {
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AppendClip(XMLCfg.ApplicationDefinition.Region region, string file)
        {
        }

        #endregion Clipping
        #region Finalize / IDisposable.Dispose

        /// <summary>
        /// An IDispose.Dispose method has been provided because it is exposed via the API as a ref class.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Disposing releases the handle reference and both sides. The finalizer path releases
            // only the handle reference and leaves the sides alone.
            if (disposing)
                ReleaseManagedResources();
            else
                ReleaseUnmanagedResources();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private void ReleaseManagedResources()
        {
            ReleaseApplicationHandle();
            if (_Front != null)
            {
                _Front.Dispose();
            }
            if (_Back != null)
            {
                _Back.Dispose();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private void ReleaseUnmanagedResources()
        {
            ReleaseApplicationHandle();
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because Dispose(true) has already released everything the
            // finalizer path would.
            GC.SuppressFinalize(this);
        }
        #endregion Finalize / IDisposable.Dispose
    }
}
