using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ADAPP = Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// Provides access to image data from a SID image file.
    /// </summary>
    public sealed unsafe partial class ClipFile : IDisposable
    {
        /// <summary>
        /// The serial number of the clips currently available.
        /// </summary>
        int serialNumber = -1;

        /// <summary>
        /// Cache for the Clips property. It stays null until first read and is reset by
        /// DeleteClips.
        /// </summary>
        List<Clip> _Clips;
        ClipRenderOptions _GridRenderOptions;
        ClipRenderOptions _ResponseAreaRenderOptions;
        /// <summary>
        /// Created with the object and kept for its whole lifetime. Only Dispose(true) releases it.
        /// </summary>
        readonly ClipRenderOptions _RenderOptions = new ClipRenderOptions();

        /// <summary>
        /// the full path to the application definition file.
        /// </summary>
        string _AppDefFile;

        /// <summary>
        /// the application definition for the current master file.
        /// </summary>
        ADAPP.Application _Application;

        /// <summary>
        /// the non-dependent handle to the application definition.
        /// </summary>
        IntPtr _ApplicationHandle;

        /// <summary>
        /// the full path to the current master file.
        /// </summary>
        string _MasterClipFile;

        /// <summary>
        /// The RenderHelper to be shared by all clips.
        /// </summary>
        RenderHelper* m_pSharedRenderer;

        /// <summary>
        /// The CCaldeviaImageRenderer being managed by this ClipFile.
        /// </summary>
        CCaldeviaImageRenderer* m_pSidif;

        #region Dispose Method

        /// <summary>
        /// Cleans-up the references to the ClipFile.
        /// </summary>
        void Destroy()
        {
            // All cleanup is done by Close, so Dispose and Close release the same native
            // resources.
            Close();
        }

        #endregion

        #region idisposable implementation

        /// <summary>
        /// Cleans up the unmanaged variables
        /// </summary>
        public void Close()
        {
            // Wrapped clips hold images obtained from m_pSidif. They are therefore disposed before
            // the renderer that produced them is reset and deleted.
            DeleteClips();

            // After this block the response-area options are gone. The public overloads that
            // default to them then throw ArgumentNullException.
            if (_ResponseAreaRenderOptions != null)
            {
                _ResponseAreaRenderOptions.Dispose();
                _ResponseAreaRenderOptions = null;
            }

            // Each native pointer is reset, deleted and then set to null. A second Close, or the
            // Close run by Dispose, skips the blocks that were already released.
            if (m_pSidif != null)
            {
                CCaldeviaImageRenderer* pRenderer = m_pSidif;
                pRenderer->Reset();
                Module1.delete(pRenderer, 4u);
                m_pSidif = null;
            }
            if (m_pSharedRenderer != null)
            {
                RenderHelper* helper = m_pSharedRenderer;
                helper->Reset();
                Module1.delete(helper, 12u);
                m_pSharedRenderer = null;
            }

            // The application definition is released only while a handle is held, and the handle
            // is cleared afterwards. This keeps ReleaseHandleReference from running twice.
            if (_ApplicationHandle != IntPtr.Zero)
            {
                if (_Application != null)
                {
                    _Application.ReleaseHandleReference();

                    if (_Application != null)
                    {
                    _Application.Dispose();
                    }
                }
                _ApplicationHandle = IntPtr.Zero;
            }
            _MasterClipFile = null;
            // Keeps the object alive until every native release above has finished.
            GC.KeepAlive(this);
        }
        #endregion

        #region properties

        /// <summary>
        /// Returns the managed wrapper for the application definition file.
        /// </summary>
        public ADAPP.Application Application { get { return _Application; } }

        #endregion

        #region get methods

        /// <summary>
        /// Gets a clip based off of the serial number provided.
        /// </summary>
        /// <returns>The clip wrapped in a managed (.NET) object.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="options" />
        /// is <c>null</c>.</exception>
        Clip GetClip(int serialNumber,
                     ADAPP.Side side,
                     CRect* pRectClip,
                     ulong SheetID,
                     ClipRenderOptions options)
        {
            if (side is null)
            {
                throw new ArgumentNullException(nameof(side));
            }
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            long caldeviaId = side.CaldeviaId;
            return GetClip(serialNumber, (ulong)caldeviaId, options, pRectClip, SheetID);
        }
        /// <summary>
        /// Gets a clip based off of the serial number provided.
        /// </summary>
        /// <returns>The clip wrapped in a managed (.NET) object.</returns>
        Clip GetClip(int serialNumber,
                     ADAPP.Side side,
                     CRect* pRectClip,
                     ulong SheetID)
        {
            ClipRenderOptions options = null;
            if (side is null)
            {
                throw new ArgumentNullException(nameof(side));
            }
            var cro = new ClipRenderOptions();
            try
            {
                options = cro;
                ADAPP.ClipRotation rotation = side.ClipRotation;
                CClipRenderOptions* pOpts = options.pOpts;
                if (pOpts != null)
                {
                    *(int*)(((byte*)pOpts) + 4) = (int)rotation * 90;
                }
                if (options is null)
                {
                    throw new ArgumentNullException(nameof(options));
                }

                long caldeviaId = side.CaldeviaId;
                return GetClip(serialNumber, (ulong)caldeviaId, options, pRectClip, SheetID);
            }
            finally
            {
                if (options != null) options.Dispose();
            }
        }

        /// <summary>
        /// Gets a clip based off of the serial number provided.
        /// </summary>
        /// <returns>The clip wrapped in a managed (.NET) object.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="grid" />
        /// is <c>null</c>.</exception>
        Clip GetClip(int serialNumber,
                     ADAPP.ResolvedGrid grid,
                     CRect* pRectClip,
                     ulong SheetID)
        {
            // Uses the shared grid options. When none are set, the call fails with
            // ArgumentNullException instead of rendering without options.
            ClipRenderOptions options = _GridRenderOptions;
            if (grid is null)
            {
                throw new ArgumentNullException(nameof(grid));
            }
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            long caldeviaId = grid.CaldeviaId;
            return GetClip(serialNumber, (ulong)caldeviaId, options, pRectClip, SheetID);
        }
        /// <summary>
        /// Gets a clip based off of the serial number provided.
        /// </summary>
        /// <returns>The clip wrapped in a managed (.NET) object.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="options" />
        /// is <c>null</c>.</exception>
        Clip GetClip(int serialNumber,
                     ADAPP.ResolvedGrid grid,
                     CRect* pRectClip,
                     ulong SheetID,
                     ClipRenderOptions options)
        {
            if (grid is null)
            {
                throw new ArgumentNullException(nameof(grid));
            }
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            long caldeviaId = grid.CaldeviaId;
            return GetClip(serialNumber, (ulong)caldeviaId, options, pRectClip, SheetID);
        }

        /// <summary>
        /// Gets a clip based off of the id provided.
        /// </summary>
        /// <returns>The clip wrapped in a managed (.NET) object.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="cro" />
        /// is <c>null</c>.</exception>
        Clip GetClip(int serialNumber, ulong id, ClipRenderOptions cro, CRect* pRectClip, ulong SheetID)
        {
            if (cro is null)
                throw new ArgumentNullException(nameof(cro));

            // After Close the renderer pointer is null. From then on every lookup returns null
            // instead of touching freed native memory.
            CCaldeviaImageRenderer* renderer = m_pSidif;
            if (renderer == null)
                return null;

            // Every typed overload funnels into this check. The ids are cast from long, and the
            // cast keeps the bit pattern, so a negative id becomes a large unsigned value and is
            // not caught here.
            if (id < 1)
                // an id of 0 is never valid
                return null;

            // The native clip is wrapped together with the given options. Options passed in by the
            // caller remain the caller's to manage.
            Clip clip = Wrap(renderer->GetClip(serialNumber, id, cro.pOpts, pRectClip, SheetID), cro);

            // Keeps this object reachable until the native call has returned. Without it, the
            // object could become unreachable while m_pSidif is still in use.
            GC.KeepAlive(this);

            return clip;
        }

        /// <summary>
        /// Gets a clip based off of the provided grid and options.
        /// </summary>
        /// <returns>The clip wrapped in a managed (.NET) object.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="options" />
        /// is <c>null</c>.</exception>
        Clip GetClip(int serialNumber, ADAPP.ResolvedGrid grid, ulong SheetID, ClipRenderOptions options)
        {
            if (grid is null)
            {
                throw new ArgumentNullException(nameof(grid));
            }
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            long caldeviaId = grid.CaldeviaId;
            return GetClip(serialNumber, (ulong)caldeviaId, options, null, SheetID);
        }

        /// <summary>
        /// Gets a clip based off of the provided grid.
        /// </summary>
        /// <returns>The clip wrapped in a managed (.NET) object.</returns>
        Clip GetClip(int serialNumber, ADAPP.ResolvedGrid grid, ulong SheetID)
        {
            // Uses the grid-options overload with no clip rectangle.
            return GetClip(serialNumber, grid, null, SheetID);
        }
        /// <summary>
        /// Gets the appropriate clip for the given document and field, or
        /// returns null if there is no grid for the field in the document.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="document"></param>
        /// <param name="field">The field representing the current object.</param>
        /// <param name="options">The <see cref="T:ClipRenderOptions" />
        /// for the new <see cref="T:Clip" />.</param>
        /// <returns>The <see cref="T:Clip" />, or null if
        /// there's no appropriate clip.</returns>
        internal Clip GetClip(int serialNumber, ADAPP.Document document, ADAPP.Field field, ClipRenderOptions options)
        {
            // A field with no grid in this document gives null. This happens before the options
            // are checked, so a null options value does not throw on that path.
            var grid = document.GetFirstOrOnlyGridForField(field);
            if (grid is null)
            {
                GC.KeepAlive(this);
                return null;
            }
            GC.KeepAlive(this);
            // The clip is looked up within the sheet that holds the grid.
            ulong sheetId = (ulong)grid.Sheet.CaldeviaId;

            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            long caldeviaId = grid.CaldeviaId;
            return GetClip(serialNumber, (ulong)caldeviaId, options, null, sheetId);
        }
        /// <summary>
        /// Gets the clip for the provided sheet and grid, using the provided options.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="sheet">The <see cref="T:Sheet">sheet</see> on which the
        /// grid is found.</param>
        /// <param name="grid">The <see cref="T:ResolvedGrid">grid</see>
        /// for which to get a clip.</param>
        /// <param name="options">The <see cref="T:ClipRenderOptions">
        /// options</see> to use to generate the clip.</param>
        /// <returns>The clip from the provided current grid, clipped with the
        /// provided sheet.</returns>
        internal Clip GetClip(int serialNumber, ADAPP.Sheet sheet, ADAPP.ResolvedGrid grid, ClipRenderOptions options)
        {
            ulong sheetId = (ulong)sheet.CaldeviaId;

            if (grid is null)
            {
                throw new ArgumentNullException(nameof(grid));
            }
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            long caldeviaId = grid.CaldeviaId;
            return GetClip(serialNumber, (ulong)caldeviaId, options, null, sheetId);
        }
        /// <summary>
        /// Gets the appropriate clip for the given document and field.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="document"></param>
        /// <param name="field">The field representing the current zone.</param>
        /// <returns>The <see cref="T:Clip" />, or null if
        /// there's no appropriate clip.</returns>
        internal Clip GetClip(int serialNumber, ADAPP.Document document, ADAPP.Field field)
        {
            var grid = document.GetFirstOrOnlyGridForField(field);
            if (grid is null)
            {
                GC.KeepAlive(this);
                return null;
            }
            GC.KeepAlive(this);

            // Uses the grid render options, which throw when none are set.
            return GetClip(serialNumber, grid, null, (ulong)grid.Sheet.CaldeviaId);
        }
        /// <summary>
        /// Gets the clip for the provided sheet and grid.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="sheet">The <see cref="T:Sheet">sheet</see> on which the
        /// grid is found.</param>
        /// <param name="grid">The <see cref="T:ResolvedGrid">grid</see>
        /// for which to get a clip.</param>
        /// <returns>The clip from the provided current grid, clipped with the
        /// provided sheet.</returns>
        internal Clip GetClip(int serialNumber, ADAPP.Sheet sheet, ADAPP.ResolvedGrid grid)
        {
            // The grid is clipped against the given sheet's id, using the grid options.
            return GetClip(serialNumber, grid, null, (ulong)sheet.CaldeviaId);
        }
        /// <summary>
        /// Gets the appropriate clip for the given field and serial
        /// number, or returns null if this field doesn't have a clip.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="field"></param>
        /// <returns>The <see cref="T:Clip" />, or null if
        /// there's no appropriate clip.</returns>
        internal Clip GetClip(int serialNumber, ADAPP.Field field)
        {
            if (field is null)
            {
                throw new ArgumentNullException(nameof(field));
            }
            Clip result;

            // Image fields give null. For any other field, the first document whose grid yields a
            // clip decides the result.
            if (field.DataType != ADAPP.FieldType.Image)
            {
                foreach (ADAPP.Document current in _Application.Documents)
                {
                    Clip clip = GetClip(serialNumber, current, field);
                    if (!(clip is null))
                    {
                        result = clip;
                        return result;
                    }
                }
            }
            result = null;
            return result;
        }

        /// <summary>
        /// Gets a clip based off of the serial number provided.
        /// </summary>
        /// <returns>The clip wrapped in a managed (.NET) object.</returns>
        internal Clip GetClip(int serialNumber, ADAPP.Side side)
        {
            // Sheet id 0 is passed, and the options are built from the side's rotation.
            return GetClip(serialNumber, side, null, 0);
        }

        /// <summary>
        /// Gets the first clip whose sheet side or grid matches the given
        /// <paramref name="comparator">comparator</paramref>.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="comparator">The comparator function.</param>
        internal Clip GetClip(int serialNumber, Func<ADAPP.ApplicationElement, bool> comparator)
        {
            CRect* pRect = null;
            if (comparator == null)
            {
                throw new ArgumentNullException(nameof(comparator));
            }
            // Search order is document, sheet, front side, back side, then the resolved grids. The
            // first match wins, and the later elements are not passed to the comparator.
            foreach (var document in _Application.Documents)
            {
                foreach (var sheet in document.Sheets)
                {
                    var sheetId = (ulong)sheet.CaldeviaId;
                    if (comparator(sheet.Front))
                    {
                        return GetClip(serialNumber, sheet.Front, pRect, sheetId);
                    }
                    if (comparator(sheet.Back))
                    {
                        return GetClip(serialNumber, sheet.Back, pRect, sheetId);
                    }
                    foreach (var grid in sheet.Grids)
                    {
                        var rg = grid as ADAPP.ResolvedGrid;
                        // Grids that are not ResolvedGrid are never offered to the comparator.
                        if (!(rg is null) && comparator(rg))
                        {
                            return GetClip(serialNumber, rg, pRect, sheetId);
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the appropriate clip for the provided
        /// <see cref="ADAPP.ApplicationElement" />, or null if the
        /// <see cref="ADAPP.ApplicationElement" /> is
        /// a Document or Sheet.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="appElement"></param>
        /// <returns>The <see cref="T:Clip" />, or null if
        /// appElement is a Document or Sheet.</returns>
        internal Clip GetClip(int serialNumber, ADAPP.ApplicationElement appElement)
        {
            if (appElement is null)
            {
                throw new ArgumentNullException(nameof(appElement));
            }

            CRect* pRect = null;
            // Field and Side are matched by exact type, while ResolvedGrid is matched with "as",
            // so subclasses of ResolvedGrid are accepted. Documents, sheets and anything else
            // return null.
            if (appElement.GetType() == typeof(ADAPP.Field))
            {
                ADAPP.Field field = (ADAPP.Field)appElement;
                return GetClip(serialNumber, field);
            }
            if (appElement.GetType() == typeof(ADAPP.Side))
            {
                ADAPP.Side side = (ADAPP.Side)appElement;
                // Side clips reached this way are requested with sheet id 0.
                return GetClip(serialNumber, side, pRect, 0);
            }
            var grid = appElement as ADAPP.ResolvedGrid;
            if (!(grid is null))
            {
                ClipRenderOptions gridOpts = _GridRenderOptions;
                return GetClip(serialNumber, grid, gridOpts);
            }
            return null;
        }
        #endregion
        #region [internal] untyped get methods

        internal unsafe Clip GetClip(int serialNumber, long id, ClipRenderOptions options, CRect* pRectClip, ulong SheetID)
        {
            return GetClip(serialNumber, (ulong)id, options, pRectClip, SheetID);
        }

        /// <summary>
        /// Sheet id 0 and no clip rectangle. The caller's options must not be null.
        /// </summary>
        internal Clip GetClip(int serialNumber, long id, ClipRenderOptions options)
        {
            CRect* pRect = null;
            return GetClip(serialNumber, (ulong)id, options, pRect, 0);
        }

        /// <summary>
        /// Gets the <see cref="T:Clip" /> with a particular clip ID.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="id"></param>
        /// <returns>The clip with the given ID.</returns>
        internal Clip GetClip(int serialNumber, long id)
        {
            // Uses the object-lifetime default options, which remain valid until Dispose.
            CRect* pRect = null;
            ClipRenderOptions options = _RenderOptions;
            return GetClip(serialNumber, (ulong)id, options, pRect, 0);
        }

        /// <summary>
        /// Gets the <see cref="T:Clip" /> with the specified id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>The clip with the given id.</returns>
        internal Clip GetClip(long id)
        {
            Clip result = null;
            if (result is null)
            {
                // This overload has no lookup and always throws ArgumentException with the id in
                // the message.
                throw new ArgumentException(string.Format("Clip with id {0} not found.", id), nameof(id));
            }
            return result;
        }
        #endregion
        #region typed public get methods
        /// <summary>
        /// Gets the first clip whose sheet side clip name, grid name or grid fieldname
        /// match the given <paramref name="comparator">comparator</paramref>.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="comparator">The comparator function.</param>
        /// <param name="options">The options to use to generate the clip.</param>
        public Clip GetClip(int serialNumber, Func<string, bool> comparator, ClipRenderOptions options)
        {
            CRect* pRect = null;
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }
            if (comparator == null)
            {
                throw new ArgumentNullException(nameof(comparator));
            }
            // The first matching element wins in document, sheet, front, back, grid order. Null is
            // returned when nothing matches.
            foreach (var document in _Application.Documents)
            {
                foreach (var sheet in document.Sheets)
                {
                    var sheetId = (ulong)sheet.CaldeviaId;
                    if (comparator(sheet.Front.ClipName))
                    {
                        return GetClip(serialNumber, sheet.Front, pRect, sheetId, options);
                    }
                    if (comparator(sheet.Back.ClipName))
                    {
                        return GetClip(serialNumber, sheet.Back, pRect, sheetId, options);
                    }
                    foreach (var grid in sheet.Grids)
                    {
                        var rg = grid as ADAPP.ResolvedGrid;
                        // The grid name is tested first. The field name is passed to the
                        // comparator only when the name does not match.
                        if (!(rg is null) && (comparator(rg.Name) || comparator(rg.FieldName)))
                        {
                            return GetClip(serialNumber, rg, pRect, sheetId, options);
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the first clip whose sheet side clip name, grid name or grid fieldname match
        /// the given <paramref name="comparator">comparator</paramref>, using the default <see cref="ClipRenderOptions"/>.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="comparator">The comparator function.</param>
        /// <returns>The first clip whose name matches,
        /// or null if no clip matches.</returns>
        public Clip GetClip(int serialNumber, Func<string, bool> comparator)
        {
            CRect* pRect = null;
            if (comparator == null)
            {
                throw new ArgumentNullException(nameof(comparator));
            }
            foreach (var document in _Application.Documents)
            {
                foreach (var sheet in document.Sheets)
                {
                    var sheetId = (ulong)sheet.CaldeviaId;
                    if (comparator(sheet.Front.ClipName))
                    {
                        return GetClip(serialNumber, sheet.Front, pRect, sheetId);
                    }
                    if (comparator(sheet.Back.ClipName))
                    {
                        return GetClip(serialNumber, sheet.Back, pRect, sheetId);
                    }
                    foreach (var grid in sheet.Grids)
                    {
                        var rg = grid as ADAPP.ResolvedGrid;
                        if (!(rg is null) && (comparator(rg.Name) || comparator(rg.FieldName)))
                        {
                            return GetClip(serialNumber, rg, pRect, sheetId);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the appropriate clip for the given field, offset, and
        /// serial number, or returns null if there is no clip associated with the
        /// provided offset in the field using the provided options.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="field">The field representing the current object.</param>
        /// <param name="charOffsetInField">A character offset into the field.</param>
        /// <param name="options">The <see cref="T:ClipRenderOptions" />
        /// for the new <see cref="T:Clip" />.</param>
        /// <returns>The <see cref="T:Clip" />, or null if
        /// there's no appropriate clip.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="charOffsetInField" />
        /// is outside the field.</exception>
        public Clip GetClip(int serialNumber, ADAPP.Field field, int charOffsetInField, ClipRenderOptions options)
        {
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }
            if (field is null)
            {
                throw new ArgumentNullException(nameof(field));
            }
            Clip result;

            // Valid offsets are 0 through Length − 1, so a field of length 5 accepts 0 to 4. A
            // zero-length field always throws.
            if (charOffsetInField >= 0 && charOffsetInField < field.Length)
            {
                // Image fields have no grid clips, so they give null without searching.
                if (field.DataType != ADAPP.FieldType.Image)
                {
                    // The documents are tried in order, and the first one that yields a clip is
                    // returned.
                    foreach (ADAPP.Document current in _Application.Documents)
                    {
                        Clip clip = GetClip(serialNumber, current, field, charOffsetInField, options);
                        if (!(clip is null))
                        {
                            result = clip;
                            return result;
                        }
                    }
                }
                result = null;
                return result;
            }
            throw new ArgumentOutOfRangeException(nameof(field), charOffsetInField,
                                                  string.Format("must be in the range [0, {0})", field.Length));
        }
        /// <summary>
        /// Gets the appropriate clip for the given field, offset, and
        /// serial number, using the default grid <see cref="ClipRenderOptions"/>,
        /// or returns null if this field doesn't have a clip.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="field">The Field of which you need a clip.</param>
        /// <param name="charOffsetInField">A 0-based offset into the field.</param>
        /// <returns>The clip for the provided field and offset, created using
        /// default grid rendering options, or null if there's no appropriate
        /// clip.</returns>
        public Clip GetClip(int serialNumber, ADAPP.Field field, int charOffsetInField)
        {
            ClipRenderOptions options = _GridRenderOptions;
            return GetClip(serialNumber, field, charOffsetInField, options);
        }

        /// <summary>
        /// Gets the clip for the provided grid, using the provided options.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="grid">The <see cref="T:ResolvedGrid">grid</see>
        /// for which to get a clip.</param>
        /// <param name="options">The <see cref="T:ClipRenderOptions">
        /// options</see> to use to generate the clip.</param>
        /// <returns>The clip for the provided grid.</returns>
        public Clip GetClip(int serialNumber, ADAPP.ResolvedGrid grid, ClipRenderOptions options)
        {
            if (grid is null)
            {
                throw new ArgumentNullException(nameof(grid));
            }
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            long caldeviaId = grid.CaldeviaId;
            // Unlike the sheet-aware overloads, this passes sheet id 0.
            return GetClip(serialNumber, (ulong)caldeviaId, options, null, 0);
        }

        /// <summary>
        /// Gets the clip for the provided grid, using the default
        /// grid <see cref="ClipRenderOptions" />.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="grid">The <see cref="T:ResolvedGrid">grid</see>
        /// for which to get a clip.</param>
        /// <returns>The clip for the provided grid.</returns>
        public Clip GetClip(int serialNumber, ADAPP.ResolvedGrid grid)
        {
            ClipRenderOptions options = _GridRenderOptions;
            return GetClip(serialNumber, grid, options);
        }
        /// <summary>
        /// Gets the appropriate clip for the given field, offset,
        /// and options.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="document"></param>
        /// <param name="field">The <see cref="T:Field" /> in the
        /// <paramref name="document" /> for which to get a clip.</param>
        /// <param name="charOffsetInField">The character offset into the
        /// <paramref name="field" />.</param>
        /// <param name="options">The options to use to generate the clip.</param>
        /// <returns>The <see cref="T:Clip" />, or null if
        /// there's no appropriate clip.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="options" />
        /// is <c>null</c>.</exception>
        public unsafe Clip GetClip(int serialNumber, ADAPP.Document document, ADAPP.Field field, int charOffsetInField, ClipRenderOptions options)
        {
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }
            if (field is null)
            {
                throw new ArgumentNullException(nameof(field));
            }
            if (document is null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            var grid = document.GetGrid<ADAPP.ResolvedGrid>(field, charOffsetInField);
            if (grid is null)
            {
                return null;
            }

            // A grid that cannot be fragmented is returned as one clip for the whole grid,
            // whatever the character offset.
            if (!grid.IsFragmentable)
            {
                ulong sheetId = (ulong)grid.Sheet.CaldeviaId;
                return GetClip(serialNumber, (ulong)grid.CaldeviaId, options, null, sheetId);
            }

            // Fragmentable grids are cut per character. The clip id is the character's start index
            // within the document rather than the grid's CaldeviaId. A start index of 0 yields null,
            // because id 0 is rejected by the core lookup.
            int offset = document.StartIndexOfField(field, charOffsetInField);

            ulong clipOffsetResult = (ulong)grid.Sheet.CaldeviaId;
            Clip result = GetClip(serialNumber, (ulong)offset, options, null, clipOffsetResult);

            GC.KeepAlive(this);

            return result;
        }
        /// <summary>
        /// Gets the appropriate clip for the given field, using the response
        /// area options, or returns null if this field doesn't have a clip.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="document">The <see cref="T:Document" /> that
        /// contains the <paramref name="field" />.</param>
        /// <param name="field">The <see cref="T:Field" /> for which to get
        /// a clip.</param>
        /// <param name="charOffsetInField">The character offset into the
        /// <paramref name="field" />.</param>
        /// <returns>The <see cref="T:Clip" />, or null if
        /// there's no appropriate clip.</returns>
        public Clip GetClip(int serialNumber, ADAPP.Document document, ADAPP.Field field, int charOffsetInField)
        {
            // Uses the response-area options, which are null after Close; the call then throws
            // ArgumentNullException.
            ClipRenderOptions options = _ResponseAreaRenderOptions;
            return GetClip(serialNumber, document, field, charOffsetInField, options);
        }

        /// <summary>
        /// Gets the first clip whose name matches
        /// <paramref name="name" />, using the given options.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="name"></param>
        /// <param name="options">The <see cref="T:ClipRenderOptions" />
        /// for the new <see cref="T:Clip" />.</param>
        /// <returns>The first clip whose name matches <paramref name="name"/>,
        /// or null if no clip matches.</returns>
        /// <exception cref="ArgumentException"><paramref name="name" />
        /// is <c>null</c> or empty.</exception>
        public Clip GetClip(int serialNumber, string name, ClipRenderOptions options)
        {
            CRect* pRect = null;
            // Whitespace-only names are rejected as well as null and empty ones. The options are
            // not checked here; a null value throws in the core lookup instead.
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException(message: "Cannot be null or empty", paramName: nameof(name));
            }
            foreach (var document in _Application.Documents)
            {
                foreach (var sheet in document.Sheets)
                {
                    var sheetId = (ulong)sheet.CaldeviaId;
                    // Names are compared with string equality, which is ordinal and
                    // case-sensitive. The front side is tested before the back side, and both
                    // before the grids.
                    if (sheet.Front.ClipName == name)
                    {
                        return GetClip(serialNumber, sheet.Front, pRect, sheetId, options);
                    }
                    if (sheet.Back.ClipName == name)
                    {
                        return GetClip(serialNumber, sheet.Back, pRect, sheetId, options);
                    }
                    foreach (var grid in sheet.Grids)
                    {
                        var rg = grid as ADAPP.ResolvedGrid;
                        if (!(rg is null) && (rg.Name == name || rg.FieldName == name))
                        {
                            return GetClip(serialNumber, rg, pRect, sheetId, options);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the first clip whose name matches
        /// <paramref name="name" />, using the default options.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="name">The name of the clip.</param>
        /// <returns>The first clip whose name matches <paramref name="name"/>,
        /// or null if no clip matches.</returns>
        /// <exception cref="ArgumentException"><paramref name="name" />
        /// is <c>null</c> or empty</exception>
        public Clip GetClip(int serialNumber, string name)
        {
            // Falls back to the object-lifetime default options, which are not released by Close.
            ClipRenderOptions options = _RenderOptions;
            return GetClip(serialNumber, name, options);
        }
        #endregion

        #region Clip access methods

        /// <summary>
        /// Gets the <see cref="T:Clip">clips</see> in this file for each
        /// character of the <see cref="T:Field" />,
        /// starting from the next index after
        /// <paramref name="startIndex" />.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="field"></param>
        /// <param name="startIndex">The starting index for the
        /// field.</param>
        /// <returns>The clips found for the field.</returns>
        unsafe IList<Clip> GetClips(
                                    int serialNumber,
                                    ADAPP.Field field,
                                    int startIndex,
                                    CRect* pRectClip,
                                    ulong SheetID,
                                    ClipRenderOptions options)
        {
            if (field is null)
            {
                throw new ArgumentNullException(nameof(field));
            }
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            var clips = new List<Clip>();

            // A negative start index gives an empty list rather than an exception. Ids that
            // produce no clip are dropped, so the list can be shorter than the field length.
            if (startIndex < 0)
                return clips;

            // Per-character clips start one past the given index. The field's own start index is
            // therefore never requested as a character clip.
            startIndex += 1;
            var loopVar = (ulong)startIndex;
            // The ids run from startIndex + 1 up to, but not including, field.Length + startIndex
            // + 1, so exactly field.Length ids are tried. For example, startIndex 4 with a field
            // length of 3 asks for ids 5, 6 and 7. With a length of 0 nothing is requested.
            if (loopVar < (ulong)(field.Length + startIndex))
            {
                do
                {
                    Clip clip = GetClip(serialNumber, loopVar, options, pRectClip, SheetID);
                    if (clip != null)
                        clips.Add(clip);
                    loopVar = loopVar + 1;
                } while (loopVar < (ulong)(field.Length + startIndex));
            }

            return clips;
        }
        /// <summary>
        /// Gets the <see cref="T:Clip">clips</see> in this file for each
        /// character of the <see cref="T:Field" />,
        /// starting from the next index after
        /// <paramref name="startIndex" />, using the response area options.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="field"></param>
        /// <param name="startIndex">The starting index for the
        /// field.</param>
        /// <returns>The clips found for the field.</returns>
        unsafe IList<Clip> GetClips(
                                    int serialNumber,
                                    ADAPP.Field field,
                                    int startIndex,
                                    CRect* pRectClip,
                                    ulong SheetID)
        {
            if (field is null)
            {
                throw new ArgumentNullException(nameof(field));
            }

            var clips = new List<Clip>();

            if (startIndex < 0)
                return clips;

            startIndex += 1;
            var loopVar = (ulong)startIndex;
            if (loopVar < (ulong)(field.Length + startIndex))
            {
                do
                {
                    // Every per-character clip is rendered with the shared response-area options.
                    ClipRenderOptions resOpts = _ResponseAreaRenderOptions;
                    Clip clip = GetClip(serialNumber, loopVar, resOpts, pRectClip, SheetID);
                    if (clip != null)
                        clips.Add(clip);
                    loopVar = loopVar + 1;
                } while (loopVar < (ulong)(field.Length + startIndex));
            }

            return clips;
        }

        /// <summary>
        /// Gets an <see cref="T:IList{Clip}">IList&lt;Clip&gt;</see>
        /// containing the provided options-rendered
        /// <see cref="T:Clip">clips</see>
        /// in this <see cref="T:Document" /> for the grids of the given field.
        /// If the field type is Image, an empty list is provided.
        /// </summary>
        unsafe IList<Clip> GetClips(
                                    int serialNumber,
                                    ADAPP.Document document,
                                    ADAPP.Field field,
                                    ClipRenderOptions options)
        {
            if (field is null)
            {
                throw new ArgumentNullException(nameof(field));
            }
            if (document is null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }
            CRect* pRect = null;

            var clips = new List<Clip>();

            // only add clips if this field type is something other than "Image"
            if (field.DataType != ADAPP.FieldType.Image)
            {
                foreach (var sheet in document.Sheets)
                {
                    var sheetId = (ulong)sheet.CaldeviaId;
                    foreach (var grid in sheet.Grids)
                    {
                        // Every grid bound to the field is included, so a field that spans several
                        // grids gives one clip per resolved grid.
                        if (grid.Field == field)
                        {
                            var rg = grid as ADAPP.ResolvedGrid;
                            if (!(rg is null))
                            {
                                var clip = GetClip(serialNumber, rg, pRect, sheetId, options);
                                if (clip != null)
                                    clips.Add(clip);
                            }
                        }
                    }
                }
            }
            return clips;
        }

        /// <summary>
        /// Gets an <see cref="T:IList{Clip}">IList&lt;Clip&gt;</see>
        /// containing the <see cref="T:Clip">clips</see>
        /// in this <see cref="T:Document" /> for the grids of the given field.
        /// If the field type is Image, an empty list is provided.
        /// </summary>
        unsafe IList<Clip> GetClips(int serialNumber, ADAPP.Document document, ADAPP.Field field)
        {
            if (field is null)
            {
                throw new ArgumentNullException(nameof(field));
            }
            if (document is null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            CRect* pRect = null;

            var clips = new List<Clip>();

            // only add clips if this field type is something other than "Image"
            if (field.DataType != ADAPP.FieldType.Image)
            {
                foreach (var sheet in document.Sheets)
                {
                    var sheetId = (ulong)sheet.CaldeviaId;
                    foreach (var grid in sheet.Grids)
                    {
                        if (grid.Field == field)
                        {
                            var rg = grid as ADAPP.ResolvedGrid;
                            if (!(rg is null))
                            {
                                var clip = GetClip(serialNumber, rg, pRect, sheetId);
                                if (clip != null)
                                    clips.Add(clip);
                            }
                        }
                    }
                }
            }
            return clips;
        }

        /// <summary>
        /// Gets the <see cref="T:Clip">clips</see> of the provided
        /// <see cref="T:ApplicationElement">ApplicationElement</see>.
        /// </summary>
        internal IList<Clip> GetClips(int serialNumber, ADAPP.ApplicationElement appElement)
        {
            if (appElement is null)
            {
                throw new ArgumentNullException(nameof(appElement));
            }

            // Matching uses the exact runtime type, so a subclass of Document, Sheet or Field
            // falls through. Any other element gives an empty list, never null.
            if (appElement.GetType() == typeof(ADAPP.Document))
            {
                var doc = (ADAPP.Document)appElement;
                return GetClips(serialNumber, doc);
            }
            if (appElement.GetType() == typeof(ADAPP.Sheet))
            {
                var sheet = (ADAPP.Sheet)appElement;
                return GetClips(serialNumber, sheet);
            }
            if (appElement.GetType() == typeof(ADAPP.Field))
            {
                var f = (ADAPP.Field)appElement;
                return GetClips(serialNumber, f);
            }

            return new List<Clip>();
        }

        /// <summary>
        /// Gets an <see cref="T:IList{Clip}">IList&lt;Clip&gt;</see>
        /// containing the <see cref="T:Clip">clips</see>
        /// in this <see cref="T:Sheet" />.
        /// </summary>
        internal unsafe IList<Clip> GetClips(int serialNumber, ADAPP.Sheet sheet)
        {
            if (sheet is null)
            {
                throw new ArgumentNullException(nameof(sheet));
            }

            var clips = new List<Clip>();

            ulong sheetId = (ulong)sheet.CaldeviaId;
            CRect* pRect = null;
            // Sheet output order is front, then back, then the grids in sheet order. Sides or
            // grids without a clip are skipped, not returned as null.
            Clip clip = GetClip(serialNumber, sheet.Front, pRect, sheetId);
            if (clip != null)
                clips.Add(clip);
            clip = GetClip(serialNumber, sheet.Back, pRect, sheetId);
            if (clip != null)
                clips.Add(clip);
            foreach (ADAPP.Grid grid in sheet.Grids)
            {
                var rg = grid as ADAPP.ResolvedGrid;
                if (!(rg is null))
                {
                    ADAPP.Field field = grid.Field;
                    clip = GetClip(serialNumber, rg, pRect, sheetId);
                    if (clip != null)
                        clips.Add(clip);
                    // For each resolved grid, the whole-grid clip comes first, followed by its
                    // per-character clips. The character ids begin one past the field's start
                    // index in the document.
                    clips.AddRange(
                      GetClips(
                        serialNumber,
                        field,
                        sheet.Document.StartIndexOfField(field),
                        pRect,
                        sheetId));
                }
            }
            return clips;
        }

        /// <summary>
        /// Gets an <see cref="T:IList{Clip}">IList&lt;Clip&gt;</see>
        /// containing the <see cref="T:Clip">clips</see>
        /// in this <see cref="T:Document" />.
        /// </summary>
        internal IList<Clip> GetClips(int serialNumber, ADAPP.Document document)
        {
            if (document is null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            var clips = new List<Clip>();
            // A document's clips are its sheets' lists joined in sheet order.
            foreach (ADAPP.Sheet sheet in document.Sheets)
                clips.AddRange(GetClips(serialNumber, sheet));
            return clips;
        }

        /// <summary>
        /// Gets an <see cref="T:IList{Clip}">IList&lt;Clip&gt;</see>
        /// containing the <see cref="T:Clip">clips</see>
        /// for each character of the <see cref="T:Field" />, starting from
        /// the next index after <paramref name="startIndex" />.
        /// </summary>
        internal unsafe IList<Clip> GetClips(int serialNumber, ADAPP.Field field, int startIndex)
        {
            CRect* pRect = null;
            // Per-character clips from this overload use the response-area options and sheet id 0.
            return GetClips(serialNumber, field, startIndex, pRect, 0);
        }

        /// <summary>
        /// Gets the <see cref="T:Clip">clips</see> in this file for the
        /// sides and grids for which the comparator reports true.
        /// </summary>
        internal unsafe IList<Clip> GetClips(int serialNumber, Func<ADAPP.ApplicationElement, bool> comparator)
        {
            if (comparator == null)
            {
                throw new ArgumentNullException(nameof(comparator));
            }
            CRect* pRect = null;
            var clips = new List<Clip>();
            foreach (var document in _Application.Documents)
            {
                foreach (var sheet in document.Sheets)
                {
                    var sheetId = (ulong)sheet.CaldeviaId;
                    // Unlike the single-clip search, every match is collected. Elements whose
                    // lookup returns null are left out.
                    if (comparator(sheet.Front))
                    {
                        Clip clip = GetClip(serialNumber, sheet.Front, pRect, sheetId);
                        if (clip != null)
                        {
                            clips.Add(clip);
                        }
                    }
                    if (comparator(sheet.Back))
                    {
                        Clip clip2 = GetClip(serialNumber, sheet.Back, pRect, sheetId);
                        if (clip2 != null)
                        {
                            clips.Add(clip2);
                        }
                    }
                    foreach (var grid in sheet.Grids)
                    {
                        var rg = grid as ADAPP.ResolvedGrid;
                        if (!(rg is null) && comparator(rg))
                        {
                            Clip clip3 = GetClip(serialNumber, rg, pRect, sheetId);
                            if (clip3 != null)
                            {
                                clips.Add(clip3);
                            }
                        }
                    }
                }
            }
            return clips;
        }

        /// <summary>
        /// Gets the <see cref="T:Clip">clips</see> of the given field in the
        /// first <see cref="T:Document" /> that has any, using the provided
        /// options. If the field type is Image, an empty list is provided.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="field">The field for which to get clips.</param>
        /// <param name="options">The options to use to generate the clips.</param>
        public IList<Clip> GetClips(int serialNumber, ADAPP.Field field, ClipRenderOptions options)
        {
            if (field is null)
            {
                throw new ArgumentNullException(nameof(field));
            }
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            // Returns the clips of the first document that has any. Clips from later documents are
            // not merged in, and the result is never null.
            if (field.DataType != ADAPP.FieldType.Image)
            {
                foreach (ADAPP.Document current in _Application.Documents)
                {
                    IList<Clip> clips = GetClips(serialNumber, current, field, options);
                    if (clips.Count > 0)
                        return clips;
                }
            }
            return new List<Clip>();
        }

        /// <summary>
        /// Gets the <see cref="T:Clip">clips</see> of the given field in the
        /// first <see cref="T:Document" /> that has any, using the grid
        /// options. If the field type is Image, an empty list is provided.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="field">The field for which to get clips.</param>
        public IList<Clip> GetClips(int serialNumber, ADAPP.Field field)
        {
            if (field is null)
            {
                throw new ArgumentNullException(nameof(field));
            }

            // Same first-document rule, rendering with the default grid options for resolved
            // grids.
            if (field.DataType != ADAPP.FieldType.Image)
            {
                foreach (ADAPP.Document current in _Application.Documents)
                {
                    IList<Clip> clips = GetClips(serialNumber, current, field);
                    if (clips.Count > 0)
                        return clips;
                }
            }
            return new List<Clip>();
        }

        /// <summary>
        /// Gets all clips whose sheet side clip name, grid name or grid fieldname
        /// match the given <paramref name="comparator">comparator</paramref>,
        /// using the provided options.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="comparator">The comparator function.</param>
        /// <param name="options">The options to use to generate the clips.</param>
        public unsafe IList<Clip> GetClips(int serialNumber, Func<string, bool> comparator, ClipRenderOptions options)
        {
            CRect* pRect = null;
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }
            if (comparator == null)
            {
                throw new ArgumentNullException(nameof(comparator));
            }
            var clips = new List<Clip>();
            // Collects all matches in document, sheet, front, back, grid order. The grid name and
            // field name are tested as in the single-clip search.
            foreach (var document in _Application.Documents)
            {
                foreach (var sheet in document.Sheets)
                {
                    var sheetId = (ulong)sheet.CaldeviaId;
                    if (comparator(sheet.Front.ClipName))
                    {
                        Clip clip = GetClip(serialNumber, sheet.Front, pRect, sheetId, options);
                        if (clip != null)
                            clips.Add(clip);
                    }
                    if (comparator(sheet.Back.ClipName))
                    {
                        Clip clip2 = GetClip(serialNumber, sheet.Back, pRect, sheetId, options);
                        if (clip2 != null)
                            clips.Add(clip2);
                    }
                    foreach (var grid in sheet.Grids)
                    {
                        var rg = grid as ADAPP.ResolvedGrid;
                        if (!(rg is null) && (comparator(rg.Name) || comparator(rg.FieldName)))
                        {
                            Clip clip3 = GetClip(serialNumber, rg, pRect, sheetId, options);
                            if (clip3 != null)
                                clips.Add(clip3);
                        }
                    }
                }
            }
            return clips;
        }

        /// <summary>
        /// Gets all clips whose sheet side clip name, grid name or grid fieldname
        /// match the given <paramref name="comparator">comparator</paramref>,
        /// using the default <see cref="ClipRenderOptions"/>.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="comparator">The comparator function.</param>
        public unsafe IList<Clip> GetClips(int serialNumber, Func<string, bool> comparator)
        {
            CRect* pRect = null;
            if (comparator == null)
            {
                throw new ArgumentNullException(nameof(comparator));
            }
            var clips = new List<Clip>();
            foreach (var document in _Application.Documents)
            {
                foreach (var sheet in document.Sheets)
                {
                    var sheetId = (ulong)sheet.CaldeviaId;
                    if (comparator(sheet.Front.ClipName))
                    {
                        Clip clip = GetClip(serialNumber, sheet.Front, pRect, sheetId);
                        if (clip != null)
                            clips.Add(clip);
                    }
                    if (comparator(sheet.Back.ClipName))
                    {
                        Clip clip2 = GetClip(serialNumber, sheet.Back, pRect, sheetId);
                        if (clip2 != null)
                            clips.Add(clip2);
                    }
                    foreach (var grid in sheet.Grids)
                    {
                        var rg = grid as ADAPP.ResolvedGrid;
                        if (!(rg is null) && (comparator(rg.Name) || comparator(rg.FieldName)))
                        {
                            Clip clip3 = GetClip(serialNumber, rg, pRect, sheetId);
                            if (clip3 != null)
                                clips.Add(clip3);
                        }
                    }
                }
            }
            return clips;
        }

        #endregion

        #region Clip collection properties and methods

        /// <summary>
        /// Gets a flat list of the <see cref="T:Clip">clips</see>
        /// in this file.
        /// </summary>
        internal unsafe IList<Clip> Clips
        {
            get
            {
                // The list is built once and cached until DeleteClips clears it. The next access
                // after that builds it again from the renderer.
                if (_Clips is null)
                {
                    _Clips = new List<Clip>();
                    // Call only while the file is open: m_pSidif is dereferenced directly. The
                    // native iterator is drained until it returns null, and each clip gets its own
                    // new options object.
                    CCaldeviaImage* clip = m_pSidif->GetNext();
                    if (clip != null)
                    {
                        do
                        {
                            _Clips.Add(Wrap(clip, new ClipRenderOptions()));
                            clip = m_pSidif->GetNext();
                        } while (clip != null);
                    }
                }

                GC.KeepAlive(this);
                // Callers get a read-only view, so the cache can only change through DeleteClips.
                return _Clips.AsReadOnly();
            }
        }

        /// <summary>
        /// Resets the serial number.
        /// </summary>
        internal void Reset()
        {
            // Sets the serial number back to its initial value of -1.
            serialNumber = -1;
        }

        /// <summary>
        /// The serial number for the current values available in Clips.
        /// </summary>
        internal int SerialNumber { get { return serialNumber; } }
        #endregion

        #region Internal private helper methods (file)

        /// <summary>
        /// Deletes all of the wrapped clips.
        /// </summary>
        void DeleteClips()
        {
            if (_Clips != null)
            {
                foreach (var clip in _Clips)
                    clip?.Dispose();

                if (_Clips is IDisposable clips)
                    clips.Dispose();
                // Clearing the field lets the Clips property rebuild the list on its next access.
                _Clips = null;
            }
        }
        #endregion
        #region helper methods (document & gridHasNoClip)

        /// <summary>
        /// Gets the front <see cref="T:Clip">clip</see> for the specified
        /// <see cref="T:Sheet" />.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="sheet"></param>
        internal unsafe Clip GetFrontClip(int serialNumber, ADAPP.Sheet sheet)
        {
            if (sheet is null)
            {
                throw new ArgumentNullException(nameof(sheet));
            }

            CRect* pRect = null;
            ulong sheetId = (ulong)sheet.CaldeviaId;
            // Front side clip within its own sheet, rendered with the side's rotation.
            return GetClip(serialNumber, sheet.Front, pRect, sheetId);
        }

        /// <summary>
        /// Gets the back <see cref="T:Clip">clip</see> for the specified
        /// <see cref="T:Sheet" />.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="sheet"></param>
        internal unsafe Clip GetBackClip(int serialNumber, ADAPP.Sheet sheet)
        {
            if (sheet is null)
            {
                throw new ArgumentNullException(nameof(sheet));
            }

            CRect* pRect = null;
            ulong sheetId = (ulong)sheet.CaldeviaId;
            // Back side clip within its own sheet, rendered with the side's rotation.
            return GetClip(serialNumber, sheet.Back, pRect, sheetId);
        }
        #endregion
        #region non-boelean private properties

        /// <summary>
        /// ClipRenderOptions used for <see cref="T:ResolvedGrid" /> clips.
        /// </summary>
        ClipRenderOptions GridRenderOptions
        {
            get { return _GridRenderOptions; }
        }

        /// <summary>
        /// ClipRenderOptions passed to <see cref="M:GetClip(Document,Field,int)" />
        /// for response area <see cref="T:Field" /> clips.
        /// </summary>
        ClipRenderOptions ResponseAreaRenderOptions
        {
            get { return _ResponseAreaRenderOptions; }
        }

        /// <summary>
        /// Default ClipRenderOptions for getting any clip,
        /// used internally when you get a clip by id or name.
        /// </summary>
        ClipRenderOptions RenderOptions { get { return _RenderOptions; } }
        #endregion
        /// <summary>
        /// In .NET Framework 4.x, corrupted-state exceptions raised by native code are not seen by
        /// managed handlers unless this attribute is present. With it, the finally below still
        /// disposes the default options.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Managed state is released only on an explicit Dispose. A call with false does
            // nothing here.
            if (disposing)
            {
                try
                {
                    Destroy();
                }
                finally
                {
                    // Runs even when Destroy throws. _RenderOptions lives as long as the object,
                    // and is not released by Close, so name and id lookups keep working between
                    // Close and Dispose.
                    _RenderOptions.Dispose();
                }
            }
        }
        /// <summary>
        /// A delegate to compare elements in the clip file.
        /// </summary>
        /// <typeparam name="T">The type of argument passed to
        /// <see cref="Invoke(T)">Invoke</see>.</typeparam>
        /// <typeparam name="TResult">The type of result returned by
        /// <see cref="Invoke(T)">Invoke</see>.</typeparam>
        /// <param name="arg">An argument passed for testing.</param>
        /// <returns>Whatever type TResult is, subject to testing.</returns>
        public delegate TResult Func<T, TResult>(T arg);

        /// <summary>
        /// Dispose(true) releases the native resources first. Finalization is suppressed only after
        /// that has finished.
        /// </summary>
        public void Dispose()
        {
            // must call this first for native clean up;
            Dispose(true);
            // tell GC not to call the destructor; clean up is all done.
            GC.SuppressFinalize(this);
        }
    }
}
