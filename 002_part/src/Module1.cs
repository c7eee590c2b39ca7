using ATL.ATLImplementationDetails;
using global::ATL;
using Microsoft.Office.Interop.Excel;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Tracing;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using CrtImplementationDetails;
using std;

internal partial class Module1
{
	/// <summary>
	/// Set to 1 by DomainUnload through Interlocked.Exchange, so only the first unload event for
	/// this domain runs the teardown; ResetUninitialized puts it back to 0. [FixedAddressValueType]
	/// keeps this field and the ones below at one address, so native code may hold pointers to
	/// them.
	/// </summary>
	[FixedAddressValueType]
	internal static int Uninitialized;

	/// <summary>
	/// Progress of the vtable stage; ResetInitializedVtables returns it to Progress.NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress InitializedVtables;

	/// <summary>
	/// Progress of the native stage; ResetInitializedNative returns it to Progress.NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress InitializedNative;

	/// <summary>
	/// DomainUnload does nothing while this is 0, so an unload event for a domain that never
	/// finished loading skips the teardown entirely. ResetInitialized clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int Initialized;

	/// <summary>
	/// Written in this file only by ResetIsDefaultDomain, which sets it to false.
	/// </summary>
	[FixedAddressValueType]
	internal static bool IsDefaultDomain;

	/// <summary>
	/// Per-process progress, reset to Progress.NotStarted by ResetInitializedPerProcess.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress InitializedPerProcess;

	/// <summary>
	/// Per-domain progress, reset to Progress.NotStarted by ResetInitializedPerAppDomain.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress InitializedPerAppDomain;

	/// <summary>
	/// Current end of the app-domain exit list; _initatexit_app_domain sets it equal to the begin
	/// pointer, which is how an empty list looks.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw value of the GCHandle that holds the at-exit lock object; null means no handle is
	/// stored, and GetAtExitLockHandle then returns null.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* AtExitLockHandle;

	/// <summary>
	/// Number of holders of the at-exit lock. AddAtExitLockRef starts it at 0 when it creates the
	/// lock and then increments; RemoveAtExitLockRef releases the lock when it falls back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int AtExitLockRefCount;

