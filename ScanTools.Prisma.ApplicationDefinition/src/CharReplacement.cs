/*
 * Holds one immutable character substitution rule: a replacement method, the character that is
 * replaced and the character put in its place, all fixed by the constructor because the properties
 * have only getters. AppendDescriptionTo writes a readable line for the rule into a caller's
 * StringBuilder, and Description wraps that for a single rule. Equality, the hash and both
 * operators compare all three fields, so two rules match only when the method and both characters
 * agree.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Diagnostics;
using System.Xml.Serialization;


namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    [DebuggerDisplay("CharReplacementType={CharReplacementType}, First={First}, Second={Second}")]
    public struct CharReplacement : IEquatable<CharReplacement>
    {
        /// <summary>
        /// Assigned only in the constructor; a default instance leaves all three at zero.
        /// </summary>
        private CharReplacementType _CharReplacementType;
        private char _First;
        private char _Second;

        public CharReplacement(CharReplacementType charReplacementType, char first, char second)
	    {
            _CharReplacementType = charReplacementType;
            _First = first;
            _Second = second;
	    }

        #region Description

        /// <summary>
        /// Appends nothing for NotUsed rules, so callers can pass every rule and get lines only for
        /// active ones; other types get a tab-indented line ending in a newline.
        /// </summary>
        internal void AppendDescriptionTo(StringBuilder desc)
        {
            string typeText, subject, replacement;

            typeText = EnumHelper.GetDescription(_CharReplacementType);
            subject = _First.ToString();
            replacement = _Second.ToString();

            switch (_CharReplacementType)
            {
                case CharReplacementType.NotUsed:
                    break;
                default:
                    // For example, description text X with First 'a' and Second 'b' appends four
                    // tabs, then "X 'a' with 'b'".
                    desc.AppendFormat("\t\t\t\t{0} '{1}' with '{2}'", typeText, subject, replacement);
                    desc.AppendLine();
                    break;
            }
        }

        /// <summary>
        /// Get the string of the char replacement with values for each member
        /// </summary>
        public override string ToString()
        {
            return string.Format("CharReplacementType={0}, First={1}, Second={2}", _CharReplacementType, _First, _Second);
        }

        public string Description
        {
            // Builds a fresh builder on each call, so a NotUsed rule yields an empty string.
            get { StringBuilder desc = new StringBuilder(); this.AppendDescriptionTo(desc); return desc.ToString(); }
        }

        #endregion Description

        /// <summary>
        /// The method in which the characters are replaced.
        /// </summary>
        [DefaultValue(CharReplacementType.NotUsed)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CharReplacementType CharReplacementType
        {
            get { return _CharReplacementType; }
        }

        /// <summary>
        /// The character that is replaced
        /// </summary>
        [DefaultValue(0x0020)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public char First
        {
            get { return _First; }
        }

        /// <summary>
        /// The character that replaces the first one
        /// </summary>
        [DefaultValue(0x0020)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public char Second
        {
            get { return _Second; }
        }

        #region System.Object Methods (and Equality/Inequality Operator Overloads)

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            // XOR of the char codes and the enum value: First 'a' (97), Second 'b' (98) and enum
            // value 1 give 97^98=3, then 3^1=2; swapped characters give the same hash, but Equals
            // still tells them apart.
            return this._Second ^ this._First ^ (int)this._CharReplacementType;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Equals(CharReplacement other)
        {
            if (this._CharReplacementType != other._CharReplacementType)
            {
                return false;
            }

            if (this._First != other._First)
            {
                return false;
            }

            if (this._Second != other._Second)
            {
                return false;
            }

            return true;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            // Requires an exact type match, so null or any other boxed type returns false before
            // the unboxing cast.
            if (obj == null || obj.GetType() != typeof(CharReplacement))
            {
                return false;
            }

            return this.Equals((CharReplacement)obj);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool operator ==(CharReplacement charReplacement1, CharReplacement charReplacement2)
        {
            // Both operators defer to Equals, which keeps them consistent with the hash.
            return charReplacement1.Equals(charReplacement2);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool operator !=(CharReplacement charReplacement1, CharReplacement charReplacement2)
        {
            return !charReplacement1.Equals(charReplacement2);
        }

        #endregion

    }
}
