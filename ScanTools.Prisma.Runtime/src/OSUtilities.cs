namespace Renvivik.ScanTools.Prisma.Runtime
{
    using System;
    using System.Diagnostics;   // for Process
    using System.IO;

    /// Utilities for operating system
    internal static class OSUtilities
    {
        /// Determines whether the current process is /LARGEADDRESSAWARE and records the result. Supports 64/32-bit.
        internal static void SetIsLargeAware()
        {
            bool enabled = false;
            // The result is cached in the AppContext switch, so the executable header is read at
            // most once per process unless the switch was set beforehand.
            if (!AppContext.TryGetSwitch("LargeAddressAware", out enabled))
            {
                enabled = IsLargeAware(Process.GetCurrentProcess().MainModule.FileName);
                AppContext.SetSwitch("LargeAddressAware", enabled);
                // The host flag is set only when this call does the check; if the switch already
                // existed, the host flag is left as it was.
                ScanTools.Prisma.Runtime.Hosting.ScanHost.IsLargeAddressAware = enabled;
            }
        }

        /// Determines whether the given file is /LARGEADDRESSAWARE or not.
        /// file with full path.
        ///
        /// If false, the process has the maximum access to 2GB of user-mode address space virtual memory.
        /// If true, the process has the maximum access to 4GB of user-mode address space virtual memory. 
        private static bool IsLargeAware(string file)
        {
            using (FileStream s = File.OpenRead(file))
            {
                return IsLargeAware(s);
            }
        }

        /// Determines whether the given stream holds a /LARGEADDRESSAWARE image or not.
        /// stream of the image file.
        ///
        /// If false, the process has the maximum access to 2GB of user-mode address space virtual memory.
        /// If true, the process has the maximum access to 4GB of user-mode address space virtual memory. 
        private static bool IsLargeAware(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            // 0x5A4D is the DOS "MZ" signature read little-endian; any other file is treated as
            // not large-address-aware.
            if (br.ReadInt16() != 0x5A4D) //No MZ Header
                return false;

            // Offset 0x3C of the DOS header holds the file offset of the PE signature.
            br.BaseStream.Position = 0x3C;
            int peloc = br.ReadInt32();

            br.BaseStream.Position = peloc;
            // 0x4550 is the "PE\0\0" signature read as a little-endian Int32.
            if (br.ReadInt32() != 0x4550) //No PE header
                return false;

            // Skips Machine, NumberOfSections, TimeDateStamp, PointerToSymbolTable,
            // NumberOfSymbols and SizeOfOptionalHeader (0x12 bytes) to reach the Characteristics
            // field of the COFF header.
            br.BaseStream.Position += 0x12;
            return ((br.ReadInt16() & 0x0020) == 0x0020); // 0x0020 : LARGEADDRESSAWARE
        }
    }
}
