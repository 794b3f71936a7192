/*
 * Scans every sheet of a model document and throws an ArgumentException, tagged with the caller's
 * parameter name, when either side already uses the given full-page clip name.
 */
using System;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    internal static class DocumentExtensions
    {
        internal static void EnsureUniqueClip(this ApplicationDefinition.Document doc, string name, string param)
        {
            foreach (var sheet in doc.Sheets)
            {
                if (sheet.Front.ClipName == name || sheet.Back.ClipName == name)
                {
                    throw new ArgumentException($"A full-page (sheet) clip named '{name}' already exists in sheet '{sheet.Name}' in this document '{doc.Name}'.", param);
                }
            }
        }
    }
}
