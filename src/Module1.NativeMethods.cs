/*
 * Declares the native surface that the rest of this class calls into: statics pinned at fixed
 * addresses, and external functions from the C runtime, Win32, COM automation, MFC/ATL and the
 * native importer, device-checking and audio-control components. Managed code calls these
 * declarations directly, and native objects cross as raw pointers. Members using the ThisCall
 * convention take the target native object as their first argument, so the caller must keep that
 * object alive for the whole call. Every import skips the runtime's per-call security stack walk,
 * and those marked SetLastError save the thread's Win32 error code after returning.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows;
using ATL;
using std;

internal partial class Module1 
{
    /// <summary>
    /// FixedAddressValueType gives a static value-type field a single address for the whole life of
    /// its application domain, and garbage collection never moves it. Native code can therefore
    /// keep a pointer to the field across calls. The same attribute on every field below gives each
    /// of them this guarantee. Until it is assigned, PendingCount starts at 0 in each domain.
    /// </summary>
    [FixedAddressValueType]
    internal static int PendingCount;

    /// <summary>
    /// CurrentState, PreviousState, TargetState and LastState all have the value type
    /// CrtImplementation.Progress.State, because FixedAddressValueType applies only to value types. Each starts as
    /// that type's zero-initialised default until it is written.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementation.Progress.State CurrentState;

    /// <summary>
    /// IsBusy starts false in each domain. It has no lock around it, so every reader and writer
    /// sees a plain shared field.
    /// </summary>
    [FixedAddressValueType]
    internal static bool IsBusy;

    [FixedAddressValueType]
    internal static CrtImplementation.Progress.State PreviousState;

    /// <summary>
    /// RetryCount starts at 0 in each domain, like PendingCount, and is held at a fixed address for
    /// native access.
    /// </summary>
    [FixedAddressValueType]
    internal static int RetryCount;

    [FixedAddressValueType]
    internal static CrtImplementation.Progress.State TargetState;

    [FixedAddressValueType]
    internal static CrtImplementation.Progress.State LastState;

    /// <summary>
    /// __exit_list_size_app_domain is an unsigned count that belongs to the same domain as the two
    /// pointer fields declared after DomainInfoTable.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    [FixedAddressValueType]
    internal static DomainInfo DomainInfoTable;

    /// <summary>
    /// __onexitbegin_app_domain and __onexitend_app_domain each point at entries that are
    /// themselves parameterless function pointers. A begin and end pair of this kind can bound a
    /// run of such entries, one past the other.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// This declaration has no DllImport, only MethodImplOptions.Unmanaged, so its body is native
    /// code in this same image. PreserveSig keeps the return value exactly as the native signature
    /// returns it, with no HRESULT translation.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// _amsg_exit is the C runtime routine that reports a runtime error by its number and ends the
    /// process, so no code after a call to it runs.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _amsg_exit(int errorCode);

    /// <summary>
    /// __security_init_cookie sets the stack-protection cookie that buffer-checked native functions
    /// compare on return. It has to run before any such function returns, or the saved and current
    /// cookies disagree and the process is stopped.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern void __security_init_cookie();

    /// <summary>
    /// Sleep uses StdCall, the Win32 API convention in which the callee pops its own arguments. An
    /// argument of 0 gives up the rest of the time slice, and 0xFFFFFFFF (INFINITE) never returns.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void Sleep(uint milliseconds);

    /// <summary>
    /// DllImport defaults to the ANSI character set, so message crosses as a null-terminated 8-bit
    /// copy that is made for the duration of the call.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void LogError(string message, Exception exception);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void LogMessage(string message);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void FlushLog();

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void ChainException(Exception current, Exception previous);

    /// <summary>
    /// When the EventHandler delegate is marshaled to native code, it becomes a function pointer
    /// that stays valid only while the delegate itself is still reachable. The managed side must
    /// keep a reference to it for as long as native code may call it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void RegisterExitHandler(EventHandler handler);

    /// <summary>
    /// _cexit runs the C runtime's registered exit handlers and flushes its streams but then
    /// returns to the caller, unlike exit, which also ends the process.
    /// </summary>
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    /// <summary>
    /// terminate calls the current C++ terminate handler, which aborts the process by default, so
    /// control never comes back from it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void terminate();

    /// <summary>
    /// _encode_pointer and _decode_pointer are inverses within one process: decoding an encoded
    /// pointer gives the original back. An encoded value has no meaning outside the process that
    /// encoded it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* pointer);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void* _decode_pointer(void* pointer);

    /// <summary>
    /// _encoded_null returns the encoded form of a null pointer. Stored encoded values can be
    /// compared against it to test for null without decoding them first.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* _encoded_null();

    /// <summary>
    /// The int result is a structured-exception filter disposition: 1 runs the handler, 0 keeps
    /// searching outer frames, and -1 resumes at the faulting instruction.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);

    /// <summary>
    /// SetForegroundWindow returns nonzero on success. Windows can refuse the request when the
    /// calling process is not itself in the foreground, and in that case it returns zero.
    /// </summary>
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int SetForegroundWindow(WindowHandle* window);

    /// <summary>
    /// action selects which system setting is read or written, and value points at its data. winIni
    /// flags decide whether a change is saved and broadcast. A nonzero result means success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SystemParametersInfoW(uint action, uint param, void* value, uint winIni);

    /// <summary>
    /// A nonzero attach joins the input processing of the two threads so that they share focus and
    /// activation state, and zero separates them again. Every attach needs a matching detach with
    /// the same pair of ids, and attaching a thread to itself fails.
    /// </summary>
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int AttachThreadInput(uint attachFrom, uint attachTo, int attach);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    public static extern uint GetCurrentThreadId();

    /// <summary>
    /// GetWindowThreadProcessId returns the id of the thread that created the window and writes the
    /// process id through processId when that pointer is not null. This thread id and the one from
    /// GetCurrentThreadId are the two values AttachThreadInput pairs.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe uint GetWindowThreadProcessId(WindowHandle* window, uint* processId);

    /// <summary>
    /// GetForegroundWindow can return null, for example while activation is passing between
    /// windows, so any result must be checked before it is passed on.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe WindowHandle* GetForegroundWindow();

    /// <summary>
    /// With ThisCall on x86, the first argument travels in ECX as the C++ this pointer, which is
    /// why self comes first here and in every ThisCall import below. These assignment-style imports
    /// return a pointer of the same type as self.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe std.NativeString* AssignFromString(std.NativeString* self, sbyte* text);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe std.NativeString* AssignFrom(std.NativeString* self, std.NativeString* other);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe void ResetString(std.NativeString* self);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetStringBuffer(std.NativeString* self);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CopyHolder* AssignPoint(CopyHolder* self, CopyHolder* other);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe AllocHolder* AssignRange(AllocHolder* self, AllocHolder* other);

    /// <summary>
    /// GetRuntimeClass returns the MFC CRuntimeClass record for the object, which carries its class
    /// name and size and links to its base class.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe CRuntimeClass* GetRuntimeClass(CObject* self);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe sbyte* GetExceptionMessage(std.exception* self);

    /// <summary>
    /// head is passed by address so the new block can become the list head in place. In MFC, a
    /// CPlex block holds count elements of elementSize bytes after its header, so count 10 and
    /// elementSize 12 give 120 bytes of element space.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    public static extern unsafe CPlex* AllocatePlex(CPlex** head, uint count, uint elementSize);

    /// <summary>
    /// The byte count returned can be compared with count to detect a short read at the end of the
    /// archive.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe uint ReadArchiveBytes(CArchive* self, void* buffer, uint count);

    /// <summary>
    /// AfxThrowArchiveException throws an MFC CArchiveException carrying cause and the
    /// wide-character archive name, so the call never returns normally.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AfxThrowArchiveException(int cause, ushort* archiveName);

    /// <summary>
    /// WriteArchiveBytes has no return value, so nothing about success is reported through its
    /// result.
    /// </summary>
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void WriteArchiveBytes(CArchive* self, void* buffer, uint count);

    /// <summary>
    /// AfxThrowInvalidArgException throws an MFC CInvalidArgException and never returns normally.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowInvalidArgException();

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ReadArchiveObject(CArchive* archive, AtlHandle* value, int flags);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe uint GetArchiveObjectCount(CArchive* self);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void SetArchiveOffset(CArchive* self, uint offset);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void FreePlex(CPlex* self);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe AtlHandle* AssignFromWideString(AtlHandle* self, ushort* text);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe ushort* GetValueBuffer(ATL.NativeStringValue* self);

    /// <summary>
    /// Each Create…Importer factory takes no arguments and returns a pointer to a native interface,
    /// so all setup of the returned object has to happen through that interface afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe IAnalogImporter* CreateAnalogImporter();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe AtlHandle* AssignFromValue(AtlHandle* self, AtlHandle* other);

    /// <summary>
    /// For a pointer cast, isReference 0 makes a failed cast return null. A nonzero isReference
    /// makes a failed cast throw std::bad_cast instead. vfDelta is the offset of the virtual table
    /// pointer within the object.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void* __RTDynamicCast(void* instance, int vfDelta, void* sourceType, void* targetType, int isReference);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe Leonids.LDateTime* AddDateTime(Leonids.LDateTime* self, Leonids.LDateTime* other);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ReleaseDateTime(Leonids.LDateTime* self);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ReleaseVideoTime(Leonids.LVideoTime* self);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe AtlHandle* CopyValue(AtlHandle* self, AtlHandle* other);

    /// <summary>
    /// size counts wide characters including the terminator, so a 260-element buffer takes 260. If
    /// source does not fit, the C runtime empties destination, calls the invalid parameter handler
    /// and returns a nonzero error.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int wcscpy_s(ushort* destination, uint size, ushort* source);

    /// <summary>
    /// _invalid_parameter_noinfo calls the C runtime's invalid parameter handler, which ends the
    /// process by default.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _invalid_parameter_noinfo();

    /// <summary>
    /// These C++ exception helpers work as a set. __CxxExceptionFilter decides whether a thrown
    /// object matches a catch type. __CxxQueryExceptionSize gives the size of the state buffer that
    /// __CxxRegisterExceptionObject fills on entry to a catch block. __CxxUnregisterExceptionObject
    /// then releases that state on exit, with rethrow set when the exception is passed on.
    /// </summary>
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* state, int rethrow);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// __CxxDetectRethrow returns nonzero when the exception described by exceptionPointers is a
    /// rethrow of the one currently being handled, rather than a new throw.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe int __CxxDetectRethrow(void* exceptionPointers);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int __CxxRegisterExceptionObject(void* exceptionPointers, void* state);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* exceptionPointers, void* type, int adjectives, void* catchObject);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void* @new(uint size);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe std.exception* ChainExceptionNative(std.exception* self, std.exception* other);

    /// <summary>
    /// _CxxThrowException raises a structured exception that carries the C++ object and its throw
    /// information. The object must stay valid until a catch block takes it, and the call never
    /// returns normally.
    /// </summary>
    [DllImport("ImporterNative", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe AtlHandle* CopyValueFromWideString(AtlHandle* self, ushort* text);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseBuffer(AtlHandle* self);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe AtlHandle* GetBufferValue(AtlHandle* self);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe std.exception* CloneException(std.exception* self);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseException(std.exception* self);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe std.exception* CloneExceptionWithMessage(std.exception* self, sbyte** message);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeMemory(void* memory);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void delete(void* memory);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ICallBack* RegisterCallBack(ICallBack* self);

    /// <summary>
    /// A nonzero initialLock makes the lock try to acquire syncObject at once. In MFC, CMutex
    /// derives from CSyncObject, so a mutex made by CreateNamedMutex can be passed here.
    /// UnlockSyncObject returns nonzero when the release succeeds.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CSingleLock* LockSyncObject(CSingleLock* self, CSyncObject* syncObject, int initialLock);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseMutex(CMutex* self);

    /// <summary>
    /// A named mutex is a kernel object, so the same name opens the same mutex in every process in
    /// that session. A nonzero initiallyOwn asks for ownership at creation.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CMutex* CreateNamedMutex(CMutex* self, int initiallyOwn, ushort* name, _SECURITY_ATTRIBUTES* attributes);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe int UnlockSyncObject(CSingleLock* self);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe IDeviceChecker* CreateDeviceChecker();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe IDeviceObserver* RegisterDeviceObserver(IDeviceObserver* self);

    /// <summary>
    /// _purecall is the C runtime routine that runs when a pure virtual function is called through
    /// an object whose derived part does not exist. By default it ends the process.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern int _purecall();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe void ReleaseStringValue(ATL.NativeStringValue* self);

    /// <summary>
    /// AfxGetStringManager returns MFC's string manager, and its ATL.IAtlStringMgr type is exactly
    /// the one InitializeStringValue accepts as stringManager.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe ATL.NativeStringValue* InitializeStringValue(ATL.NativeStringValue* self, ATL.IAtlStringMgr* stringManager);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe IDLNAImporter* CreateDlnaImporter();

    /// <summary>
    /// The 64-bit file offset is split into two halves: offset 0x100000000 gives offsetHigh 1 and
    /// offsetLow 0. The offset must be a multiple of the system allocation granularity, and
    /// bytesToMap 0 maps from the offset to the end of the mapping. Null is returned on failure.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* MapViewOfFile(void* mapping, uint desiredAccess, uint offsetHigh, uint offsetLow, uint bytesToMap);

    /// <summary>
    /// This import reads the thread's error code at the moment it is called. The value each
    /// SetLastError import saved right after its own call is read with Marshal.GetLastWin32Error
    /// instead.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern uint GetLastError();

    /// <summary>
    /// Passing INVALID_HANDLE_VALUE as file backs the mapping with the paging file, and then the
    /// maximum size must be nonzero. If a mapping with that name already exists, a handle to it is
    /// returned and the last error is ERROR_ALREADY_EXISTS (183). On failure the result is null,
    /// not INVALID_HANDLE_VALUE.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* CreateFileMappingW(void* file, _SECURITY_ATTRIBUTES* attributes, uint protect, uint maximumSizeHigh, uint maximumSizeLow, ushort* name);

    /// <summary>
    /// A mapped view keeps its mapping object alive, so the object is fully released only once
    /// every view is unmapped with UnmapViewOfFile and every handle is closed.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CloseHandle(void* handle);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    public static extern unsafe int UnmapViewOfFile(void* baseAddress);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe DRIVECONTENTSINFO* GetDriveContentsInfo(DRIVECONTENTSINFO* self);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe DRIVECONTENTSINFO* CopyDriveContentsInfo(DRIVECONTENTSINFO* self, DRIVECONTENTSINFO* other);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe IDCFImporter* CreateDcfImporter();

    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateBlock(uint size);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe IDiscImporter* CreateDiscImporter();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe void ReleaseStringArray(CStringArray* self);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CStringArray* GetStringArray(CStringArray* self);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void ReleaseAllocations();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe IDVDImporter* CreateDvdImporter();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe void ReleaseStringList(CStringList* self);

    /// <summary>
    /// In MFC, a list's nodes are carved out of CPlex blocks, and blockSize sets how many nodes
    /// each block holds: with 10, nodes are allocated ten at a time.
    /// </summary>
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CStringList* GetStringListItem(CStringList* self, int blockSize);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe IILinkCallBack* RegisterILinkCallBack(IILinkCallBack* self);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe IiLinkImporter* CreateILinkImporter();

    /// <summary>
    /// destinationSize is in bytes, and overlapping ranges are copied correctly. If count exceeds
    /// destinationSize, nothing is copied, the invalid parameter handler runs and a nonzero error
    /// is returned.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe int memmove_s(void* destination, uint destinationSize, void* source, uint count);

    /// <summary>
    /// GetTickCount counts milliseconds since startup and wraps after about 49.7 days. An unsigned
    /// difference still gives the right interval across one wrap: a start of 4294967000 and a
    /// current value of 200 give 200 - 4294967000 = 496 in uint arithmetic.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern uint GetTickCount();

    /// <summary>
    /// CreateWindowExW returns null on failure. className can be the atom returned by
    /// RegisterClassW, placed in the pointer's low word, and the class must be registered before
    /// the window is created.
    /// </summary>
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe WindowHandle* CreateWindowExW(uint exStyle, ushort* className, ushort* windowName, uint style, int x, int y, int width, int height, WindowHandle* parent, HMENU__* menu, HINSTANCE__* instance, void* param);

    /// <summary>
    /// RegisterClassW returns a class atom, or zero when registration fails, for example because a
    /// class with that name is already registered for the same instance.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    public static extern unsafe ushort RegisterClassW(tagWNDCLASSW* windowClass);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("gdi32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    public static extern unsafe void* GetStockObject(int objectType);

    /// <summary>
    /// Passing a null instance loads one of the system's predefined cursors instead of a cursor
    /// resource from a module.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HICON__* LoadCursorW(HINSTANCE__* instance, ushort* cursorName);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int DestroyWindow(WindowHandle* window);

    /// <summary>
    /// PostQuitMessage posts WM_QUIT with exitCode, which makes GetMessage return 0 so the thread's
    /// message loop can end.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    public static extern void PostQuitMessage(int exitCode);

    /// <summary>
    /// BeginPaint and EndPaint must be called as a pair for the same paint structure while handling
    /// WM_PAINT. Otherwise the invalid region is not cleared and further WM_PAINT messages keep
    /// arriving.
    /// </summary>
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int EndPaint(WindowHandle* window, tagPAINTSTRUCT* paint);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HDC__* BeginPaint(WindowHandle* window, tagPAINTSTRUCT* paint);

    /// <summary>
    /// DefWindowProcW supplies the default handling for any message that the window procedure does
    /// not process itself.
    /// </summary>
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DefWindowProcW(WindowHandle* window, uint message, uint wParam, int lParam);

    /// <summary>
    /// MessageBoxW returns the id of the button the user pressed, or 0 when the box could not be
    /// shown.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int MessageBoxW(WindowHandle* owner, ushort* text, ushort* caption, uint type);

    /// <summary>
    /// UnmanagedType.U1 marshals the result as a one-byte C++ bool rather than the default
    /// four-byte Win32 BOOL. The same marshaling applies to the other audio-control results and to
    /// the mute parameter below.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool UninitAudioControl(SonyVzAudioControl* self);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AttachAudioControlWindow(SonyVzAudioControl* self, WindowHandle* window);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool IsAudioControlMuted(SonyVzAudioControl* self);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool SetAudioControlMute(SonyVzAudioControl* self, [MarshalAs(UnmanagedType.U1)] bool mute);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool SetAudioControlVolume(SonyVzAudioControl* self, int volume);

    /// <summary>
    /// GetAudioControlVolume writes the volume through the volume pointer and uses its bool result
    /// to report whether that write happened.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool GetAudioControlVolume(SonyVzAudioControl* self, int* volume);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ReleaseAudioControl(SonyVzAudioControl* self);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe SonyVzAudioControl* ConstructAudioControl(SonyVzAudioControl* self);

    /// <summary>
    /// SysStringByteLen returns a BSTR's length in bytes, not counting the terminator: a
    /// two-character BSTR gives 4.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("oleaut32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe uint SysStringByteLen(ushort* text);

    /// <summary>
    /// AfxThrowOleException throws an MFC COleException carrying result as its status code and
    /// never returns normally.
    /// </summary>
    [DllImport("ImporterNative", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowOleException(int result);

    /// <summary>
    /// AfxThrowMemoryException throws MFC's memory exception and never returns normally.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    public static extern void AfxThrowMemoryException();

    /// <summary>
    /// SysAllocStringByteLen allocates a BSTR of length bytes and copies length bytes from source
    /// when source is not null, then adds a terminator. It returns null when allocation fails.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("oleaut32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort* SysAllocStringByteLen(sbyte* source, uint length);

    /// <summary>
    /// VariantCopy clears destination before deep-copying source into it, so destination must
    /// already hold an initialised VARIANT.
    /// </summary>
    [DllImport("oleaut32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int VariantCopy(tagVARIANT* destination, tagVARIANT* source);

    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe IVirtualWndAccessor* CreateVirtualWndAccessor();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ImporterNative", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void ReleaseRuntimeResources();
}
