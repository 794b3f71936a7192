using System;
using System.Runtime.InteropServices;
using ApplicationDefinition = Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// A part of a sheet image as captured, with the descriptor that names it (serial number and id).
    /// Render gives the image the render options ask for; the clip's own rotation is added to theirs.
    /// </summary>
    public class Clip : Image
    {
        internal readonly ApplicationDefinition.Region _Region;
        internal unsafe RenderHelper* m_pSharedRenderer;
        internal ClipRenderOptions _RenderOptions;

        internal unsafe Clip(ApplicationDefinition.Region region, CCaldeviaImage* image, RenderHelper* sharedRenderer)
            : base(image)
        {
            _Region = region;
            m_pSharedRenderer = sharedRenderer;
        }

        internal unsafe ClipDescriptor* ClipDescriptor()
        {
            return NativeMethods.GetClipDescriptor(m_pImg);
        }

        /// <summary>The quarter turns the clip is rendered with.</summary>
        public unsafe ApplicationDefinition.ClipRotation Rotation
        {
            get { return m_pImg == null ? 0 : (ApplicationDefinition.ClipRotation)(ClipDescriptor()->Rotation / 90); }
            set { if (m_pImg != null) ClipDescriptor()->Rotation = (int)value * 90; }
        }

        /// <summary>The options the clip was rendered with when it was read; null when it was cut from a sheet.</summary>
        public ClipRenderOptions RenderOptions
        {
            get { return _RenderOptions; }
            internal set { _RenderOptions = value; }
        }

        /// <summary>The serial number of the sheet the clip was cut from.</summary>
        public unsafe int SerialNumber { get { return m_pImg == null ? 0 : ClipDescriptor()->RefID; } }

        /// <summary>The clip's id: the CaldeviaId of its grid or side, or a generated one.</summary>
        public unsafe long Id { get { return m_pImg == null ? 0 : ClipDescriptor()->m_Guid; } }

        /// <summary>True for a clip that was not cut from a scanned sheet, which is written as it is.</summary>
        public bool IsSynthesized { get { return false; } }

        /// <summary>A new image of the clip rendered with the options (rotation, resolution, colour depth).</summary>
        public unsafe Image Render(ClipRenderOptions clipRenderOptions)
        {
            if (clipRenderOptions == null) throw new ArgumentNullException("clipRenderOptions");
            if (m_pImg == null) throw new ObjectDisposedException("Clip");
            clipRenderOptions.Validate();
            CClipRenderOptions options = clipRenderOptions.pOpts == null ? default(CClipRenderOptions) : *clipRenderOptions.pOpts;
            options.AdditionalRotationDegrees += ClipDescriptor()->Rotation;
            Image rendered = new Image(RenderHelper.Render(m_pSharedRenderer, m_pImg, &options));
            GC.KeepAlive(this);
            return rendered;
        }

        /// <summary>Renders the clip with the options and saves the result as they say.</summary>
        public override void Save(string file, ClipRenderOptions clipRenderOptions)
        {
            using (Image rendered = Render(clipRenderOptions))
                rendered.Save(file, clipRenderOptions);
        }
    }
}
