namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// Represents a composite Prisma grid that performs data binding in response to an evaluation region.
    /// </summary>
    public sealed class DataBinding : IShow<DataBinding> {

        #region Internal data
        private readonly Field Field;
        /// <summary>
        /// Starts at -1 and goes up by one only after a grid has been added, so it is the
        /// zero-based index of the latest grid this builder added and stays -1 until the first one
        /// succeeds.
        /// </summary>
        private int GridIndex = -1;
        /// <summary>
        /// This is the current OMR context. The overloads that take an OMRSource replace it for the
        /// length of one call and always put it back afterwards.
        /// </summary>
        private OMRSource Source;
        #endregion // Internal data

        #region Constructor
        /// <summary>Create a new builder which binds a field to an OMR grid</summary>
        /// <param name="field">The field component of the binding</param>
        /// <param name="sheet">Values for non-optional contextual properties for initializing the component grid implementation</param>
        /// <remarks>This class is used internally and should not be used elsewhere to ensure proper construction</remarks>
        internal DataBinding(Field field, Sheet sheet) {
            // Both constructors set HasBinding on the field as soon as the builder exists, even
            // before any grid is added, so the field counts as bound from here on.
            Field = field;
            // The OMRSource is built from the sheet here, so every grid method can read
            // Source.Sheet. It is still checked for null before each use, because a supplied
            // source may not carry a sheet.
            Source = OMRSource.WithSheet(sheet);
            field.HasBinding = true;
        }

        /// <summary>Create a new builder which binds a field to an OMR grid</summary>
        /// <param name="field">The field component of the binding</param>
        /// <param name="source">Values for non-optional contextual properties for initializing the component grid implementation</param>
        /// <remarks>This class is used internally and should not be used elsewhere to ensure proper construction</remarks>
        internal DataBinding(Field field, OMRSource source) {
            Field = field;
            Source = source;
            field.HasBinding = true;
        }
        #endregion // Constructor

        #region One digit response

        /// <summary>Create an OMR grid composed of one response linked to 10 response regions (0-9) for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding OneDigitResponse(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.OneDigitResponse, start, end);
            // The last argument, 0, is the grid number used by the overloads without an explicit
            // grid number. The "Explicit grid number" overloads pass the caller's value in its
            // place.
            sheet.NewOneDigitResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, 0);
            // The index moves only after the sheet has accepted the grid. If NewOneDigitResponse
            // throws, GridIndex keeps its previous value.
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid composed of one response linked to 10 response regions (0-9) for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding OneDigitResponse(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            // The mark-all-that-apply check runs before the null check on omrSource. With a field
            // type that does not allow it, the caller gets ApplicationDefinitionException even
            // when omrSource is null.
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                // If the supplied source has no sheet, a copy of it is made that takes the sheet
                // of the current context, so a caller can change only the multi-page details. A
                // source that has its own sheet is used as given.
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                // The inner overload does the Sheet null check and increments GridIndex, so this
                // wrapper must not increment it again.
                OneDigitResponse(start, end, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        /// <summary>Create an OMR grid composed of one response linked to 10 response regions (0-9) for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each mark is composed of</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding OneDigitResponse(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.OneDigitResponse, start, choiceCount, elementCount);
            sheet.NewOneDigitResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid composed of one response linked to 10 response regions (0-9) for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each mark is composed of</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding OneDigitResponse(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                OneDigitResponse(start, choiceCount, elementCount, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }
        #endregion // One digit response

        #region Two digit response

        /// <summary>Create an OMR grid composed of two consecutive question responses with 10 responses (00-99) for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding TwoDigitResponse(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.TwoDigitResponse, start, end);
            sheet.NewTwoDigitResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid composed of two consecutive question responses with 10 responses (00-99) for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding TwoDigitResponse(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                TwoDigitResponse(start, end, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        /// <summary>Create an OMR grid composed of two consecutive question responses with 10 responses (00-99) for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many choices to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding TwoDigitResponse(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.TwoDigitResponse, start, choiceCount, elementCount);
            sheet.NewTwoDigitResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid composed of two consecutive question responses with 10 responses (00-99) for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many choices to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding TwoDigitResponse(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                TwoDigitResponse(start, choiceCount, elementCount, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }
        #endregion // Two digit response

        #region Alphabetic, no space

        /// <summary>Create an OMR grid that that parses and uses the 40 alphabetical responses (0-39) with no space defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding AlphabeticNoSpace(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.AlphabeticNoSpace, start, end);
            sheet.NewAlphabeticNoSpaceResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that that parses and uses the 40 alphabetical responses (0-39) with no space defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding AlphabeticNoSpace(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                AlphabeticNoSpace(start, end, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        /// <summary>Create an OMR grid that that parses and uses the 40 alphabetical responses (0-39) with no space defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding AlphabeticNoSpace(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.AlphabeticNoSpace, start, choiceCount, elementCount);
            sheet.NewAlphabeticNoSpaceResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that that parses and uses the 40 alphabetical responses (0-39) with no space defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding AlphabeticNoSpace(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                AlphabeticNoSpace(start, choiceCount, elementCount, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }
        #endregion // Alphabetic, no space

        #region AlphaNumeric

        /// <summary>Create an OMR grid that that parses and uses the alphanumeric responses (0-9A-Z) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding AlphaNumeric(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Alphanumeric, start, end);
            sheet.NewAlphaNumericResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that that parses and uses the alphanumeric responses (0-9A-Z) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding AlphaNumeric(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                AlphaNumeric(start, end, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        /// <summary>Create an OMR grid that that parses and uses the alphanumeric responses (0-9A-Z) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding AlphaNumeric(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Alphanumeric, start, choiceCount, elementCount);
            sheet.NewAlphaNumericResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that that parses and uses the alphanumeric responses (0-9A-Z) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding AlphaNumeric(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                AlphaNumeric(start, choiceCount, elementCount, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }
        #endregion // AlphaNumeric

        #region Numeric

        /// <summary>Create an OMR grid that that parses and uses the 10 numeric responses (0-9) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding Numeric(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric, start, end);
            sheet.NewNumericResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that that parses and uses the 10 numeric responses (0-9) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding Numeric(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Numeric(start, end, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        /// <summary>Create an OMR grid that that parses and uses the 10 numeric responses (0-9) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many choices to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding Numeric(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric, start, choiceCount, elementCount);
            sheet.NewNumericResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that that parses and uses the 10 numeric responses (0-9) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding Numeric(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Numeric(start, choiceCount, elementCount, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }
        #endregion // Numeric

        #region Binary

        /// <summary>Create an OMR grid that parses and uses the 4 binary response regions (A,B,C,D) defined by input responses 
        /// 1-16 for recognition use by a field.</summary>
        /// <remarks>
        /// Binary Input:      8 4 2 1    Answers Chosen:                 8 4 2 1    <br/>
        /// 1-4 (A)            0 0 0 0    No Selections                   0 0 0 0    <br/>
        /// 5-8 (B)            V V v v    1                               v v v 1    <br/>
        /// 9-12 (C)           V V v v    2                               v v 2 v    <br/>
        /// 13-16 (D)          V v v v    3                               v v 2 1    <br/>
        /// V = Visible Input  v = Invisble Input vv = v + V              v 4 v v    <br/>
        ///                    vv TextSize for Binary-Large is bigger     v 4 v 1    <br/>
        ///                    else textsize is smaller                   v 4 2 v    <br/>
        ///                                                               v 4 2 1    <br/>
        ///            BINARY-LARGE   Uses 6pt Text Size                  8 v v v    <br/>
        /// 2-16 Response        A    Marks Used 1-4        Marks Used 5-16 8 v v 1    <br/>
        ///      A                     No Mark, or Blank   No Mark, or Blank 8 v 2 v    <br/>
        ///      1              v      Answer              Invalid Response 8 v 2 1    <br/>
        ///      2              v      Answer              Invalid Response 8 4 v v    <br/>
        ///      3              v      Answer              Invalid Response 8 4 v 1    <br/>
        ///      4              v      Answer              Invalid Response 8 4 2 v    <br/>
        ///      B                     No Mark, or Blank   No Mark, or Blank 8 4 2 1    <br/>
        ///      1      v              Answer              Invalid Response             <br/>
        ///      2      v              Answer              Invalid Response             <br/>
        ///      3      v              Answer              Invalid Response             <br/>
        ///      4      v              Answer              Invalid Response             <br/>
        ///      C                     No Mark, or Blank   No Mark, or Blank             <br/>
        ///      1        v            Answer              Invalid Response             <br/>
        ///      2        v            Answer              Invalid Response             <br/>
        ///      3        v            Answer              Invalid Response             <br/>
        ///      4        v            Answer              Invalid Response             <br/>
        ///      D                     No Mark, or Blank   No Mark, or Blank             <br/>
        ///      1         v           Answer              Invalid Response             <br/>
        ///      2         v           Answer              Invalid Response             <br/>
        ///      3         v           Answer              Invalid Response             <br/>
        ///      4         v           Answer              Invalid Response             <br/>
        /// </remarks>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        public DataBinding Binary(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Binary, start, end);
            sheet.NewBinary(Field, markResponseRegion, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that parses and uses the 4 binary response regions (A,B,C,D) defined by input responses
        /// 1-16 for recognition use by a field.</summary>
        /// <remarks>
        /// Binary Input:      8 4 2 1    Answers Chosen:                 8 4 2 1    <br/>
        /// 1-4 (A)            0 0 0 0    No Selections                   0 0 0 0    <br/>
        /// 5-8 (B)            V V v v    1                               v v v 1    <br/>
        /// 9-12 (C)           V V v v    2                               v v 2 v    <br/>
        /// 13-16 (D)          V v v v    3                               v v 2 1    <br/>
        /// V = Visible Input  v = Invisble Input vv = v + V              v 4 v v    <br/>
        ///                    vv TextSize for Binary-Large is bigger     v 4 v 1    <br/>
        ///                    else textsize is smaller                   v 4 2 v    <br/>
        ///                                                               v 4 2 1    <br/>
        ///            BINARY-LARGE   Uses 6pt Text Size                  8 v v v    <br/>
        /// 2-16 Response        A    Marks Used 1-4        Marks Used 5-16 8 v v 1    <br/>
        ///      A                     No Mark, or Blank   No Mark, or Blank 8 v 2 v    <br/>
        ///      1              v      Answer              Invalid Response 8 v 2 1    <br/>
        ///      2              v      Answer              Invalid Response 8 4 v v    <br/>
        ///      3              v      Answer              Invalid Response 8 4 v 1    <br/>
        ///      4              v      Answer              Invalid Response 8 4 2 v    <br/>
        ///      B                     No Mark, or Blank   No Mark, or Blank 8 4 2 1    <br/>
        ///      1      v              Answer              Invalid Response             <br/>
        ///      2      v              Answer              Invalid Response             <br/>
        ///      3      v              Answer              Invalid Response             <br/>
        ///      4      v              Answer              Invalid Response             <br/>
        ///      C                     No Mark, or Blank   No Mark, or Blank             <br/>
        ///      1        v            Answer              Invalid Response             <br/>
        ///      2        v            Answer              Invalid Response             <br/>
        ///      3        v            Answer              Invalid Response             <br/>
        ///      4        v            Answer              Invalid Response             <br/>
        ///      D                     No Mark, or Blank   No Mark, or Blank             <br/>
        ///      1         v           Answer              Invalid Response             <br/>
        ///      2         v           Answer              Invalid Response             <br/>
        ///      3         v           Answer              Invalid Response             <br/>
        ///      4         v           Answer              Invalid Response             <br/>
        /// </remarks>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        public DataBinding Binary(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Binary(start, end, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        /// <summary>Create an OMR grid that parses and uses the 4 binary response regions (A,B,C,D) defined by input responses
        /// 1-16 for recognition use by a field.</summary>
        /// <remarks>
        /// Binary Input:      8 4 2 1    Answers Chosen:                 8 4 2 1    <br/>
        /// 1-4 (A)            0 0 0 0    No Selections                   0 0 0 0    <br/>
        /// 5-8 (B)            V V v v    1                               v v v 1    <br/>
        /// 9-12 (C)           V V v v    2                               v v 2 v    <br/>
        /// 13-16 (D)          V v v v    3                               v v 2 1    <br/>
        /// V = Visible Input  v = Invisble Input vv = v + V              v 4 v v    <br/>
        ///                    vv TextSize for Binary-Large is bigger     v 4 v 1    <br/>
        ///                    else textsize is smaller                   v 4 2 v    <br/>
        ///                                                               v 4 2 1    <br/>
        ///            BINARY-LARGE   Uses 6pt Text Size                  8 v v v    <br/>
        /// 2-16 Response        A    Marks Used 1-4        Marks Used 5-16 8 v v 1    <br/>
        ///      A                     No Mark, or Blank   No Mark, or Blank 8 v 2 v    <br/>
        ///      1              v      Answer              Invalid Response 8 v 2 1    <br/>
        ///      2              v      Answer              Invalid Response 8 4 v v    <br/>
        ///      3              v      Answer              Invalid Response 8 4 v 1    <br/>
        ///      4              v      Answer              Invalid Response 8 4 2 v    <br/>
        ///      B                     No Mark, or Blank   No Mark, or Blank 8 4 2 1    <br/>
        ///      1      v              Answer              Invalid Response             <br/>
        ///      2      v              Answer              Invalid Response             <br/>
        ///      3      v              Answer              Invalid Response             <br/>
        ///      4      v              Answer              Invalid Response             <br/>
        ///      C                     No Mark, or Blank   No Mark, or Blank             <br/>
        ///      1        v            Answer              Invalid Response             <br/>
        ///      2        v            Answer              Invalid Response             <br/>
        ///      3        v            Answer              Invalid Response             <br/>
        ///      4        v            Answer              Invalid Response             <br/>
        ///      D                     No Mark, or Blank   No Mark, or Blank             <br/>
        ///      1         v           Answer              Invalid Response             <br/>
        ///      2         v           Answer              Invalid Response             <br/>
        ///      3         v           Answer              Invalid Response             <br/>
        ///      4         v           Answer              Invalid Response             <br/>
        /// </remarks>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many choices to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        public DataBinding Binary(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Binary, start, choiceCount, elementCount);
            sheet.NewBinary(Field, markResponseRegion, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that parses and uses the 4 binary response regions (A,B,C,D) defined by input responses
        /// 1-16 for recognition use by a field.</summary>
        /// <remarks>
        /// Binary Input:      8 4 2 1    Answers Chosen:                 8 4 2 1    <br/>
        /// 1-4 (A)            0 0 0 0    No Selections                   0 0 0 0    <br/>
        /// 5-8 (B)            V V v v    1                               v v v 1    <br/>
        /// 9-12 (C)           V V v v    2                               v v 2 v    <br/>
        /// 13-16 (D)          V v v v    3                               v v 2 1    <br/>
        /// V = Visible Input  v = Invisble Input vv = v + V              v 4 v v    <br/>
        ///                    vv TextSize for Binary-Large is bigger     v 4 v 1    <br/>
        ///                    else textsize is smaller                   v 4 2 v    <br/>
        ///                                                               v 4 2 1    <br/>
        ///            BINARY-LARGE   Uses 6pt Text Size                  8 v v v    <br/>
        /// 2-16 Response        A    Marks Used 1-4        Marks Used 5-16 8 v v 1    <br/>
        ///      A                     No Mark, or Blank   No Mark, or Blank 8 v 2 v    <br/>
        ///      1              v      Answer              Invalid Response 8 v 2 1    <br/>
        ///      2              v      Answer              Invalid Response 8 4 v v    <br/>
        ///      3              v      Answer              Invalid Response 8 4 v 1    <br/>
        ///      4              v      Answer              Invalid Response 8 4 2 v    <br/>
        ///      B                     No Mark, or Blank   No Mark, or Blank 8 4 2 1    <br/>
        ///      1      v              Answer              Invalid Response             <br/>
        ///      2      v              Answer              Invalid Response             <br/>
        ///      3      v              Answer              Invalid Response             <br/>
        ///      4      v              Answer              Invalid Response             <br/>
        ///      C                     No Mark, or Blank   No Mark, or Blank             <br/>
        ///      1        v            Answer              Invalid Response             <br/>
        ///      2        v            Answer              Invalid Response             <br/>
        ///      3        v            Answer              Invalid Response             <br/>
        ///      4        v            Answer              Invalid Response             <br/>
        ///      D                     No Mark, or Blank   No Mark, or Blank             <br/>
        ///      1         v           Answer              Invalid Response             <br/>
        ///      2         v           Answer              Invalid Response             <br/>
        ///      3         v           Answer              Invalid Response             <br/>
        ///      4         v           Answer              Invalid Response             <br/>
        /// </remarks>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many choices to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        public DataBinding Binary(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Binary(start, choiceCount, elementCount, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }
        #endregion // Binary

        #region Binary scoring

        /// <summary>Create an OMR grid that parses and uses the 4 binary response regions (A,B,C,D) defined by input responses 1-15
        /// for recognition use by a field.  This is a Scoring only translate table so marks are high if a response has no ink</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        public DataBinding BinaryScoring(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryScoring, start, end);
            sheet.NewBinaryScoring(Field, markResponseRegion, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that parses and uses the 4 binary response regions (A,B,C,D) defined by input responses 1-15
        /// for recognition use by a field.  This is a Scoring only translate table so marks are high if a response has no ink</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        public DataBinding BinaryScoring(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                BinaryScoring(start, end, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        /// <summary>Create an OMR grid that parses and uses the 4 binary response regions (A,B,C,D) defined by input responses 1-15
        /// for recognition use by a field.  This is a Scoring only translate table so marks are high if a response has no ink</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many choices to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        public DataBinding BinaryScoring(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryScoring, start, choiceCount, elementCount);
            sheet.NewBinaryScoring(Field, markResponseRegion, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that parses and uses the 4 binary response regions (A,B,C,D) defined by input responses 1-15
        /// for recognition use by a field.  This is a Scoring only translate table so marks are high if a response has no ink</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many choices to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        public DataBinding BinaryScoring(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                BinaryScoring(start, choiceCount, elementCount, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }
        #endregion // Binary scoring

        #region Binary with parity

        /// <summary>Create an OMR grid that parses and uses the 4 binary response regions (A,B,C,D) defined by input responses 1-16 for recognition use by a field.
        /// The response set is 9 40 41 40 39 in numerical order. The number nine fifth bit is parity should always be set, which can aid in offset detection.</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        public DataBinding BinaryWithParity(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryWithParity, start, end);
            sheet.NewBinaryWithParity(Field, markResponseRegion, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that parses and uses the 4 binary response regions (A,B,C,D) defined by input responses 1-16 for recognition use by a field.
        /// The response set is 9 40 41 40 39 in numerical order. The number nine fifth bit is parity should always be set, which can aid in offset detection.</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        public DataBinding BinaryWithParity(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                BinaryWithParity(start, end, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        /// <summary>Create an OMR grid that parses and uses the 4 binary response regions (A,B,C,D) defined by input responses 1-16 for recognition use by a field.
        /// The response set is 9 40 41 40 39 in numerical order. The number nine fifth bit is parity should always be set, which can aid in offset detection.</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many choices to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        public DataBinding BinaryWithParity(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryWithParity, start, choiceCount, elementCount);
            sheet.NewBinaryWithParity(Field, markResponseRegion, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that parses and uses the 4 binary response regions (A,B,C,D) defined by input responses 1-16 for recognition use by a field.
        /// The response set is 9 40 41 40 39 in numerical order. The number nine fifth bit is parity should always be set, which can aid in offset detection.</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many choices to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        public DataBinding BinaryWithParity(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                BinaryWithParity(start, choiceCount, elementCount, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }
        #endregion // Binary with parity

        #region Litho

        /// <summary>Create an OMR grid that parses and uses the binary litho code defined by 40 input responses (0-39) for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        public DataBinding Litho(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.LithoCode, start, end);
            sheet.NewLitho(Field, markResponseRegion, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that parses and uses the binary litho code defined by 40 input responses (0-39) for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        public DataBinding Litho(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Litho(start, end, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        /// <summary>Create an OMR grid that parses and uses the binary litho code defined by 40 input responses (0-39) for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many choices to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        public DataBinding Litho(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.LithoCode, start, choiceCount, elementCount);
            sheet.NewLitho(Field, markResponseRegion, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that parses and uses the binary litho code defined by 40 input responses (0-39) for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many choices to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        public DataBinding Litho(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Litho(start, choiceCount, elementCount, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }
        #endregion // Litho

        #region BinaryCodedDecimal (BCD)

        /// <summary>Create an OMR grid that parses and uses the 16 binary coded decimal response (0-9) defined by input responses 1-16 for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        public DataBinding BinaryCodedDecimal(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryCodedDecimal, start, end);
            sheet.NewBinaryCodedDecimal(Field, markResponseRegion, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that parses and uses the 16 binary coded decimal response (0-9) defined by input responses 1-16 for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        public DataBinding BinaryCodedDecimal(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                BinaryCodedDecimal(start, end, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        /// <summary>Create an OMR grid that parses and uses the 16 binary coded decimal response (0-9) defined by input responses 1-16 for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many choices to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        public DataBinding BinaryCodedDecimal(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryCodedDecimal, start, choiceCount, elementCount);
            sheet.NewBinaryCodedDecimal(Field, markResponseRegion, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that parses and uses the 16 binary coded decimal response (0-9) defined by input responses 1-16 for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many choices to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        public DataBinding BinaryCodedDecimal(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                BinaryCodedDecimal(start, choiceCount, elementCount, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }
        #endregion // BinaryCodedDecimal (BCD)

        #region Summation

        /// <summary>Create an OMR grid that that parses and sums the 10 numeric responses (0-9) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="minSum">The minimum allowable sum for the summation (optional)</param>
        /// <param name="maxSum">The maximum allowable sum for the summation (optional)</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding Summation(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric, start, end);
            sheet.NewSummationGrid(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric, Field, markResponseRegion, minSum, maxSum, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that that parses and sums the 10 numeric responses (0-9) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="minSum">The minimum allowable sum for the summation (optional)</param>
        /// <param name="maxSum">The maximum allowable sum for the summation (optional)</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding Summation(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Summation(start, end, minSum, maxSum, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        /// <summary>Create an OMR grid that that parses and sums the 10 numeric responses (0-9) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="minSum">The minimum allowable sum for the summation (optional)</param>
        /// <param name="maxSum">The maximum allowable sum for the summation (optional)</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding Summation(Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric, start, choiceCount, elementCount);
            sheet.NewSummationGrid(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric, Field, markResponseRegion, minSum, maxSum, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that parses and sums the 10 numeric responses (0-9) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="minSum">The minimum allowable sum for the summation (optional)</param>
        /// <param name="maxSum">The maximum allowable sum for the summation (optional)</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding Summation(OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Summation(start, choiceCount, elementCount, minSum, maxSum, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        /// <summary>Create an OMR grid that that parses and sums the 10 numeric responses (0-9) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="translateTableName">The name of the translate table that defines the mark responses and their interpretation</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="minSum">The minimum allowable sum for the summation (optional)</param>
        /// <param name="maxSum">The maximum allowable sum for the summation (optional)</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding Summation(string translateTableName, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            // The table is looked up by name first, so an unknown or blank name fails here before
            // any compatibility or sheet check.
            var translateTable = TranslateTable(translateTableName);
            // This rejects tables whose choices cannot be summed, before a region is created on
            // the sheet.
            EnsureSummationCompatible(translateTable);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(translateTable, start, end);
            sheet.NewSummationGrid(translateTable, Field, markResponseRegion, minSum, maxSum, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Ensures that the translate table has numeric choices that can be summed</summary>
        private void EnsureSummationCompatible(TranslateTable translateTable) {
            // The exception reports "translateTableName" as the parameter name even though this
            // helper receives a table, because callers pass the name through.
            if (!translateTable.IsSummationCompatible())
                throw new ArgumentException($"The translate table named '{translateTable.Name}' is not compatible with the summation mark response style. Specify Numeric or One Digit Response or Two Digit Response or a custom translate table that has numeric choices.", "translateTableName");
        }

        /// <summary>Create an OMR grid that that parses and sums the 10 numeric responses (0-9) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="translateTableName">The name of the translate table that defines the mark responses and their interpretation</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="minSum">The minimum allowable sum for the summation (optional)</param>
        /// <param name="maxSum">The maximum allowable sum for the summation (optional)</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding Summation(string translateTableName, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Summation(translateTableName, start, end, minSum, maxSum, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        /// <summary>Create an OMR grid that that parses and sums the 10 numeric responses (0-9) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="translateTableName">The name of the translate table that defines the mark responses and their interpretation</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="minSum">The minimum allowable sum for the summation (optional)</param>
        /// <param name="maxSum">The maximum allowable sum for the summation (optional)</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding Summation(string translateTableName, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            var translateTable = TranslateTable(translateTableName);
            EnsureSummationCompatible(translateTable);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(translateTable, start, choiceCount, elementCount);
            sheet.NewSummationGrid(translateTable, Field, markResponseRegion, minSum, maxSum, clip, source, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an OMR grid that that parses and sums the 10 numeric responses (0-9) defined by other fields but contiguous responses for recognition use by a field</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="translateTableName">The name of the translate table that defines the mark responses and their interpretation</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="minSum">The minimum allowable sum for the summation (optional)</param>
        /// <param name="maxSum">The maximum allowable sum for the summation (optional)</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding Summation(string translateTableName, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Summation(translateTableName, start, choiceCount, elementCount, minSum, maxSum, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }
        #endregion // Summation

        #region Translate table lookup
        /// <summary>Find the application translate table with the given name</summary>
        /// <param name="translateTableName">The name of the translate table</param>
        internal TranslateTable TranslateTable(string translateTableName) {
            // A null, empty or whitespace-only name throws ArgumentNullException, not
            // ArgumentException.
            if (string.IsNullOrWhiteSpace(translateTableName)) {
                throw new ArgumentNullException(nameof(translateTableName));
            }
            // Names are compared exactly with ==, so case and spacing must match. If several
            // tables share a name, the first one is used.
            var translateTable = Field._Field.Application.TranslateTables.FirstOrDefault(t => t.Name == translateTableName);
            if (translateTable is null) {
                // Tables must be defined on the application before a binding refers to them. There
                // is no lazy creation.
                throw new ApplicationDefinitionException("Translate table not found: " + translateTableName + ". You need to define a named application element prior to first use.");
            }
            return translateTable;
        }
        #endregion // Translate table lookup

        #region Standard responses
        /// <summary>Create an OMR grid that that parses and uses a response defined by the translate table named in the parameter</summary>
        /// <param name="translateTableName">The name of the translate table that defines the mark responses and their interpretation</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding OMR(string translateTableName, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(translateTableName, e => e.MarkResponseRegion(start, end), MarkResponseStyle.ResponseStyle(markAllThatApply, leftJustify), clip);
        }

        /// <summary>Create an OMR grid that that parses and uses a response defined by the translate table named in the parameter</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="translateTableName">The name of the translate table that defines the mark responses and their interpretation</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="end">The ending mark response region location</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding OMR(string translateTableName, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(translateTableName, e => e.MarkResponseRegion(omrSource, start, end), MarkResponseStyle.ResponseStyle(markAllThatApply, leftJustify), clip);
        }

        /// <summary>Create an OMR grid that that parses and uses a response defined by the translate table named in the parameter</summary>
        /// <param name="translateTableName">The name of the translate table that defines the mark responses and their interpretation</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding OMR(string translateTableName, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(translateTableName, e => e.MarkResponseRegion(start, choiceCount, elementCount), MarkResponseStyle.ResponseStyle(markAllThatApply, leftJustify), clip);
        }

        /// <summary>Create an OMR grid that that parses and uses a response defined by the translate table named in the parameter</summary>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="translateTableName">The name of the translate table that defines the mark responses and their interpretation</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="markAllThatApply">Indicates if marking all that apply is enabled (checkboxes) or disabled (radio buttons)</param>
        /// <param name="leftJustify">Indicates if mark all that apply goes left to right or right to left</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding OMR(string translateTableName, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(translateTableName, e => e.MarkResponseRegion(omrSource, start, choiceCount, elementCount), MarkResponseStyle.ResponseStyle(markAllThatApply, leftJustify), clip);
        }

        /// <summary>Create an OMR grid that that parses and uses a response defined by the translate table named in the parameter</summary>
        /// <param name="translateTableName">The name of the translate table that defines the mark responses and their interpretation</param>
        /// <param name="markResponseStyle">The mark response grid layout -- normally retrieved from a convenience method such as MarkAllThatApply.Left</param>
        /// <param name="omrSource">Custom parameters that can include sheet and multi-page document information.  This method handles the nuance of creating a new instance with an inherited sheet value of necessary.</param>
        /// <param name="start">The starting mark response region location</param>
        /// <param name="choiceCount">How many responses to break the grid into</param>
        /// <param name="elementCount">When recognizing marks -- how many elements each response is composed of</param>
        /// <param name="clip">The clip region to be used to limit the amount of processing done - normally used for no print art or logo processing</param>
        public DataBinding OMR(string translateTableName, MarkResponseStyle markResponseStyle, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            // A null style throws ArgumentException whose message is the parameter name, unlike
            // the callback overload, which falls back to one mark per response.
            if (markResponseStyle is null) {
                throw new ArgumentException(nameof(markResponseStyle));
            }
            return OMR(translateTableName, e => e.MarkResponseRegion(omrSource, start, choiceCount, elementCount), markResponseStyle, clip);
        }
        #endregion // Standard responses

        #region Literals

        /// <summary>Create a Grid that binds a literal string to a field</summary>
        /// <param name="data">The literal string to be inserted into the field</param>
        public DataBinding Literal(string data) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            return Literal(sheet, data);
        }

        /// <summary>
        /// Literal grids on every sheet of every document are counted together with the translate
        /// tables, because both draw on the same application-wide limit.
        /// </summary>
        private void CheckCountOfLiterals() {
            var count = 0;
            foreach (var document in Field._Field.Application.Documents) {
                foreach (var sheet in document.Sheets) {
                    foreach (var grid in sheet.Grids) {
                        if (grid is LiteralGrid) {
                            ++count;
                        }
                    }
                }
            }
            // The count is taken before the new literal is added. For example, with a max of 100
            // and 99 already in use, the add is allowed and brings the total to 100, and the next
            // add throws.
            count += Field._Field.Application.TranslateTables.Count;
            // The limit is the sum of the user-table-or-literal allowance and the system table
            // allowance, because the translate table count includes system tables.
            var max = Renvivik.ScanTools.Prisma.ApplicationDefinition.Application.MaxTranslateTablesAndOrLiteralStrings + Renvivik.ScanTools.Prisma.ApplicationDefinition.Application.MaxSystemTranslateTables;
            if (count >= max) {
                throw new ApplicationDefinitionException($"Total count of translate tables and literal strings has reached the application limit of {max}.");
            }
        }

        /// <summary>Create a Grid that binds a literal string to a field</summary>
        /// <param name="data">The literal string to be inserted into the field</param>
        /// <param name="sheet">The sheet that holds the literal grid</param>
        public DataBinding Literal(Sheet sheet, string data) {
            if (sheet is null) {
                throw new ArgumentNullException(nameof(sheet));
            }
            // The limit is checked before data is validated, so an application at the limit throws
            // ApplicationDefinitionException even for an invalid literal.
            CheckCountOfLiterals();
            var sentinel = Field._Field.Application.TranslationSentinelCharacter;
            // Null and empty both throw ArgumentNullException.
            if (string.IsNullOrEmpty(data)) {
                throw new ArgumentNullException(nameof(data));
            } else if (data[0] == sentinel) {
                var sub = data.Substring(1);
                // The accepted codes match what the LiteralMetaFields overload builds: the
                // sentinel followed by one letter repeated length minus 1 times. For example, a
                // serial number of length 6 becomes the sentinel plus "SSSSS".
                switch (sub) {
                case "AA":
                case "A":
                case "SSSSS":
                case "SSSS":
                case "SSS":
                case "SS":
                case "S":
                case "BB":
                case "B":
                case "DDDDD":
                case "DDDDDDD":
                case "M":
                case "D":
                case "YYY":
                case "Y":
                break;
                default:
                // The sentinel on its own (an empty remainder) is accepted. This is the form the
                // ImageOrientation meta field produces.
                if (!string.IsNullOrEmpty(sub)) {
                    throw new ArgumentException("The literal string \"" + data + "\" is not a valid batch header translation code.", nameof(data));
                }
                break;
                }
            } else if (!data.IsPrismaIdentifier()) {
                throw new ArgumentException("The literal string \"" + data + "\" must contain printable ASCII characters only.", nameof(data));
            }
            // The literal is stored as given, including the sentinel prefix when one is present.
            sheet._Sheet.NewLiteralGrid(Field._Field, data);
            ++GridIndex;
            return this;
        }
        /// <summary>Create a Grid that binds a literal string to a field</summary>
        /// <param name="metaField">Which system header translation field is being set</param>
        /// <param name="length">The length of the system header translation code or zero if it should be defaulted</param>
        public DataBinding Literal(LiteralMetaFields metaField, int length = 0) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            return Literal(sheet, metaField, length);
        }
        /// <summary>Create a Grid that binds a literal string to a field</summary>
        /// <param name="metaField">Which system header translation field is being set</param>
        /// <param name="length">The length of the system header translation code or zero if it should be defaulted</param>
        /// <param name="sheet">The sheet that holds the literal grid</param>
        public DataBinding Literal(Sheet sheet, LiteralMetaFields metaField, int length = 0) {
            var application = Field._Field.Application;
            // This check runs before the null check on sheet, so a disabled application throws
            // InvalidOperationException even when sheet is null.
            if (!application.EnableNcsHeaderTranslation) {
                throw new InvalidOperationException("NCS Header translation is disabled.");
            }
            if (sheet is null) {
                throw new ArgumentNullException(nameof(sheet));
            }
            CheckCountOfLiterals();
            string sub;
            // In each case, a length of 0 means "use the default for this field". The length is
            // then checked, and the code becomes length minus 1 copies of the letter, so with the
            // leading sentinel the literal is exactly length characters long.
            switch (metaField) {
            // The default label is placed first but still only catches values not listed below.
            // This rejects enum values that have no header code.
            default:
            throw new ArgumentException($"The meta field \"{metaField}\" is not a valid batch header translation code.", nameof(metaField));
            case LiteralMetaFields.TransactionId:
            if (length == 0) {
                // The default is 3, giving the sentinel plus "AA". A length of 2 gives the
                // sentinel plus "A".
                length = 3;
            }
            if (length < 2 || length > 3) {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 2 or 3.");
            }
            sub = new string('A', length - 1);
            break;
            case LiteralMetaFields.SerialNumber:
            if (length == 0) {
                // The default is 6, giving the sentinel plus "SSSSS". Lengths 2 to 6 give 1 to 5 S
                // characters.
                length = 6;
            }
            if (length < 2 || length > 6) {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Must be between 2 and 6.");
            }
            sub = new string('S', length - 1);
            break;
            case LiteralMetaFields.BookAndSectionNumber:
            if (length == 0) {
                length = 3;
            }
            if (length < 2 || length > 3) {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 2 or 3.");
            }
            sub = new string('B', length - 1);
            break;
            case LiteralMetaFields.ImageDate:
            if (length == 0) {
                // The default is 8, giving the sentinel plus seven D characters. A length of 6
                // gives five.
                length = 8;
            }
            switch (length) {
            default:
            throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 6 or 8.");
            case 6:
            case 8:
            sub = new string('D', length - 1);
            break;
            }
            break;
            case LiteralMetaFields.ImageDay:
            if (length == 0) {
                length = 2;
            }
            if (length != 2) {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 2.");
            }
            // A length of 2 gives the sentinel plus a single "D". This is the same code as a one-D
            // date, so the code string alone does not distinguish day from date.
            sub = new string('D', length - 1);
            break;
            case LiteralMetaFields.ImageMonth:
            if (length == 0) {
                length = 2;
            }
            if (length != 2) {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 2.");
            }
            sub = new string('M', length - 1);
            break;
            case LiteralMetaFields.ImageYear:
            if (length == 0) {
                // The default is 4, giving the sentinel plus "YYY". A length of 2 gives the
                // sentinel plus "Y".
                length = 4;
            }
            switch (length) {
            default:
            throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 2 or 4.");
            case 2:
            case 4:
            sub = new string('Y', length - 1);
            break;
            }
            break;
            case LiteralMetaFields.ImageOrientation:
            if (length == 0) {
                length = 1;
            }
            if (length != 1) {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 1.");
            }
            // Orientation is one character long, so only the sentinel is written and nothing
            // follows it.
            sub = string.Empty;
            break;
            }
            // The sentinel is read from the application again here, so it always matches the one
            // the string overload checks against.
            sheet._Sheet.NewLiteralGrid(Field._Field, $"{application.TranslationSentinelCharacter}{sub}");
            ++GridIndex;
            return this;
        }
        public DataBinding OMR(string translateTableName, Action<EvaluationRegion> more, bool markAllThatApply, bool leftJustify, Clip clip = null) {
            return OMR(translateTableName, more, MarkResponseStyle.ResponseStyle(markAllThatApply, leftJustify), clip);
        }

        public DataBinding OMR(string translateTableName, Action<EvaluationRegion> more, MarkResponseStyle markResponseStyle = null, Clip clip = null) {
            // With no style given, the grid uses one mark per response.
            if (markResponseStyle is null) {
                markResponseStyle = new SingleMarkPerResponse();
            }
            // Mark all that apply is true only for a MarkAllThatApply style. The left-justify flag
            // is taken from that style and is false for every other style.
            var markAllThatApply = markResponseStyle is MarkAllThatApply;
            var leftJustify = markAllThatApply && (markResponseStyle as MarkAllThatApply).LeftJustify;
            // The table lookup comes before the style checks, so an unknown table name fails
            // first.
            var translateTable = TranslateTable(translateTableName);
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            // The built-in computed tables (BCD, Binary, Binary Scoring, Binary with parity,
            // Litho-code) cannot be combined with mark all that apply. Matching is by table name.
            EnsureMataCompatibleWithTranslateTableType(translateTableName, markAllThatApply);
            if (more is null) {
                throw new ArgumentNullException(nameof(more));
            }
            // The evaluation region starts from the current Source and the chosen table. The
            // callback may then add regions and change the sheet, mark style and threshold offset.
            var evaluation = new EvaluationRegion(Source, translateTable);
            more(evaluation);
            var list = evaluation.ToList();
            // A callback that adds no region is rejected before anything is written to a sheet.
            if (list.Count < 1) {
                throw new InvalidOperationException("At least 1 mark response regions must be defined.");
            }
            var mrrList = new List<Renvivik.ScanTools.Prisma.ApplicationDefinition.MarkResponseRegion>();
            foreach (var region in list) {
                mrrList.Add(region._MarkResponseRegion);
            }
            var style = markResponseStyle.Style();
            // The sheet is read from the evaluation after the callback has run, not from Source,
            // so a sheet chosen inside the callback is the one that receives the grid.
            var sheet = evaluation.Sheet;
            var markStyle = evaluation.MarkStyle;
            var thresholdOffset = evaluation.ThresholdOffset;
            // A Summation style goes to the linked grid overload that takes min and max sums, and
            // the response style is not passed. Other styles pass the computed style.
            if (markResponseStyle is Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder.Summation) {
                var sum = markResponseStyle as Summation;
                var minSum = sum.MinSum;
                var maxSum = sum.MaxSum;
                sheet._Sheet.NewLinkedGrid(translateTable, Field._Field, mrrList, minSum, maxSum, clip, markStyle, thresholdOffset, 0);
            } else {
                sheet._Sheet.NewLinkedGrid(Field._Field, mrrList, translateTable, style, clip, markStyle, thresholdOffset, 0);
            }
            ++GridIndex;
            return this;
        }

        public DataBinding AlphabeticNoSpace(Action<EvaluationRegion> more, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.AlphabeticNoSpace.Name, more, markAllThatApply, leftJustify, clip);
        }

        public DataBinding AlphaNumeric(Action<EvaluationRegion> more, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Alphanumeric.Name, more, markAllThatApply, leftJustify, clip);
        }

        public DataBinding Numeric(Action<EvaluationRegion> more, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric.Name, more, markAllThatApply, leftJustify, clip);
        }

        public DataBinding Summation(Action<EvaluationRegion> more, int minSum = 0, int maxSum = 0, Clip clip = null) {
            // This overload always sums the built-in Numeric table.
            var translateTable = Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric;
            if (more is null) {
                throw new ArgumentNullException(nameof(more));
            }
            var evaluation = new EvaluationRegion(Source, translateTable);
            more(evaluation);
            var list = evaluation.ToList();
            if (list.Count < 1) {
                throw new InvalidOperationException("At least 1 mark response region must be defined.");
            }
            var mrrList = new List<Renvivik.ScanTools.Prisma.ApplicationDefinition.MarkResponseRegion>();
            foreach (var region in list) {
                mrrList.Add(region._MarkResponseRegion);
            }
            var sheet = evaluation.Sheet;
            var markStyle = evaluation.MarkStyle;
            var thresholdOffset = evaluation.ThresholdOffset;
            sheet._Sheet.NewLinkedGrid(translateTable, Field._Field, mrrList, minSum, maxSum, clip, markStyle, thresholdOffset, 0);
            ++GridIndex;
            return this;
        }

        public DataBinding Summation(string translateTableName, Action<EvaluationRegion> more, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            // A named table must both exist and be summation-compatible before the callback runs.
            var translateTable = TranslateTable(translateTableName);
            EnsureSummationCompatible(translateTable);
            if (more is null) {
                throw new ArgumentNullException(nameof(more));
            }
            var evaluation = new EvaluationRegion(Source, translateTable);
            more(evaluation);
            var list = evaluation.ToList();
            if (list.Count < 1) {
                throw new InvalidOperationException("At least 1 mark response region must be defined.");
            }
            var mrrList = new List<Renvivik.ScanTools.Prisma.ApplicationDefinition.MarkResponseRegion>();
            foreach (var region in list) {
                mrrList.Add(region._MarkResponseRegion);
            }
            var sheet = evaluation.Sheet;
            var markStyle = evaluation.MarkStyle;
            var thresholdOffset = evaluation.ThresholdOffset;
            sheet._Sheet.NewLinkedGrid(translateTable, Field._Field, mrrList, minSum, maxSum, clip, markStyle, thresholdOffset, 0);
            ++GridIndex;
            return this;
        }

        public DataBinding OneDigitResponse(Action<EvaluationRegion> more, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.OneDigitResponse.Name, more, markAllThatApply, leftJustify, clip);
        }

        public DataBinding TwoDigitResponse(Action<EvaluationRegion> more, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.TwoDigitResponse.Name, more, markAllThatApply, leftJustify, clip);
        }

        public DataBinding Binary(Action<EvaluationRegion> more, Clip clip = null) {
            // Computed binary-type grids always pass false for both mark-all-that-apply flags, so
            // the table-type check in OMR never rejects them.
            return OMR(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Binary.Name, more, false, false, clip);
        }

        public DataBinding BinaryScoring(Action<EvaluationRegion> more, Clip clip = null) {
            return OMR(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryScoring.Name, more, false, false, clip);
        }

        public DataBinding BinaryWithParity(Action<EvaluationRegion> more, Clip clip = null) {
            return OMR(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryWithParity.Name, more, false, false, clip);
        }

        public DataBinding BinaryCodedDecimal(Action<EvaluationRegion> more, Clip clip = null) {
            return OMR(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryCodedDecimal.Name, more, false, false, clip);
        }

        public DataBinding Litho(Action<EvaluationRegion> more, Clip clip = null) {
            return OMR(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.LithoCode.Name, more, false, false, clip);
        }
        #endregion // Standard responses

        #region Character Recognition Options

        /// <summary>Create a Grayscale image grid which is composed of a single region evaluation for recognition use by a field</summary>
        /// <param name="evalRegion">The region that will be evaluated</param>
        /// <param name="length">The number of characters expected in the OCR field</param>
        /// <param name="clip">Defines an (optional) region to be clipped off</param>
        /// <param name="cutoff">The OCR cutoff</param>
        /// <param name="enableConditionalClipping">Conditional in conjunction with threshold value -- should print art also be clipped</param>
        public DataBinding Graybox(Renvivik.ScanTools.Prisma.ApplicationDefinition.Region evalRegion, int length = 1, Clip clip = null, int cutoff = 5, bool enableConditionalClipping = false) {
            if (evalRegion is null) {
                throw new ArgumentNullException(nameof(evalRegion));
            }
            // The clip must use the same unit of measure as the evaluation region. A null clip
            // skips this check.
            if (clip != null && clip.Region.UnitOfMeasure != evalRegion.UnitOfMeasure) {
                throw new ApplicationDefinitionException("UnitOfMeasure for the clip region must match the evaluation region");
            }
            // The cutoff is accepted in the range 0 to 15 inclusive, and 5 is the default.
            if (cutoff < 0 || cutoff > 15) {
                throw new ArgumentOutOfRangeException(nameof(cutoff), cutoff, "Must be between 0 and 15.");
            }
            // The length runs from 1 to Grid.MaxLength inclusive.
            if (length < 1 || length > Grid.MaxLength) {
                throw new ArgumentOutOfRangeException(nameof(length), length, $"Must be between 1 and {Grid.MaxLength}.");
            }
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            sheet._Sheet.Graybox(Field._Field, evalRegion, length, clip, cutoff, enableConditionalClipping, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create a barcode grid which is composed of a single region evaluation for recognition use by a field</summary>
        /// <param name="evalRegion">The region that will be evaluated</param>
        /// <param name="length">The number of characters expected in the barcode field</param>
        /// <param name="types">The type of barcodes to evaluate</param>
        /// <param name="orientations">The orientations of the barcodes to evaluate</param>
        /// <param name="clip">Defines a (optional) region to be clipped off</param>
        /// <param name="allowedSkew">The allowed skew degree</param>
        public DataBinding Barcode(Renvivik.ScanTools.Prisma.ApplicationDefinition.Region evalRegion, int length, BarcodeTypes types = BarcodeTypes.PDF417 | BarcodeTypes.Code39 | BarcodeTypes.Code128, BarcodeOrientations orientations = BarcodeOrientations.Up | BarcodeOrientations.Down, SkewDegree allowedSkew = SkewDegree.None, Clip clip = null) {
            if (evalRegion is null) {
                throw new ArgumentNullException(nameof(evalRegion));
            }
            if (clip != null && clip.Region.UnitOfMeasure != evalRegion.UnitOfMeasure) {
                throw new ApplicationDefinitionException("UnitOfMeasure for the clip region must match the evaluation region");
            }
            // Barcodes need at least MinLengthBarcode characters, which is 2, so a length of 1 is
            // rejected even though Graybox and ACR accept it.
            if (length < MinLengthBarcode || length > Grid.MaxLength) {
                throw new ArgumentOutOfRangeException(nameof(length), length, $"Must be between {MinLengthBarcode} and {Grid.MaxLength}.");
            }
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            sheet.NewBarcodeGrid(Field, evalRegion, length, types, orientations, allowedSkew, clip, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>
        /// There is no evaluation region and no unit-of-measure check here. Only the length range
        /// and the sheet context are checked.
        /// </summary>
        public DataBinding HardwareBarcode(int length, Clip clip = null) {
            if (length < MinLengthBarcode || length > Grid.MaxLength) {
                throw new ArgumentOutOfRangeException(nameof(length), length, $"Must be between {MinLengthBarcode} and {Grid.MaxLength}.");
            }
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            sheet.NewHardwareBarcodeGrid(Field, length, clip, 0);
            ++GridIndex;
            return this;
        }

        /// <summary>Create an Advanced Character Recognition grid which is composed of a single region evaluation for recognition use by a field</summary>
        /// <param name="evalRegion">The region that will be evaluated</param>
        /// <param name="length">The number of characters expected in the OCR field</param>
        /// <param name="clip">Defines an (optional) region to be clipped off</param>
        /// <param name="cutoff">The OCR cutoff</param>
        /// <param name="enableConditionalClipping">Conditional in conjunction with threshold value -- should print art also be clipped</param>
        /// <param name="more">Method that provides access to supper ACR</param>
        public DataBinding AdvancedCharacterRecognition(Renvivik.ScanTools.Prisma.ApplicationDefinition.Region evalRegion, int length, Clip clip = null, int cutoff = 5, bool enableConditionalClipping = false, Action<AdvancedCharacterRecognition> more = null) {
            if (evalRegion is null) {
                throw new ArgumentNullException(nameof(evalRegion));
            }
            if (clip != null && clip.Region.UnitOfMeasure != evalRegion.UnitOfMeasure) {
                throw new ApplicationDefinitionException("UnitOfMeasure for the clip region must match the evaluation region");
            }
            if (cutoff < 0 || cutoff > 15) {
                throw new ArgumentOutOfRangeException("cutoff", cutoff, "Must be between 0 and 15.");
            }
            // The upper bound is the static MaxLength property, which is initialized from
            // Grid.MaxLength.
            if (length < 1 || length > MaxLength) {
                throw new ArgumentOutOfRangeException(nameof(length), length, $"Must be between 1 and {MaxLength}.");
            }
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            sheet.NewAdvancedCharacterRecognitionGrid(Field, evalRegion, length, clip, cutoff, enableConditionalClipping, more, 0);
            ++GridIndex;
            return this;
        }

        #endregion // Character Recognition Options

        #region Explicit grid number

        /// <summary>
        /// Every overload in this region matches an overload above, except that the caller's grid
        /// number is passed on where the other passes 0.
        /// </summary>
        public DataBinding OneDigitResponse(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.OneDigitResponse, start, end);
            sheet.NewOneDigitResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding OneDigitResponse(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                OneDigitResponse(gridNumber, start, end, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding OneDigitResponse(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.OneDigitResponse, start, choiceCount, elementCount);
            sheet.NewOneDigitResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding OneDigitResponse(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                OneDigitResponse(gridNumber, start, choiceCount, elementCount, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding TwoDigitResponse(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.TwoDigitResponse, start, end);
            sheet.NewTwoDigitResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding TwoDigitResponse(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                TwoDigitResponse(gridNumber, start, end, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding TwoDigitResponse(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.TwoDigitResponse, start, choiceCount, elementCount);
            sheet.NewTwoDigitResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding TwoDigitResponse(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                TwoDigitResponse(gridNumber, start, choiceCount, elementCount, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding AlphabeticNoSpace(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.AlphabeticNoSpace, start, end);
            sheet.NewAlphabeticNoSpaceResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding AlphabeticNoSpace(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                AlphabeticNoSpace(gridNumber, start, end, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding AlphabeticNoSpace(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.AlphabeticNoSpace, start, choiceCount, elementCount);
            sheet.NewAlphabeticNoSpaceResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding AlphabeticNoSpace(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                AlphabeticNoSpace(gridNumber, start, choiceCount, elementCount, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding AlphaNumeric(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Alphanumeric, start, end);
            sheet.NewAlphaNumericResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding AlphaNumeric(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                AlphaNumeric(gridNumber, start, end, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding AlphaNumeric(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Alphanumeric, start, choiceCount, elementCount);
            sheet.NewAlphaNumericResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding AlphaNumeric(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                AlphaNumeric(gridNumber, start, choiceCount, elementCount, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding Numeric(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric, start, end);
            sheet.NewNumericResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding Numeric(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Numeric(gridNumber, start, end, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding Numeric(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric, start, choiceCount, elementCount);
            sheet.NewNumericResponse(Field, markResponseRegion, markAllThatApply, leftJustify, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding Numeric(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Numeric(gridNumber, start, choiceCount, elementCount, markAllThatApply, leftJustify, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding Binary(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Binary, start, end);
            sheet.NewBinary(Field, markResponseRegion, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding Binary(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Binary(gridNumber, start, end, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding Binary(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Binary, start, choiceCount, elementCount);
            sheet.NewBinary(Field, markResponseRegion, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding Binary(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Binary(gridNumber, start, choiceCount, elementCount, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding BinaryScoring(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryScoring, start, end);
            sheet.NewBinaryScoring(Field, markResponseRegion, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding BinaryScoring(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                BinaryScoring(gridNumber, start, end, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding BinaryScoring(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryScoring, start, choiceCount, elementCount);
            sheet.NewBinaryScoring(Field, markResponseRegion, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding BinaryScoring(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                BinaryScoring(gridNumber, start, choiceCount, elementCount, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding BinaryWithParity(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryWithParity, start, end);
            sheet.NewBinaryWithParity(Field, markResponseRegion, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding BinaryWithParity(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                BinaryWithParity(gridNumber, start, end, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding BinaryWithParity(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryWithParity, start, choiceCount, elementCount);
            sheet.NewBinaryWithParity(Field, markResponseRegion, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding BinaryWithParity(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                BinaryWithParity(gridNumber, start, choiceCount, elementCount, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding Litho(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.LithoCode, start, end);
            sheet.NewLitho(Field, markResponseRegion, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding Litho(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Litho(gridNumber, start, end, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding Litho(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.LithoCode, start, choiceCount, elementCount);
            sheet.NewLitho(Field, markResponseRegion, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding Litho(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Litho(gridNumber, start, choiceCount, elementCount, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding BinaryCodedDecimal(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryCodedDecimal, start, end);
            sheet.NewBinaryCodedDecimal(Field, markResponseRegion, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding BinaryCodedDecimal(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                BinaryCodedDecimal(gridNumber, start, end, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding BinaryCodedDecimal(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryCodedDecimal, start, choiceCount, elementCount);
            sheet.NewBinaryCodedDecimal(Field, markResponseRegion, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding BinaryCodedDecimal(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                BinaryCodedDecimal(gridNumber, start, choiceCount, elementCount, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding Summation(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric, start, end);
            sheet.NewSummationGrid(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric, Field, markResponseRegion, minSum, maxSum, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding Summation(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Summation(gridNumber, start, end, minSum, maxSum, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding Summation(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric, start, choiceCount, elementCount);
            sheet.NewSummationGrid(Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric, Field, markResponseRegion, minSum, maxSum, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding Summation(int gridNumber, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Summation(gridNumber, start, choiceCount, elementCount, minSum, maxSum, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding Summation(int gridNumber, string translateTableName, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            var translateTable = TranslateTable(translateTableName);
            EnsureSummationCompatible(translateTable);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(translateTable, start, end);
            sheet.NewSummationGrid(translateTable, Field, markResponseRegion, minSum, maxSum, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding Summation(int gridNumber, string translateTableName, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Summation(gridNumber, translateTableName, start, end, minSum, maxSum, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding Summation(int gridNumber, string translateTableName, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            var translateTable = TranslateTable(translateTableName);
            EnsureSummationCompatible(translateTable);
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var markResponseRegion = source.Create(translateTable, start, choiceCount, elementCount);
            sheet.NewSummationGrid(translateTable, Field, markResponseRegion, minSum, maxSum, clip, source, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding Summation(int gridNumber, string translateTableName, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            if (omrSource is null) {
                throw new ArgumentNullException(nameof(omrSource));
            }
            var currentSource = Source;
            try {
                Source = omrSource.Sheet is null ? OMRSource.WithSheet(omrSource, currentSource.Sheet) : omrSource;
                Summation(gridNumber, translateTableName, start, choiceCount, elementCount, minSum, maxSum, clip);
                return this;
            } finally {
                Source = currentSource;
            }
        }

        public DataBinding OMR(int gridNumber, string translateTableName, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(gridNumber, translateTableName, e => e.MarkResponseRegion(start, end), MarkResponseStyle.ResponseStyle(markAllThatApply, leftJustify), clip);
        }

        public DataBinding OMR(int gridNumber, string translateTableName, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position end, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(gridNumber, translateTableName, e => e.MarkResponseRegion(omrSource, start, end), MarkResponseStyle.ResponseStyle(markAllThatApply, leftJustify), clip);
        }

        public DataBinding OMR(int gridNumber, string translateTableName, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(gridNumber, translateTableName, e => e.MarkResponseRegion(start, choiceCount, elementCount), MarkResponseStyle.ResponseStyle(markAllThatApply, leftJustify), clip);
        }

        public DataBinding OMR(int gridNumber, string translateTableName, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(gridNumber, translateTableName, e => e.MarkResponseRegion(omrSource, start, choiceCount, elementCount), MarkResponseStyle.ResponseStyle(markAllThatApply, leftJustify), clip);
        }

        public DataBinding OMR(int gridNumber, string translateTableName, MarkResponseStyle markResponseStyle, OMRSource omrSource, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1, Clip clip = null) {
            if (markResponseStyle is null) {
                throw new ArgumentException(nameof(markResponseStyle));
            }
            return OMR(gridNumber, translateTableName, e => e.MarkResponseRegion(omrSource, start, choiceCount, elementCount), markResponseStyle, clip);
        }

        public DataBinding Literal(int gridNumber, string data) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            return Literal(gridNumber, sheet, data);
        }

        public DataBinding Literal(int gridNumber, Sheet sheet, string data) {
            if (sheet is null) {
                throw new ArgumentNullException(nameof(sheet));
            }
            CheckCountOfLiterals();
            var sentinel = Field._Field.Application.TranslationSentinelCharacter;
            if (string.IsNullOrEmpty(data)) {
                throw new ArgumentNullException(nameof(data));
            } else if (data[0] == sentinel) {
                var sub = data.Substring(1);
                switch (sub) {
                case "AA":
                case "A":
                case "SSSSS":
                case "SSSS":
                case "SSS":
                case "SS":
                case "S":
                case "BB":
                case "B":
                case "DDDDD":
                case "DDDDDDD":
                case "M":
                case "D":
                case "YYY":
                case "Y":
                break;
                default:
                if (!string.IsNullOrEmpty(sub)) {
                    throw new ArgumentException("The literal string \"" + data + "\" is not a valid batch header translation code.", nameof(data));
                }
                break;
                }
            } else if (!data.IsPrismaIdentifier()) {
                throw new ArgumentException("The literal string \"" + data + "\" must contain printable ASCII characters only.", nameof(data));
            }
            // The string overload sets GridNumber on the grid that NewLiteralGrid returns, after
            // it has been created.
            sheet._Sheet.NewLiteralGrid(Field._Field, data).GridNumber = gridNumber;
            ++GridIndex;
            return this;
        }

        public DataBinding Literal(int gridNumber, LiteralMetaFields metaField, int length = 0) {
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            return Literal(gridNumber, sheet, metaField, length);
        }

        public DataBinding Literal(int gridNumber, Sheet sheet, LiteralMetaFields metaField, int length = 0) {
            var application = Field._Field.Application;
            if (!application.EnableNcsHeaderTranslation) {
                throw new InvalidOperationException("NCS Header translation is disabled.");
            }
            if (sheet is null) {
                throw new ArgumentNullException(nameof(sheet));
            }
            CheckCountOfLiterals();
            string sub;
            switch (metaField) {
            default:
            throw new ArgumentException($"The meta field \"{metaField}\" is not a valid batch header translation code.", nameof(metaField));
            case LiteralMetaFields.TransactionId:
            if (length == 0) {
                length = 3;
            }
            if (length < 2 || length > 3) {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 2 or 3.");
            }
            sub = new string('A', length - 1);
            break;
            case LiteralMetaFields.SerialNumber:
            if (length == 0) {
                length = 6;
            }
            if (length < 2 || length > 6) {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Must be between 2 and 6.");
            }
            sub = new string('S', length - 1);
            break;
            case LiteralMetaFields.BookAndSectionNumber:
            if (length == 0) {
                length = 3;
            }
            if (length < 2 || length > 3) {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 2 or 3.");
            }
            sub = new string('B', length - 1);
            break;
            case LiteralMetaFields.ImageDate:
            if (length == 0) {
                length = 8;
            }
            switch (length) {
            default:
            throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 6 or 8.");
            case 6:
            case 8:
            sub = new string('D', length - 1);
            break;
            }
            break;
            case LiteralMetaFields.ImageDay:
            if (length == 0) {
                length = 2;
            }
            if (length != 2) {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 2.");
            }
            sub = new string('D', length - 1);
            break;
            case LiteralMetaFields.ImageMonth:
            if (length == 0) {
                length = 2;
            }
            if (length != 2) {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 2.");
            }
            sub = new string('M', length - 1);
            break;
            case LiteralMetaFields.ImageYear:
            if (length == 0) {
                length = 4;
            }
            switch (length) {
            default:
            throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 2 or 4.");
            case 2:
            case 4:
            sub = new string('Y', length - 1);
            break;
            }
            break;
            case LiteralMetaFields.ImageOrientation:
            if (length == 0) {
                length = 1;
            }
            if (length != 1) {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Must be 1.");
            }
            sub = string.Empty;
            break;
            }
            // As with the string form, the grid number is set after the literal grid has been
            // created.
            sheet._Sheet.NewLiteralGrid(Field._Field, $"{application.TranslationSentinelCharacter}{sub}").GridNumber = gridNumber;
            ++GridIndex;
            return this;
        }

        public DataBinding OMR(int gridNumber, string translateTableName, Action<EvaluationRegion> more, bool markAllThatApply, bool leftJustify, Clip clip = null) {
            return OMR(gridNumber, translateTableName, more, MarkResponseStyle.ResponseStyle(markAllThatApply, leftJustify), clip);
        }

        public DataBinding OMR(int gridNumber, string translateTableName, Action<EvaluationRegion> more, MarkResponseStyle markResponseStyle = null, Clip clip = null) {
            if (markResponseStyle is null) {
                markResponseStyle = new SingleMarkPerResponse();
            }
            var markAllThatApply = markResponseStyle is MarkAllThatApply;
            var leftJustify = markAllThatApply && (markResponseStyle as MarkAllThatApply).LeftJustify;
            var translateTable = TranslateTable(translateTableName);
            EnsureMataCompatibleWithFieldType(markAllThatApply);
            EnsureMataCompatibleWithTranslateTableType(translateTableName, markAllThatApply);
            if (more is null) {
                throw new ArgumentNullException(nameof(more));
            }
            var evaluation = new EvaluationRegion(Source, translateTable);
            more(evaluation);
            var list = evaluation.ToList();
            if (list.Count < 1) {
                throw new InvalidOperationException("At least 1 mark response regions must be defined.");
            }
            var mrrList = new List<Renvivik.ScanTools.Prisma.ApplicationDefinition.MarkResponseRegion>();
            foreach (var region in list) {
                mrrList.Add(region._MarkResponseRegion);
            }
            var style = markResponseStyle.Style();
            var sheet = evaluation.Sheet;
            var markStyle = evaluation.MarkStyle;
            var thresholdOffset = evaluation.ThresholdOffset;
            if (markResponseStyle is Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder.Summation) {
                var sum = markResponseStyle as Summation;
                var minSum = sum.MinSum;
                var maxSum = sum.MaxSum;
                sheet._Sheet.NewLinkedGrid(translateTable, Field._Field, mrrList, minSum, maxSum, clip, markStyle, thresholdOffset, gridNumber);
            } else {
                sheet._Sheet.NewLinkedGrid(Field._Field, mrrList, translateTable, style, clip, markStyle, thresholdOffset, gridNumber);
            }
            ++GridIndex;
            return this;
        }

        public DataBinding AlphabeticNoSpace(int gridNumber, Action<EvaluationRegion> more, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.AlphabeticNoSpace.Name, more, markAllThatApply, leftJustify, clip);
        }

        public DataBinding AlphaNumeric(int gridNumber, Action<EvaluationRegion> more, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Alphanumeric.Name, more, markAllThatApply, leftJustify, clip);
        }

        public DataBinding Numeric(int gridNumber, Action<EvaluationRegion> more, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric.Name, more, markAllThatApply, leftJustify, clip);
        }

        public DataBinding Summation(int gridNumber, Action<EvaluationRegion> more, int minSum = 0, int maxSum = 0, Clip clip = null) {
            var translateTable = Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Numeric;
            if (more is null) {
                throw new ArgumentNullException(nameof(more));
            }
            var evaluation = new EvaluationRegion(Source, translateTable);
            more(evaluation);
            var list = evaluation.ToList();
            if (list.Count < 1) {
                throw new InvalidOperationException("At least 1 mark response region must be defined.");
            }
            var mrrList = new List<Renvivik.ScanTools.Prisma.ApplicationDefinition.MarkResponseRegion>();
            foreach (var region in list) {
                mrrList.Add(region._MarkResponseRegion);
            }
            var sheet = evaluation.Sheet;
            var markStyle = evaluation.MarkStyle;
            var thresholdOffset = evaluation.ThresholdOffset;
            sheet._Sheet.NewLinkedGrid(translateTable, Field._Field, mrrList, minSum, maxSum, clip, markStyle, thresholdOffset, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding Summation(int gridNumber, string translateTableName, Action<EvaluationRegion> more, int minSum = 0, int maxSum = 0, Clip clip = null) {
            EnsureSummationCompatibleWithFieldType();
            var translateTable = TranslateTable(translateTableName);
            EnsureSummationCompatible(translateTable);
            if (more is null) {
                throw new ArgumentNullException(nameof(more));
            }
            var evaluation = new EvaluationRegion(Source, translateTable);
            more(evaluation);
            var list = evaluation.ToList();
            if (list.Count < 1) {
                throw new InvalidOperationException("At least 1 mark response region must be defined.");
            }
            var mrrList = new List<Renvivik.ScanTools.Prisma.ApplicationDefinition.MarkResponseRegion>();
            foreach (var region in list) {
                mrrList.Add(region._MarkResponseRegion);
            }
            var sheet = evaluation.Sheet;
            var markStyle = evaluation.MarkStyle;
            var thresholdOffset = evaluation.ThresholdOffset;
            sheet._Sheet.NewLinkedGrid(translateTable, Field._Field, mrrList, minSum, maxSum, clip, markStyle, thresholdOffset, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding OneDigitResponse(int gridNumber, Action<EvaluationRegion> more, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.OneDigitResponse.Name, more, markAllThatApply, leftJustify, clip);
        }

        public DataBinding TwoDigitResponse(int gridNumber, Action<EvaluationRegion> more, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return OMR(gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.TwoDigitResponse.Name, more, markAllThatApply, leftJustify, clip);
        }

        public DataBinding Binary(int gridNumber, Action<EvaluationRegion> more, Clip clip = null) {
            return OMR(gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.Binary.Name, more, false, false, clip);
        }

        public DataBinding BinaryScoring(int gridNumber, Action<EvaluationRegion> more, Clip clip = null) {
            return OMR(gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryScoring.Name, more, false, false, clip);
        }

        public DataBinding BinaryWithParity(int gridNumber, Action<EvaluationRegion> more, Clip clip = null) {
            return OMR(gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryWithParity.Name, more, false, false, clip);
        }

        public DataBinding BinaryCodedDecimal(int gridNumber, Action<EvaluationRegion> more, Clip clip = null) {
            return OMR(gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.BinaryCodedDecimal.Name, more, false, false, clip);
        }

        public DataBinding Litho(int gridNumber, Action<EvaluationRegion> more, Clip clip = null) {
            return OMR(gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.LithoCode.Name, more, false, false, clip);
        }

        public DataBinding Graybox(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Region evalRegion, int length = 1, Clip clip = null, int cutoff = 5, bool enableConditionalClipping = false) {
            if (evalRegion is null) {
                throw new ArgumentNullException(nameof(evalRegion));
            }
            if (clip != null && clip.Region.UnitOfMeasure != evalRegion.UnitOfMeasure) {
                throw new ApplicationDefinitionException("UnitOfMeasure for the clip region must match the evaluation region");
            }
            if (cutoff < 0 || cutoff > 15) {
                throw new ArgumentOutOfRangeException(nameof(cutoff), cutoff, "Must be between 0 and 15.");
            }
            if (length < 1 || length > MaxLength) {
                throw new ArgumentOutOfRangeException(nameof(length), length, $"Must be between 1 and {MaxLength}.");
            }
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            sheet._Sheet.Graybox(Field._Field, evalRegion, length, clip, cutoff, enableConditionalClipping, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding Barcode(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Region evalRegion, int length, BarcodeTypes types = BarcodeTypes.PDF417 | BarcodeTypes.Code39 | BarcodeTypes.Code128, BarcodeOrientations orientations = BarcodeOrientations.Up | BarcodeOrientations.Down, SkewDegree allowedSkew = SkewDegree.None, Clip clip = null) {
            if (evalRegion is null) {
                throw new ArgumentNullException(nameof(evalRegion));
            }
            if (clip != null && clip.Region.UnitOfMeasure != evalRegion.UnitOfMeasure) {
                throw new ApplicationDefinitionException("UnitOfMeasure for the clip region must match the evaluation region");
            }
            if (length < MinLengthBarcode || length > MaxLength) {
                throw new ArgumentOutOfRangeException(nameof(length), length, $"Must be between {MinLengthBarcode} and {MaxLength}.");
            }
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            sheet.NewBarcodeGrid(Field, evalRegion, length, types, orientations, allowedSkew, clip, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding HardwareBarcode(int gridNumber, int length, Clip clip = null) {
            if (length < MinLengthBarcode || length > MaxLength) {
                throw new ArgumentOutOfRangeException(nameof(length), length, $"Must be between {MinLengthBarcode} and {MaxLength}.");
            }
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            sheet.NewHardwareBarcodeGrid(Field, length, clip, gridNumber);
            ++GridIndex;
            return this;
        }

        public DataBinding AdvancedCharacterRecognition(int gridNumber, Renvivik.ScanTools.Prisma.ApplicationDefinition.Region evalRegion, int length, Clip clip = null, int cutoff = 5, bool enableConditionalClipping = false, Action<AdvancedCharacterRecognition> more = null) {
            if (evalRegion is null) {
                throw new ArgumentNullException(nameof(evalRegion));
            }
            if (clip != null && clip.Region.UnitOfMeasure != evalRegion.UnitOfMeasure) {
                throw new ApplicationDefinitionException("UnitOfMeasure for the clip region must match the evaluation region");
            }
            if (cutoff < 0 || cutoff > 15) {
                throw new ArgumentOutOfRangeException(nameof(cutoff), cutoff, "Must be between 0 and 15.");
            }
            if (length < 1 || length > MaxLength) {
                throw new ArgumentOutOfRangeException(nameof(length), length, $"Must be between 1 and {MaxLength}.");
            }
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            sheet.NewAdvancedCharacterRecognitionGrid(Field, evalRegion, length, clip, cutoff, enableConditionalClipping, more, gridNumber);
            ++GridIndex;
            return this;
        }

        #endregion // Explicit grid number

        #region Property

        /// <summary>The literal string size limits, min and max</summary>
        public static int MaxLengthLiteral { get; } = LiteralGrid.MaxText;

        /// <summary>The size limits, min and max</summary>
        public static int MaxLength { get; } = Grid.MaxLength;

        /// <summary>The size limits, min</summary>
        public static int MinLengthBarcode { get; } = 2;

        #endregion // Property

        #region Private helpers
        /// <summary>
        /// Mark all that apply is refused for AlphabeticNoSpace, AlphaNumeric and Numeric fields.
        /// Every other field type, and any call with the flag set to false, passes.
        /// </summary>
        private void EnsureMataCompatibleWithFieldType(bool markAllThatApply) {
            if (markAllThatApply) {
                switch (Field._Field.DataType) {
                case FieldType.AlphabeticNoSpace:
                case FieldType.AlphaNumeric:
                case FieldType.Numeric:
                throw new ApplicationDefinitionException($"Cannot use mark all that apply with the {Field._Field.DataType} field type.");
                }
            }
        }

        /// <summary>
        /// Summation is refused for the same three text-like field types. The check does not depend
        /// on any flag.
        /// </summary>
        private void EnsureSummationCompatibleWithFieldType() {
            switch (Field._Field.DataType) {
            case FieldType.AlphabeticNoSpace:
            case FieldType.AlphaNumeric:
            case FieldType.Numeric:
            throw new ApplicationDefinitionException($"Cannot use summation with the {Field._Field.DataType} field type.");
            }
        }

        /// <summary>
        /// The names are matched as exact strings, so these built-in tables are recognized only by
        /// these spellings.
        /// </summary>
        private void EnsureMataCompatibleWithTranslateTableType(string translateTableName, bool markAllThatApply) {
            if (markAllThatApply) {
                switch (translateTableName) {
                case "BCD":
                throw new ApplicationDefinitionException($"Cannot use mark all that apply with the {translateTableName} computed grid type (translate table).");
                case "Binary":
                throw new ApplicationDefinitionException($"Cannot use mark all that apply with the {translateTableName} computed grid type (translate table).");
                case "Binary (Scoring)":
                throw new ApplicationDefinitionException($"Cannot use mark all that apply with the {translateTableName} computed grid type (translate table).");
                case "Binary with parity":
                throw new ApplicationDefinitionException($"Cannot use mark all that apply with the {translateTableName} computed grid type (translate table).");
                case "Litho-code":
                throw new ApplicationDefinitionException($"Cannot use mark all that apply with the {translateTableName} computed grid type (translate table).");
                }
            }
        }
        #endregion // Private helpers

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ExcludeFromCodeCoverage]
        DataBinding IShow<DataBinding>.Show() {
            // IndexInRecord is taken as one-based, so 1 is subtracted to get the zero-based field
            // index passed to Show.
            var field = Field.IndexInRecord() - 1;
            // Before any grid has been added, GridIndex is -1, so 0 is passed in its place to keep
            // the index non-negative.
            Application.Singleton.Show(field, GridIndex < 0 ? 0 : GridIndex, 0, null);
            return this;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ExcludeFromCodeCoverage]
        private DataBinding LinkedGrid(string translateTableName, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position[] start, int[] choiceCount, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            return LinkedGrid(TranslateTable(translateTableName), start, choiceCount, elementCount, markAllThatApply, leftJustify, clip);
        }

        [ExcludeFromCodeCoverage]
        private DataBinding LinkedGrid(TranslateTable translateTable, Renvivik.ScanTools.Prisma.ApplicationDefinition.Position[] start, int[] choiceCount, int elementCount = 1, bool markAllThatApply = false, bool leftJustify = true, Clip clip = null) {
            if (start is null) {
                throw new ArgumentNullException(nameof(start));
            }
            if (choiceCount is null) {
                throw new ArgumentNullException(nameof(choiceCount));
            }
            // Every start position needs its own choice count, so the two arrays must be the same
            // length.
            if (start.Length != choiceCount.Length) {
                throw new ArgumentException($"Length must match start", nameof(choiceCount));
            }
            // A linked grid needs at least two links. A single region belongs to the non-linked
            // grid methods.
            if (start.Length < 2) {
                throw new ArgumentException($"A linked grid must have at least 2 links.", nameof(start));
            }
            // No link may have more choices than the table defines. Each count is checked against
            // the table's total number of choices.
            var choiceCountMax = translateTable.Choices.Count;
            for (int i = 0; i < start.Length; i++) {
                var count = choiceCount[i];
                if (count > choiceCountMax) {
                    throw new ArgumentOutOfRangeException(nameof(choiceCount), choiceCount, $"Array value {count} must be between 1 and {choiceCountMax} at index {i}.");
                }
            }
            var source = Source;
            var sheet = source.Sheet;
            if (sheet is null) {
                throw new InvalidOperationException("No Sheet context.");
            }
            var list = new List<MarkResponseRegion>();
            // One mark response region is created per link, in array order, and every link uses
            // the same element count.
            for (int i = 0; i < start.Length; i++) {
                list.Add(source.Create(translateTable, start[i], choiceCount[i], elementCount));
            }
            var style = SheetExtensions.ResponseStyle(markAllThatApply, leftJustify);
            // All links go into one linked grid, so GridIndex goes up by one for the whole set,
            // not once per link.
            sheet.NewLinkedGrid(Field, list, translateTable, style, clip, source);
            ++GridIndex;
            return this;
        }
    }
}
