/*
 * Sends commands to another top-level window through the user32 SendMessage call. The two data
 * helpers pack a payload into unmanaged memory, wrap it in a COPYDATASTRUCT, send WM_COPYDATA and
 * then free both blocks. Freeing right after the call works because SendMessage returns only once
 * the receiving window has handled the message, and WM_COPYDATA hands the receiver its own copy of
 * the data.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class SendMessageClass
    {
        const int WM_COPYDATA = 0x004A;
        const int WM_CLOSE = 0x0010;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        public static void SendMessageGeneric(IntPtr handle, int msg, IntPtr wparam, IntPtr lparam)
        {
            SendMessage(handle, msg, wparam, lparam);
        }

        public static void SendMessageWithData(IntPtr destHandle, string str, IntPtr srcHandle)
        {
            COPYDATASTRUCT copyData;

            copyData.dwData = srcHandle;
            copyData.cbData = str.Length;
            copyData.lpData = Marshal.StringToCoTaskMemAnsi(str);

            var copyDataStructPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(copyData));
            Marshal.StructureToPtr(copyData, copyDataStructPtr, true);

            SendMessage(destHandle, WM_COPYDATA, IntPtr.Zero, copyDataStructPtr);

            Marshal.FreeCoTaskMem(copyData.lpData);
            Marshal.FreeCoTaskMem(copyDataStructPtr);
        }

        public static void SendMessageWithDataUsingHGlobal(IntPtr destHandle, string str, COMMANDSTRUCT cmd)
        {
            COPYDATASTRUCT copyData;

            copyData.dwData = IntPtr.Zero;
            // cbAppFile carries the real string length, because File is padded with spaces up to
            // 255 characters when the string is shorter.
            cmd.cbAppFile = str.Length;
            cmd.File = str.PadRight(255).ToCharArray();

            IntPtr structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(cmd));
            Marshal.StructureToPtr(cmd, structPtr, true);

            // cbData is the marshalled size of the whole COMMANDSTRUCT, not the string length,
            // because lpData points at the packed command block.
            copyData.cbData = Marshal.SizeOf(cmd);
            copyData.lpData = structPtr;

            var dwDataPtr = Marshal.AllocHGlobal(Marshal.SizeOf(copyData));
            Marshal.StructureToPtr(copyData, dwDataPtr, true);

            SendMessage(destHandle, WM_COPYDATA, IntPtr.Zero, dwDataPtr);

            Marshal.FreeHGlobal(copyData.lpData);
            Marshal.FreeHGlobal(dwDataPtr);
        }
    }
}