	/// <summary>
	/// Slot capacity of the app-domain exit list: 32 after _initatexit_app_domain, matching its
	/// 256-byte block at 8 bytes per entry.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit list, stored as the EncodePointer result rather than the plain
	/// address, so it has to go through DecodePointer before it is dereferenced.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Reverses EncodePointer; the exit-list start pointers in this class are stored in encoded
	/// form.
	/// </summary>
	[DllImport("KERNEL32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	/// <summary>
	/// _initatexit_m and _initatexit_app_domain pass their freshly allocated list blocks through
	/// this before storing them.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// MoveHandle calls this for a handle the target CHandle still holds before taking over the new
	/// one.
	/// </summary>
	[DllImport("KERNEL32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern int CloseHandle(void* hObject);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe TALRERELException* CopyConstructException(TALRERELException* self, TALRERELException* other);

	/// <summary>
	/// Every Copy* and Assign* exception helper below forwards here, with the target first and the
	/// source second.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe TALRERELException* CopyException(TALRERELException* self, TALRERELException* other);

	/// <summary>
	/// The Construct*Exception externs share this shape: a source file as char* and a line as int,
	/// plus, for some types, one to three extra char* detail strings.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe File_XmlNotOpenException* ConstructXmlNotOpenException(File_XmlNotOpenException* self, char* file, int line);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe File_ExcelNotOpenException* ConstructExcelNotOpenException(File_ExcelNotOpenException* self, char* file, int line);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe Excel_MissingApplicationException* ConstructMissingApplicationException(Excel_MissingApplicationException* self, char* file, int line);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void ThrowLengthError(sbyte* message);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(ulong size);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeallocateBytes(void* memory, ulong size);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __std_exception_destroy(__std_exception_data* data);

	/// <summary>
	/// The Delete* helpers free their objects through this with an explicit size: 40 bytes for each
	/// exception type, 8 bytes for TALRERELExcelRepCons and TALRERELExcelRepConsExcel.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* memory, ulong size);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void __std_exception_copy(__std_exception_data* source, __std_exception_data* target);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void _CxxThrowException(void* exception, _s__ThrowInfo* throwInfo);

	/// <summary>
	/// Every Destroy* and Delete* exception helper forwards here; the Delete* ones call it before
	/// any memory is freed.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DestroyException(TALRERELException* self);

	/// <summary>
	/// StringsEqual treats a zero result from this as equality.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe int CompareString(NativeWideString* self, char* text);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe NativeWideString* GetTreeName(TALRERELDolSyntaxTreeWrapper* self, NativeWideString* result);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeWideString* GetTreeValue(TALRERELDolSyntaxTreeWrapper* self, NativeWideString* result);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TALRERELDolSyntaxTreeWrapper.Iterator* ConstructIterator(TALRERELDolSyntaxTreeWrapper.Iterator* self);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Dol_DataException* ConstructDolDataException(Dol_DataException* self, char* file, int line, char* detail, char* detail2, char* detail3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Xml_DataPivotFieldCorruptException* ConstructDataPivotFieldCorruptException(Xml_DataPivotFieldCorruptException* self, char* file, int line, char* detail);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int CompareIterator(TALRERELDolSyntaxTreeWrapper.Iterator* self, TALRERELDolSyntaxTreeWrapper.Iterator other);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe ulong GetTreeCount(TALRERELDolSyntaxTreeWrapper* self);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyIterator(TALRERELDolSyntaxTreeWrapper.Iterator* self);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe Xml_FileCorruptException* ConstructXmlFileCorruptException(Xml_FileCorruptException* self, char* file, int line);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe NativeWideStringBase* ConstructStringWithManager(NativeWideStringBase* self, IAtlStringMgr* manager);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe IAtlStringMgr* AfxGetStringManager();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe NativeWideString* ConstructString(NativeWideString* self, char* text);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeWideString* AssignString(NativeWideString* self, char* text);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TALRERELDolSyntaxTreeWrapper* GetIteratorTree(TALRERELDolSyntaxTreeWrapper.Iterator* self, TALRERELDolSyntaxTreeWrapper* result);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool IteratorNameEquals(TALRERELDolSyntaxTreeWrapper.Iterator* self, NativeWideString* name);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe TALRERELDolSyntaxTreeWrapper.Iterator* GetTreeBegin(TALRERELDolSyntaxTreeWrapper* self, TALRERELDolSyntaxTreeWrapper.Iterator* result);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool IteratorNotEqual(TALRERELDolSyntaxTreeWrapper.Iterator* self, TALRERELDolSyntaxTreeWrapper.Iterator* other);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe File_XmlToOldException* ConstructXmlToOldException(File_XmlToOldException* self, char* file, int line);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe TALRERELDolSyntaxTreeWrapper.Iterator* IteratorPostIncrement(TALRERELDolSyntaxTreeWrapper.Iterator* self, TALRERELDolSyntaxTreeWrapper.Iterator* result, int dummy);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe SubTreePtr* GetIteratorSubTree(TALRERELDolSyntaxTreeWrapper.Iterator* self, SubTreePtr* result);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeWideString* GetTreeText(TALRERELDolSyntaxTreeWrapper* self, NativeWideString* result);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe char* GetStringBuffer(NativeWideStringBase* self);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FindInIterator(TALRERELDolSyntaxTreeWrapper.Iterator* self, NativeWideString* name);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe TALRERELDolSyntaxTreeWrapper.Iterator* GetTreeEnd(TALRERELDolSyntaxTreeWrapper* self, TALRERELDolSyntaxTreeWrapper.Iterator* result);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TALRERELDolSyntaxTreeWrapper* GetChildTree(TALRERELDolSyntaxTreeWrapper* self, TALRERELDolSyntaxTreeWrapper* result, NativeWideString* name);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TALRERELDolSyntaxTreeWrapper* GetFileTree(TALRERELDolFileWrapper* self, TALRERELDolSyntaxTreeWrapper* result);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void DestroyStringBase(NativeWideStringBase* self);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DestroyString(NativeWideString* self);

	/// <summary>
	/// The bool result crosses as a single byte, as the U1 marshalling states.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OpenDolFile(TALRERELDolFileWrapper* self, NativeWideString* path);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe TALRERELDolFileWrapper* ConstructDolFile(TALRERELDolFileWrapper* self);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Xml_FormCorruptException* ConstructFormCorruptException(Xml_FormCorruptException* self, char* file, int line, char* detail);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe Xml_NumberformatCorruptException* ConstructNumberformatCorruptException(Xml_NumberformatCorruptException* self, char* file, int line);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Xml_BoolCorruptException* ConstructBoolCorruptException(Xml_BoolCorruptException* self, char* file, int line, char* detail);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Xml_GroupBgrClrCorruptException* ConstructGroupBgrClrCorruptException(Xml_GroupBgrClrCorruptException* self, char* file, int line);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe Excel_FormulaCorruptException* ConstructFormulaCorruptException(Excel_FormulaCorruptException* self, char* file, int line, char* detail, char* detail2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe Excel_FieldNotExistException* ConstructFieldNotExistException(Excel_FieldNotExistException* self, char* file, int line, char* detail, char* detail2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe File_ExcelAlreadyOpenException* ConstructExcelAlreadyOpenException(File_ExcelAlreadyOpenException* self, char* file, int line, char* detail);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe File_COMException* ConstructFileComException(File_COMException* self, char* file, int line, char* detail);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe Excel_OldExcelException* ConstructOldExcelException(Excel_OldExcelException* self, char* file, int line);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe _Cvtvec* GetCvtvec(_Locinfo* self, _Cvtvec* result);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ushort* GetDays(_Locinfo* self);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe ushort* GetMonths(_Locinfo* self);

	/// <summary>
	/// InitCriticalSection treats a zero return as failure and only then reads GetLastError.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* section, uint spinCount, uint flags);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe CAtlComModule* ConstructAtlComModule(CAtlComModule* self);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe void TermAtlComModule(CAtlComModule* self);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyAtlComModule(CAtlComModule* self);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe NativeWideString* ConstructEmptyString(NativeWideString* self);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe Xml_FormTypeCorruptException* ConstructFormTypeCorruptException(Xml_FormTypeCorruptException* self, char* file, int line, char* detail);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Xml_MissingFldNameException* ConstructMissingFldNameException(Xml_MissingFldNameException* self, char* file, int line, char* detail);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* GetProcessHeap();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* section);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void free(void* memory);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe Xml_PivotDataCorruptException* ConstructPivotDataCorruptException(Xml_PivotDataCorruptException* self, char* file, int line);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int UnregisterClassW(char* className, HINSTANCE__* instance);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Xml_NewFldNameOrFormulaMissingException* ConstructNewFldNameOrFormulaMissingException(Xml_NewFldNameOrFormulaMissingException* self, char* file, int line, char* detail);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe int HeapDestroy(void* heap);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* HeapAlloc(void* heap, uint flags, ulong size);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void AfxThrowMemoryException();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* HeapReAlloc(void* heap, uint flags, void* memory, ulong size);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint SysStringByteLen(char* bstr);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Xml_CalDataCorruptException* ConstructCalDataCorruptException(Xml_CalDataCorruptException* self, char* file, int line);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe Xml_GrpNameOrGrpColorMissingException* ConstructGrpNameOrGrpColorMissingException(Xml_GrpNameOrGrpColorMissingException* self, char* file, int line, char* detail);

	/// <summary>
	/// ThrowHResult ends here for every code other than the one it sends to
	/// AfxThrowMemoryException.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowOleException(int hr);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* SysAllocStringByteLen(sbyte* source, uint length);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe Xml_TransDataCorruptException* ConstructTransDataCorruptException(Xml_TransDataCorruptException* self, char* file, int line);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe Xml_MissingFldNameOrFormulaException* ConstructMissingFldNameOrFormulaException(Xml_MissingFldNameOrFormulaException* self, char* file, int line, char* detail);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe Xml_SettingsCorruptException* ConstructSettingsCorruptException(Xml_SettingsCorruptException* self, char* file, int line);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern uint GetLastError();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void __ExceptionPtrDestroy(void* exceptionPtr);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int VariantCopy(tagVARIANT* target, tagVARIANT* source);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void delete(void* memory);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong HeapSize(void* heap, uint flags, void* memory);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void ThrowBadAlloc();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void __ExceptionPtrCopy(void* target, void* source);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int HeapFree(void* heap, uint flags, void* memory);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* calloc(ulong count, ulong size);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _Mbrtowc(char* target, sbyte* source, ulong length, _Mbstatet* state, _Cvtvec* cvtvec);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe Xml_FieldNameOrFormTypeMissingException* ConstructFieldNameOrFormTypeMissingException(Xml_FieldNameOrFormTypeMissingException* self, char* file, int line, char* detail);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyAtlString(NativeAtlString* self);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe NativeAtlString* ConstructAtlString(NativeAtlString* self, char* text);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe NativeInputStream* ExtractDouble(NativeInputStream* self, double* value);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeInputStream* ExtractInt(NativeInputStream* self, int* value);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe NativeStream* ConstructStream(NativeStream* self, NativeWideStreamBuffer* buffer, int mode);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeIosBase* ConstructIos(NativeIosBase* self);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void SetGetArea(NativeWideStreamBuffer* self, char* first, char* next, char* last);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* GetEback(NativeWideStreamBuffer* self);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPutAreaFull(NativeWideStreamBuffer* self, char* first, char* next, char* last);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* GetPbase(NativeWideStreamBuffer* self);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe char* GetPptr(NativeWideStreamBuffer* self);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void SetPutArea(NativeWideStreamBuffer* self, char* first, char* last);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe NativeWideStreamBuffer* ConstructStreambuf(NativeWideStreamBuffer* self);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DestroyStream(NativeStream* self);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyStreambuf(NativeWideStreamBuffer* self);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe char* GetGptr(NativeWideStreamBuffer* self);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void BumpGptr(NativeWideStreamBuffer* self, int offset);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* GetEgptr(NativeWideStreamBuffer* self);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* GetEpptr(NativeWideStreamBuffer* self);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void DestroyIos(NativeIosBase* self);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int _LANTETOStringHelper(NativeWideString* text, int value);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void** __current_exception_context();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void terminate();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void** __current_exception();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe void* _getFiberPtrId();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void Sleep(uint milliseconds);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void abort();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void __security_init_cookie();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_wait_v2();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void _Init_thread_notify();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_unlock();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void _Init_thread_lock();

	/// <summary>
	/// Tears down a BasicException in place through the shared DestroyException; the memory stays
	/// allocated, and freeing it is DeleteBasicException's job.
	/// </summary>
	internal static unsafe void DestroyBasicException(BasicException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	/// <summary>
	/// Copy-constructs self from other through CopyException and returns self so the call can be
	/// chained; the (void*) cast does not change the address.
	/// </summary>
	internal unsafe static BasicException* CopyBasicException(BasicException* self, BasicException* other)
	{
		CopyException((TALRERELException*)(void*)self, (TALRERELException*)other);
		return (BasicException*)self;
	}

	/// <summary>
	/// Assignment runs exactly the same CopyException call as copy construction; the result is self
	/// either way.
	/// </summary>
	internal unsafe static BasicException* AssignBasicException(BasicException* self, BasicException* other)
	{
		CopyException((TALRERELException*)(void*)self, (TALRERELException*)other);
		return (BasicException*)self;
	}

	/// <summary>
	/// Destroys, then frees only when bit 0 of flags is set. The returned pointer is self in both
	/// cases, so after a free it no longer refers to live memory and must not be used.
	/// </summary>
	internal unsafe static void* DeleteBasicException(BasicException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		// Only bit 0 is tested; every other bit of flags has no effect.
		if ((flags & 1) != 0)
		{
			// 40 bytes is the size passed for every exception type in this file, so all of them
			// are freed as one layout size.
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Objects of this type come from ConstructExcelNotOpenException with only a file and a line;
	/// teardown is the shared DestroyException.
	/// </summary>
	internal static unsafe void DestroyExcelNotOpenException(File_ExcelNotOpenException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	/// <summary>
	/// Copy and assign for this type both run the one CopyException call and hand back self.
	/// </summary>
	internal unsafe static File_ExcelNotOpenException* CopyExcelNotOpenException(File_ExcelNotOpenException* self, File_ExcelNotOpenException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static File_ExcelNotOpenException* AssignExcelNotOpenException(File_ExcelNotOpenException* self, File_ExcelNotOpenException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy first, then release the 40-byte block only when flags has bit 0 set; self is
	/// returned in both cases.
	/// </summary>
	internal unsafe static void* DeleteExcelNotOpenException(File_ExcelNotOpenException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built by ConstructXmlNotOpenException from a file and a line; this destroys it in place
	/// without freeing memory.
	/// </summary>
	internal static unsafe void DestroyXmlNotOpenException(File_XmlNotOpenException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static File_XmlNotOpenException* CopyXmlNotOpenException(File_XmlNotOpenException* self, File_XmlNotOpenException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static File_XmlNotOpenException* AssignXmlNotOpenException(File_XmlNotOpenException* self, File_XmlNotOpenException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Same destroy-then-optional-free sequence as DeleteBasicException, with the same 40-byte
	/// size.
	/// </summary>
	internal unsafe static void* DeleteXmlNotOpenException(File_XmlNotOpenException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// ConstructExcelAlreadyOpenException adds one detail string to file and line; whatever that
	/// string becomes inside the object is released by DestroyException, not here.
	/// </summary>
	internal static unsafe void DestroyExcelAlreadyOpenException(File_ExcelAlreadyOpenException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	/// <summary>
	/// The detail string is copied only as far as CopyException copies it; nothing in this body
	/// handles it separately.
	/// </summary>
	internal unsafe static File_ExcelAlreadyOpenException* CopyExcelAlreadyOpenException(File_ExcelAlreadyOpenException* self, File_ExcelAlreadyOpenException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static File_ExcelAlreadyOpenException* AssignExcelAlreadyOpenException(File_ExcelAlreadyOpenException* self, File_ExcelAlreadyOpenException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Bit 0 of flags decides whether the 40-byte block is freed after destruction; self comes back
	/// either way.
	/// </summary>
	internal unsafe static void* DeleteExcelAlreadyOpenException(File_ExcelAlreadyOpenException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built by ConstructFileComException with a file, a line and one detail string; destruction is
	/// the shared call.
	/// </summary>
	internal static unsafe void DestroyFileComException(File_COMException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static File_COMException* CopyFileComException(File_COMException* self, File_COMException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static File_COMException* AssignFileComException(File_COMException* self, File_COMException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then free 40 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DeleteFileComException(File_COMException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built from a file and a line by ConstructXmlToOldException; destroyed in place here.
	/// </summary>
	internal static unsafe void DestroyXmlToOldException(File_XmlToOldException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static File_XmlToOldException* CopyXmlToOldException(File_XmlToOldException* self, File_XmlToOldException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static File_XmlToOldException* AssignXmlToOldException(File_XmlToOldException* self, File_XmlToOldException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Same 40-byte delete pattern; with flags 0 the object is only destroyed and its memory is
	/// left to the caller.
	/// </summary>
	internal unsafe static void* DeleteXmlToOldException(File_XmlToOldException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// ConstructMissingApplicationException takes only a file and a line; teardown goes through
	/// DestroyException.
	/// </summary>
	internal static unsafe void DestroyMissingApplicationException(Excel_MissingApplicationException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Excel_MissingApplicationException* CopyMissingApplicationException(Excel_MissingApplicationException* self, Excel_MissingApplicationException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Excel_MissingApplicationException* AssignMissingApplicationException(Excel_MissingApplicationException* self, Excel_MissingApplicationException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then free the 40-byte block only for flags with bit 0 set.
	/// </summary>
	internal unsafe static void* DeleteMissingApplicationException(Excel_MissingApplicationException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// This type's constructor takes two detail strings after file and line, yet its teardown is
	/// the same single DestroyException call as the simpler types.
	/// </summary>
	internal static unsafe void DestroyFormulaCorruptException(Excel_FormulaCorruptException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	/// <summary>
	/// Both detail strings travel with the object only through CopyException; this body adds
	/// nothing.
	/// </summary>
	internal unsafe static Excel_FormulaCorruptException* CopyFormulaCorruptException(Excel_FormulaCorruptException* self, Excel_FormulaCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Excel_FormulaCorruptException* AssignFormulaCorruptException(Excel_FormulaCorruptException* self, Excel_FormulaCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Same destroy-then-optional-free sequence and 40-byte size as every other exception type
	/// here.
	/// </summary>
	internal unsafe static void* DeleteFormulaCorruptException(Excel_FormulaCorruptException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built with two detail strings by ConstructFieldNotExistException; destroyed in place.
	/// </summary>
	internal static unsafe void DestroyFieldNotExistException(Excel_FieldNotExistException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Excel_FieldNotExistException* CopyFieldNotExistException(Excel_FieldNotExistException* self, Excel_FieldNotExistException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Excel_FieldNotExistException* AssignFieldNotExistException(Excel_FieldNotExistException* self, Excel_FieldNotExistException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Bit 0 of flags selects freeing; other bits are ignored, and self is returned.
	/// </summary>
	internal unsafe static void* DeleteFieldNotExistException(Excel_FieldNotExistException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// ConstructOldExcelException needs only a file and a line; this is the in-place teardown.
	/// </summary>
	internal static unsafe void DestroyOldExcelException(Excel_OldExcelException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Excel_OldExcelException* CopyOldExcelException(Excel_OldExcelException* self, Excel_OldExcelException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Excel_OldExcelException* AssignOldExcelException(Excel_OldExcelException* self, Excel_OldExcelException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then free the 40 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DeleteOldExcelException(Excel_OldExcelException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built from a file and a line by ConstructXmlFileCorruptException; destroyed through the
	/// shared routine.
	/// </summary>
	internal static unsafe void DestroyXmlFileCorruptException(Xml_FileCorruptException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_FileCorruptException* CopyXmlFileCorruptException(Xml_FileCorruptException* self, Xml_FileCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_FileCorruptException* AssignXmlFileCorruptException(Xml_FileCorruptException* self, Xml_FileCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Same delete pattern; memory is freed only on flags bit 0.
	/// </summary>
	internal unsafe static void* DeleteXmlFileCorruptException(Xml_FileCorruptException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built from a file and a line by ConstructCalDataCorruptException; destruction is the shared
	/// call.
	/// </summary>
	internal static unsafe void DestroyCalDataCorruptException(Xml_CalDataCorruptException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_CalDataCorruptException* CopyCalDataCorruptException(Xml_CalDataCorruptException* self, Xml_CalDataCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_CalDataCorruptException* AssignCalDataCorruptException(Xml_CalDataCorruptException* self, Xml_CalDataCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then optionally free the 40-byte block; the returned self is stale after a free.
	/// </summary>
	internal unsafe static void* DeleteCalDataCorruptException(Xml_CalDataCorruptException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built from a file and a line by ConstructTransDataCorruptException.
	/// </summary>
	internal static unsafe void DestroyTransDataCorruptException(Xml_TransDataCorruptException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_TransDataCorruptException* CopyTransDataCorruptException(Xml_TransDataCorruptException* self, Xml_TransDataCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_TransDataCorruptException* AssignTransDataCorruptException(Xml_TransDataCorruptException* self, Xml_TransDataCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Same destroy-then-optional-free sequence; bit 0 of flags is the only one read.
	/// </summary>
	internal unsafe static void* DeleteTransDataCorruptException(Xml_TransDataCorruptException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built from a file and a line by ConstructPivotDataCorruptException; torn down in place here.
	/// </summary>
	internal static unsafe void DestroyPivotDataCorruptException(Xml_PivotDataCorruptException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_PivotDataCorruptException* CopyPivotDataCorruptException(Xml_PivotDataCorruptException* self, Xml_PivotDataCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_PivotDataCorruptException* AssignPivotDataCorruptException(Xml_PivotDataCorruptException* self, Xml_PivotDataCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then free 40 bytes for flags with bit 0 set.
	/// </summary>
	internal unsafe static void* DeletePivotDataCorruptException(Xml_PivotDataCorruptException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built from a file and a line by ConstructSettingsCorruptException.
	/// </summary>
	internal static unsafe void DestroySettingsCorruptException(Xml_SettingsCorruptException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_SettingsCorruptException* CopySettingsCorruptException(Xml_SettingsCorruptException* self, Xml_SettingsCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_SettingsCorruptException* AssignSettingsCorruptException(Xml_SettingsCorruptException* self, Xml_SettingsCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Same 40-byte delete pattern as the other exception types.
	/// </summary>
	internal unsafe static void* DeleteSettingsCorruptException(Xml_SettingsCorruptException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// ConstructMissingFldNameException adds one detail string; its teardown is still just
	/// DestroyException.
	/// </summary>
	internal static unsafe void DestroyMissingFldNameException(Xml_MissingFldNameException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_MissingFldNameException* CopyMissingFldNameException(Xml_MissingFldNameException* self, Xml_MissingFldNameException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_MissingFldNameException* AssignMissingFldNameException(Xml_MissingFldNameException* self, Xml_MissingFldNameException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then free only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DeleteMissingFldNameException(Xml_MissingFldNameException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// One detail string at construction; destroyed through the shared routine.
	/// </summary>
	internal static unsafe void DestroyMissingFldNameOrFormulaException(Xml_MissingFldNameOrFormulaException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_MissingFldNameOrFormulaException* CopyMissingFldNameOrFormulaException(Xml_MissingFldNameOrFormulaException* self, Xml_MissingFldNameOrFormulaException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_MissingFldNameOrFormulaException* AssignMissingFldNameOrFormulaException(Xml_MissingFldNameOrFormulaException* self, Xml_MissingFldNameOrFormulaException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Same destroy-then-optional-free sequence with the shared 40-byte size.
	/// </summary>
	internal unsafe static void* DeleteMissingFldNameOrFormulaException(Xml_MissingFldNameOrFormulaException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built with one detail string by ConstructNewFldNameOrFormulaMissingException.
	/// </summary>
	internal static unsafe void DestroyNewFldNameOrFormulaMissingException(Xml_NewFldNameOrFormulaMissingException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_NewFldNameOrFormulaMissingException* CopyNewFldNameOrFormulaMissingException(Xml_NewFldNameOrFormulaMissingException* self, Xml_NewFldNameOrFormulaMissingException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_NewFldNameOrFormulaMissingException* AssignNewFldNameOrFormulaMissingException(Xml_NewFldNameOrFormulaMissingException* self, Xml_NewFldNameOrFormulaMissingException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Bit 0 of flags decides whether the block is released after destruction.
	/// </summary>
	internal unsafe static void* DeleteNewFldNameOrFormulaMissingException(Xml_NewFldNameOrFormulaMissingException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built with one detail string by ConstructGrpNameOrGrpColorMissingException; destroyed in
	/// place.
	/// </summary>
	internal static unsafe void DestroyGrpNameOrGrpColorMissingException(Xml_GrpNameOrGrpColorMissingException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_GrpNameOrGrpColorMissingException* CopyGrpNameOrGrpColorMissingException(Xml_GrpNameOrGrpColorMissingException* self, Xml_GrpNameOrGrpColorMissingException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_GrpNameOrGrpColorMissingException* AssignGrpNameOrGrpColorMissingException(Xml_GrpNameOrGrpColorMissingException* self, Xml_GrpNameOrGrpColorMissingException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then free the 40 bytes when bit 0 of flags is set; self is returned.
	/// </summary>
	internal unsafe static void* DeleteGrpNameOrGrpColorMissingException(Xml_GrpNameOrGrpColorMissingException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// One detail string at construction through ConstructFieldNameOrFormTypeMissingException.
	/// </summary>
	internal static unsafe void DestroyFieldNameOrFormTypeMissingException(Xml_FieldNameOrFormTypeMissingException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_FieldNameOrFormTypeMissingException* CopyFieldNameOrFormTypeMissingException(Xml_FieldNameOrFormTypeMissingException* self, Xml_FieldNameOrFormTypeMissingException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_FieldNameOrFormTypeMissingException* AssignFieldNameOrFormTypeMissingException(Xml_FieldNameOrFormTypeMissingException* self, Xml_FieldNameOrFormTypeMissingException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Same delete pattern as every exception type in this file.
	/// </summary>
	internal unsafe static void* DeleteFieldNameOrFormTypeMissingException(Xml_FieldNameOrFormTypeMissingException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built with one detail string by ConstructFormTypeCorruptException.
	/// </summary>
	internal static unsafe void DestroyFormTypeCorruptException(Xml_FormTypeCorruptException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_FormTypeCorruptException* CopyFormTypeCorruptException(Xml_FormTypeCorruptException* self, Xml_FormTypeCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_FormTypeCorruptException* AssignFormTypeCorruptException(Xml_FormTypeCorruptException* self, Xml_FormTypeCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then optional 40-byte free controlled by bit 0 of flags.
	/// </summary>
	internal unsafe static void* DeleteFormTypeCorruptException(Xml_FormTypeCorruptException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built with one detail string by ConstructDataPivotFieldCorruptException; torn down through
	/// the shared call.
	/// </summary>
	internal static unsafe void DestroyDataPivotFieldCorruptException(Xml_DataPivotFieldCorruptException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_DataPivotFieldCorruptException* CopyDataPivotFieldCorruptException(Xml_DataPivotFieldCorruptException* self, Xml_DataPivotFieldCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_DataPivotFieldCorruptException* AssignDataPivotFieldCorruptException(Xml_DataPivotFieldCorruptException* self, Xml_DataPivotFieldCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then free only on flags bit 0.
	/// </summary>
	internal unsafe static void* DeleteDataPivotFieldCorruptException(Xml_DataPivotFieldCorruptException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built with one detail string by ConstructBoolCorruptException.
	/// </summary>
	internal static unsafe void DestroyBoolCorruptException(Xml_BoolCorruptException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_BoolCorruptException* CopyBoolCorruptException(Xml_BoolCorruptException* self, Xml_BoolCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_BoolCorruptException* AssignBoolCorruptException(Xml_BoolCorruptException* self, Xml_BoolCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Same 40-byte destroy-then-optional-free sequence.
	/// </summary>
	internal unsafe static void* DeleteBoolCorruptException(Xml_BoolCorruptException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built with one detail string by ConstructFormCorruptException; destroyed in place.
	/// </summary>
	internal static unsafe void DestroyFormCorruptException(Xml_FormCorruptException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_FormCorruptException* CopyFormCorruptException(Xml_FormCorruptException* self, Xml_FormCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_FormCorruptException* AssignFormCorruptException(Xml_FormCorruptException* self, Xml_FormCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then free when bit 0 of flags is set; self is returned in both cases.
	/// </summary>
	internal unsafe static void* DeleteFormCorruptException(Xml_FormCorruptException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built from only a file and a line by ConstructNumberformatCorruptException.
	/// </summary>
	internal static unsafe void DestroyNumberformatCorruptException(Xml_NumberformatCorruptException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_NumberformatCorruptException* CopyNumberformatCorruptException(Xml_NumberformatCorruptException* self, Xml_NumberformatCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_NumberformatCorruptException* AssignNumberformatCorruptException(Xml_NumberformatCorruptException* self, Xml_NumberformatCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Same delete pattern and 40-byte size.
	/// </summary>
	internal unsafe static void* DeleteNumberformatCorruptException(Xml_NumberformatCorruptException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Built from only a file and a line by ConstructGroupBgrClrCorruptException.
	/// </summary>
	internal static unsafe void DestroyGroupBgrClrCorruptException(Xml_GroupBgrClrCorruptException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Xml_GroupBgrClrCorruptException* CopyGroupBgrClrCorruptException(Xml_GroupBgrClrCorruptException* self, Xml_GroupBgrClrCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Xml_GroupBgrClrCorruptException* AssignGroupBgrClrCorruptException(Xml_GroupBgrClrCorruptException* self, Xml_GroupBgrClrCorruptException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then free 40 bytes for flags with bit 0 set.
	/// </summary>
	internal unsafe static void* DeleteGroupBgrClrCorruptException(Xml_GroupBgrClrCorruptException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Destroyed through the shared DestroyException like the named types; the four helpers for
	/// this type have the same bodies as theirs.
	/// </summary>
	internal static unsafe void DestroyUnknownException(UnknownException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static UnknownException* CopyUnknownException(UnknownException* self, UnknownException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static UnknownException* AssignUnknownException(UnknownException* self, UnknownException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then free the 40-byte block only on flags bit 0.
	/// </summary>
	internal unsafe static void* DeleteUnknownException(UnknownException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Tears down a Dol_NameException in place through the shared routine.
	/// </summary>
	internal static unsafe void DestroyDolNameException(Dol_NameException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Dol_NameException* CopyDolNameException(Dol_NameException* self, Dol_NameException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Dol_NameException* AssignDolNameException(Dol_NameException* self, Dol_NameException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Same destroy-then-optional-free sequence as the other exception types.
	/// </summary>
	internal unsafe static void* DeleteDolNameException(Dol_NameException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// In-place teardown of a Dol_IndexException.
	/// </summary>
	internal static unsafe void DestroyDolIndexException(Dol_IndexException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Dol_IndexException* CopyDolIndexException(Dol_IndexException* self, Dol_IndexException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Dol_IndexException* AssignDolIndexException(Dol_IndexException* self, Dol_IndexException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then free the 40 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DeleteDolIndexException(Dol_IndexException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// In-place teardown of a Dol_EndException.
	/// </summary>
	internal static unsafe void DestroyDolEndException(Dol_EndException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Dol_EndException* CopyDolEndException(Dol_EndException* self, Dol_EndException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Dol_EndException* AssignDolEndException(Dol_EndException* self, Dol_EndException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Same 40-byte delete pattern; self is stale after a free.
	/// </summary>
	internal unsafe static void* DeleteDolEndException(Dol_EndException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// ConstructDolDataException takes three detail strings, the most of any type here, yet
	/// teardown is the same single DestroyException call.
	/// </summary>
	internal static unsafe void DestroyDolDataException(Dol_DataException* self)
	{
		DestroyException((TALRERELException*)self);
	}

	internal unsafe static Dol_DataException* CopyDolDataException(Dol_DataException* self, Dol_DataException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	internal unsafe static Dol_DataException* AssignDolDataException(Dol_DataException* self, Dol_DataException* other)
	{
		CopyException((TALRERELException*)self, (TALRERELException*)other);
		return self;
	}

	/// <summary>
	/// Destroy, then free only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DeleteDolDataException(Dol_DataException* self, uint flags)
	{
		DestroyException((TALRERELException*)self);
		if ((flags & 1) != 0)
		{
			delete(self, 40uL);
		}
		return self;
	}

	/// <summary>
	/// Tears down a TALRERELExcelRepCons by releasing the object whose address sits in its first 8
	/// bytes; the outer object's own memory is not freed here.
	/// </summary>
	internal unsafe static void DestroyExcelRepCons(TALRERELExcelRepCons* self)
	{
		// The first field is read as one 64-bit value, so this layout assumes 8-byte pointers.
		TALRERELExcelRepConsExcel* excel = (TALRERELExcelRepConsExcel*)(*(long*)self);
		if (excel != null)
		{
			DestroyExcelRepConsExcel(excel);
			delete(excel, 8uL);
		}
	}

	/// <summary>
	/// Same destroy-then-optional-free shape as the exception helpers, with an 8-byte block instead
	/// of 40; bit 0 of flags decides the free, and self is returned either way.
	/// </summary>
	internal unsafe static void* DeleteExcelRepConsExcel(TALRERELExcelRepConsExcel* self, uint flags)
	{
		DestroyExcelRepConsExcel(self);
		if ((flags & 1) != 0)
		{
			delete(self, 8uL);
		}
		return self;
	}

	/// <summary>
	/// A non-null path has to end with a zero char, since new string(char*) reads up to the first
	/// one.
	/// </summary>
	internal unsafe static void LoadXml(TALRERELExcelRepCons* self, char* _strXmlFilePath)
	{
		// The first field of TALRERELExcelRepCons is the pointer to the SheetModifierRoot that holds
		// the handle. A null path pointer becomes an empty managed string.
		GetSheetModifier((SheetModifierRoot*)(*(long*)self)).LoadXml(new string(_strXmlFilePath));
	}

	/// <summary>
	/// Same route as LoadXml: the root pointer in the first field leads to the managed sheet
	/// modifier, which receives the DOL path as a managed string. If no target was ever stored, the
	/// call is made on null and throws NullReferenceException.
	/// </summary>
	internal unsafe static void LoadDol(TALRERELExcelRepCons* self, char* _strDolFilePath)
	{
		GetSheetModifier((SheetModifierRoot*)(*(long*)self)).LoadDol(new string(_strDolFilePath));
	}

	/// <summary>
	/// Same route again for the Excel path, so SetSheetModifier has to have stored a target before
	/// any of these three forwards is used.
	/// </summary>
	internal unsafe static void OpenExcelFile(TALRERELExcelRepCons* self, char* _strExcelFilePath)
	{
		GetSheetModifier((SheetModifierRoot*)(*(long*)self)).OpenExcelFile(new string(_strExcelFilePath));
	}

	[SecuritySafeCritical]
	internal unsafe static TALRERELExlRepConsSheetModifier GetSheetModifier(SheetModifierRoot* self)
	{
		// The first 8 bytes of the SheetModifierRoot hold a GCHandle as a raw integer. Target stays
		// null until SetSheetModifier assigns it, so this cast can return null.
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (TALRERELExlRepConsSheetModifier)gCHandle.Target;
	}

	/// <summary>
	/// Reads the handle exactly as GetSheetModifier does; the two bodies are identical.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static TALRERELExlRepConsSheetModifier GetSheetModifierConst(SheetModifierRoot* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (TALRERELExlRepConsSheetModifier)gCHandle.Target;
	}

	/// <summary>
	/// Changes the target of the existing handle instead of allocating a new one, so the raw value
	/// in the root's first 8 bytes stays the same and any copy of it still refers to the new
	/// target.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static SheetModifierRoot* SetSheetModifier(SheetModifierRoot* self, TALRERELExlRepConsSheetModifier modifier)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = modifier;
		return self;
	}

	/// <summary>
	/// Frees the GCHandle and zeroes the slot. Converting that 0 back to a GCHandle raises
	/// InvalidOperationException, so the order is Alloc, then Set and Get as often as needed, then
	/// Free once.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeSheetModifierHandle(SheetModifierRoot* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Creates a normal-strength GCHandle with no target and writes its raw value into the first 8
	/// bytes; a normal handle keeps whatever target it is given alive until
	/// FreeSheetModifierHandle.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static SheetModifierRoot* AllocSheetModifierHandle(SheetModifierRoot* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// Reads the raw owned pointer out of the wrapper without touching ownership.
	/// </summary>
	internal unsafe static TALRERELExcelRepCons* GetExcelRepConsPtr(ExcelRepConsMovedUniquePtr* self)
	{
		return (TALRERELExcelRepCons*)(*(long*)self);
	}

	/// <summary>
	/// Returns its argument unchanged; ownership does not change in this call.
	/// </summary>
	internal unsafe static ExcelRepConsMovedUniquePtr* MoveUniquePtr(ExcelRepConsMovedUniquePtr* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Releases the owned TALRERELExcelRepCons. A null pointer is a no-op; otherwise
	/// DestroyExcelRepCons releases what the object owns before its own 8-byte block is freed. The
	/// slot still holds the old address afterward.
	/// </summary>
	internal unsafe static void DestroyUniquePtr(ExcelRepConsUniquePtr* self)
	{
		TALRERELExcelRepCons* repCons = (TALRERELExcelRepCons*)(*(long*)self);
		if (repCons != null)
		{
			DestroyExcelRepCons(repCons);
			delete(repCons, 8uL);
		}
	}

	/// <summary>
	/// Stores the pointer in the wrapper's first 8 bytes; from then on DestroyUniquePtr is what
	/// frees it.
	/// </summary>
	internal unsafe static ExcelRepConsUniquePtr* ConstructUniquePtr(ExcelRepConsUniquePtr* self, TALRERELExcelRepCons* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	/// <summary>
	/// Reads the stored pointer without changing ownership.
	/// </summary>
	internal unsafe static TALRERELExcelRepCons* GetUniquePtrValue(ExcelRepConsUniquePtrValue* self)
	{
		return (TALRERELExcelRepCons*)(*(long*)self);
	}

	/// <summary>
	/// Releases what the object owns, then frees its own 8-byte block when bit 0 of flags is set;
	/// self is returned either way.
	/// </summary>
	internal unsafe static void* DeleteExcelRepCons(TALRERELExcelRepCons* self, uint flags)
	{
		DestroyExcelRepCons(self);
		if ((flags & 1) != 0)
		{
			delete(self, 8uL);
		}
		return self;
	}

	/// <summary>
	/// This and the other empty bodies up to ConstructCompressedPair do no work, so calling or
	/// skipping them has no effect.
	/// </summary>
	internal unsafe static void DestroyDefaultDelete(NativeDefaultDelete* self)
	{
	}

	/// <summary>
	/// Reports no deleter for any requested type: the result is always null.
	/// </summary>
	internal unsafe static void* GetRefCountDeleter(_Ref_count_base* self, type_info* type)
	{
		return null;
	}

	internal unsafe static void DestroyRefCountBase(_Ref_count_base* self)
	{
	}

	internal unsafe static void DestroyContainerBase(_Container_base0* self)
	{
	}

	internal unsafe static void DestroyCharPointer(char** _Obj)
	{
	}

	internal unsafe static void DestroyStringVal(WideStringVal* self)
	{
	}

	/// <summary>
	/// Copies one 16-bit code unit.
	/// </summary>
	internal unsafe static void AssignChar(char* _Left, char* _Right)
	{
		*(ushort*)(void*)_Left = *(ushort*)(void*)_Right;
	}

	internal unsafe static WideCharAllocator* ForwardAllocator(WideCharAllocator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns self without reading _Al, so copying an allocator carries no state.
	/// </summary>
	internal unsafe static WideCharAllocator* CopyAllocator(WideCharAllocator* self, WideCharAllocator* _Al)
	{
		return self;
	}

	internal unsafe static void DestroyStringBuffer(WideStringVal._Bxty* self)
	{
	}

	internal unsafe static void ConstructStringVal(WideStringVal* self)
	{
	}

	internal unsafe static void ConstructCompressedPair(WideCompressedPair* self)
	{
	}

	/// <summary>
	/// The allocator sits at offset 0 of the pair, so its address is the pair's own address.
	/// </summary>
	internal unsafe static WideCharAllocator* GetStringAllocator(WideCompressedPair* self)
	{
		return (WideCharAllocator*)self;
	}

	/// <summary>
	/// Same offset-0 rule, applied to the whole string object.
	/// </summary>
	internal unsafe static WideCharAllocator* GetAllocatorFromString(StdWideString* self)
	{
		return (WideCharAllocator*)self;
	}

	/// <summary>
	/// Builds nothing: self comes back without the allocator or container being read.
	/// </summary>
	internal unsafe static _Fake_proxy_ptr_impl* ConstructFakeProxy(_Fake_proxy_ptr_impl* self, _Fake_allocator* allocator, _Container_base0* container)
	{
		return self;
	}

	/// <summary>
	/// Reports long.MaxValue as the largest count, whatever allocator is passed.
	/// </summary>
	internal unsafe static ulong GetAllocatorMaxSize(WideCharAllocator* allocator)
	{
		return long.MaxValue;
	}

	internal unsafe static WideCharAllocator* GetStringAllocatorConst(WideCompressedPair* self)
	{
		return (WideCharAllocator*)self;
	}

	internal unsafe static WideCharAllocator* GetAllocatorFromStringConst(StdWideString* self)
	{
		return (WideCharAllocator*)self;
	}

	/// <summary>
	/// Returns a pointer to the larger value, compared as unsigned, not the value itself. On a tie
	/// the left pointer wins: with both at 5 the result is _Left.
	/// </summary>
	internal unsafe static ulong* MaxOf(ulong* _Left, ulong* _Right)
	{
		ulong* result;
		if ((ulong)(*(long*)_Left) >= (ulong)(*(long*)_Right))
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	/// <summary>
	/// Returns a pointer to the smaller value; because the test is Right &gt;= Left, a tie also
	/// returns _Left, as in MaxOf.
	/// </summary>
	internal unsafe static ulong* MinOf(ulong* _Left, ulong* _Right)
	{
		ulong* result;
		if ((ulong)(*(long*)_Right) >= (ulong)(*(long*)_Left))
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	internal static long GetPtrdiffMax()
	{
		return long.MaxValue;
	}

	/// <summary>
	/// One below long.MaxValue, whatever string is passed.
	/// </summary>
	internal unsafe static ulong GetStringMaxSize(StdWideString* self)
	{
		return 9223372036854775806uL;
	}

	internal unsafe static void* AllocateBytes(ulong _Bytes)
	{
		return @new(_Bytes);
	}

	internal unsafe static void* AllocateDefault(ulong _Bytes)
	{
		// Requests of 4096 bytes or more take the AllocateLargeAligned path. Zero bytes returns null
		// without allocating. Everything else uses plain new.
		if (_Bytes >= 4096)
		{
			return AllocateLargeAligned(_Bytes);
		}
		if (_Bytes != 0L)
		{
			return @new(_Bytes);
		}
		return null;
	}

	internal static ulong GetWideByteSize(ulong _Count)
	{
		// The limit keeps the doubling inside ulong: long.MaxValue × 2 fits. Larger counts go to
		// ThrowBadArrayNewLength.
		if (_Count > long.MaxValue)
		{
			ThrowBadArrayNewLength();
		}
		// For example, 10 chars give 20 bytes.
		return _Count * 2;
	}

	internal unsafe static char* AllocateWideChars(WideCharAllocator* self, ulong _Count)
	{
		if (_Count > long.MaxValue)
		{
			ThrowBadArrayNewLength();
		}
		ulong bytes = _Count * 2;
		void* result;
		if (bytes >= 4096)
		{
			result = AllocateLargeAligned(bytes);
		}
		else if (bytes != 0L)
		{
			result = @new(bytes);
		}
		else
		{
			result = null;
		}
		return (char*)result;
	}

	/// <summary>
	/// Reads the count through the pointer and allocates that many wide chars; the stored count is
	/// not changed.
	/// </summary>
	internal unsafe static char* AllocateForCount(WideCharAllocator* _Al, ulong* _Count)
	{
		return AllocateWideChars(_Al, (ulong)(*(long*)_Count));
	}

	/// <summary>
	/// Allocates one char more than the stored capacity and puts the stored value back before
	/// returning, so the caller's capacity is unchanged while the buffer has capacity + 1 slots.
	/// Example: capacity 7 allocates 8 chars, which is 16 bytes, and reads 7 again afterward.
	/// </summary>
	internal unsafe static char* AllocateForCapacity(WideCharAllocator* _Al, ulong* _Capacity)
	{
		*(long*)_Capacity = *(long*)_Capacity + 1;
		ulong capacity = (ulong)(*(long*)_Capacity);
		char* result = AllocateWideChars(_Al, capacity);
		*(long*)_Capacity = *(long*)_Capacity - 1;
		return result;
	}

	/// <summary>
	/// Placement form: no memory is allocated, and the given address comes back unchanged.
	/// </summary>
	internal unsafe static void* @new(ulong _Size, void* _Where)
	{
		return _Where;
	}

	internal unsafe static char** AddressOfCharPointer(char** _Val)
	{
		return _Val;
	}

	internal unsafe static char** ForwardCharPointer(char** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the 8-byte pointer value, not the chars it points to.
	/// </summary>
	internal unsafe static void ConstructCharPointer(char** _Obj, char** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	internal unsafe static void DestroyFakeProxy(_Fake_proxy_ptr_impl* self)
	{
	}

	internal unsafe static char* UnfancyChar(char* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Compares str1 with the raw buffer of str2 through CompareString; only a zero result counts
	/// as equal, so any ordering result, negative or positive, gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringsEqual(NativeWideString* str1, NativeWideString* str2)
	{
		return CompareString(str1, GetStringBuffer((NativeWideStringBase*)(void*)str2)) == 0;
	}

	/// <summary>
	/// The syntax-tree address is the first 8 bytes of the wrapper.
	/// </summary>
	internal unsafe static TALRERELDolSyntaxTreeWrapper* GetSubTreePtr(SubTreePtr* self)
	{
		return (TALRERELDolSyntaxTreeWrapper*)(*(long*)self);
	}

	internal unsafe static ForwardedSubTreePtr* ForwardSubTree(ForwardedSubTreePtr* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same layout as GetSubTreePtr.
	/// </summary>
	internal unsafe static TALRERELDolSyntaxTreeWrapper* GetTreePtr(SyntaxTreePtr* self)
	{
		return (TALRERELDolSyntaxTreeWrapper*)(*(long*)self);
	}

	/// <summary>
	/// The tag parameter only picks this overload; as with the other placement forms, nothing is
	/// allocated.
	/// </summary>
	internal unsafe static void* @new(ulong size, void* _Where, global::e.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static IAtlStringMgr* GetStringManager()
	{
		return AfxGetStringManager();
	}

	internal unsafe static void* @new(ulong size, void* _Where, global::c.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void DestroyExceptionPtr(exception_ptr* self)
	{
		__ExceptionPtrDestroy(self);
	}

	internal unsafe static void SwapContainer(_Container_base0* self, _Container_base0* other)
	{
	}

	internal unsafe static void AllocProxy(_Container_base0* self, _Fake_allocator* allocator)
	{
	}

	/// <summary>
	/// Copies the first 8 bytes of _Right into self and returns self.
	/// </summary>
	internal unsafe static _Iterator_base12* AssignIteratorBase(_Iterator_base12* self, _Iterator_base12* _Right)
	{
		*(long*)self = *(long*)_Right;
		return self;
	}

	/// <summary>
	/// Returns self without copying anything from other.
	/// </summary>
	[SpecialName]
	internal unsafe static NativeFacet* AssignFacet(NativeFacet* self, NativeFacet* other)
	{
		return self;
	}

	/// <summary>
	/// x is tested as a signed int: 0 and values with the top bit set pass through unchanged, since
	/// they are already success or a failure code. Positive values keep their low 16 bits and gain
	/// the 0x80070000 prefix: 5 becomes 0x80070005, and 0x12345 becomes 0x80072345, losing its
	/// upper bits.
	/// </summary>
	internal static int HRESULT_FROM_WIN32(uint x)
	{
		uint result;
		if ((int)x <= 0)
		{
			result = x;
		}
		else
		{
			result = ((x & 0xFFFFu) | 0x80070000u);
		}
		return (int)result;
	}

	/// <summary>
	/// Multiplies in 64 bits so the full product is known before it is narrowed. Example: 65536 ×
	/// 65536 is 4294967296, above uint.MaxValue, so the failure code comes back and *piResult keeps
	/// its old value; 65535 × 65537 is 4294967295, which fits, is stored, and returns 0.
	/// </summary>
	internal unsafe static int UIntMultiply(uint* piResult, uint iLeft, uint iRight)
	{
		ulong product = (ulong)iLeft * (ulong)iRight;
		if (product > uint.MaxValue)
		{
			return unchecked((int)2147942934u);
		}
		*piResult = (uint)product;
		return 0;
	}

	/// <summary>
	/// Sends one specific code to AfxThrowMemoryException, and calls AfxThrowOleException with hr
	/// after that check.
	/// </summary>
	internal unsafe static void ThrowHResult(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	internal unsafe static void ConstructCriticalSection(CComCriticalSection* self)
	{
	}

	/// <summary>
	/// Initializes with spin count 0 and flags 0. Success returns 0; on failure the Win32 error
	/// from GetLastError is turned into a failure code.
	/// </summary>
	internal unsafe static int InitCriticalSection(CComCriticalSection* self)
	{
		uint lastError = 0u;
		int hr = 0;
		if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)self, 0u, 0u) == 0)
		{
			lastError = GetLastError();
			uint converted;
			// Same mapping as HRESULT_FROM_WIN32: an error of 8 becomes 0x80070008.
			if ((int)lastError <= 0)
			{
				converted = lastError;
			}
			else
			{
				converted = ((lastError & 0xFFFFu) | 0x80070000u);
			}
			hr = (int)converted;
		}
		return hr;
	}

	/// <summary>
	/// Always reports 0; DeleteCriticalSection has no failure result to pass on.
	/// </summary>
	internal unsafe static int TermCriticalSection(CComCriticalSection* self)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
		return 0;
	}

	/// <summary>
	/// A null BSTR copies to null. Otherwise the copy is sized by SysStringByteLen, a byte count,
	/// so a string of 3 wide chars is copied as 6 bytes, embedded zero chars included.
	/// </summary>
	internal unsafe static char* CopyBstr(CComBSTR* self)
	{
		ulong str = (ulong)(*(long*)self);
		if (str == 0)
		{
			return null;
		}
		return SysAllocStringByteLen((sbyte*)(*(long*)self), SysStringByteLen((char*)str));
	}

	/// <summary>
	/// Only the pointer is tested, so a non-null BSTR of length 0 is reported as not empty.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBstrEmpty(CComBSTR* self)
	{
		return *(long*)self == 0;
	}

	/// <summary>
	/// The CComVariant is read as a plain tagVARIANT at the same address; VariantCopy's result is
	/// passed through unchanged.
	/// </summary>
	internal unsafe static int CopyVariant(CComVariant* self, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)self, pSrc);
	}

	/// <summary>
	/// Stores the manager pointer in the first 8 bytes.
	/// </summary>
	internal unsafe static void ConstructNilStringData(CNilStringData* self, IAtlStringMgr* pMgr)
	{
		*(long*)self = (long)pMgr;
	}

	/// <summary>
	/// Copies the 8-byte span value and returns self.
	/// </summary>
	[SpecialName]
	internal unsafe static CFileTimeSpan* AssignFileTimeSpan(CFileTimeSpan* self, CFileTimeSpan* span)
	{
		*(long*)self = *(long*)span;
		return self;
	}

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	/// <summary>
	/// Returns self; nothing is copied from dcSrc.
	/// </summary>
	[SpecialName]
	internal unsafe static CDumpContext* AssignDumpContext(CDumpContext* self, CDumpContext* dcSrc)
	{
		return self;
	}

	/// <summary>
	/// If self and source are the same CHandle, the source is cleared first, the target then reads
	/// 0 so nothing is closed, and the handle is written back, so moving a handle onto itself keeps
	/// it open.
	/// </summary>
	[SpecialName]
	internal unsafe static CHandle* MoveHandle(CHandle* self, CHandle* source)
	{
		// The source is cleared before the target is written, so exactly one CHandle owns the
		// handle afterwards. A handle the target still owns is closed first.
		void* handle = (void*)(*(long*)source);
		*(long*)source = 0L;
		if (*(long*)self != 0L)
		{
			CloseHandle((void*)(*(long*)self));
		}
		*(long*)self = (long)handle;
		return self;
	}

	/// <summary>
	/// Overwrites the stored handle without closing one already there; MoveHandle is the path that
	/// closes.
	/// </summary>
	internal unsafe static void AttachHandle(CHandle* self, void* handle)
	{
		*(long*)self = (long)handle;
	}

	/// <summary>
	/// Hands the handle to the caller and leaves 0 behind, so this CHandle no longer closes it.
	/// </summary>
	internal unsafe static void* DetachHandle(CHandle* self)
	{
		long handle = *(long*)self;
		*(long*)self = 0L;
		return (void*)handle;
	}

	internal unsafe static CAtlReleaseManagedClassFactories* ConstructReleaseClassFactories(CAtlReleaseManagedClassFactories* self)
	{
		return self;
	}

	/// <summary>
	/// Hands AtExitCleanupCallback to _atexit_m for registration.
	/// </summary>
	internal unsafe static void RegisterAtExitCleanup()
	{
		_atexit_m(&AtExitCleanupCallback);
	}

	internal unsafe static IAtlStringMgr* GetAtlStringManager(CAtlStringMgr* self)
	{
		return (IAtlStringMgr*)self;
	}

	/// <summary>
	/// Construction sets up the string manager instance; the matching destroy does nothing but
	/// return self.
	/// </summary>
	internal unsafe static CAtlStringMgrStaticInitializer* ConstructStringMgrInitializer(CAtlStringMgrStaticInitializer* self)
	{
		InitializeStringMgrInstance();
		return self;
	}

	internal unsafe static void* DestroyStringMgrInitializer(CAtlStringMgrStaticInitializer* self)
	{
		return (void*)self;
	}

	/// <summary>
	/// Same single call as ConstructStringMgrInitializer, without an object; InitStringManager
	/// below does the same.
	/// </summary>
	internal unsafe static void InitializeStringManager()
	{
		InitializeStringMgrInstance();
	}

	internal unsafe static void DestroyNarrowCompressedPair(NarrowCompressedPair* self)
	{
	}

	internal unsafe static void ConstructNarrowStringVal(NarrowStringVal* self)
	{
	}

	internal unsafe static NarrowCharAllocator* GetNarrowAllocator(StdNarrowString* self)
	{
		return (NarrowCharAllocator*)self;
	}

	internal unsafe static NarrowCharAllocator* GetNarrowAllocatorConst(StdNarrowString* self)
	{
		return (NarrowCharAllocator*)self;
	}

	internal unsafe static void DestroyNarrowBuffer(NarrowStringVal._Bxty* self)
	{
	}

	internal unsafe static NarrowCharAllocator* CopyNarrowAllocator(NarrowCharAllocator* self, NarrowCharAllocator* _Al)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static WideCharAllocator* AssignAllocator(WideCharAllocator* self, WideCharAllocator* other)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static NarrowCharAllocator* AssignNarrowAllocator(NarrowCharAllocator* self, NarrowCharAllocator* other)
	{
		return self;
	}

	internal unsafe static void SwapStringProxy(StdWideString* self, StdWideString* _Right)
	{
	}

	internal unsafe static NarrowCharAllocator* GetNarrowPairAllocator(NarrowCompressedPair* self)
	{
		return (NarrowCharAllocator*)self;
	}

	internal unsafe static NarrowCharAllocator* GetNarrowPairAllocatorConst(NarrowCompressedPair* self)
	{
		return (NarrowCharAllocator*)self;
	}

	internal unsafe static void SwapNarrowStringProxy(StdNarrowString* self, StdNarrowString* _Right)
	{
	}

	internal unsafe static void DestroyNarrowStringVal(NarrowStringVal* self)
	{
	}

	internal unsafe static void AssignNarrowChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Checks headroom before adding: ulong.MaxValue - tLeft is how much can still be added.
	/// Example: tLeft of ulong.MaxValue - 1 and tRight of 2 give headroom 1, which is less than 2,
	/// so the failure code returns and *ptResult is untouched.
	/// </summary>
	internal unsafe static int ULongAdd(ulong* ptResult, ulong tLeft, ulong tRight)
	{
		if (ulong.MaxValue - tLeft < tRight)
		{
			return unchecked((int)2147942934u);
		}
		*(long*)ptResult = (long)(tLeft + tRight);
		return 0;
	}

	/// <summary>
	/// Ignores the name and returns self unchanged; TraceCategory2 through TraceCategory23 below
	/// behave the same.
	/// </summary>
	internal unsafe static TraceCategory1* ConstructTraceCategory1(TraceCategory1* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory2* ConstructTraceCategory2(TraceCategory2* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory3* ConstructTraceCategory3(TraceCategory3* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory4* ConstructTraceCategory4(TraceCategory4* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory5* ConstructTraceCategory5(TraceCategory5* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory6* ConstructTraceCategory6(TraceCategory6* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory7* ConstructTraceCategory7(TraceCategory7* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory8* ConstructTraceCategory8(TraceCategory8* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory9* ConstructTraceCategory9(TraceCategory9* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory10* ConstructTraceCategory10(TraceCategory10* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory11* ConstructTraceCategory11(TraceCategory11* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory12* ConstructTraceCategory12(TraceCategory12* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory13* ConstructTraceCategory13(TraceCategory13* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory14* ConstructTraceCategory14(TraceCategory14* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory15* ConstructTraceCategory15(TraceCategory15* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory16* ConstructTraceCategory16(TraceCategory16* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory17* ConstructTraceCategory17(TraceCategory17* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory18* ConstructTraceCategory18(TraceCategory18* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory19* ConstructTraceCategory19(TraceCategory19* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory20* ConstructTraceCategory20(TraceCategory20* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory21* ConstructTraceCategory21(TraceCategory21* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory22* ConstructTraceCategory22(TraceCategory22* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static TraceCategory23* ConstructTraceCategory23(TraceCategory23* self, char* pszCategoryName)
	{
		return self;
	}

	/// <summary>
	/// A zero left operand short-circuits, so the division in the next test never divides by 0.
	/// </summary>
	internal unsafe static int ULongMultiply(ulong* ptResult, ulong tLeft, ulong tRight)
	{
		if (tLeft == 0L)
		{
			*(long*)ptResult = 0L;
			return 0;
		}
		// ulong.MaxValue / tLeft is the largest right operand that still fits: for tLeft of 2^32
		// it is 4294967295, so a tRight of 2^32 fails and nothing is written.
		if (ulong.MaxValue / tLeft < tRight)
		{
			return unchecked((int)2147942934u);
		}
		*(long*)ptResult = (long)(tLeft * tRight);
		return 0;
	}

	/// <summary>
	/// Checks for overflow past int.MaxValue. Example: tLeft 2147483600 and tRight 100 give
	/// headroom 47, less than 100, so the failure code returns without writing.
	/// </summary>
	internal unsafe static int IntAdd(int* ptResult, int tLeft, int tRight)
	{
		if (2147483647 - tLeft < tRight)
		{
			return unchecked((int)2147942934u);
		}
		*(int*)ptResult = tLeft + tRight;
		return 0;
	}

	internal unsafe static void DestroyAtlStringMgr(NativeAtlStringMgr* self)
	{
		cqg(self);
	}

	/// <summary>
	/// Rounds n up to a multiple of nAlign; the mask only works when nAlign is a power of two.
	/// Example: n 13 with nAlign 8 gives (13 + 7) &amp; ~7 = 16, and n 16 stays 16.
	/// </summary>
	internal static int AlignUp(int n, uint nAlign)
	{
		return n + (int)nAlign - 1 & ~((int)nAlign - 1);
	}

	/// <summary>
	/// Same headroom rule as ULongAdd in 32 bits: 4000000000 + 300000000 fails because
	/// uint.MaxValue - 4000000000 is only 294967295.
	/// </summary>
	internal unsafe static int UIntAdd(uint* ptResult, uint tLeft, uint tRight)
	{
		if (uint.MaxValue - tLeft < tRight)
		{
			return unchecked((int)2147942934u);
		}
		*(int*)ptResult = (int)(tLeft + tRight);
		return 0;
	}

	internal unsafe static WideCharAllocator* ForwardWideAllocator(WideCharAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NarrowCharAllocator* ForwardNarrowAllocator(NarrowCharAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DestroyULongRange(ulong* _First, ulong* _Last)
	{
	}

	internal unsafe static ulong* AllocateULongs(ulong _Count)
	{
		if (_Count == 0L)
		{
			return null;
		}
		// The limit is the largest count whose times-8 product fits in ulong: 2305843009213693951
		// × 8 is ulong.MaxValue - 7.
		if (_Count > 2305843009213693951L)
		{
			ThrowBadArrayNewLength();
		}
		return (ulong*)@new(_Count * 8);
	}

	internal unsafe static void ConstructULong(ulong* _Obj, ulong* value)
	{
		*(long*)_Obj = *(long*)value;
	}

	internal unsafe static void AssignCharPointer(char** _Obj, char** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	internal unsafe static void DestroyNarrowPointer(sbyte** _Obj)
	{
	}

	internal unsafe static void ConstructNarrowPointer(sbyte** _Obj, sbyte** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	internal unsafe static sbyte* UnfancyNarrow(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static WideStringVal* AddressOfStringVal(WideStringVal* _Val)
	{
		return _Val;
	}

	internal unsafe static WideStringVal* AddressOfStringValConst(WideStringVal* _Val)
	{
		return _Val;
	}

	internal unsafe static NarrowStringVal* AddressOfNarrowStringVal(NarrowStringVal* _Val)
	{
		return _Val;
	}

	internal unsafe static NarrowStringVal* AddressOfNarrowStringValConst(NarrowStringVal* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The string reports long.MaxValue while its allocator, through GetNarrowAllocatorMaxSize,
	/// reports ulong.MaxValue.
	/// </summary>
	internal unsafe static ulong GetNarrowMaxSize(StdNarrowString* self)
	{
		return long.MaxValue;
	}

	internal unsafe static ulong GetNarrowAllocatorMaxSize(NarrowCharAllocator* allocator)
	{
		return ulong.MaxValue;
	}

	internal unsafe static NarrowCharAllocator* ForwardNarrowAllocatorArg(NarrowCharAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte* AllocateNarrowForCapacity(NarrowCharAllocator* _Al, ulong* _Capacity)
	{
		*(long*)_Capacity = *(long*)_Capacity + 1;
		ulong capacity = (ulong)(*(long*)_Capacity);
		void* result;
		if (capacity >= 4096)
		{
			result = AllocateLargeAligned(capacity);
		}
		else if (capacity != 0L)
		{
			result = @new(capacity);
		}
		else
		{
			result = null;
		}
		*(long*)_Capacity = *(long*)_Capacity - 1;
		return (sbyte*)result;
	}

	internal unsafe static void AssignNarrowPointer(sbyte** _Obj, sbyte** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	/// <summary>
	/// Same limit as AllocateULongs; a count of 3 gives 24 bytes.
	/// </summary>
	internal static ulong GetULongByteSize(ulong _Count)
	{
		if (_Count > 2305843009213693951L)
		{
			ThrowBadArrayNewLength();
		}
		return _Count * 8;
	}

	internal unsafe static ulong* AddressOfULong(ulong* _Val)
	{
		return _Val;
	}

	internal unsafe static ulong* ForwardULong(ulong* _Arg)
	{
		return _Arg;
	}

	internal unsafe static char** ForwardCharPointerArg(char** _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte** AddressOfNarrowPointer(sbyte** _Val)
	{
		return _Val;
	}

	internal unsafe static sbyte** ForwardNarrowPointer(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte* AllocateNarrowForCount(NarrowCharAllocator* _Al, ulong* _Count)
	{
		ulong count = (ulong)(*(long*)_Count);
		void* result;
		if (count >= 4096)
		{
			result = AllocateLargeAligned(count);
		}
		else if (count != 0L)
		{
			result = @new(count);
		}
		else
		{
			result = null;
		}
		return (sbyte*)result;
	}

	internal unsafe static sbyte** ForwardNarrowPointerArg(sbyte** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same three-way split, applied to the count directly.
	/// </summary>
	internal unsafe static sbyte* AllocateNarrowChars(NarrowCharAllocator* self, ulong _Count)
	{
		void* result;
		if (_Count >= 4096)
		{
			result = AllocateLargeAligned(_Count);
		}
		else if (_Count != 0L)
		{
			result = @new(_Count);
		}
		else
		{
			result = null;
		}
		return (sbyte*)result;
	}

	/// <summary>
	/// For narrow chars the byte size equals the count.
	/// </summary>
	internal static ulong GetNarrowByteSize(ulong _Count)
	{
		return _Count;
	}

	internal unsafe static char* AddressOfChar(char* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Maps GetEof's value 0xFFFF to 0 so the result can never be mistaken for end of file; every
	/// other value, including 0, comes back unchanged.
	/// </summary>
	internal static ushort NotEof(ushort _Meta)
	{
		ushort val;
		if (_Meta == ushort.MaxValue)
		{
			val = 0;
		}
		else
		{
			val = _Meta;
		}
		return val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CharsEqual([MarshalAs(UnmanagedType.U2)] char _Left, [MarshalAs(UnmanagedType.U2)] char _Right)
	{
		return _Left == _Right;
	}

	/// <summary>
	/// Translates mode bits one at a time; bits not tested here are dropped. Worked cases: 0 gives
	/// 6, 1 gives 2, 2 gives 4, 3 gives 0, 8 gives 14, and 4 gives 22.
	/// </summary>
	internal static int TranslateOpenMode(int _Mode)
	{
		int flags = 0;
		// Inverted: bit 1 clear sets 4, bit 1 set adds nothing.
		flags = ((((_Mode & 1) == 0) ? 4 : 0) | flags);
		// Also inverted: bit 2 clear sets 2.
		if ((_Mode & 2) == 0)
		{
			flags |= 2;
		}
		// Bit 8 passes through as 8, while bit 4 below moves to 16.
		if ((_Mode & 8) != 0)
		{
			flags |= 8;
		}
		if ((_Mode & 4) != 0)
		{
			flags |= 16;
		}
		return flags;
	}

	internal unsafe static WideCharAllocator* SelectAllocator(StdWideString* self, WideCharAllocator* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Compares the stored pointers as unsigned addresses; a tie returns _Left.
	/// </summary>
	internal unsafe static char** MaxOfCharPointer(char** _Left, char** _Right)
	{
		char** result;
		if ((ulong)(*(long*)_Left) >= (ulong)(*(long*)_Right))
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	internal unsafe static NativeLocaleData* AddressOfLocaleData(NativeLocaleData* _Val)
	{
		return _Val;
	}

	internal unsafe static char* ForwardChar(char* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Converts with no checks; 0xFFFF comes out as char 0xFFFF, and ToIntType below reverses it
	/// exactly.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U2)]
	internal static char ToCharType(ushort _Meta)
	{
		return (char)_Meta;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IntTypesEqual(ushort _Left, ushort _Right)
	{
		return _Left == _Right;
	}

	internal static ushort ToIntType([MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		return _Ch;
	}

	/// <summary>
	/// The end-of-file marker that NotEof maps away.
	/// </summary>
	internal static ushort GetEof()
	{
		return ushort.MaxValue;
	}

	internal unsafe static WideCharAllocator* ReturnAllocator(WideCharAllocator* self)
	{
		return self;
	}

	internal static ulong GetCopyLength(ulong _Len)
	{
		return _Len;
	}

	internal unsafe static void* @new(ulong size, void* _Where, global::l.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void RegisterAtExitStringMgr()
	{
		_atexit_m(&AtExitStringMgrCallback);
	}

	internal unsafe static void InitStringManager()
	{
		InitializeStringMgrInstance();
	}

	/// <summary>
	/// Widens count to ulong and forwards to the four-argument overload with the same pointer, size
	/// and destructor.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
	{
		__ehvec_dtor(ptr, size, (ulong)count, destructor);
	}

	/// <summary>
	/// Keeps both the exception that failed the load and the one raised while cleaning up after it,
	/// under a fixed message.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Only the values 0 and 1 of __scrt_native_dllmain_reason give false; any other value gives
	/// true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		uint reason = __scrt_native_dllmain_reason;
		if (reason == 0 || reason == 1)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Does no work beyond a GC.KeepAlive call and always reports 0; the cookie is ignored.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int EmptyCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when a stage still has work: per-process setup exists and
	/// DefaultDomainInitializedPerProcess is false, or native setup exists,
	/// DefaultDomainInitializedNative is false and the native startup state is still uninitialized.
	/// The second case turns false once that startup state has left uninitialized.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsNativeInitialization()
	{
		int value;
		if ((HasPerProcess() && !DefaultDomainInitializedPerProcess) || (HasNative() && !DefaultDomainInitializedNative && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_uninitialized))
		{
			value = 1;
		}
		else
		{
			value = 0;
		}
		return (byte)value != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetNativeInitializedFlag()
	{
		return bwu;
	}

	/// <summary>
	/// Each Reset* method writes its field's starting value: 0, false or Progress.NotStarted.
	/// </summary>
	internal static void ResetInitialized()
	{
		Initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		Uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		IsDefaultDomain = false;
	}

	internal static void ResetInitializedPerProcess()
	{
		InitializedPerProcess = Progress.NotStarted;
	}

	internal static void ResetInitializedVtables()
	{
		InitializedVtables = Progress.NotStarted;
	}

	internal static void ResetInitializedPerAppDomain()
	{
		InitializedPerAppDomain = Progress.NotStarted;
	}

	internal static void ResetInitializedNative()
	{
		InitializedNative = Progress.NotStarted;
	}

	/// <summary>
	/// The message is set before the work so that, if InitializeDefaultDomainCore throws, the
	/// ModuleLoadException raised from InitializeLanguageSupport's catch carries this stage's text.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* self)
	{
		SetErrorMessage((ErrorMessageRoot*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeDefaultDomainCore();
	}

	/// <summary>
	/// Same message-first pattern; DomainUnload is the handler registered, so it runs on the unload
	/// events.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void InitializeUninitializer(LanguageSupport* self)
	{
		SetErrorMessage((ErrorMessageRoot*)self, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(DomainUnload);
	}

	/// <summary>
	/// Runs the per-domain exit callbacks; DomainUnload and Cleanup call it for every domain, not
	/// only the last one.
	/// </summary>
	[SecurityCritical]
	internal static void UninitializeAppDomain()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Reverses the default-domain setup and always returns 0; the cookie is ignored.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int UninitializeDefaultDomain(void* cookie)
	{
		// Process-level callbacks run first. The C runtime is shut down with _cexit only if
		// DefaultDomainStartedCrt records that this module started it. The startup state is then
		// reset to uninitialized, so a later load performs native startup again.
		_exit_callback();
		// Cleared before the CRT check, so NeedsNativeInitialization sees per-process work as
		// pending again on a later load.
		DefaultDomainInitializedPerProcess = false;
		if (DefaultDomainStartedCrt)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_uninitialized;
			DefaultDomainStartedCrt = false;
		}
		// Cleared whether or not _cexit ran, for the same reason as the per-process flag above.
		DefaultDomainInitializedNative = false;
		return 0;
	}

	/// <summary>
	/// Teardown for one app domain, registered through InitializeUninitializer.
	/// </summary>
	[SecurityCritical]
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object sender, EventArgs args)
	{
		// Both conditions must hold: the domain finished loading, and this is the first unload
		// event, because Exchange returns the old value 0 only once. Any later event sees 1 and
		// returns at once.
		if (Initialized != 0 && Interlocked.Exchange(ref Uninitialized, 1) == 0)
		{
			// InitializedDomainCount counts the app domains that went through
			// InitializeLanguageSupport. Only the decrement that reaches zero triggers the
			// process-wide step below. The per-domain exit callbacks run in every case.
			bool isLast = Interlocked.Decrement(ref InitializedDomainCount) == 0;
			UninitializeAppDomain();
			if (isLast)
			{
				UninitializeProcess();
			}
		}
	}

	/// <summary>
	/// Undoes InitializeLanguageSupport's count after a load failure. With two domains counted, a
	/// failure in this one takes the count from 2 to 1 and only the per-domain callbacks run; with
	/// one domain it reaches 0 and UninitializeProcess runs as well.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void Cleanup(LanguageSupport* self, Exception innerException)
	{
		try
		{
			bool isLast = Interlocked.Decrement(ref InitializedDomainCount) == 0;
			UninitializeAppDomain();
			if (isLast)
			{
				UninitializeProcess();
			}
		}
		catch (Exception nestedException)
		{
			// A failure while cleaning up is thrown as a nested exception that still holds the
			// original cause, so the first error is not lost.
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			// Thrown objects that are not Exception still produce the nested exception, with null
			// in the nested slot.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Allocates the GCHandle that later holds the stage error message; it has to run before any
	/// SetErrorMessage or GetErrorMessage on this object, since both read the handle from the slot.
	/// </summary>
	[SecurityCritical]
	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* self)
	{
		AllocErrorMessageHandle((ErrorMessageRoot*)self);
		return self;
	}

	/// <summary>
	/// Frees the message handle and zeroes its slot; no message can be read afterward.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void DestroyLanguageSupport(LanguageSupport* self)
	{
		FreeErrorMessageHandle((ErrorMessageRoot*)self);
	}

	/// <summary>
	/// Loads the module for the current app domain and turns any failure into a
	/// ModuleLoadException.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void InitializeLanguageSupport(LanguageSupport* self)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// Default text for a failure at the very start; stages that call SetErrorMessage later
			// overwrite it, and the catch blocks report whichever message was set last.
			SetErrorMessage((ErrorMessageRoot*)self, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// The increment runs inside the finally of a constrained region, so a thread abort
				// cannot split it from setting flag. Because of this, flag is true exactly when
				// InitializedDomainCount was counted, and the catch blocks undo the count only in
				// that case.
				Interlocked.Increment(ref InitializedDomainCount);
				flag = true;
			}
			// Any exception from here on reaches the catch with flag already true, so the count is
			// undone.
			InitializeLanguageSupportCore(self);
		}
		catch (Exception innerException)
		{
			if (flag)
			{
				// If Cleanup itself fails it throws its nested exception, and the
				// ModuleLoadException on the next line is never reached.
				Cleanup(self, innerException);
			}
			// Wraps the original exception with the last stage message so the caller sees both
			// where the load failed and why.
			ThrowModuleLoadException(GetErrorMessage((ErrorMessageRoot*)self), innerException);
		}
		catch
		{
			if (flag)
			{
				Cleanup(self, null);
			}
			// Same path for thrown objects that are not Exception; the ModuleLoadException then
			// has no inner exception.
			ThrowModuleLoadException(GetErrorMessage((ErrorMessageRoot*)self), null);
		}
	}

	/// <summary>
	/// Reads the message through the GCHandle in the first 8 bytes, the same layout as the
	/// sheet-modifier root; null comes back if no message was set.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetErrorMessage(ErrorMessageRoot* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the handle's target; the raw value in the slot stays the same.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ErrorMessageRoot* SetErrorMessage(ErrorMessageRoot* self, string message)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = message;
		return self;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot, matching FreeSheetModifierHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeErrorMessageHandle(ErrorMessageRoot* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Normal handle with no target, its raw value written to the first 8 bytes.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ErrorMessageRoot* AllocErrorMessageHandle(ErrorMessageRoot* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// Returns the stored handle boxed as a GCHandle, or null when no handle is stored; the caller
	/// unboxes it.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetAtExitLockHandle()
	{
		if (AtExitLockHandle != null)
		{
			IntPtr ptr = new IntPtr(AtExitLockHandle);
			return (ValueType)GCHandle.FromIntPtr(ptr);
		}
		return null;
	}

	/// <summary>
	/// Clears the raw slot before StoreAtExitLock runs, so the store starts from an empty slot.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetAtExitLock(object value)
	{
		AtExitLockHandle = null;
		StoreAtExitLock(value);
	}

	/// <summary>
	/// Asks GetAtExitLock, not the raw slot, whether a lock object exists.
	/// </summary>
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool IsAtExitLockInitialized()
	{
		byte value;
		if (GetAtExitLock() == null)
		{
			value = 0;
		}
		else
		{
			value = 1;
		}
		return value != 0;
	}

	/// <summary>
	/// The first call creates the lock object and starts the count at 0 before the increment, so
	/// one call leaves 1 and two calls leave 2; later calls only add.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddAtExitLockRef()
	{
		if (!IsAtExitLockInitialized())
		{
			SetAtExitLock(new object());
			AtExitLockRefCount = 0;
		}
		AtExitLockRefCount++;
	}

	/// <summary>
	/// Each call drops one reference, and the lock is released through ReleaseAtExitLock when the
	/// count reaches 0, so every AddAtExitLockRef needs exactly one matching call here.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void RemoveAtExitLockRef()
	{
		AtExitLockRefCount--;
		if (AtExitLockRefCount == 0)
		{
			ReleaseAtExitLock();
		}
	}

	/// <summary>
	/// Blocks on the lock object; the lock has to exist first, since Monitor.Enter throws
	/// ArgumentNullException for null.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterAtExitLock()
	{
		Monitor.Enter(GetAtExitLock());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitAtExitLock()
	{
		Monitor.Exit(GetAtExitLock());
	}

	/// <summary>
	/// Enters only when the lock exists; a true result means a matching exit is owed.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterAtExitLock()
	{
		bool result = false;
		if (IsAtExitLockInitialized())
		{
			EnterAtExitLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Exits only when the lock exists; Monitor.Exit raises SynchronizationLockException if this
	/// thread does not hold it, so this pairs with a successful enter.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitAtExitLock()
	{
		bool result = false;
		if (IsAtExitLockInitialized())
		{
			ExitAtExitLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Adds a reference, creating the lock on first use, and reports whether a lock now exists.
	/// </summary>
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool InitializeAtExitLock()
	{
		AddAtExitLockRef();
		return IsAtExitLockInitialized();
	}

	/// <summary>
	/// Counterpart of InitializeAtExitLock: drops the reference it added.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void DeleteAtExitLock()
	{
		RemoveAtExitLockRef();
	}

	/// <summary>
	/// Sets up the process exit list after taking a lock reference. The block is 256 bytes, which
	/// at 8 bytes per entry gives the 32 slots recorded in __exit_list_size, and begin equal to end
	/// marks it empty. Returns 1 only when the lock exists, otherwise 0 with no list.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (InitializeAtExitLock() == flag)
		{
			// AllocHGlobal throws OutOfMemoryException instead of returning zero, so no null check
			// follows.
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			// The start pointer is stored encoded, and the end pointer copies that same encoded
			// value.
			__onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// App-domain version of _initatexit_m with the same 256-byte, 32-slot list. It returns 1
	/// whether or not the lock could be set up; when it could not, the list fields keep their
	/// previous values.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (InitializeAtExitLock() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	/// <summary>
	/// Handle of the module that defines ThisModule, which is where ResolveMethodPointer looks up
	/// tokens.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the numeric value of methodToken as a metadata token of this module, resolves it to a
	/// method handle and returns that method's native entry address. The token has to belong to
	/// this module, because ResolveMethodHandle searches only the module it is called on.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
	}
}
