using System;
using System.Collections.Generic;
using System.Globalization;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Helper functions shared by the application definition elements
	/// </summary>
	internal static class GlobalHelpers
	{
		/// <summary>
		/// Returns the list of supported barcode types
		/// </summary>
		/// <returns></returns>
		internal static List<BarcodeTypes> GetBarcodeTypes()
		{
			// A new list is built on each call, so callers may change it freely.
			List<BarcodeTypes> barcodeTypes = new List<BarcodeTypes>();
			barcodeTypes.Add(BarcodeTypes.Code39);
			barcodeTypes.Add(BarcodeTypes.Code128);
			barcodeTypes.Add(BarcodeTypes.Code25);
			barcodeTypes.Add(BarcodeTypes.Upc);
			barcodeTypes.Add(BarcodeTypes.UpcEan);
			barcodeTypes.Add(BarcodeTypes.Pdf417);
			barcodeTypes.Add(BarcodeTypes.QrCode);
			barcodeTypes.Add(BarcodeTypes.DataMatrix);
			return barcodeTypes;
		}

		/// <summary>
		/// Validates a value against the length and date format of a field
		/// </summary>
		/// <param name="field"></param>
		/// <param name="value"></param>
		/// <param name="name"></param>
		internal static void ValidateFieldValue(Field field, string value, string name)
		{
			// Length is checked before the date parsing, so an overlong date reports the length
			// error rather than a format error.
			if (!string.IsNullOrEmpty(value) && value.Length > EditRule.MaxValueRange) {
				throw new ArgumentException(string.Format(Application.FormatProvider, "{0} exceeded maximum length {1}.", name, EditRule.MaxValueRange));
			}

			if (field.DataType == FieldType.Date) {
				// The packed value is unpacked with the field's Length, but the padding below goes
				// by FixedLength.
				string dateText = Globals.EdtUnpackDateStr(value, field.Length);

				switch (field.FixedLength) {
				// A four-character date carries only month and year, so day 01 is put in to make a
				// full date DateTime.Parse can read.
				case 4:
					dateText = dateText.Replace("/", "/01/");
					break;
				case 6:
					// A six-character date has a two-digit year. "20" is put in front of the last
					// two characters, so the year always falls in 2000-2099.
					dateText = dateText.Substring(0, 6) + "20" + dateText.Substring(6, 2);
					break;
				}

				try {
					// The result is thrown away; only whether the text parses matters. Parsing
					// uses the invariant culture's month-first date order.
					DateTime.Parse(dateText, CultureInfo.InvariantCulture);
				} catch (FormatException) {
					string dateFormat;

					switch (field.FixedLength) {
					case 8:
						dateFormat = "MMDDYYYY";
						break;
					case 6:
						dateFormat = "MMDDYY";
						break;
					case 4:
						dateFormat = "MMYY";
						break;
					default:
						// A FixedLength other than 8, 6 or 4 still reaches this error, carrying
						// this text in place of a format.
						dateFormat = "Internal date format error.";
						break;
					}

					throw new ArgumentException(string.Format(Application.FormatProvider, "Date value '{0}' must be formatted as a ScanTools packed date {1}.", value, dateFormat));
				}
			}
		}
	}
}
