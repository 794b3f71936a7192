using System;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    /// <summary>
    /// A helper class, accessed from the Scan.DynamicThresholdType method, to assist specifying dynamic threshold calculation.
    /// </summary>
    /// <remarks>
    /// There are four dynamic threshold type calculations to account for different paper types and varying print quality. 
    /// See the Scan Tools Prisma Operations Manual - Interpret for the special requirements of each.
    /// </remarks>
    public sealed class DynamicThresholdType
    {
        /// <summary>
        /// Minimum manual threshold, between white (0) and black (255).
        /// </summary>
        public static readonly int ManualThresholdMin = 0;

        /// <summary>
        /// Maximum manual threshold, between white (0) and black (255).
        /// </summary>
        public static readonly int ManualThresholdMax = 255;

        /// <summary>
        /// Normal manual threshold, between white (0) and black (255).
        /// </summary>
        public static readonly int ManualThresholdDefault = 190;

        /// <summary>
        /// Minimum PaperEliminating grayscale, between white (0) and black (255).
        /// </summary>
        public static readonly int PaperEliminatingThresholdMin = 0;

        /// <summary>
        /// Maximum PaperEliminating grayscale, between white (0) and black (255).
        /// </summary>
        public static readonly int PaperEliminatingThresholdMax = 255;

        /// <summary>
        /// Normal PaperEliminating grayscale, between white (0) and black (255).
        /// </summary>
        public static readonly int PaperEliminatingThresholdDefault = 15;

        private Builder.Sheet Sheet;

        private Renvivik.ScanTools.Prisma.ApplicationDefinition.Sheet _Sheet;

        /// <summary>
        /// Writes go straight to the owning sheet's core definition, so changes take effect at
        /// once.
        /// </summary>
        internal DynamicThresholdType(Builder.Sheet sheet)
        {
            this.Sheet = sheet;
            _Sheet = sheet._Sheet;
        }

        /// <summary>
        /// For all standard applications a sheet-specific dynamic threshold type is not calculated
        /// </summary>
        public DynamicThresholdType Normal(params SideOfSheet[] sides)
        {
            // Each method below applies to both sides when no front or back side is given.
            bool front = sides.Contains(SideOfSheet.Front);
            bool back = sides.Contains(SideOfSheet.Back);

            // user-input validation not required here, due to optional parameters with defaults

            if (!(front || back))
            {
                // this is the only valid form of user-input validation in this class
                front = back = true;
            }

            if (front)
            {
                _Sheet.Front.DynamicThresholdType = ApplicationDefinition.DynamicThresholdType.Normal;
            }

            if (back)
            {
                _Sheet.Back.DynamicThresholdType = ApplicationDefinition.DynamicThresholdType.Normal;
            }

            return this;
        }

        /// <summary>
        /// This dynamic threshold type is used with papers having a very light background color, likes red or brown. 
        /// This computed threshold is then used when interpreting the document’s both sides.
        /// It is recommended for Average Darkness mode only.
        /// </summary>
        public DynamicThresholdType LightOrLittleData(params SideOfSheet[] sides)
        {
            bool front = sides.Contains(SideOfSheet.Front);
            bool back = sides.Contains(SideOfSheet.Back);

            // user-input validation not required here, due to optional parameters with defaults

            if (!(front || back))
            {
                // this is the only valid form of user-input validation in this class
                front = back = true;
            }

            if (front)
            {
                // LightOrLittleData maps to the core LowestValue type.
                _Sheet.Front.DynamicThresholdType = ApplicationDefinition.DynamicThresholdType.LowestValue;
            }

            if (back)
            {
                _Sheet.Back.DynamicThresholdType = ApplicationDefinition.DynamicThresholdType.LowestValue;
            }

            return this;
        }

        /// <summary>
        /// Sets the type and the grayscale value on a single side, keeping the two in step.
        /// </summary>
        void Manual(Side side, int value)
        {
            side.DynamicThresholdType = ApplicationDefinition.DynamicThresholdType.Manual;
            side.ManualGrayscaleThreshold = value;
        }

        /// <summary>
        /// A dynamic threshold calculation is not computed. The grayscale value specified in the Application
        /// Definition file for the manual threshold value is used for the interpretation threshold cutoff.
        /// </summary>
        /// <remarks>
        /// Choosing double-sided dynamic threshold computation is the default dynamic threshold type. 
        /// White=0 and Black=255. Recommended greyscale: 190
        /// </remarks>
        /// <param name="value">between <see cref="ManualThresholdMin"/> and <see cref="ManualThresholdMax"/></param>
        /// <param name="sides">specify which sides to apply the new parameter</param>
        public DynamicThresholdType Manual(int value = 190, params SideOfSheet[] sides)
        {
            // Checked before any side is touched, so an out-of-range value leaves both sides
            // unchanged.
            if (value < ManualThresholdMin || value > ManualThresholdMax)
            {
                throw new ArgumentOutOfRangeException(nameof(value), value, $"Must be between {ManualThresholdMin} and {ManualThresholdMax}. Default is {ManualThresholdDefault}.");
            }

            bool front = sides.Contains(SideOfSheet.Front);
            bool back = sides.Contains(SideOfSheet.Back);

            if (!(front || back))
            {
                // this is the only valid form of user-input validation in this class
                front = back = true;
            }

            if (front)
            {
                Manual(_Sheet.Front, value);
            }

            if (back)
            {
                Manual(_Sheet.Back, value);
            }

            return this;
        }

        /// <summary>
        /// This value is useful for applications that use lightly backgrounded forms, such as red background.
        /// Specifying a value of zero (0) is valid; however, overprint images may not be removed.
        /// Values below 10 may cause preprinted blackish forms to be totally removed.
        /// White=0 and Black=255. Recommended PaperEliminating Threshold: 15
        /// It is recommended that the PaperEliminating Threshold value be no greater than 20.
        /// </summary>
        /// <param name="value">between <see cref="PaperEliminatingThresholdMin"/> and <see cref="PaperEliminatingThresholdMax"/></param>
        /// <param name="sides">specify which sides to apply the new parameter</param>
        public DynamicThresholdType PaperEliminating(int value = 15, params SideOfSheet[] sides)
        {
            if (value < PaperEliminatingThresholdMin || value > PaperEliminatingThresholdMax)
            {
                throw new ArgumentOutOfRangeException(nameof(value), value, $"Must be between {PaperEliminatingThresholdMin} and {PaperEliminatingThresholdMax}. Default is {PaperEliminatingThresholdDefault}.");
            }

            bool front = sides.Contains(SideOfSheet.Front);
            bool back = sides.Contains(SideOfSheet.Back);

            if (!(front || back))
            {
                // this is the only valid form of user-input validation in this class
                front = back = true;
            }

            if (front)
            {
                // PaperEliminating maps to the core BackgroundImageRemoval type.
                _Sheet.Front.DynamicThresholdType = ApplicationDefinition.DynamicThresholdType.BackgroundImageRemoval;
            }

            if (back)
            {
                _Sheet.Back.DynamicThresholdType = ApplicationDefinition.DynamicThresholdType.BackgroundImageRemoval;
            }

            // A single value is stored for the whole sheet, whichever sides were chosen. The last
            // call wins.
            _Sheet.PaperEliminatingDynamicThreshold = value;
            return this;
        }
    }
}
