/*
 * Helpers for the native state behind a scanning runtime, all working through raw pointers at
 * fixed offsets. They cover COM interface-pointer slots for the scanning manager, database,
 * document and session info, and reference-counted ANSI and wide strings whose 16-byte header sits
 * just before the character buffer. They also cover BSTR wrappers that cache an ANSI copy, buffers
 * for marshaling text, and checked memory and arithmetic helpers. Any string write goes through
 * PrepareAnsiWrite or PrepareWideWrite first: a buffer that is unshared and large enough is used
 * in place, and any other is forked or grown on the slow path. All ANSI and wide conversions here
 * use the same code page that GetConversionCodePage returns.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Treats the slot as the interface pointer itself, because the slot's first and only used
    /// field is that pointer.
    /// </summary>
    internal static unsafe ScanToolsPrismaLink.IScanningManager** GetScanningManagerAddress(ScanningManagerPtr* comPtr)
    {
        return (ScanToolsPrismaLink.IScanningManager**)comPtr;
    }

    internal static unsafe ScanningManagerPtr* ConstructScanningManagerPtr(ScanningManagerPtr* comPtr, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(void**)comPtr = null;
        int hr = CreateScanningManagerInstance(comPtr, clsid, pOuter, dwClsContext);
        // A negative HRESULT is raised through _com_issue_error, except for the one code tolerated
        // here; in that case the slot stays null, so callers must still test it.
        if (hr < 0 && hr != unchecked((int)0x80004002))
        {
            _com_issue_error(hr);
        }
        return comPtr;
    }

    internal static unsafe int DispatchMessage(tagMSG* lpMsg)
    {
        return DispatchMessageW(lpMsg);
    }

    internal static unsafe CaldeviaImageHapiParameters* InitializeHapiParameters(CaldeviaImageHapiParameters* parameters)
    {
        // Produces the default, unpopulated form: the leading flag byte is 0 and every field is
        // zero. The other overload writes the same offsets with caller values and sets the flag to
        // 1.
        byte* p = (byte*)parameters;
        *(sbyte*)p = 0;
        *(int*)(p + 4) = 0;
        *(sbyte*)(p + 8) = 0;
        *(sbyte*)(p + 9) = 0;
        *(int*)(p + 12) = 0;
        *(int*)(p + 16) = 0;
        return parameters;
    }

    internal static unsafe CClipRenderOptions* InitializeClipRenderOptions(CClipRenderOptions* options)
    {
        // Fills the options at fixed byte offsets, mixing single-byte flags with 4-byte integers.
        // Every field is zeroed except the int at offset 40, which starts at 1.
        byte* p = (byte*)options;
        *(sbyte*)p = 0;
        *(sbyte*)(p + 1) = 0;
        *(sbyte*)(p + 2) = 0;
        *(sbyte*)(p + 3) = 0;
        *(int*)(p + 4) = 0;
        *(sbyte*)(p + 8) = 0;
        *(sbyte*)(p + 9) = 0;
        *(sbyte*)(p + 10) = 0;
        *(sbyte*)(p + 11) = 0;
        *(sbyte*)(p + 12) = 0;
        *(int*)(p + 16) = 0;
        *(sbyte*)(p + 20) = 0;
        *(sbyte*)(p + 21) = 0;
        *(int*)(p + 24) = 0;
        *(int*)(p + 28) = 0;
        *(int*)(p + 32) = 0;
        *(int*)(p + 36) = 0;
        *(int*)(p + 40) = 1;
        *(sbyte*)(p + 44) = 0;
        *(sbyte*)(p + 45) = 0;
        *(sbyte*)(p + 46) = 0;
        return options;
    }

    internal static unsafe CaldeviaImageHapiParameters* InitializeHapiParameters(CaldeviaImageHapiParameters* parameters, Renvivik.ScanTools.RALMEFEN.HAPI_ProcessingType mapType, [MarshalAs(UnmanagedType.U1)] bool bitoneContrast, byte bitoneThreshold, uint dataType, int BackroundOffset)
    {
        // Same layout as the default overload, but the flag byte at 0 is set to 1 and the fields
        // are filled: map type at 4, contrast flag at 8, threshold byte at 9, background offset at
        // 12 and data type at 16.
        byte* p = (byte*)parameters;
        *(sbyte*)p = 1;
        *(uint*)(p + 4) = (uint)mapType;
        *(bool*)(p + 8) = bitoneContrast;
        *(p + 9) = bitoneThreshold;
        *(int*)(p + 12) = BackroundOffset;
        *(uint*)(p + 16) = dataType;
        return parameters;
    }

    internal static int From(Renvivik.ScanTools.Prisma.ApplicationDefinition.ClipRotation cr)
    {
        // Maps a rotation to degrees: None 0, Right 90, UpsideDown 180, Left 270. Any other enum
        // value falls to the default and is treated like None.
        switch (cr)
        {
            case Renvivik.ScanTools.Prisma.ApplicationDefinition.ClipRotation.None:
                return 0;
            case Renvivik.ScanTools.Prisma.ApplicationDefinition.ClipRotation.Right:
                return 90;
            case Renvivik.ScanTools.Prisma.ApplicationDefinition.ClipRotation.UpsideDown:
                return 180;
            case Renvivik.ScanTools.Prisma.ApplicationDefinition.ClipRotation.Left:
                return 270;
            default:
                return 0;
        }
    }

    internal static int IdFromFieldOffset(Renvivik.ScanTools.Prisma.ApplicationDefinition.Document document, Renvivik.ScanTools.Prisma.ApplicationDefinition.Field field, int charOffsetInField)
    {
        // The result is whatever the document reports as the start index for that character offset
        // inside the field; no check is made here.
        return document.StartIndexOfField(field, charOffsetInField);
    }

    internal static unsafe msclr.interop.details.AnsiCharMarshaler* ConstructAnsiCharMarshaler(msclr.interop.details.AnsiCharMarshaler* marshaler, uint _size)
    {
        *(void**)marshaler = AllocateStringBuffer(_size);
        return marshaler;
    }

    internal static unsafe void DestroyAnsiCharMarshaler(msclr.interop.details.AnsiCharMarshaler* marshaler)
    {
        FreeStringBuffer(*(void**)marshaler);
    }

    internal static unsafe sbyte* GetAnsiMarshalPointer(msclr.interop.details.AnsiCharMarshaler* marshaler)
    {
        return *(sbyte**)marshaler;
    }

    internal static unsafe sbyte* ReleaseAnsiMarshalPointer(msclr.interop.details.AnsiCharMarshaler* marshaler)
    {
        // Ownership moves to the caller: the slot is nulled so that a later
        // DestroyAnsiCharMarshaler frees nothing for this buffer.
        sbyte* buffer = *(sbyte**)marshaler;
        *(sbyte**)marshaler = null;
        return buffer;
    }

    internal static unsafe std.CharAllocator* CopyCharAllocator(std.CharAllocator* allocator, std.CharAllocator* source)
    {
        // Has nothing to copy, so it returns the target as is.
        return allocator;
    }

    internal static unsafe sbyte* AnsiStringToPointer(ATL.AnsiSimpleString* str)
    {
        return *(sbyte**)str;
    }

    internal static unsafe ATL.CStringData* GetAnsiStringData(ATL.AnsiSimpleString* str)
    {
        // The string object stores a pointer to its characters, and the CStringData header
        // occupies the 16 bytes just before it. Backing up 16 bytes reaches the header.
        return (ATL.CStringData*)(*(byte**)str - 16);
    }

    internal static unsafe void DestroyAnsiString(ATL.AnsiString* str)
    {
        ReleaseAnsiString((ATL.AnsiSimpleString*)str);
    }

    internal static unsafe DatabasePtr* InitializeDatabasePtr(DatabasePtr* databasePtr)
    {
        *(void**)databasePtr = null;
        return databasePtr;
    }

    internal static unsafe void DestroyAnsiPath(ATL.AnsiPath* path)
    {
        ReleaseAnsiString((ATL.AnsiSimpleString*)path);
    }

    internal static unsafe int AppendToAnsiPath(ATL.AnsiPath* path, sbyte* pszMore)
    {
        // Reserves a writable buffer of at least 260 characters before the shell path call edits
        // it in place. The release afterwards brings the string's stored length back in line with
        // the edited text.
        int result = PathAppendA(PrepareAnsiWrite((ATL.AnsiSimpleString*)path, 260), pszMore);
        ReleaseAnsiBuffer((ATL.AnsiSimpleString*)path, -1);
        return result;
    }

    internal static unsafe int AddAnsiPathExtension(ATL.AnsiPath* path, sbyte* pszExtension)
    {
        // Follows the same reserve, edit, release sequence as AppendToAnsiPath, and returns the
        // shell call's result unchanged.
        int result = PathAddExtensionA(PrepareAnsiWrite((ATL.AnsiSimpleString*)path, 260), pszExtension);
        ReleaseAnsiBuffer((ATL.AnsiSimpleString*)path, -1);
        return result;
    }

    internal static unsafe void AddAnsiPathBackslash(ATL.AnsiPath* path)
    {
        // Follows the same reserve and release steps; the shell call's return value is dropped.
        PathAddBackslashA(PrepareAnsiWrite((ATL.AnsiSimpleString*)path, 260));
        ReleaseAnsiBuffer((ATL.AnsiSimpleString*)path, -1);
    }

    internal static unsafe ATL.AnsiPath* ConstructAnsiPath(ATL.AnsiPath* path, sbyte* pszPath)
    {
        ConstructAnsiString((ATL.AnsiString*)path, pszPath);
        return path;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DatabasePtrIsValid(DatabasePtr* databasePtr)
    {
        bool isValid;
        // Valid means only that the slot holds a non-null interface pointer; the interface is not
        // queried.
        if (*(void**)databasePtr == null)
        {
            isValid = false;
        }
        else
        {
            isValid = true;
        }
        return isValid;
    }

    internal static unsafe ScanToolsPrismaLink.IDatabase* GetDatabaseChecked(DatabasePtr* databasePtr)
    {
        // The checked form raises a COM error through _com_issue_error when the slot is null.
        // GetDatabase returns the raw pointer, null included.
        ScanToolsPrismaLink.IDatabase* database = *(ScanToolsPrismaLink.IDatabase**)databasePtr;
        if (database != null)
        {
            return database;
        }
        _com_issue_error(unchecked((int)0x80004003));
        return null;
    }

    internal static unsafe ScanToolsPrismaLink.IDatabase* GetDatabase(DatabasePtr* databasePtr)
    {
        return *(ScanToolsPrismaLink.IDatabase**)databasePtr;
    }

    internal static unsafe ATL.PointerHolder* InitializePointerHolder(ATL.PointerHolder* holder)
    {
        *(void**)holder = null;
        return holder;
    }

    internal static unsafe ATL.SessionInfoObject* GetSessionInfoObject(ATL.SessionInfoPtr* sessionInfoPtr)
    {
        return *(ATL.SessionInfoObject**)sessionInfoPtr;
    }

    internal static unsafe ScanToolsPrismaLink.ISessionInfo* GetSessionInfo(ATL.SessionInfoPtr* sessionInfoPtr)
    {
        return *(ScanToolsPrismaLink.ISessionInfo**)sessionInfoPtr;
    }

    internal static unsafe char* WideStringToPointer(ATL.WideSimpleString* str)
    {
        return *(char**)str;
    }

    internal static unsafe ATL.AnsiString* ConstructAnsiString(ATL.AnsiString* str, ATL.AnsiString* strSrc)
    {
        // The new string does not build its own header; it takes the header returned by
        // CloneAnsiStringData for the source and then points 16 bytes past it, at the character
        // buffer.
        ATL.CStringData* sourceData = CloneAnsiStringData((ATL.CStringData*)(*(byte**)strSrc - 16));
        *(byte**)str = (byte*)sourceData + 16;
        return str;
    }

    internal static unsafe sbyte* GetAnsiBuffer(ATL.AnsiSimpleString* str, int nMinBufferLength)
    {
        return PrepareAnsiWrite(str, nMinBufferLength);
    }

    internal static unsafe ScanToolsPrismaLink.IDocument* GetDocumentChecked(DocumentPtr* documentPtr)
    {
        // Follows the same null-checked pattern as GetDatabaseChecked, but for the document slot.
        ScanToolsPrismaLink.IDocument* document = *(ScanToolsPrismaLink.IDocument**)documentPtr;
        if (document != null)
        {
            return document;
        }
        _com_issue_error(unchecked((int)0x80004003));
        return null;
    }

    internal static unsafe ATL.IAtlStringMgr* GetDefaultStringManager()
    {
        return GetStringManager();
    }

    internal static unsafe ATL.SessionInfoPtr* InitializeSessionInfoPtr(ATL.SessionInfoPtr* sessionInfoPtr)
    {
        *(void**)sessionInfoPtr = null;
        return sessionInfoPtr;
    }

    internal static unsafe ATL.WideString* ConstructWideString(ATL.WideString* str, char* pch, int nLength, ATL.IAtlStringMgr* pStringMgr)
    {
        ConstructWideSimpleString((ATL.WideSimpleString*)str, pch, nLength, pStringMgr);
        return str;
    }

    internal static unsafe char* GetWideStringPointer(ATL.WideSimpleString* str)
    {
        return *(char**)str;
    }

    internal static unsafe char* GetWideBuffer(ATL.WideSimpleString* str, int nMinBufferLength)
    {
        return PrepareWideWrite(str, nMinBufferLength);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LoadStringFromResourceId(ATL.AnsiString* str, void* pv)
    {
        bool loaded = false;
        // A non-null value whose bits above the low 16 are all clear is treated as a numeric
        // resource id rather than a string pointer. For example, 0x0065 qualifies and 0x10065 does
        // not.
        if (pv != null && ((nint)pv & -65536) == 0)
        {
            uint id = (ushort)(nint)pv;
            HINSTANCE__* instance = FindResourceInstance(id, 0);
            if (instance != null)
            {
                // The string is loaded only if some module holds the id. The method still returns
                // true once pv looked like an id, whether or not anything was loaded.
                LoadAnsiString(str, instance, id);
            }
            loaded = true;
        }
        return loaded;
    }

    internal static unsafe sbyte* PrepareAnsiWrite(ATL.AnsiSimpleString* str, int nLength)
    {
        // A negative length raises an HRESULT through ThrowHResult before the header is read.
        if (nLength < 0)
        {
            ThrowHResult(unchecked((int)0x80070057));
        }
        byte* data = *(byte**)str - 16;
        // The header holds the data length at offset 4, the allocated length at 8 and the
        // reference count at 12.
        int references = *(int*)(data + 12);
        int allocLength = *(int*)(data + 8);
        // The OR is negative if either term is negative, that is, if the count exceeds 1 or the
        // buffer is too small. For example, count 1, allocated 64 and requested 100 gives 0 | -36,
        // which is negative, so the slow path runs. Count 1, allocated 64 and requested 50 keeps
        // the fast path.
        if (((1 - references) | (allocLength - nLength)) < 0)
        {
            PrepareAnsiWriteSlow(str, nLength);
        }
        return *(sbyte**)str;
    }

    internal static unsafe int GetAnsiLength(sbyte* psz, uint sizeInXChar)
    {
        if (psz == null)
        {
            return 0;
        }
        // A null pointer counts as length 0. Otherwise strnlen stops at sizeInXChar, so an
        // unterminated buffer yields at most that bound.
        return (int)strnlen(psz, sizeInXChar);
    }

    internal static unsafe ATL.AnsiSimpleString* ConstructAnsiSimpleString(ATL.AnsiSimpleString* str, ATL.AnsiSimpleString* strSrc)
    {
        ATL.CStringData* sourceData = (ATL.CStringData*)(*(byte**)strSrc - 16);
        *(byte**)str = (byte*)CloneAnsiStringData(sourceData) + 16;
        return str;
    }

    internal static unsafe void ConvertWideToAnsi(sbyte* pszDest, int nDestLength, char* pszSrc, int nSrcLength)
    {
        WideCharToMultiByte(3u, 0u, pszSrc, nSrcLength, pszDest, nDestLength, null, null);
    }

    internal static unsafe int GetAnsiLengthOfWide(char* pszSource)
    {
        // A source length of -1 makes the count include the terminator, so 1 is subtracted. For
        // "abc" the call returns 4 and this returns 3.
        return WideCharToMultiByte(3u, 0u, pszSource, -1, null, 0, null, null) - 1;
    }

    internal static unsafe char* PrepareWideWrite(ATL.WideSimpleString* str, int nLength)
    {
        if (nLength < 0)
        {
            ThrowHResult(unchecked((int)0x80070057));
        }
        byte* data = *(byte**)str - 16;
        int references = *(int*)(data + 12);
        int allocLength = *(int*)(data + 8);
        // Uses the same test as PrepareAnsiWrite: a shared buffer or one smaller than requested
        // takes the slow path. Otherwise the existing buffer is returned for writing.
        if (((1 - references) | (allocLength - nLength)) < 0)
        {
            PrepareWideWriteSlow(str, nLength);
        }
        return *(char**)str;
    }

    internal static unsafe int LoadAnsiString(ATL.AnsiString* str, uint nID)
    {
        HINSTANCE__* instance = FindResourceInstance(nID, 0);
        if (instance == null)
        {
            // Returns 0 when no module holds the id, without touching the string.
            return 0;
        }
        return LoadAnsiString(str, instance, nID);
    }

    internal static unsafe ATL.AnsiString* AssignAnsiString(ATL.AnsiString* str, sbyte* pszSrc)
    {
        int length;
        if (pszSrc == null)
        {
            length = 0;
        }
        else
        {
            // Null counts as length 0. Otherwise the length is found by scanning to the
            // terminator, and the explicit-length SetAnsiString does the copy.
            sbyte* end = pszSrc;
            while (*end != 0)
            {
                end++;
            }
            length = (int)(end - pszSrc);
        }
        SetAnsiString((ATL.AnsiSimpleString*)str, pszSrc, length);
        return str;
    }

    internal static unsafe void PrepareAnsiWriteSlow(ATL.AnsiSimpleString* str, int nLength)
    {
        byte* data = *(byte**)str - 16;
        // The request is raised to the current data length so that growing or forking never
        // truncates existing characters.
        int dataLength = *(int*)(data + 4);
        if (dataLength > nLength)
        {
            nLength = dataLength;
        }
        // A shared buffer (count above 1) is forked into a private copy of the needed size, so
        // other holders of the data keep the old text. An unshared buffer is only reallocated when
        // it is too small.
        if (*(int*)(data + 12) > 1)
        {
            ForkAnsiString(str, nLength);
        }
        else
        {
            int allocLength = *(int*)(data + 8);
            if (allocLength < nLength)
            {
                int newLength = allocLength;
                // Grows by half while the allocation is at most 2^30, and by a fixed 1048576 above
                // that. If the result is still below the request, the request wins. For example,
                // allocated 100 and requested 120 gives 150; requested 200 gives 200.
                if (newLength > 1073741824)
                {
                    newLength += 1048576;
                }
                else
                {
                    newLength += newLength / 2;
                }
                if (newLength < nLength)
                {
                    newLength = nLength;
                }
                ReallocateAnsiString(str, newLength);
            }
        }
    }

    internal static unsafe HINSTANCE__* FindStringResourceInstance(uint nID)
    {
        return FindResourceInstance(nID, 0);
    }

    internal static unsafe void PrepareWideWriteSlow(ATL.WideSimpleString* str, int nLength)
    {
        byte* data = *(byte**)str - 16;
        int dataLength = *(int*)(data + 4);
        if (dataLength > nLength)
        {
            nLength = dataLength;
        }
        // Mirrors PrepareAnsiWriteSlow for wide strings. The lengths in the header are counted in
        // characters, and the reallocation is delegated to ReallocateWideString.
        if (*(int*)(data + 12) > 1)
        {
            ForkWideString(str, nLength);
        }
        else
        {
            int allocLength = *(int*)(data + 8);
            if (allocLength < nLength)
            {
                int newLength = allocLength;
                if (newLength > 1073741824)
                {
                    newLength += 1048576;
                }
                else
                {
                    newLength += newLength / 2;
                }
                if (newLength < nLength)
                {
                    newLength = nLength;
                }
                ReallocateWideString(str, newLength);
            }
        }
    }

    internal static void ThrowAnsiOutOfMemory()
    {
        ThrowHResult(unchecked((int)0x8007000E));
    }

    internal static unsafe void CopyAnsiChars(sbyte* pchDest, uint nDestLen, sbyte* pchSrc, int nChars)
    {
        // The character count doubles as the byte count here, since ANSI characters are one byte
        // each.
        CopyMemoryChecked(pchDest, nDestLen, pchSrc, (uint)nChars);
    }

    internal static unsafe ATL.AnsiSimpleString* AssignAnsiSimpleString(ATL.AnsiSimpleString* str, sbyte* pszSrc)
    {
        int length;
        if (pszSrc == null)
        {
            length = 0;
        }
        else
        {
            sbyte* end = pszSrc;
            while (*end != 0)
            {
                end++;
            }
            length = (int)(end - pszSrc);
        }
        SetAnsiString(str, pszSrc, length);
        return str;
    }

    internal static unsafe int GetAnsiLengthOfWide(char* pszSource, int nLength)
    {
        // Unlike the one-argument overload, nothing is subtracted: with an explicit length and no
        // terminator in range, the count covers exactly those characters.
        return WideCharToMultiByte(3u, 0u, pszSource, nLength, null, 0, null, null);
    }

    internal static unsafe void SetAnsiString(ATL.AnsiSimpleString* str, sbyte* pszSrc)
    {
        int length;
        if (pszSrc == null)
        {
            length = 0;
        }
        else
        {
            sbyte* end = pszSrc;
            while (*end != 0)
            {
                end++;
            }
            length = (int)(end - pszSrc);
        }
        SetAnsiString(str, pszSrc, length);
    }

    internal static unsafe int GetAnsiLength(sbyte* psz)
    {
        if (psz == null)
        {
            return 0;
        }
        sbyte* end = psz;
        while (*end != 0)
        {
            end++;
        }
        return (int)(end - psz);
    }

    internal static unsafe void MoveAnsiChars(sbyte* pchDest, uint nDestLen, sbyte* pchSrc, int nChars)
    {
        MoveMemoryChecked(pchDest, nDestLen, pchSrc, (uint)nChars);
    }

    internal static unsafe sbyte* GetAnsiStringPointer(ATL.AnsiSimpleString* str)
    {
        return *(sbyte**)str;
    }

    internal static unsafe DatabasePtr* ConstructDatabasePtr(DatabasePtr* databasePtr, IUnknown* p)
    {
        *(void**)databasePtr = null;
        int hr = QueryDatabaseInterface(databasePtr, p);
        // Uses the same cleared-slot and tolerated-code pattern as ConstructScanningManagerPtr,
        // but obtains the database interface from an existing IUnknown.
        if (hr < 0 && hr != unchecked((int)0x80004002))
        {
            _com_issue_error(hr);
        }
        return databasePtr;
    }

    internal static unsafe ATL.WideString* AssignWideString(ATL.WideString* str, char* pszSrc)
    {
        int length;
        if (pszSrc == null)
        {
            length = 0;
        }
        else
        {
            // Null counts as length 0. Otherwise the wide length comes from scanning to the '\0'
            // terminator.
            char* end = pszSrc;
            while (*end != '\0')
            {
                end++;
            }
            length = (int)(end - pszSrc);
        }
        SetWideString((ATL.WideSimpleString*)str, pszSrc, length);
        return str;
    }

    internal static unsafe ATL.WideSimpleString* AssignWideSimpleString(ATL.WideSimpleString* str, char* pszSrc)
    {
        int length;
        if (pszSrc == null)
        {
            length = 0;
        }
        else
        {
            char* end = pszSrc;
            while (*end != '\0')
            {
                end++;
            }
            length = (int)(end - pszSrc);
        }
        SetWideString(str, pszSrc, length);
        return str;
    }

    internal static unsafe void SetWideString(ATL.WideSimpleString* str, char* pszSrc)
    {
        int length;
        if (pszSrc == null)
        {
            length = 0;
        }
        else
        {
            char* end = pszSrc;
            while (*end != '\0')
            {
                end++;
            }
            length = (int)(end - pszSrc);
        }
        SetWideString(str, pszSrc, length);
    }

    internal static unsafe int GetWideLength(char* psz)
    {
        if (psz == null)
        {
            return 0;
        }
        char* end = psz;
        while (*end != '\0')
        {
            end++;
        }
        return (int)(end - psz);
    }

    internal static unsafe void MoveWideChars(char* pchDest, uint nDestLen, char* pchSrc, int nChars)
    {
        // Sizes are doubled into bytes because each wide char is 2 bytes. For example, 5 chars
        // with room for 8 becomes a 10-byte move into a 16-byte destination.
        MoveMemoryChecked(pchDest, nDestLen << 1, pchSrc, (uint)(nChars << 1));
    }

    internal static unsafe string MarshalAnsiPointerToString(sbyte** _from_object)
    {
        sbyte* source = *_from_object;
        string result;
        // A null source becomes a null managed string. Otherwise the length is found by scanning
        // to the terminator before conversion.
        if (source == null)
        {
            result = null;
        }
        else
        {
            sbyte* end = source;
            while (*end != 0)
            {
                end++;
            }
            int length = (int)(end - source);
            result = AnsiToManagedString(source, (uint)length);
        }
        return result;
    }

    internal static unsafe string MarshalAnsiToString(std.MarshalTag tag, sbyte* _from_object)
    {
        // Follows the same null-to-null and scan-for-length rule as MarshalAnsiPointerToString;
        // the tag parameter only selects this overload.
        if (_from_object == null)
        {
            return null;
        }
        sbyte* end = _from_object;
        while (*end != 0)
        {
            end++;
        }
        int length = (int)(end - _from_object);
        return AnsiToManagedString(_from_object, (uint)length);
    }

    internal static unsafe uint GetWideBufferSize(sbyte* _str, uint _count)
    {
        // Counts above int.MaxValue are rejected because the Win32 call takes an int length.
        if (_count > 2147483647u)
        {
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        }
        uint size = (uint)MultiByteToWideChar(3u, 0u, _str, (int)_count, null, 0);
        // A zero result for non-empty input means the conversion failed. An empty input gives size
        // 0 and returns 1, which is room for the terminator alone.
        if (size == 0u && _count != 0u)
        {
            throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
        }
        return size + 1u;
    }

    internal static unsafe msclr.interop.details.WideCharMarshaler* ConstructWideCharMarshaler(msclr.interop.details.WideCharMarshaler* marshaler, uint _size)
    {
        uint byteCount;
        // Converts characters to bytes. Any size above int.MaxValue saturates to uint.MaxValue
        // rather than letting the shift wrap to a small byte count.
        if (_size <= 2147483647u)
        {
            byteCount = _size << 1;
        }
        else
        {
            byteCount = uint.MaxValue;
        }
        *(void**)marshaler = AllocateStringBuffer(byteCount);
        return marshaler;
    }

    internal static unsafe void DestroyWideCharMarshaler(msclr.interop.details.WideCharMarshaler* marshaler)
    {
        FreeStringBuffer(*(void**)marshaler);
    }

    internal static unsafe void ConvertAnsiToWide(char* _dest, uint _size, sbyte* _src, uint _count)
    {
        if (_size > 2147483647u || _count > 2147483647u)
        {
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        }
        uint written = (uint)MultiByteToWideChar(3u, 0u, _src, (int)_count, _dest, (int)_size);
        // Written must leave room for the terminator, so written >= _size fails. Zero written
        // fails unless _size is 1. For example, _size 10 with 9 characters produced gives written
        // 9, and _dest[9] becomes '\0'.
        if (written >= _size || (written == 0u && _size != 1u))
        {
            throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
        }
        _dest[written] = '\0';
    }

    internal static unsafe char* GetWideMarshalPointer(msclr.interop.details.WideCharMarshaler* marshaler)
    {
        return *(char**)marshaler;
    }

    internal static unsafe int MoveMemoryChecked(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
    {
        // A zero-size move succeeds before any pointer check, so null pointers are accepted when
        // nothing is moved.
        if (_SourceSize == 0u)
        {
            return 0;
        }
        if (_Destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        // When the destination is smaller than the source, errno is set to 34, the
        // invalid-parameter handler runs and nothing is copied. The null-pointer cases above use
        // 22 instead.
        if (_DestinationSize < _SourceSize)
        {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    internal static unsafe ATL.ATLSTRINGRESOURCEIMAGE* FindStringResourceImage(HINSTANCE__* hInstance, uint id)
    {
        // Looks up the resource block numbered (id >> 4) + 1, so ids 0–15 fall in block 1 and
        // 16–31 in block 2; id 35 gives block 3. The full id is then passed on to pick the entry
        // inside the block.
        HRSRC__* resource = FindResourceW(hInstance, (ushort)((id >> 4) + 1u), 6);
        if (resource == null)
        {
            return null;
        }
        return GetStringResourceImage(hInstance, resource, id);
    }

    internal static unsafe ATL.ATLSTRINGRESOURCEIMAGE* FindStringResourceImage(HINSTANCE__* hInstance, uint id, ushort wLanguage)
    {
        // Does the same block lookup as the other overload, restricted to the given language.
        HRSRC__* resource = FindResourceExW(hInstance, 6, (ushort)((id >> 4) + 1u), wLanguage);
        if (resource == null)
        {
            return null;
        }
        return GetStringResourceImage(hInstance, resource, id);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringDataShared(ATL.CStringData* data)
    {
        // Shared means the reference count at offset 12 is above 1. Locked data, which has a
        // negative count, is reported by IsStringDataLocked instead.
        return *(int*)((byte*)data + 12) > 1;
    }

    internal static unsafe void ConvertAnsiToWideChars(char* pszDest, int nDestLength, sbyte* pszSrc, int nSrcLength)
    {
        MultiByteToWideChar(3u, 0u, pszSrc, nSrcLength, pszDest, nDestLength);
    }

    internal static uint GetConversionCodePage()
    {
        // This is the same code page value that every ANSI/wide conversion in this class passes.
        return 3u;
    }

    internal static unsafe int GetWideLengthOfAnsi(sbyte* pszSrc, int nLength)
    {
        return MultiByteToWideChar(3u, 0u, pszSrc, nLength, null, 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringDataLocked(ATL.CStringData* data)
    {
        return *(int*)((byte*)data + 12) < 0;
    }

    internal static void ThrowWideOutOfMemory()
    {
        ThrowHResult(unchecked((int)0x8007000E));
    }

    internal static unsafe void CopyWideChars(char* pchDest, uint nDestLen, char* pchSrc, int nChars)
    {
        // Both lengths are doubled into bytes for the checked copy, as in MoveWideChars.
        CopyMemoryChecked(pchDest, nDestLen << 1, pchSrc, (uint)(nChars << 1));
    }

    internal static unsafe void AttachWideData(ATL.WideSimpleString* str, ATL.CStringData* pData)
    {
        *(byte**)str = (byte*)pData + 16;
    }

    internal static unsafe ATL.WideSimpleString* ConstructWideSimpleString(ATL.WideSimpleString* str, ATL.WideSimpleString* strSrc)
    {
        // Sets up the copy the same way as the ANSI version: the header comes from
        // CloneWideStringData, and the string points 16 bytes past it.
        ATL.CStringData* sourceData = (ATL.CStringData*)(*(byte**)strSrc - 16);
        *(byte**)str = (byte*)CloneWideStringData(sourceData) + 16;
        return str;
    }

    internal static unsafe ATL.WideString* ConstructWideString(ATL.WideString* str, ATL.WideString* strSrc)
    {
        ATL.CStringData* sourceData = CloneWideStringData((ATL.CStringData*)(*(byte**)strSrc - 16));
        *(byte**)str = (byte*)sourceData + 16;
        return str;
    }

    internal static unsafe sbyte* AddPathBackslash(sbyte* pszPath)
    {
        return PathAddBackslashA(pszPath);
    }

    internal static unsafe int AddPathExtension(sbyte* pszPath, sbyte* pszExtension)
    {
        return PathAddExtensionA(pszPath, pszExtension);
    }

    internal static unsafe int AppendToPath(sbyte* pszPath, sbyte* pszMore)
    {
        return PathAppendA(pszPath, pszMore);
    }

    internal static unsafe DocumentPtr* ConstructDocumentPtr(DocumentPtr* documentPtr, IUnknown* p)
    {
        *(void**)documentPtr = null;
        int hr = QueryDocumentInterface(documentPtr, p);
        if (hr < 0 && hr != unchecked((int)0x80004002))
        {
            _com_issue_error(hr);
        }
        return documentPtr;
    }

    internal static unsafe ScanToolsPrismaLink.IDocument* GetDocument(DocumentPtr* documentPtr)
    {
        return *(ScanToolsPrismaLink.IDocument**)documentPtr;
    }

    internal static unsafe void* GetStringDataBuffer(ATL.CStringData* data)
    {
        // The character buffer starts directly after the 16-byte header; the attach methods below
        // use the same offset.
        return (byte*)data + 16;
    }

    internal static unsafe void AttachAnsiData(ATL.AnsiSimpleString* str, ATL.CStringData* pData)
    {
        *(byte**)str = (byte*)pData + 16;
    }

    internal static unsafe void* HeapAllocate(ATL.CWin32Heap* heap, uint nBytes)
    {
        // The Win32 heap handle is read from offset 4 of the heap object; the size and free calls
        // here use the same slot.
        return HeapAlloc(*(void**)((byte*)heap + 4), 0u, nBytes);
    }

    internal static unsafe void HeapRelease(ATL.CWin32Heap* heap, void* p)
    {
        // A null pointer is ignored, so releasing a never-allocated block does nothing.
        if (p != null)
        {
            HeapFree(*(void**)((byte*)heap + 4), 0u, p);
        }
    }

    internal static unsafe uint HeapGetSize(ATL.CWin32Heap* heap, void* p)
    {
        return HeapSize(*(void**)((byte*)heap + 4), 0u, p);
    }

    internal static unsafe int MultiplyUInt(uint* piResult, uint iLeft, uint iRight)
    {
        // The product is computed in 64 bits so that overflow shows as a value above
        // uint.MaxValue. On overflow the error code is returned and *piResult is left untouched.
        ulong product = (ulong)iLeft * iRight;
        if (product > uint.MaxValue)
        {
            return unchecked((int)0x80070216);
        }
        *piResult = (uint)product;
        return 0;
    }

    internal static unsafe int AddUInt(uint* ptResult, uint tLeft, uint tRight)
    {
        // Checks for overflow before adding. For example, tLeft 0xFFFFFFF0 with tRight 0x20 fails,
        // because only 0xF remains.
        if (uint.MaxValue - tLeft < tRight)
        {
            return unchecked((int)0x80070216);
        }
        *ptResult = tLeft + tRight;
        return 0;
    }

    internal static unsafe int AddInt(int* ptResult, int tLeft, int tRight)
    {
        // The guard covers overflow past int.MaxValue, which applies to non-negative tLeft.
        if (int.MaxValue - tLeft < tRight)
        {
            return unchecked((int)0x80070216);
        }
        *ptResult = tLeft + tRight;
        return 0;
    }

    internal static int AlignUp(int n, uint nAlign)
    {
        // Rounds n up to a multiple of nAlign, which must be a power of two for the mask to work.
        // For example, n 13 with nAlign 8 gives 20 & ~7 = 16.
        return ((int)nAlign + n - 1) & ~((int)nAlign - 1);
    }

    internal static unsafe int MultiplySize(uint* piResult, uint iLeft, uint iRight)
    {
        ulong product = (ulong)iLeft * iRight;
        if (product > uint.MaxValue)
        {
            return unchecked((int)0x80070216);
        }
        *piResult = (uint)product;
        return 0;
    }

    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint result;
        // Zero and values that are already negative as int pass through unchanged. A positive code
        // keeps its low 16 bits under the 0x8007 prefix, so 5 becomes 0x80070005.
        if ((int)x <= 0)
        {
            result = x;
        }
        else
        {
            result = (x & 0xFFFFu) | 0x80070000u;
        }
        return (int)result;
    }

    internal static unsafe int AddSize(uint* ptResult, uint tLeft, uint tRight)
    {
        if (uint.MaxValue - tLeft < tRight)
        {
            return unchecked((int)0x80070216);
        }
        *ptResult = tLeft + tRight;
        return 0;
    }

    internal static unsafe ATL.IAtlStringMgr* GetStringManagerInterface(ATL.CAtlStringMgr* manager)
    {
        return (ATL.IAtlStringMgr*)manager;
    }

    internal static unsafe ATL.CNilStringData* InitializeNilStringData(ATL.CNilStringData* nilData)
    {
        // Builds the shared empty-string header: no manager, lengths 0 and a zeroed terminator
        // after the header. The reference count of 2 makes the data count as shared, so any write
        // forks instead of editing the common empty string.
        byte* p = (byte*)nilData;
        *(void**)p = null;
        *(int*)(p + 12) = 2;
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(short*)(p + 16) = 0;
        *(short*)(p + 18) = 0;
        return nilData;
    }

    internal static unsafe void SetNilStringManager(ATL.CNilStringData* nilData, ATL.IAtlStringMgr* pMgr)
    {
        *(ATL.IAtlStringMgr**)nilData = pMgr;
    }

    internal static unsafe void DestroyStringManager(ATL.CAtlStringMgr* manager)
    {
    }

    internal static unsafe ATL.IAtlStringMgr* GetStringTraitsManager()
    {
        return GetStringManager();
    }

    internal static unsafe ATL.AnsiString* ConstructAnsiString(ATL.AnsiString* str)
    {
        ATL.IAtlStringMgr* manager = GetStringManager();
        ConstructAnsiSimpleString((ATL.AnsiSimpleString*)str, manager);
        return str;
    }

    internal static unsafe sbyte* GetAnsiFromBstrData(_bstr_t.Data_t* data)
    {
        // The data block holds the wide BSTR at offset 0, a cached ANSI copy at 4 and a count at
        // 8. The ANSI copy is converted on first request and reused after that.
        sbyte** ansi = (sbyte**)((byte*)data + 4);
        if (*ansi == null)
        {
            *ansi = ConvertBstrToAnsi(*(char**)data);
        }
        return *ansi;
    }

    internal static unsafe sbyte* GetAnsiFromBstr(_bstr_t* bstr)
    {
        _bstr_t.Data_t* data = *(_bstr_t.Data_t**)bstr;
        sbyte* result;
        // A null wrapper yields null. Otherwise this follows the same cache-on-first-use steps as
        // GetAnsiFromBstrData.
        if (data != null)
        {
            sbyte** ansi = (sbyte**)((byte*)data + 4);
            if (*ansi == null)
            {
                *ansi = ConvertBstrToAnsi(*(char**)data);
            }
            result = *ansi;
        }
        else
        {
            result = null;
        }
        return result;
    }

    internal static unsafe void* @new(uint size, void* _Where, Crt.__clr_placement_new_t placement)
    {
        // Placement form: memory is not allocated; the given address is returned so construction
        // happens there.
        return _Where;
    }

    internal static unsafe int GetDataFileHandler(DataFileMgr* manager)
    {
        return *(int*)((byte*)manager + 24);
    }

    internal static unsafe _bstr_t.Data_t* ConstructBstrData(_bstr_t.Data_t* data, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
    {
        *(sbyte**)((byte*)data + 4) = null;
        *(int*)((byte*)data + 8) = 1;
        // With fCopy set, the BSTR is duplicated by byte length, which keeps its exact content.
        // Without it, or with a null input, the given pointer is stored as is.
        if (fCopy && bstr != null)
        {
            char* copy = SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
            *(char**)data = copy;
            if (copy != null)
            {
                return data;
            }
            _com_issue_error(unchecked((int)0x8007000E));
        }
        *(char**)data = bstr;
        return data;
    }

    internal static unsafe _bstr_t* ConstructBstr(_bstr_t* bstrObject, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
    {
        _bstr_t.Data_t* data;
        // Twelve bytes hold the wide pointer, the ANSI cache and the count, matching the offsets
        // written in ConstructBstrData.
        _bstr_t.Data_t* allocated = (_bstr_t.Data_t*)@new(12u);
        bool constructed = false;
        try
        {
            if (allocated != null)
            {
                data = ConstructBstrData(allocated, bstr, fCopy);
            }
            else
            {
                data = null;
            }
            constructed = true;
        }
        finally
        {
            // If ConstructBstrData throws, constructed stays false and the raw allocation is freed
            // here. On success the finally block frees nothing.
            if (!constructed)
            {
                @delete((void*)allocated, 12u);
            }
        }
        *(_bstr_t.Data_t**)bstrObject = data;
        // A failed allocation leaves data null. The null is still stored before the error is
        // raised, so the wrapper never holds a dangling block.
        if (data == null)
        {
            _com_issue_error(unchecked((int)0x8007000E));
        }
        return bstrObject;
    }

    internal static unsafe void* AllocateArray(uint sz)
    {
        return @new(sz);
    }
}
