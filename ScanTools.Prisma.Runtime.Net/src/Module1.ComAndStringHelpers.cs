/*
 * Works on native COM and ATL string blocks and COM interface-pointer holders through raw pointer
 * offsets, alongside a few managed helpers that set LEADTOOLS codec network options and turn
 * LEADTOOLS failures into InternalException. InitDataFromString and AssignNewDataFromString build
 * string blocks, ReleaseData empties them, and ReleaseDataAndFree can also free the block. The
 * interface holders share one convention: a zero first word means empty, Assign methods zero the
 * slot before filling it, Has methods test that word, and checked Get methods pass a fixed code to
 * _com_issue_error when it is null.
 */
using System;
using System.IO;
using System.Net;
using Leadtools.Codecs;
using Renvivik.ScanTools.Prisma.Runtime;
using Renvivik.ScanTools.Prisma.Runtime.Hosting;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

internal partial class Module1
{
	/// <summary>
	/// Fills a 12-byte block in place: the wide pointer at offset 0, a narrow-string pointer at
	/// offset 4 cleared so ReleaseData skips it, and an int at offset 8 set to 1. A null copy is
	/// raised only when the source was non-null, because SysAllocString of a null source returns
	/// null without failing.
	/// </summary>
	internal unsafe static _bstr_t.Data_t* InitDataFromString(_bstr_t.Data_t* data, char* source)
	{
		*(int*)((byte*)data + 4) = 0;
		*(int*)((byte*)data + 8) = 1;
		char* copy = SysAllocString(source);
		*(char**)data = copy;
		if (copy == null && source != null)
		{
			_com_issue_error(-2147024882);
		}
		return data;
	}

