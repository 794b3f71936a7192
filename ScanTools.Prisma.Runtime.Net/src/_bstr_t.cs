/*
 * Frees the BSTR held in a 4-byte struct and clears it.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct _bstr_t
{
    private int m_Data;

    public static unsafe void Uninitialize(_bstr_t* bstr)
    {
        // Read as unsigned, so widening to IntPtr zero-extends.
        uint data = (uint)bstr->m_Data;
        if (data == 0u)
            return;

        Marshal.FreeBSTR(new IntPtr(data));
        // Zeroing makes a repeat call return early.
        bstr->m_Data = 0;
    }
}
