using System;
using System.Linq;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    /// <summary>
    /// Defines the options for a <see cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.AdvancedCharacterRecognitionClip"/>.
    /// </summary>
    public sealed class AdvancedCharacterRecognition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedCharacterRecognition"/> class.
        /// </summary>
        /// <param name="clip">The advanced character recognition clip for which to define options.</param>
        /// <param name="sheet">The sheet containing the clip.</param>
        /// <param name="field">The field containing the clip.</param>
        /// <param name="length">The length of the final output from the clip.</param>
        internal AdvancedCharacterRecognition(Clip clip, Renvivik.ScanTools.Prisma.ApplicationDefinition.Sheet sheet, Renvivik.ScanTools.Prisma.ApplicationDefinition.Field field, int length)
        {
            // The recognition grid is created on the sheet as soon as this builder is constructed,
            // under the clip's name. Every fluent setter below only mutates that grid, so the
            // settings take effect without a final build step.
            _Grid = sheet.CreateRecognitionGrid(clip.Name, field, length);
        }

        /// <summary>
        /// Sets the print type that should be used for the clip. Default is
        /// <see cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.PrintType.Hand"/>.
        /// </summary>
        /// <param name="printType">The method the characters in the clip are written or printed.</param>
        /// <returns>The current <see cref="AdvancedCharacterRecognition"/> instance.</returns>
        public AdvancedCharacterRecognition PrintType(ApplicationDefinition.PrintType printType)
        {
            // This is overwritten by any later InputStyle call, because InputStyle derives the
            // print type from the fill method.
            _Grid.PrintType = printType;
            return this;
        }

        /// <summary>
        /// Sets the fill method to be used for the grid contained by advanced character recognition.
        /// </summary>
        /// <param name="fillMethod">The method used to mark the grid.</param>
        /// <returns>The current <see cref="AdvancedCharacterRecognition"/> instance.</returns>
        public AdvancedCharacterRecognition InputStyle(ApplicationDefinition.FillMethod fillMethod)
        {
            // Get the appropriate print type for the specified fill method.
            switch (fillMethod)
            {
                // Choosing a fill method also overwrites the print type. Ellipse and Mark force
                // Machine, and everything else forces Hand. Call PrintType after InputStyle if a
                // different print type is wanted, or that earlier choice is lost.
                case ApplicationDefinition.FillMethod.Ellipse:
                case ApplicationDefinition.FillMethod.Mark:
                    this._Grid.PrintType = ApplicationDefinition.PrintType.Machine;
                    break;
                // Penumbra and any fill method not listed here both map to Hand.
                case ApplicationDefinition.FillMethod.Penumbra:
                    this._Grid.PrintType = ApplicationDefinition.PrintType.Hand;
                    break;
                default:
                    this._Grid.PrintType = ApplicationDefinition.PrintType.Hand;
                    break;
            }

            // Set the fill method.
            this._Grid.FillMethod = fillMethod;
            // Returning the same instance lets the settings be chained. Later calls to the same
            // setter replace earlier values.
            return this;
        }

        /// <summary>
        /// Specifies whether blank characters will be exported corresponding to blank cells in the
        /// grid contained by advanced character recognition.
        /// </summary>
        /// <param name="exportSpaces">A value indicating whether blanks will be exported.</param>
        /// <returns>The current <see cref="AdvancedCharacterRecognition"/> instance.</returns>
        public AdvancedCharacterRecognition ExportSpaces(bool exportSpaces)
        {
            this._Grid.ExportSpaces = exportSpaces;
            return this;
        }

        /// <summary>
        /// Specifies whether the mod10 check will be performed on digits recognized in the grid.
        /// </summary>
        /// <param name="enableMod10Check">A value indicating whether the mod10 check will be performed.</param>
        /// <returns>The current <see cref="AdvancedCharacterRecognition"/> instance.</returns>
        public AdvancedCharacterRecognition EnableMod10Check(bool enableMod10Check)
        {
            this._Grid.EnableMod10Check = enableMod10Check;
            return this;
        }

        /// <summary>
        /// Specifies the character recognition of the grid will change contrast based on edge detection.
        /// </summary>
        /// <param name="bitoneEdgeContrast">A value indicating whether edge detection will be used with character recognition.</param>
        /// <returns>The current <see cref="AdvancedCharacterRecognition"/> instance.</returns>
        public AdvancedCharacterRecognition BitoneEdgeContrast(bool bitoneEdgeContrast)
        {
            this._Grid.BitoneEdgeContrast = bitoneEdgeContrast;
            return this;
        }

        /// <summary>
        /// Specifies the minimum confidence a digit recognized in the grid must possess.
        /// </summary>
        /// <param name="minCharacterConfidence">A value between 0 and 100.</param>
        /// <returns>The current <see cref="AdvancedCharacterRecognition"/> instance.</returns>
        public AdvancedCharacterRecognition MinimumConfidence(int minCharacterConfidence)
        {
            // Validate the confidence.
            if (minCharacterConfidence < 0 || minCharacterConfidence > 100)
            {
                // Both bounds are inclusive, so 0 and 100 are accepted. On failure the grid keeps
                // its previous confidence.
                throw new ArgumentOutOfRangeException("minCharacterConfidence", minCharacterConfidence, "Must be between 0 and 100.");
            }

            this._Grid.MinCharacterConfidence = minCharacterConfidence;
            return this;
        }

        /// <summary>
        /// Sets the justification that will be enforced for the clip.
        /// </summary>
        /// <param name="justification">The desired justification for the clip.</param>
        /// <returns>The current <see cref="AdvancedCharacterRecognition"/> instance.</returns>
        public AdvancedCharacterRecognition Justification(ApplicationDefinition.Justification justification)
        {
            this._Grid.Justification = justification;
            return this;
        }

        /// <summary>
        /// Sets the hand print style that should be used with the clip.
        /// </summary>
        /// <param name="handPrintStyle">The hand print style for the clip.</param>
        /// <returns>The current <see cref="AdvancedCharacterRecognition"/> instance.</returns>
        public AdvancedCharacterRecognition NumberStyle(ApplicationDefinition.HandprintStyle handPrintStyle)
        {
            // The chosen hand print style is stored as the grid's writing style.
            this._Grid.WritingStyle = handPrintStyle;
            return this;
        }

        /// <summary>
        /// Sets the character filter options.
        /// </summary>
        /// <param name="filter">The character filter to be used with the clip.</param>
        /// <param name="custom">A custom filter to be used with the clip.</param>
        /// <returns>The current <see cref="AdvancedCharacterRecognition"/> instance.</returns>
        /// <remarks>
        /// <para>
        /// If the <paramref name="filter"/> does not include <see cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.Filter.Custom"/>
        /// then this method will ignore any value provided in the <paramref name="custom"/>
        /// parameter.
        /// </para>
        /// </remarks>
        public AdvancedCharacterRecognition Characters(ApplicationDefinition.Filter filter, string custom = null)
        {
            // The filter is stored before the custom characters are validated. If validation
            // throws, the filter has already changed, but the previous custom string is kept.
            this._Grid.CharacterFilterOptions = filter;
            // Filter is tested as a flag set, so a combination such as digits plus Custom still
            // takes this branch. Without the Custom flag, the custom argument is ignored and any
            // earlier custom string stays on the grid.
            if (filter.HasFlag(ApplicationDefinition.Filter.Custom))
            {
                if (custom != null)
                {
                    // The allowed set is the concatenation of all five supported groups, so any
                    // character from any group is accepted.
                    string characterSet = CharactersForAdvancedCharacterRecognition.Digits
                        + CharactersForAdvancedCharacterRecognition.LowerCase
                        + CharactersForAdvancedCharacterRecognition.UpperCase
                        + CharactersForAdvancedCharacterRecognition.Punctuation
                        + CharactersForAdvancedCharacterRecognition.Special;
                    foreach (char c in custom)
                    {
                        // This uses the LINQ Contains over the characters of the string.
                        // Duplicates in custom are not rejected, and an empty custom string passes
                        // with nothing checked.
                        if (!characterSet.Contains(c))
                        {
                            throw new ArgumentException(string.Format("Contains an unsupported character {0}. See the CharactersForAdvancedCharacterRecognition class for valid character sets.", c), "custom");
                        }
                    }
                }
                // When Custom is flagged, a null custom is stored as well. This clears any
                // previously set custom characters.
                this._Grid.CharacterFilterCustom = custom;
            }

            return this;
        }

        /// <summary>
        /// Contains the recognition grid.
        /// </summary>
        internal RecognitionGrid _Grid;
    }
}