	/// <summary>
	/// Heap-allocates a block, initializes it as InitDataFromString does, and stores it in the
	/// wrapper's first word. A failed allocation stores null in the wrapper and then raises the
	/// same code as a failed copy.
	/// </summary>
	internal unsafe static _bstr_t* AssignNewDataFromString(_bstr_t* wrapper, char* source)
	{
		_bstr_t.Data_t* data = (_bstr_t.Data_t*)@new(12u);
		bool constructed = false;
		_bstr_t.Data_t* result;
		try
		{
			if (data != null)
			{
				*(int*)((byte*)data + 4) = 0;
				*(int*)((byte*)data + 8) = 1;
				char* copy = SysAllocString(source);
				*(char**)data = copy;
				if (copy == null && source != null)
				{
					_com_issue_error(-2147024882);
				}
				result = data;
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			// Reached with constructed still false only when an exception left the try block, so
			// the block is deleted rather than leaked; once constructed is true the wrapper owns
			// it.
			if (!constructed)
			{
				delete(data, 12u);
			}
		}
		*(_bstr_t.Data_t**)wrapper = result;
		if (result == null)
		{
			_com_issue_error(-2147024882);
		}
		return wrapper;
	}

	/// <summary>
	/// Frees both strings a block may own and nulls each pointer, so a second call does nothing;
	/// the block itself stays allocated.
	/// </summary>
	internal unsafe static void ReleaseData(_bstr_t.Data_t* data)
	{
		char* wide = *(char**)data;
		if (wide != null)
		{
			SysFreeString(wide);
			*(char**)data = null;
		}
		sbyte* narrow = *(sbyte**)((byte*)data + 4);
		if (narrow != null)
		{
			DeleteArray(narrow);
			*(sbyte**)((byte*)data + 4) = null;
		}
	}

	internal unsafe static void ReleaseDataNow(_bstr_t.Data_t* data)
	{
		ReleaseData(data);
	}

	/// <summary>
	/// Bit 1 of flags decides whether the 12-byte block is deleted after its strings; with flags 0
	/// only the contents go. The returned pointer must not be dereferenced once the block is
	/// deleted.
	/// </summary>
	internal unsafe static void* ReleaseDataAndFree(_bstr_t.Data_t* data, uint flags)
	{
		ReleaseData(data);
		if ((flags & 1u) != 0u)
		{
			delete(data, 12u);
		}
		return data;
	}

	/// <summary>
	/// Passes a non-null block to amf and clears the wrapper, so a second call finds null and does
	/// nothing.
	/// </summary>
	internal unsafe static void ReleaseWrapped(_bstr_t* wrapper)
	{
		_bstr_t.Data_t* data = *(_bstr_t.Data_t**)wrapper;
		if (data != null)
		{
			amf(data);
			*(_bstr_t.Data_t**)wrapper = null;
		}
	}

	/// <summary>
	/// Takes the same steps as ReleaseWrapped.
	/// </summary>
	internal unsafe static void ReleaseWrappedCopy(_bstr_t* wrapper)
	{
		_bstr_t.Data_t* data = *(_bstr_t.Data_t**)wrapper;
		if (data != null)
		{
			amf(data);
			*(_bstr_t.Data_t**)wrapper = null;
		}
	}

	/// <summary>
	/// Valid because the wide-string pointer is the block's first field.
	/// </summary>
	internal unsafe static char** AsCharPointerPointer(_bstr_t.Data_t* data)
	{
		return (char**)data;
	}

	/// <summary>
	/// The freed pointer is left in place, so IsEmpty still reports false afterward.
	/// </summary>
	internal unsafe static void FreeBstr(ATL.CComBSTR* bstr)
	{
		SysFreeString(*(char**)bstr);
	}

	internal unsafe static bool IsEmpty(ATL.CComBSTR* bstr)
	{
		return *(char**)bstr == null;
	}

	/// <summary>
	/// The HRESULT is stored as the exception object's first field.
	/// </summary>
	internal unsafe static ATL.CAtlException* SetHResult(ATL.CAtlException* exception, int hr)
	{
		*(int*)exception = hr;
		return exception;
	}

	/// <summary>
	/// Unlike InitDataFromString, a null source never reaches SysAllocString; it just stores null.
	/// </summary>
	internal unsafe static ATL.CComBSTR* AssignFromString(ATL.CComBSTR* bstr, char* source)
	{
		if (source == null)
		{
			*(char**)bstr = null;
		}
		else
		{
			char* copy = SysAllocString(source);
			*(char**)bstr = copy;
			if (copy == null)
			{
				amo(-2147024882);
			}
		}
		return bstr;
	}

	/// <summary>
	/// The character pointer sits just past a 16-byte CStringData header, so stepping back 16 bytes
	/// reaches the header.
	/// </summary>
	internal unsafe static ATL.CStringData* GetStringData(ATL.StringBase* str)
	{
		return (ATL.CStringData*)(*(byte**)str - 16);
	}

	internal unsafe static void ReleaseStringBuffer(ATL.StringBuffer* buffer)
	{
		amr((ATL.StringBase*)buffer);
	}

	/// <summary>
	/// Credentials, proxy and buffer size are set on codecs before SetCodecOptions applies the
	/// options for cro.
	/// </summary>
	internal static void ConfigureCodecNetwork(ClipRenderOptions cro, RasterCodecs codecs, ICredentials credentials, IWebProxy webProxy, int bufferSize)
	{
		codecs.UriOperationCredentials = credentials;
		codecs.UriOperationProxy = webProxy;
		codecs.UriOperationBufferSize = bufferSize;
		LeadtoolsInterop.SetCodecOptions(cro, codecs);
	}

	/// <summary>
	/// Always uses WebRequest.DefaultWebProxy and leaves the codec's buffer size as it was.
	/// </summary>
	internal static void ConfigureCodecCredentials(ClipRenderOptions cro, RasterCodecs codecs, ICredentials credentials)
	{
		codecs.UriOperationCredentials = credentials;
		codecs.UriOperationProxy = WebRequest.DefaultWebProxy;
		LeadtoolsInterop.SetCodecOptions(cro, codecs);
	}

	/// <summary>
	/// The order of tests sets priority: when rasterImageWasNotCreated is true the creation message
	/// wins whatever ex.Code is. Otherwise FeatureNotSupported names the codec assembly for the
	/// clip's render options, code -27 passes ex.Message on unchanged, and any other code is
	/// reported as a ConvertAndSave failure.
	/// </summary>
	internal static Exception BuildRasterException(Clip clip, Leadtools.RasterException ex, bool rasterImageWasNotCreated)
	{
		if (rasterImageWasNotCreated)
		{
			return new InternalException(string.Format("Could not create a raster image {0}.", ex.Message));
		}
		if (ex.Code == Leadtools.RasterExceptionCode.FeatureNotSupported)
		{
			return new InternalException(string.Format("RasterCodecs().ConvertAndSave() failed. Feature not supported, Verify deployment of {0}. ", LeadtoolsInterop.CodecAssembly(clip.RenderOptions)));
		}
		if (ex.Code == (Leadtools.RasterExceptionCode)(-27))
		{
			return new InternalException(ex.Message);
		}
		return new InternalException(string.Format("RasterCodecs().ConvertAndSave() failed {0}.", ex.Message));
	}

	/// <summary>
	/// Each prefix ends in a comma, so "Leadtools," matches only the base assembly's display name,
	/// not "Leadtools.Codecs" or "Leadtools.Compatibility". The three known names give the same
	/// message with the fusion log; any other name is tagged UNKNOWN.
	/// </summary>
	internal static Exception BuildAssemblyNotFoundException(FileNotFoundException ex)
	{
		if (ex.FileName.StartsWith("Leadtools.Compatibility,", StringComparison.InvariantCultureIgnoreCase))
		{
			return new InternalException(string.Format("Required assembly not found  {0}:{1}.", ex.FileName, ex.FusionLog));
		}
		if (ex.FileName.StartsWith("Leadtools.Codecs,", StringComparison.InvariantCultureIgnoreCase))
		{
			return new InternalException(string.Format("Required assembly not found  {0}:{1}.", ex.FileName, ex.FusionLog));
		}
		if (ex.FileName.StartsWith("Leadtools,", StringComparison.InvariantCultureIgnoreCase))
		{
			return new InternalException(string.Format("Required assembly not found  {0}:{1}.", ex.FileName, ex.FusionLog));
		}
		return new InternalException(string.Format("Required (UNKNOWN) assembly not found  {0}:{1}.", ex.FileName, ex.FusionLog));
	}

	/// <summary>
	/// The holder's first word is the image pointer; GetImagePointerCopy reads it the same way.
	/// </summary>
	internal unsafe static CCaldeviaImage* GetImagePointer(std.ImagePointerHolder* holder)
	{
		return *(CCaldeviaImage**)holder;
	}

	internal unsafe static std.ImagePointerHolder* SetImagePointer(std.ImagePointerHolder* holder, CCaldeviaImage* image)
	{
		*(CCaldeviaImage**)holder = image;
		return holder;
	}

	internal unsafe static CCaldeviaImage* GetImagePointerCopy(std.ImagePointerHolder* holder)
	{
		return *(CCaldeviaImage**)holder;
	}

	/// <summary>
	/// The signed byte widens to char with sign extension, so -23 becomes 0xFFE9, not 0x00E9.
	/// </summary>
	internal unsafe static ATL.StringBuffer* AppendChar(ATL.StringBuffer* buffer, sbyte ch)
	{
		anl((ATL.StringBase*)buffer, (char)ch);
		return buffer;
	}

	/// <summary>
	/// Measures source by scanning to its terminator and hands pointer and count to ank: "abc"
	/// gives 3, and a null source gives 0.
	/// </summary>
	internal unsafe static ATL.StringBuffer* AppendString(ATL.StringBuffer* buffer, char* source)
	{
		int length;
		if (source == null)
		{
			length = 0;
		}
		else
		{
			char* end = source;
			while (*end != '\0')
			{
				end++;
			}
			length = (int)(end - source);
		}
		ank((ATL.StringBase*)buffer, source, length);
		return buffer;
	}

	internal unsafe static ATL.StringBuffer* InitWithDefaultManager(ATL.StringBuffer* buffer)
	{
		ATL.IAtlStringMgr* stringMgr = ali();
		ahd((ATL.StringBase*)buffer, stringMgr);
		return buffer;
	}

	/// <summary>
	/// Accepts resource only when it is a small integer id rather than an address: non-null, with
	/// every bit above the low 16 clear. For example, pointer value 0x65 gives id 101. Returns true
	/// for any such id even when ajk finds no instance and nothing is loaded; null or a real
	/// pointer returns false and leaves buffer untouched.
	/// </summary>
	internal unsafe static bool LoadStringResource(ATL.StringBuffer* buffer, void* resource)
	{
		bool result = false;
		if (resource != null && ((long)resource & ~0xFFFFL) == 0L)
		{
			uint id = (ushort)resource;
			HINSTANCE__* hInst = ajk(id, 0);
			if (hInst != null)
			{
				anj(buffer, hInst, id);
			}
			result = true;
		}
		return result;
	}

	internal unsafe static ATL.StringBase* AppendCharToBuffer(ATL.StringBase* str, sbyte ch)
	{
		anl(str, (char)ch);
		return str;
	}

	internal unsafe static ATL.StringBase* AppendStringToBuffer(ATL.StringBase* str, char* source)
	{
		int length;
		if (source == null)
		{
			length = 0;
		}
		else
		{
			char* end = source;
			while (*end != '\0')
			{
				end++;
			}
			length = (int)(end - source);
		}
		ank(str, source, length);
		return str;
	}

	/// <summary>
	/// Returns 0 when ajk yields no instance; otherwise returns anj's result.
	/// </summary>
	internal unsafe static int LoadStringById(ATL.StringBuffer* buffer, uint id)
	{
		HINSTANCE__* hInst = ajk(id, 0);
		if (hInst == null)
		{
			return 0;
		}
		return anj(buffer, hInst, id);
	}

	internal unsafe static void AppendWideString(ATL.StringBase* str, char* source)
	{
		int length;
		if (source == null)
		{
			length = 0;
		}
		else
		{
			char* end = source;
			while (*end != '\0')
			{
				end++;
			}
			length = (int)(end - source);
		}
		ank(str, source, length);
	}

	internal unsafe static HINSTANCE__* GetResourceInstance(uint id)
	{
		return ajk(id, 0);
	}

	/// <summary>
	/// Null gives 0; wcsnlen stops at maxLength, so an unterminated 8-character buffer with
	/// maxLength 8 returns 8.
	/// </summary>
	internal unsafe static int SafeWideLength(char* str, uint maxLength)
	{
		if (str == null)
		{
			return 0;
		}
		return (int)wcsnlen(str, maxLength);
	}

	/// <summary>
	/// Checks for headroom before adding: with left 2147483600 and right 100 the headroom is 47, so
	/// the sum is skipped, amo gets a fixed code, and 0 is returned if it comes back.
	/// </summary>
	internal static int CheckedAdd(int left, int right)
	{
		int result = default(int);
		if (2147483647 - left >= right)
		{
			result = left + right;
		}
		else
		{
			amo(-2147024362);
		}
		return result;
	}

	/// <summary>
	/// Negative formatter results collapse to -1; non-negative ones are the count the formatter
	/// reports.
	/// </summary>
	internal unsafe static int FormatWideBufferSafe(char* buffer, uint length, char* format, sbyte* args)
	{
		int result = __stdio_common_vswprintf_s(*(ulong*)__local_stdio_printf_options() | 4UL, buffer, length, format, null, args);
		if (result >= 0)
		{
			return result;
		}
		return -1;
	}

	/// <summary>
	/// A null buffer of size zero makes the call only measure, so the result is the character count
	/// the formatted text would need.
	/// </summary>
	internal unsafe static int FormatWideBuffer(char* format, sbyte* args)
	{
		int result = __stdio_common_vswprintf(*(ulong*)__local_stdio_printf_options() | 6UL, null, 0u, format, null, args);
		if (result >= 0)
		{
			return result;
		}
		return -1;
	}

	/// <summary>
	/// Checks run in order. A zero sourceSize succeeds before any null test, so null pointers pass
	/// when nothing is copied. A null pointer returns 22 and a short destination 34, each after
	/// setting errno and calling _invalid_parameter_noinfo; for example, sourceSize 10 into
	/// destinationSize 8 returns 34 and copies nothing. memmove copes with overlapping ranges.
	/// </summary>
	internal unsafe static int CopyMemorySafe(void* destination, uint destinationSize, void* source, uint sourceSize)
	{
		if (sourceSize == 0)
		{
			return 0;
		}
		if (destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (source == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (destinationSize < sourceSize)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			return 34;
		}
		memmove(destination, source, sourceSize);
		return 0;
	}

	/// <summary>
	/// Counts characters before the terminator, with null giving 0; ComputeWideStringLength below
	/// computes the same value.
	/// </summary>
	internal unsafe static int GetWideLength(char* str)
	{
		if (str == null)
		{
			return 0;
		}
		char* end = str;
		while (*end != '\0')
		{
			end++;
		}
		return (int)(end - str);
	}

	internal unsafe static int ComputeWideStringLength(char* source)
	{
		int result;
		if (source == null)
		{
			result = 0;
		}
		else
		{
			char* end = source;
			while (*end != '\0')
			{
				end++;
			}
			result = (int)(end - source);
		}
		return result;
	}

	/// <summary>
	/// Only 0 and 80 return without an amo call. 12 passes through two amo codes and 22 or 34
	/// through one, each returning the error. Any other value goes through a general code and
	/// returns 0 if amo comes back.
	/// </summary>
	internal static int MapErrorCode(int error)
	{
		switch (error)
		{
		case 0:
		case 80:
			return error;
		case 12:
			amo(-2147024882);
			amo(-2147024809);
			return error;
		case 22:
		case 34:
			amo(-2147024809);
			return error;
		default:
			amo(-2147467259);
			return 0;
		}
	}

	/// <summary>
	/// Counts are in wide characters. 0 and 80 count as success; if each amo call returns, 12
	/// reaches all three calls in turn, 22 and 34 the last two, and any other code only the last.
	/// </summary>
	internal unsafe static void CopyWideCharsChecked(char* destination, uint destinationLength, char* source, uint sourceLength)
	{
		int error = wmemcpy_s(destination, destinationLength, source, sourceLength);
		if (error == 0 || error == 80)
		{
			return;
		}
		if (error == 12)
		{
			amo(-2147024882);
		}
		if (error == 12 || error == 22 || error == 34)
		{
			amo(-2147024809);
		}
		amo(-2147467259);
	}

	/// <summary>
	/// A sourceLength of -1 means the whole string plus its terminator, so "abc" gives a count of
	/// 4. Errors then follow the same path as CopyWideCharsChecked.
	/// </summary>
	internal unsafe static void CopyWideStringChecked(char* destination, int destinationLength, char* source, int sourceLength)
	{
		if (sourceLength == -1)
		{
			int length;
			if (source == null)
			{
				length = 0;
			}
			else
			{
				char* end = source;
				while (*end != '\0')
				{
					end++;
				}
				length = (int)(end - source);
			}
			sourceLength = length + 1;
		}
		int error = wmemcpy_s(destination, (uint)destinationLength, source, (uint)sourceLength);
		if (error == 0 || error == 80)
		{
			return;
		}
		if (error == 12)
		{
			amo(-2147024882);
		}
		if (error == 12 || error == 22 || error == 34)
		{
			amo(-2147024809);
		}
		amo(-2147467259);
	}

	/// <summary>
	/// Returns length unchanged without reading source.
	/// </summary>
	internal unsafe static int SelectLength(char* source, int length)
	{
		return length;
	}

	/// <summary>
	/// Length -1 makes MultiByteToWideChar treat source as null-terminated and count the
	/// terminator, hence the minus 1: "ab" yields 3, then 2. A failing call returns 0, which gives
	/// -1.
	/// </summary>
	internal unsafe static int MeasureMultiByteLength(sbyte* source)
	{
		return MultiByteToWideChar(3u, 0u, source, -1, null, 0) - 1;
	}

	/// <summary>
	/// The renderer lives 8 bytes into the helper; bnf gets it with a null final argument.
	/// </summary>
	internal unsafe static CCaldeviaImage* RenderImageWithOptions(RenderHelper* helper, CCaldeviaImage* image, CClipRenderOptions* options)
	{
		return bnf((CCaldeviaImageRenderer*)((byte*)helper + 8), image, options, null);
	}

	/// <summary>
	/// Zeroing the first 32 bits is what HasUnknown and GetUnknownOrThrow read as empty.
	/// </summary>
	internal unsafe static MovableInt* ResetUnknownPtr(MovableInt* ptr)
	{
		*(int*)ptr = 0;
		return ptr;
	}

	internal unsafe static ATL.Handle* ResetHandle(ATL.Handle* handle)
	{
		*(int*)handle = 0;
		return handle;
	}

	internal unsafe static ATL.ConfigTarget* GetWrappedPointer(ATL.ConfigHolder* holder)
	{
		return *(ATL.ConfigTarget**)holder;
	}

	internal unsafe static ScanToolsPrismaLink.IHardwareConfig* GetHardwareConfig(ATL.ConfigHolder* holder)
	{
		return *(ScanToolsPrismaLink.IHardwareConfig**)holder;
	}

	internal unsafe static IUnknown* GetUnknown(MovableInt* ptr)
	{
		return *(IUnknown**)ptr;
	}

	internal unsafe static bool HasSessionInfo(MovableSlot* slot)
	{
		return *(int*)slot != 0;
	}

	/// <summary>
	/// A null pointer goes to _com_issue_error; null comes back only if that call returns.
	/// </summary>
	internal unsafe static ScanToolsPrismaLink.ISessionInfo* GetSessionInfo(MovableSlot* slot)
	{
		ScanToolsPrismaLink.ISessionInfo* info = *(ScanToolsPrismaLink.ISessionInfo**)slot;
		if (info != null)
		{
			return info;
		}
		_com_issue_error(-2147467261);
		return null;
	}

	internal unsafe static ScanToolsPrismaLink.ISessionInfo* GetSessionInfoUnchecked(MovableSlot* slot)
	{
		return *(ScanToolsPrismaLink.ISessionInfo**)slot;
	}

	internal unsafe static ATL.ConfigHolder* ResetConfigHolder(ATL.ConfigHolder* holder)
	{
		*(int*)holder = 0;
		return holder;
	}

	/// <summary>
	/// The slot is zeroed before aou runs, so it starts empty whatever aou does. Failures other
	/// than -2147467262 are raised; that code is tolerated, so HasSessionInfo tells whether a value
	/// arrived.
	/// </summary>
	internal unsafe static MovableSlot* AssignSessionInfo(MovableSlot* slot, IUnknown* unknown)
	{
		*(int*)slot = 0;
		int hr = aou(slot, unknown);
		if (hr < 0 && hr != -2147467262)
		{
			_com_issue_error(hr);
		}
		return slot;
	}

	/// <summary>
	/// A null argument surfaces as InternalException with the caller's message and an
	/// ArgumentNullException as its inner exception.
	/// </summary>
	internal static void ValidateScannerSearchArgs(ScannerSearchEventArgs tEventArgs, string message)
	{
		if (tEventArgs == null)
		{
			throw new InternalException(message, new ArgumentNullException("tEventArgs"));
		}
	}

	/// <summary>
	/// Returns where unchanged, ignoring size and tag.
	/// </summary>
	internal unsafe static void* PlacementNew(uint size, void* where, ar.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static bool HasUnknown(MovableInt* ptr)
	{
		return *(int*)ptr != 0;
	}

	internal unsafe static IUnknown* GetUnknownOrThrow(MovableInt* ptr)
	{
		IUnknown* unknown = *(IUnknown**)ptr;
		if (unknown != null)
		{
			return unknown;
		}
		_com_issue_error(-2147467261);
		return null;
	}

	internal unsafe static ScanToolsPrismaLink.IScanningManager* GetScanningManager(ScanningManagerPtr* ptr)
	{
		ScanToolsPrismaLink.IScanningManager* manager = *(ScanToolsPrismaLink.IScanningManager**)ptr;
		if (manager != null)
		{
			return manager;
		}
		_com_issue_error(-2147467261);
		return null;
	}

	/// <summary>
	/// Applies the same checks, order and return codes as CopyMemorySafe.
	/// </summary>
	internal unsafe static int CopyMemoryChecked(void* destination, uint destinationSize, void* source, uint sourceSize)
	{
		if (sourceSize == 0)
		{
			return 0;
		}
		if (destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (source == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (destinationSize < sourceSize)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			return 34;
		}
		memmove(destination, source, sourceSize);
		return 0;
	}

	/// <summary>
	/// Unlike the checked getters, it returns a null scanner pointer without raising.
	/// </summary>
	internal unsafe static ScanToolsPrismaLink.IScanner* GetScanner(ScannerPtr* ptr)
	{
		return *(ScanToolsPrismaLink.IScanner**)ptr;
	}

	/// <summary>
	/// Zeroes the slot and then fills it, as AssignSessionInfo does, here through ark.
	/// </summary>
	internal unsafe static ScanEventArgsPtr* AssignScanEventArgs(ScanEventArgsPtr* ptr, IUnknown* unknown)
	{
		*(int*)ptr = 0;
		int hr = ark(ptr, unknown);
		if (hr < 0 && hr != -2147467262)
		{
			_com_issue_error(hr);
		}
		return ptr;
	}

	internal unsafe static ScanToolsPrismaLink.IScanEventArgs* GetScanEventArgs(ScanEventArgsPtr* ptr)
	{
		ScanToolsPrismaLink.IScanEventArgs* args = *(ScanToolsPrismaLink.IScanEventArgs**)ptr;
		if (args != null)
		{
			return args;
		}
		_com_issue_error(-2147467261);
		return null;
	}

	internal static void ValidateTransformEventArgs(TransformEventArgs tEventArgs, string message)
	{
		if (tEventArgs == null)
		{
			throw new InternalException(message, new ArgumentNullException("tEventArgs"));
		}
	}

	internal unsafe static ScanToolsPrismaLink.ITransformEventArgs* GetTransformEventArgs(TransformEventArgsPtr* ptr)
	{
		ScanToolsPrismaLink.ITransformEventArgs* args = *(ScanToolsPrismaLink.ITransformEventArgs**)ptr;
		if (args != null)
		{
			return args;
		}
		_com_issue_error(-2147467261);
		return null;
	}

	/// <summary>
	/// Follows the same zero-then-fill pattern through asd, tolerating the same single failure
	/// code.
	/// </summary>
	internal unsafe static TransformEventArgsPtr* AssignTransformEventArgs(TransformEventArgsPtr* ptr, IUnknown* unknown)
	{
		*(int*)ptr = 0;
		int hr = asd(ptr, unknown);
		if (hr < 0 && hr != -2147467262)
		{
			_com_issue_error(hr);
		}
		return ptr;
	}

	internal unsafe static ScanToolsPrismaLink.ITransformEngine* GetTransformEngine(TransformEnginePtr* ptr)
	{
		ScanToolsPrismaLink.ITransformEngine* engine = *(ScanToolsPrismaLink.ITransformEngine**)ptr;
		if (engine != null)
		{
			return engine;
		}
		_com_issue_error(-2147467261);
		return null;
	}

	/// <summary>
	/// Target takes source's 32-bit value and source is zeroed, so only target holds it afterward;
	/// no release or reference change happens here.
	/// </summary>
	internal unsafe static MovableSlot* MoveSessionInfo(MovableSlot* target, MovableSlot* source)
	{
		*(int*)target = *(int*)source;
		*(int*)source = 0;
		return target;
	}

	internal unsafe static void* PlacementNew(uint size, void* where, ba.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void* PlacementNew(uint size, void* where, at.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static ScanToolsPrismaLink.IEditEngine* GetEditEngine(EditEnginePtr* ptr)
	{
		ScanToolsPrismaLink.IEditEngine* engine = *(ScanToolsPrismaLink.IEditEngine**)ptr;
		if (engine != null)
		{
			return engine;
		}
		_com_issue_error(-2147467261);
		return null;
	}

	internal unsafe static ScanToolsPrismaLink.IEditEventArgs* GetEditEventArgs(EditEventArgsPtr* ptr)
	{
		ScanToolsPrismaLink.IEditEventArgs* args = *(ScanToolsPrismaLink.IEditEventArgs**)ptr;
		if (args != null)
		{
			return args;
		}
		_com_issue_error(-2147467261);
		return null;
	}

	/// <summary>
	/// Follows the same zero-then-fill pattern through atr.
	/// </summary>
	internal unsafe static EditEventArgsPtr* AssignEditEventArgs(EditEventArgsPtr* ptr, IUnknown* unknown)
	{
		*(int*)ptr = 0;
		int hr = atr(ptr, unknown);
		if (hr < 0 && hr != -2147467262)
		{
			_com_issue_error(hr);
		}
		return ptr;
	}

	internal static void ValidateEditEventArgs(EditEventArgs tEventArgs, string message)
	{
		if (tEventArgs == null)
		{
			throw new InternalException(message, new ArgumentNullException("tEventArgs"));
		}
	}

	/// <summary>
	/// Copies by SysStringByteLen rather than up to the first null, so embedded null characters
	/// survive. A null source returns null without allocating.
	/// </summary>
	internal unsafe static char* CopyBstrAsWideChars(_bstr_t.Data_t* data)
	{
		char* source = *(char**)data;
		if (source != null)
		{
			char* result = SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));
			if (result == null)
			{
				_com_issue_error(-2147024882);
			}
			return result;
		}
		return null;
	}

	internal unsafe static void* PlacementNew(uint size, void* where, bi.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static ConnectionPointPtr* ResetConnectionPtr(ConnectionPointPtr* ptr)
	{
		*(int*)ptr = 0;
		return ptr;
	}

	/// <summary>
	/// Clears the first byte and sets both ints, at offsets 4 and 8, to -1.
	/// </summary>
	internal unsafe static CaldeviaGen.LicenseDecoder* InitLicenseDecoder(CaldeviaGen.LicenseDecoder* decoder)
	{
		*(sbyte*)decoder = 0;
		*(int*)((byte*)decoder + 4) = -1;
		*(int*)((byte*)decoder + 8) = -1;
		return decoder;
	}

	internal unsafe static IConnectionPoint* GetConnectionPoint(ConnectionPointPtr* ptr)
	{
		IConnectionPoint* point = *(IConnectionPoint**)ptr;
		if (point != null)
		{
			return point;
		}
		_com_issue_error(-2147467261);
		return null;
	}

	internal unsafe static bool HasConnectionPointContainer(ConnectionPointContainerPtr* ptr)
	{
		return *(int*)ptr != 0;
	}

	internal unsafe static IConnectionPointContainer* GetConnectionPointContainer(ConnectionPointContainerPtr* ptr)
	{
		IConnectionPointContainer* container = *(IConnectionPointContainer**)ptr;
		if (container != null)
		{
			return container;
		}
		_com_issue_error(-2147467261);
		return null;
	}

	internal unsafe static bool HasEditEngine(EditEnginePtr* ptr)
	{
		return *(int*)ptr != 0;
	}

	internal unsafe static bool HasScoreEngine(ScoreEnginePtr* ptr)
	{
		return *(int*)ptr != 0;
	}

	/// <summary>
	/// Like the other checked getters, it hands a null pointer to _com_issue_error.
	/// </summary>
	internal unsafe static ScanToolsPrismaLink.IScoreEngine* GetScoreEngine(ScoreEnginePtr* ptr)
	{
		ScanToolsPrismaLink.IScoreEngine* engine = *(ScanToolsPrismaLink.IScoreEngine**)ptr;
		if (engine != null)
		{
			return engine;
		}
		_com_issue_error(-2147467261);
		return null;
	}
}
