using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using CrtImplementation;
using ImporterWrapper;
using Leonids;

internal partial class Module1
{
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainInitialized()
	{
		// uint.MaxValue is the starting value of __native_dllmain_reason, so any other value means
		// a reason has been recorded.
		return __native_dllmain_reason != uint.MaxValue;
	}

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainProcessAttach()
	{
		return __native_dllmain_reason == 1u;
	}

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainProcessDetach()
	{
		return __native_dllmain_reason == 0u;
	}

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsVcclritInitialized()
	{
		return __native_vcclrit_reason != uint.MaxValue;
	}

    /// <summary>
    /// Returns false only when a dllmain reason of 1 or 0 has been recorded and no vcclrit reason
    /// has. An unset dllmain reason, a recorded vcclrit reason, or any other dllmain value such as
    /// 2 gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeRuntimeIdle()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
	}

    /// <summary>
    /// Ignores cookie and returns 0.
    /// </summary>
    internal unsafe static int KeepAliveAndReturnZero(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// IsPrimaryStartupRequired and IsSecondaryStartupRequired both return true. So this is true
    /// when primaryInitialized is false, or when secondaryInitialized is false while
    /// __native_startup_state is still __uninitialized.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStartupPending()
	{
		return IsPrimaryStartupRequired() && !primaryInitialized || IsSecondaryStartupRequired() && !secondaryInitialized && __native_startup_state == __enative_startup_state.__uninitialized;
	}

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetExitFlag()
    {
        return exitFlag;
    }

    /// <summary>
    /// With PendingCount at 0, OnProcessExit does nothing; InitializeModule sets it to 1.
    /// </summary>
    internal static void ResetPendingCount()
    {
        PendingCount = 0;
    }

    /// <summary>
    /// Setting RetryCount back to 0 lets the next OnProcessExit call pass its Interlocked.Exchange
    /// guard again.
    /// </summary>
    internal static void ResetExitGuard()
    {
        RetryCount = 0;
    }

    internal static void ClearInitializedFlag()
    {
        IsBusy = false;
    }

    internal static void ResetPrimaryProgressState()
    {
        CurrentState = Progress.State.Uninitialized;
    }

    internal static void ResetSecondaryProgressState()
    {
        PreviousState = Progress.State.Uninitialized;
    }

    internal static void ResetTertiaryProgressState()
    {
        TargetState = Progress.State.Uninitialized;
    }

    internal static void ResetStartProgressState()
    {
        LastState = Progress.State.Uninitialized;
    }

    /// <summary>
    /// Stores the message first so that, if InitializeDefaultAppDomain throws,
    /// InitializeNativeModule reports this text as the failure reason. The slot behind p must
    /// already hold a handle from CreateNativeHandle.
    /// </summary>
    internal unsafe static void ReportDefaultAppDomainLoadFailure(LanguageSupport* p)
    {
        SetGcHandleTarget((GcStringHandle*)p, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultAppDomain();
    }

    /// <summary>
    /// Same message-then-step pattern: the message names the registration step in case
    /// RegisterExitHandler throws. OnProcessExit is the handler passed.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void RegisterUnloadEvents(LanguageSupport* p)
    {
        SetGcHandleTarget((GcStringHandle*)p, "The C++ module failed to load during registration for the unload events.\n");
        RegisterExitHandler(new EventHandler(OnProcessExit));
    }

    internal static void InvokeAppExitCallback()
    {
        RunAppDomainExitList();
    }

    /// <summary>
    /// Runs the module exit list and clears primaryInitialized. _cexit runs, and
    /// __native_startup_state returns to __uninitialized, only when crtExitPending is set; the flag
    /// is then cleared, so a second call skips that part. secondaryInitialized is cleared last. The
    /// cookie is ignored.
    /// </summary>
    internal unsafe static int RunExitCleanup(void* cookie)
    {
        _exit_callback();
        primaryInitialized = false;
        if (crtExitPending)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            crtExitPending = false;
        }
        secondaryInitialized = false;
        return 0;
    }

    /// <summary>
    /// Does work only after InitializeModule has set PendingCount to 1. The exchange on RetryCount
    /// lets only the first caller through until ResetExitGuard clears it. The decrement result is
    /// taken before the exit list runs, so only the caller that brought activeCount to zero calls
    /// ReleaseModule. Example: one InitializeNativeModule call raises activeCount to 1; process
    /// exit drops it to 0, runs the app-domain list, then releases the module.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnProcessExit(object source, EventArgs arguments)
    {
        if (PendingCount != 0 && Interlocked.Exchange(ref RetryCount, 1) == 0)
        {
            var value = Interlocked.Decrement(ref activeCount) == 0;
            RunAppDomainExitList();
            if (value)
            {
                ReleaseModule();
            }
        }
    }

    /// <summary>
    /// Undoes the activeCount increment of a failed InitializeNativeModule and runs the app-domain
    /// exit list, releasing the module when the count reaches zero. If that cleanup throws, a
    /// FileLoadException is raised with the cleanup exception as its inner exception, or with
    /// innerException when the thrown object is not a System.Exception. Otherwise this returns
    /// normally and the caller throws.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal unsafe static void HandleInitFailure(LanguageSupport* p, Exception innerException)
    {
        try
        {
            bool value = Interlocked.Decrement(ref activeCount) == 0;
            InvokeAppExitCallback();
            if (value)
            {
                ReleaseModule();
            }
        }
        catch (Exception ex)
        {
            ThrowModuleUninitializationException(innerException, ex);
        }
        catch
        {
            ThrowModuleUninitializationException(innerException, null);
        }
    }

    /// <summary>
    /// Increments activeCount, then runs InitializeModule. Any exception becomes a
    /// FileLoadException whose message is the text the last step stored in the handle at p, so the
    /// message tells which stage failed. p must already hold an allocated handle from
    /// CreateNativeHandle.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void InitializeNativeModule(LanguageSupport* p)
    {
        bool value = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetGcHandleTarget((GcStringHandle*)p, "The C++ module failed to load.\n");
            // The increment and the flag sit in the finally block of an empty try inside a
            // constrained region, so an asynchronous thread abort cannot split them. The catch
            // blocks rely on the flag to know whether the count must be undone.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref activeCount);
                value = true;
            }
            InitializeModule(p);
        }
        catch (Exception innerException)
        {
            // When HandleInitFailure returns, the load exception below is thrown; if its cleanup
            // failed, it has already thrown its own exception.
            if (value)
            {
                HandleInitFailure(p, innerException);
            }
            ThrowModuleLoadException(GetGcHandleTarget((GcStringHandle*)p), innerException);
        }
        catch
        {
            if (value)
            {
                HandleInitFailure(p, null);
            }
            ThrowModuleLoadException(GetGcHandleTarget((GcStringHandle*)p), null);
        }
    }

    /// <summary>
    /// Allocates the GCHandle slot at p and returns p, so allocation and use fit in one expression;
    /// pair with FreeNativeHandle.
    /// </summary>
    internal unsafe static LanguageSupport* CreateNativeHandle(LanguageSupport* p)
    {
        AllocateGcHandle((GcStringHandle*)p);
        return p;
    }

    internal unsafe static void FreeNativeHandle(LanguageSupport* p)
    {
        FreeGcHandle((GcStringHandle*)p);
    }

    /// <summary>
    /// Creates a normal GCHandle with no target and writes its value into the first 4 bytes at p as
    /// an int. SetGcHandleTarget and GetGcHandleTarget read the handle back from that same int, so
    /// this call must come first.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static GcStringHandle* AllocateGcHandle(GcStringHandle* p)
    {
        var value = (IntPtr)GCHandle.Alloc(null);
        *(int*)p = (int)value.ToPointer();
        return p;
    }

    /// <summary>
    /// Frees the handle and writes 0 to the slot; the slot must not be read again until it is
    /// allocated anew.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreeGcHandle(GcStringHandle* p)
    {
        var handle = (GCHandle)new IntPtr(*(int*)p);
        handle.Free();
        *(int*)p = 0;
    }

    [DebuggerStepThrough]
    internal unsafe static GcStringHandle* SetGcHandleTarget(GcStringHandle* p, string t)
    {
        var handle = (GCHandle)new IntPtr(*(int*)p);
        handle.Target = t;
        return p;
    }

    /// <summary>
    /// Returns the stored message, or null if no target has been set since allocation.
    /// </summary>
    internal unsafe static string GetGcHandleTarget(GcStringHandle* p)
    {
        return (string)((GCHandle)new IntPtr(*(int*)p)).Target;
    }

    /// <summary>
    /// Adds RunAppDomainExitList to the app-domain exit list. The result of _atexit_m_appdomain, -1
    /// when the list is full or not set up, is dropped.
    /// </summary>
    internal unsafe static void RegisterAtexitAppDomain()
    {
        _atexit_m_appdomain(&RunAppDomainExitList);
    }

    /// <summary>
    /// Sets the atexit flag on first use. InitializeAtexit only sets that flag, so this returns
    /// true on every call.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureAtexitInitialized()
    {
        if (!IsAtexitInitialized())
        {
            InitializeAtexit();
        }
        return IsAtexitInitialized();
    }

    /// <summary>
    /// Creates the module exit list: a 128-byte unmanaged block, stored only in encoded form, with
    /// begin equal to end (empty) and a recorded capacity of 32 entries. Returns 1 after setup.
    /// Each call allocates a new block and replaces the stored pointers.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        bool value = true;
        int result = 0;
        if (EnsureAtexitInitialized() == value)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            exitListBegin = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            exitListEnd = exitListBegin;
            exitListSize = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup as _initatexit_m, for the app-domain list used by _atexit_m_appdomain and
    /// RunAppDomainExitList. Returns 1 whether or not the list was created.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        bool value = true;
        if (EnsureAtexitInitialized() == value)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Zeroes the slot, then stores a new handle to value; a handle already in the slot is not
    /// freed here.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void ResetAndStoreValue(GcValueHandle* p, object value)
    {
        *(int*)p = 0;
        StoreValue(p, value);
    }

    /// <summary>
    /// A zero slot means nothing is stored and yields null. Otherwise the int is widened back to a
    /// handle and its target is cast to ValueType, which throws if the stored object is not a value
    /// type.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ValueType GetStoredValue(GcValueHandle* p)
    {
        uint num = (uint)(*(int*)p);
        if (num != 0)
        {
            var value = new IntPtr(num);
            return (ValueType)GCHandle.FromIntPtr(value).Target;
        }
        return null;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The pointer passed in is never called. Its numeric value is used as a metadata method token,
    /// resolved in this module, and the method's native entry point is returned as a callable
    /// pointer.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        IntPtr functionPointer;
        var moduleHandle = GetThisModuleHandle();
        var methodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
        functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// Reads the message from the string object that starts 12 bytes into the exception object;
    /// GetRuntimeErrorMessage uses the same offset.
    /// </summary>
    internal unsafe static sbyte* GetLogicErrorMessage(std.logic_error* p)
    {
        return GetStringBuffer((std.NativeString*)((nint)p + 12));
    }

    internal unsafe static sbyte* GetRuntimeErrorMessage(std.runtime_error* p)
    {
        return GetStringBuffer((std.NativeString*)((nint)p + 12));
    }

    /// <summary>
    /// A plex block's payload begins right after its 4-byte header.
    /// </summary>
    internal unsafe static void* GetPlexData(CPlex* p)
    {
        return (void*)((nint)p + 4);
    }

    /// <summary>
    /// Copies the three ints at offsets 0, 4 and 8 (12 bytes) and returns p so assignments can
    /// chain; BitrateDataEquals compares the same three fields.
    /// </summary>
    [SpecialName]
    internal unsafe static LMediaFormat.BitrateData* AssignBitrateData(LMediaFormat.BitrateData* p, LMediaFormat.BitrateData* rhs)
    {
        *(int*)p = *(int*)rhs;
        *(int*)((nint)p + 4) = *(int*)((nint)rhs + 4);
        *(int*)((nint)p + 8) = *(int*)((nint)rhs + 8);
        return p;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool BitrateDataEquals(LMediaFormat.BitrateData* p, LMediaFormat.BitrateData* rhs)
    {
        return *(int*)p == *(int*)rhs && *(int*)((nint)p + 4) == *(int*)((nint)rhs + 4) && *(int*)((nint)p + 8) == *(int*)((nint)rhs + 8);
    }

    /// <summary>
    /// Allocates 48 bytes and copies p into them. flag is set only after the copy finishes, so if
    /// CopyConstructMediaFormat throws, the finally block deletes the block. A null allocation
    /// returns null without copying. The caller owns the returned block.
    /// </summary>
    internal unsafe static LMediaFormat* CloneMediaFormat(LMediaFormat* p)
    {
        LMediaFormat* ptr = (LMediaFormat*)@new(48u);
        bool flag = false;
        LMediaFormat* result;
        try
        {
            if (ptr != null)
            {
                result = CopyConstructMediaFormat(ptr, p);
            }
            else
            {
                result = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr);
            }
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool MediaFormatEquals(LMediaFormat* p, LMediaFormat* rhs)
    {
        // Identical pointers are equal without reading memory. Otherwise only the ints at 8 and
        // 12, the long at 16 and the int at 44 are compared; bytes 0 to 7 and 24 to 43 don't
        // affect the result.
        if (p != rhs)
        {
            return *(int*)((nint)p + 8) == *(int*)((nint)rhs + 8) && *(int*)((nint)p + 12) == *(int*)((nint)rhs + 12) && *(long*)((nint)p + 16) == *(long*)((nint)rhs + 16) && *(int*)((nint)p + 44) == *(int*)((nint)rhs + 44);
        }
        return true;
    }

    /// <summary>
    /// Same allocate, copy or delete pattern as CloneMediaFormat, for a 112-byte video format
    /// returned as a media format pointer.
    /// </summary>
    internal unsafe static LMediaFormat* CloneVideoFormatAsMediaFormat(LVideoFormat* p)
    {
        LVideoFormat* ptr = (LVideoFormat*)@new(112u);
        bool flag = false;
        LVideoFormat* result;
        try
        {
            if (ptr != null)
            {
                result = CopyConstructVideoFormat(ptr, p);
            }
            else
            {
                result = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr);
            }
        }
        return (LMediaFormat*)result;
    }

    /// <summary>
    /// Same pattern for an 88-byte audio format.
    /// </summary>
    internal unsafe static LMediaFormat* CloneAudioFormatAsMediaFormat(LAudioFormat* p)
    {
        LAudioFormat* ptr = (LAudioFormat*)@new(88u);
        bool flag = false;
        LAudioFormat* result;
        try
        {
            if (ptr != null)
            {
                result = CopyConstructAudioFormat(ptr, p);
            }
            else
            {
                result = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr);
            }
        }
        return (LMediaFormat*)result;
    }

    /// <summary>
    /// Counts how many of the six low bits of the int at offset 48 are set. Higher bits are
    /// ignored, so the result is 0 to 6. Example: 0x2B sets bits 0, 1, 3 and 5, giving 4.
    /// </summary>
    internal unsafe static uint CountAudioChannelFlags(LAudioFormat* p)
    {
        uint num = 0u;
        uint num2 = (uint)(*(int*)((nint)p + 48));
        if ((num2 & 1u) != 0)
        {
            num = 1u;
        }
        if ((num2 & 2u) != 0)
        {
            num += 1u;
        }
        if ((num2 & 4u) != 0)
        {
            num += 1u;
        }
        if ((num2 & 8u) != 0)
        {
            num += 1u;
        }
        if ((num2 & 0x10u) != 0)
        {
            num += 1u;
        }
        if ((num2 & 0x20u) != 0)
        {
            num += 1u;
        }
        return num;
    }

    /// <summary>
    /// Same six-bit count over the int at offset 52. For 0x40 only a higher bit is set, so the
    /// result is 0.
    /// </summary>
    internal unsafe static uint CountAudioFlagsAt52(LAudioFormat* p)
    {
        uint num = 0u;
        uint num2 = (uint)(*(int*)((nint)p + 52));
        if ((num2 & 1u) != 0)
        {
            num = 1u;
        }
        if ((num2 & 2u) != 0)
        {
            num += 1u;
        }
        if ((num2 & 4u) != 0)
        {
            num += 1u;
        }
        if ((num2 & 8u) != 0)
        {
            num += 1u;
        }
        if ((num2 & 0x10u) != 0)
        {
            num += 1u;
        }
        if ((num2 & 0x20u) != 0)
        {
            num += 1u;
        }
        return num;
    }

    /// <summary>
    /// Empties both lists inside the content info: the path list at offset 8 through
    /// ClearAtlHandleList, then the split-info list at offset 36 inline. The split-info fields at
    /// 36+4 through 36+16 are zeroed and its block chain at 36+20 is freed and cleared, leaving an
    /// empty list.
    /// </summary>
    internal unsafe static void ClearContentInfo(CHDDVideoContentInfo* p)
    {
        ClearAtlHandleList((AtlHandleList*)((nint)p + 8));
        var node = *(SplitInfoList.CNode**)((nint)p + 36 + 4);
        while (node != null)
        {
            node = *(SplitInfoList.CNode**)node;
        }
        *(int*)((nint)p + 36 + 12) = 0;
        *(int*)((nint)p + 36 + 16) = 0;
        *(int*)((nint)p + 36 + 8) = 0;
        *(int*)((nint)p + 36 + 4) = 0;
        FreePlex((CPlex*)*(int*)((nint)p + 36 + 20));
        *(int*)((nint)p + 36 + 20) = 0;
    }

    internal unsafe static AtlHandleList* GetContentFilePaths(CHDDVideoContentInfo* p)
    {
        return (AtlHandleList*)((nint)p + 8);
    }

    internal unsafe static SplitInfoList* GetContentSplitInfos(CHDDVideoContentInfo* p)
    {
        return (SplitInfoList*)((nint)p + 36);
    }

    /// <summary>
    /// These getters read fixed offsets of the content info without checks; p must point at a
    /// complete, live object.
    /// </summary>
    internal unsafe static long GetContentInfoDuration(CHDDVideoContentInfo* p)
    {
        return *(long*)((nint)p + 64);
    }

    internal unsafe static DISC_VIDEO_SYSTEM GetVideoSystem(CHDDVideoContentInfo* p)
    {
        return (DISC_VIDEO_SYSTEM)(*(int*)((nint)p + 76));
    }

    internal unsafe static ulong GetContentSize(CHDDVideoContentInfo* p)
    {
        return (ulong)(*(long*)((nint)p + 80));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsMpeg2psOrAvchd(CHDDVideoContentInfo* p)
    {
        return *(byte*)((nint)p + 120) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsAVCHD(CHDDVideoContentInfo* p)
    {
        return *(byte*)((nint)p + 121) != 0;
    }

    internal unsafe static int GetContentWidth(CHDDVideoContentInfo* p)
    {
        return *(int*)((nint)p + 124);
    }

    internal unsafe static ATL.AtlHandle* GetStillCaptionTitle(CHDDStillInfo* p)
    {
        return (ATL.AtlHandle*)((nint)p + 8);
    }

    internal unsafe static ATL.AtlHandle* GetStillPhotoDateTime(CHDDStillInfo* p)
    {
        return (ATL.AtlHandle*)((nint)p + 12);
    }

    internal unsafe static ATL.AtlHandle* GetStillSource(CHDDStillInfo* p)
    {
        return (ATL.AtlHandle*)((nint)p + 16);
    }

    internal unsafe static ulong GetStillSize(CHDDStillInfo* p)
    {
        return (ulong)(*(long*)((nint)p + 24));
    }

    /// <summary>
    /// Copies the two handles at offsets 0 and 4 through CopyValue rather than as raw bytes.
    /// </summary>
    internal unsafe static tagRECORD_SECTION_EXPORTER* CopyRecordSectionExporter(tagRECORD_SECTION_EXPORTER* p, tagRECORD_SECTION_EXPORTER* recordSection)
    {
        CopyValue((ATL.AtlHandle*)p, (ATL.AtlHandle*)recordSection);
        CopyValue((ATL.AtlHandle*)((nint)p + 4), (ATL.AtlHandle*)((nint)recordSection + 4));
        return p;
    }

    internal unsafe static void ReleaseVideoInput(VideoInput* p)
    {
        ReleaseAtlHandle((ATL.AtlHandle*)p);
    }

    /// <summary>
    /// Copies the handle at offset 0 through CopyValue and the int at offset 4 as a raw value.
    /// </summary>
    internal unsafe static VideoInput* CopyVideoInput(VideoInput* p, VideoInput* s)
    {
        CopyValue((ATL.AtlHandle*)p, (ATL.AtlHandle*)s);
        *(int*)((nint)p + 4) = *(int*)((nint)s + 4);
        return p;
    }

    /// <summary>
    /// Sets first, last and end to null, making an empty vector without allocating; the 4 bytes at
    /// offset 0 are left unchanged.
    /// </summary>
    internal unsafe static std.UIntVector* InitStdContainer(std.UIntVector* p)
    {
        *(int*)((nint)p + 4) = 0;
        *(int*)((nint)p + 8) = 0;
        *(int*)((nint)p + 12) = 0;
        return p;
    }

    /// <summary>
    /// Frees the buffer if there is one and nulls all three pointers, so a second call finds first
    /// zero and skips the delete. ClearStdContainer does the same.
    /// </summary>
    internal unsafe static void ReleaseStdContainer(std.UIntVector* p)
    {
        uint num = (uint)(*(int*)((nint)p + 4));
        if (num != 0)
        {
            delete((void*)num);
        }
        *(int*)((nint)p + 4) = 0;
        *(int*)((nint)p + 8) = 0;
        *(int*)((nint)p + 12) = 0;
    }

    /// <summary>
    /// The element count is (last - first) / 4, done as a shift. Example: first 0x1000 and last
    /// 0x1010 are 16 bytes apart, giving 4. A null first gives 0 without reading last.
    /// </summary>
    internal unsafe static uint GetStdContainerSize(std.UIntVector* p)
    {
        uint num = (uint)(*(int*)((nint)p + 4));
        int result;
        if (num == 0)
        {
            result = 0;
        }
        else
        {
            result = *(int*)((nint)p + 8) - (int)num >> 2;
        }
        return (uint)result;
    }

    /// <summary>
    /// Checks _Pos against the same count as GetStdContainerSize. It calls
    /// _invalid_parameter_noinfo for an empty vector or for _Pos at or past the count, then returns
    /// first + _Pos * 4. Example: _Pos 2 with first 0x1000 gives 0x1008.
    /// </summary>
    internal unsafe static uint* GetStdContainerElementAt(std.UIntVector* p, uint _Pos)
    {
        uint num = (uint)(*(int*)((nint)p + 4));
        if (num == 0 || _Pos >= (uint)(*(int*)((nint)p + 8) - (int)num >> 2))
        {
            _invalid_parameter_noinfo();
        }
        return (uint*)(nint)((int)(_Pos * 4) + *(int*)((nint)p + 4));
    }

    [SpecialName]
    internal unsafe static std.ValueTraits* AssignValueTraits(std.ValueTraits* p, std.ValueTraits* s)
    {
        return p;
    }

    [SpecialName]
    internal unsafe static std.RangeTraits* AssignRangeTraits(std.RangeTraits* p, std.RangeTraits* s)
    {
        return p;
    }

    [SpecialName]
    internal unsafe static std.SizeTraits* AssignSizeTraits(std.SizeTraits* p, std.SizeTraits* s)
    {
        return p;
    }

    /// <summary>
    /// Starts by nulling the three pointers, so call it only on a vector without a buffer. Capacity
    /// 0 returns false and leaves the vector empty. A capacity above 1073741823, the largest count
    /// whose byte size fits in 32 bits, goes to ThrowLengthError. Otherwise a buffer of _Capacity *
    /// 4 bytes is allocated; first and last point at its start (size 0) and end points past it.
    /// Example: capacity 10 gives 40 bytes and end = first + 40.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReserveStdContainer(std.UIntVector* p, uint _Capacity)
    {
        *(int*)((nint)p + 4) = 0;
        *(int*)((nint)p + 8) = 0;
        *(int*)((nint)p + 12) = 0;
        if (_Capacity == 0)
        {
            return false;
        }
        if (1073741823u < _Capacity)
        {
            ThrowLengthError();
        }
        uint* originalFirst = AllocateStdBuffer((std.ElementTraits*)p, _Capacity);
        *(uint**)((nint)p + 4) = originalFirst;
        *(uint**)((nint)p + 8) = originalFirst;
        *(int*)((nint)p + 12) = (int)((int)_Capacity * 4 + (nint)originalFirst);
        return true;
    }

    internal unsafe static void ClearStdContainer(std.UIntVector* p)
    {
        uint num = (uint)(*(int*)((nint)p + 4));
        if (num != 0)
        {
            delete((void*)num);
        }
        *(int*)((nint)p + 4) = 0;
        *(int*)((nint)p + 8) = 0;
        *(int*)((nint)p + 12) = 0;
    }

    internal unsafe static std.AllocatorProxy* GetStdAllocatorRef(std.AllocatorProxy* p, std.ElementTraits* _Al)
    {
        return p;
    }

    internal unsafe static std.ElementTraits* GetStdAllocator(std.ElementTraits* p)
    {
        return p;
    }

    [SpecialName]
    internal unsafe static std.ElementTraits* AssignStdAllocator(std.ElementTraits* p, std.ElementTraits* s)
    {
        return p;
    }

    /// <summary>
    /// Same limit that ReserveStdContainer checks: 1073741823 * 4 = 4294967292, the largest
    /// multiple of 4 below 2^32.
    /// </summary>
    internal unsafe static uint GetStdMaxSize(std.UIntVector* p)
    {
        return 1073741823u;
    }

    internal unsafe static void RemoveStdRange(std.UIntVector* p, uint* _First, uint* _Last)
    {
    }

    /// <summary>
    /// Frees the buffer; the count argument is not used.
    /// </summary>
    internal unsafe static void DeallocateStdBuffer(std.ElementTraits* p, uint* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal unsafe static uint GetStdAllocatorMaxSize(std.ElementTraits* p)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Walks from the head at offset 4 through each node's next pointer at offset 0, releasing the
    /// string handle 8 bytes into every node. Nodes are not freed one at a time: the fields at 4
    /// through 16 are zeroed, then the block chain at offset 20 is passed to FreePlex and cleared.
    /// </summary>
    internal unsafe static void ClearAtlHandleList(AtlHandleList* p)
    {
        var node = *(AtlHandleList.CNode**)((nint)p + 4);
        if (node != null)
        {
            do
            {
                ReleaseAtlHandle((ATL.AtlHandle*)((nint)node + 8));
                node = *(AtlHandleList.CNode**)node;
            }
            while (node != null);
        }
        *(int*)((nint)p + 12) = 0;
        *(int*)((nint)p + 16) = 0;
        *(int*)((nint)p + 8) = 0;
        *(int*)((nint)p + 4) = 0;
        FreePlex((CPlex*)*(int*)((nint)p + 20));
        *(int*)((nint)p + 20) = 0;
    }

    internal unsafe static __POSITION* GetAtlHandleListHeadPosition(AtlHandleList* p)
    {
        return *(__POSITION**)((nint)p + 4);
    }

    /// <summary>
    /// A position is a node pointer. This moves *rPosition to the next node, null after the last,
    /// and returns the payload 8 bytes into the current node. To iterate, start from
    /// GetAtlHandleListHeadPosition and call this while the position is non-null.
    /// </summary>
    internal unsafe static ATL.AtlHandle* GetNextAtlHandleListNode(AtlHandleList* p, __POSITION** rPosition)
    {
        var node = *(AtlHandleList.CNode**)rPosition;
        *rPosition = *(__POSITION**)node;
        return (ATL.AtlHandle*)((nint)node + 8);
    }

    /// <summary>
    /// Resets the list to empty: the head at 4 and the fields at 8 through 16 are zeroed, and the
    /// block chain at 20 is freed and cleared.
    /// </summary>
    internal unsafe static void ClearSplitInfoList(SplitInfoList* p)
    {
        var node = *(SplitInfoList.CNode**)((nint)p + 4);
        if (node != null)
        {
            do
            {
                node = *(SplitInfoList.CNode**)node;
            }
            while (node != null);
        }
        *(int*)((nint)p + 12) = 0;
        *(int*)((nint)p + 16) = 0;
        *(int*)((nint)p + 8) = 0;
        *(int*)((nint)p + 4) = 0;
        FreePlex((CPlex*)*(int*)((nint)p + 20));
        *(int*)((nint)p + 20) = 0;
    }

    internal unsafe static __POSITION* GetSplitInfoListHeadPosition(SplitInfoList* p)
    {
        return *(__POSITION**)((nint)p + 4);
    }

    /// <summary>
    /// Same position stepping as GetNextAtlHandleListNode, returning a split-info payload.
    /// </summary>
    internal unsafe static tagSplitInfo* GetNextSplitInfoListNode(SplitInfoList* p, __POSITION** rPosition)
    {
        var node = *(SplitInfoList.CNode**)rPosition;
        *rPosition = *(__POSITION**)node;
        return (tagSplitInfo*)((nint)node + 8);
    }

    internal unsafe static __POSITION* GetVideoInputListHeadPosition(VideoInputList* p)
    {
        return *(__POSITION**)((nint)p + 4);
    }

    internal unsafe static VideoInput* GetNextVideoInputListNode(VideoInputList* p, __POSITION** rPosition)
    {
        var node = *(VideoInputList.CNode**)rPosition;
        *rPosition = *(__POSITION**)node;
        return (VideoInput*)((nint)node + 8);
    }

    internal unsafe static void DestroyRange(uint* _First, uint* _Last, std.ElementTraits* _Al)
    {
    }

    /// <summary>
    /// Releases the string handle; bit 0 of s decides whether the handle's own memory is also
    /// deleted. p is returned either way.
    /// </summary>
    internal unsafe static void* ReleaseAndMaybeFree(ATL.AtlHandle* p, uint s)
    {
        ReleaseAtlHandle(p);
        if ((s & 1u) != 0)
        {
            delete(p);
        }
        return p;
    }

    /// <summary>
    /// Bit 0 of the int at offset 24 of the archive picks the direction: clear writes the elements,
    /// set reads into them. Each element is 16 bytes. At most 134217727 elements go per call, so
    /// the byte count stays at or below 2147483632 and fits a signed int. Example: 134217730
    /// elements take one full chunk, then 3 elements (48 bytes). A count of 0 does nothing, even
    /// with null elements.
    /// </summary>
    internal unsafe static void SerializeSplitInfoArray(CArchive* ar, tagSplitInfo* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            uint i = (uint)nCount;
            tagSplitInfo* ptr = pElements;
            while (i > 0u)
            {
                var num = ((i < 134217727u) ? i : 134217727u);
                var bytes = num * 16;
                WriteArchiveBytes(ar, ptr, bytes);
                i -= num;
                ptr = (tagSplitInfo*)((nint)ptr + (int)bytes);
            }
            return;
        }
        uint i2 = (uint)nCount;
        tagSplitInfo* ptr2 = pElements;
        while (i2 > 0u)
        {
            uint num2 = ((i2 < 134217727u) ? i2 : 134217727u);
            var num3 = num2 * 16;
            // A read that returns fewer bytes than requested throws through
            // AfxThrowArchiveException.
            if (ReadArchiveBytes(ar, ptr2, num3) != num3)
            {
                AfxThrowArchiveException(3, null);
                return;
            }
            i2 -= num2;
            ptr2 = (tagSplitInfo*)((nint)ptr2 + (int)num3);
        }
    }

    /// <summary>
    /// Like ClearAtlHandleList, but releases the handle at the start of each node's VideoInput
    /// payload; the int at payload offset 4 needs no release. The list fields are zeroed and the
    /// block chain at offset 20 is freed.
    /// </summary>
    internal unsafe static void ClearVideoInputList(VideoInputList* p)
    {
        var node = *(VideoInputList.CNode**)((nint)p + 4);
        if (node != null)
        {
            do
            {
                var ptr = (VideoInput*)((nint)node + 8);
                ReleaseAtlHandle((ATL.AtlHandle*)ptr);
                node = *(VideoInputList.CNode**)node;
            }
            while (node != null);
        }
        *(int*)((nint)p + 12) = 0;
        *(int*)((nint)p + 16) = 0;
        *(int*)((nint)p + 8) = 0;
        *(int*)((nint)p + 4) = 0;
        FreePlex((CPlex*)*(int*)((nint)p + 20));
        *(int*)((nint)p + 20) = 0;
    }

    /// <summary>
    /// Same direction rule and chunking as SerializeSplitInfoArray, for 8-byte elements: 268435455
    /// elements per chunk gives at most 2147483640 bytes.
    /// </summary>
    internal unsafe static void SerializeVideoInputArray(CArchive* ar, VideoInput* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            uint num = (uint)nCount;
            var ptr = pElements;
            while (num > 0)
            {
                uint num2 = ((num < 268435455u) ? num : 268435455u);
                WriteArchiveBytes(ar, ptr, num2 * 8);
                num -= num2;
                ptr = (VideoInput*)((nint)ptr + (int)(num2 * 8));
            }
            return;
        }
        uint nCount2 = (uint)nCount;
        var vi2 = pElements;
        while (nCount2 > 0)
        {
            var num3 = ((nCount2 < 268435455u) ? nCount2 : 268435455u);
            var num4 = num3 * 8;
            if (ReadArchiveBytes(ar, vi2, num4) != num4)
            {
                AfxThrowArchiveException(3, null);
                return;
            }
            nCount2 -= num3;
            vi2 = (VideoInput*)((nint)vi2 + (int)(num3 * 8));
        }
    }

    internal unsafe static std._Scalar_ptr_iterator_tag GetScalarIteratorTag(uint** p, uint** s)
    {
        std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static void DestroyRangeTagged(uint* _First, uint* _Last, std.ElementTraits* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Same as ReleaseAndMaybeFree: bit 0 of s decides whether p itself is deleted after its handle
    /// is released.
    /// </summary>
    internal unsafe static void* ReleaseVideoInputAndMaybeFree(VideoInput* p, uint s)
    {
        ReleaseAtlHandle((ATL.AtlHandle*)p);
        if ((s & 1u) != 0)
        {
            delete(p);
        }
        return p;
    }

    internal unsafe static void DumpObjectContext(CObject* p, CDumpContext* dc)
    {
    }

    internal unsafe static void ReleaseCObject(CObject* p)
    {
    }

    internal unsafe static void delete(void* p, void* s)
    {
    }

    /// <summary>
    /// Ignores the size and returns _Where, so construction happens in memory the caller already
    /// owns.
    /// </summary>
    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Throws through AfxThrowArchiveException when fewer than nCount bytes come back.
    /// </summary>
    internal unsafe static void ReadArchiveBuffer(CArchive* p, void* lpBuf, uint nCount)
    {
        if (ReadArchiveBytes(p, lpBuf, nCount) != nCount)
        {
            AfxThrowArchiveException(3, null);
        }
    }

    /// <summary>
    /// Returns 1 when bit 0 of the int at offset 24 is clear and 0 when it is set; other bits don't
    /// matter.
    /// </summary>
    internal unsafe static int IsArchiveLoading(CArchive* p)
    {
        return ~(*(int*)((nint)p + 24)) & 1;
    }

    internal unsafe static void SerializeCObject(CObject* p, CArchive* ar)
    {
    }

    internal unsafe static void DestroyCObject(CObject* p)
    {
    }

    internal unsafe static CObject* GetCObjectBase(CObject* p)
    {
        return p;
    }

    internal unsafe static void DeleteRawMemory(void* p)
    {
        delete(p);
    }

    internal unsafe static void UnlockSingleLock(CSingleLock* p)
    {
        UnlockSyncObject(p);
    }

    /// <summary>
    /// Same handle-in-an-int pattern as AllocateGcHandle, used for callback objects.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static CallbackHandle* AllocateObserverHandle(CallbackHandle* p)
    {
        var value = (IntPtr)GCHandle.Alloc(null);
        *(int*)p = (int)value.ToPointer();
        return p;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeObserverHandle(CallbackHandle* p)
    {
        var handle = (GCHandle)new IntPtr(*(int*)p);
        handle.Free();
        *(int*)p = 0;
    }

    [DebuggerStepThrough]
    internal unsafe static CallbackHandle* SetObserverCallback(CallbackHandle* p, IDCFCallback t)
    {
        var handle = (GCHandle)new IntPtr(*(int*)p);
        handle.Target = t;
        return p;
    }

    /// <summary>
    /// GetObserverCallback and PeekObserverCallback read the target the same way. A null target
    /// returns null; a target that is not an IDCFCallback throws on the cast.
    /// </summary>
    internal unsafe static IDCFCallback GetObserverCallback(CallbackHandle* p)
    {
        return (IDCFCallback)((GCHandle)new IntPtr(*(int*)p)).Target;
    }

    internal unsafe static IDCFCallback PeekObserverCallback(CallbackHandle* p)
    {
        return (IDCFCallback)((GCHandle)new IntPtr(*(int*)p)).Target;
    }

    /// <summary>
    /// The observer keeps its handle as an int at offset 4, and nothing is sent while that handle
    /// has no target. Otherwise the target is cast to IDeviceObserverRef, which throws for another
    /// type. devent is converted to deviceEvent by numeric value, and both drive buffers are read
    /// as null-terminated UTF-16 strings.
    /// </summary>
    internal unsafe static void NotifyDeviceObserver(CDeviceObserverImpl* p, DEVICE_EVENT devent, ushort* drive, ushort* driveWithLabel)
    {
        IntPtr value;
        if (((GCHandle)new IntPtr(*(int*)((nint)p + 4))).Target != null)
        {
            value = new IntPtr(*(int*)((nint)p + 4));
            ((IDeviceObserverRef)((GCHandle)value).Target).UpdateDeviceInfo((deviceEvent)devent, new string((char*)drive), new string((char*)driveWithLabel));
        }
    }

    /// <summary>
    /// Same handle pattern, for the device observer targets that NotifyDeviceObserver reads.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ObserverHandle* AllocDeviceObserverHandle(ObserverHandle* p)
    {
        var value = (IntPtr)GCHandle.Alloc(null);
        *(int*)p = (int)value.ToPointer();
        return p;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeDeviceObserverHandle(ObserverHandle* p)
    {
        var handle = (GCHandle)new IntPtr(*(int*)p);
        handle.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// uint.MaxValue means no reason recorded yet; 1 and 0 are the values the attach and detach
    /// predicates test.
    /// </summary>
    internal static uint __native_dllmain_reason = uint.MaxValue;

    /// <summary>
    /// Any value other than uint.MaxValue makes IsVcclritInitialized and IsNativeRuntimeIdle return
    /// true.
    /// </summary>
    internal static uint __native_vcclrit_reason = uint.MaxValue;

    /// <summary>
    /// RunExitCleanup resets this to __uninitialized; IsStartupPending checks it.
    /// </summary>
    internal static __enative_startup_state __native_startup_state;

    internal static bool primaryInitialized;

    internal static bool secondaryInitialized;

    /// <summary>
    /// Gates the _cexit call in RunExitCleanup and is cleared once that call runs.
    /// </summary>
    internal static bool crtExitPending;

    internal static bool exitFlag;

    internal static bool atexitInitialized;

    /// <summary>
    /// Counts InitializeNativeModule increments not yet undone; whichever caller takes it to zero
    /// calls ReleaseModule.
    /// </summary>
    internal static int activeCount;

    /// <summary>
    /// Held encoded by _encode_pointer, so decode it before use; exitListSize holds the capacity
    /// that _initatexit_m records.
    /// </summary>
    internal static unsafe delegate*<void>* exitListBegin;

    internal static unsafe delegate*<void>* exitListEnd;

    internal static uint exitListSize;

    /// <summary>
    /// GetThisModuleHandle uses this type's Module to find the module that holds this code.
    /// </summary>
    internal static class ThisModule
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsPrimaryStartupRequired()
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSecondaryStartupRequired()
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsAtexitInitialized()
    {
        return atexitInitialized;
    }

    internal static void InitializeAtexit()
    {
        atexitInitialized = true;
    }

    /// <summary>
    /// Sets up the app-domain exit list; the return value is dropped.
    /// </summary>
    internal static void InitializeDefaultAppDomain()
    {
        _initatexit_app_domain();
    }

    /// <summary>
    /// The order matters: each step stores its own failure message before it runs, so
    /// InitializeNativeModule reports the right stage. The flags and PendingCount are set only
    /// after every step succeeds, and PendingCount 1 is what lets OnProcessExit run.
    /// </summary>
    internal unsafe static void InitializeModule(LanguageSupport* p)
    {
        _initatexit_m();
        ReportDefaultAppDomainLoadFailure(p);
        RegisterUnloadEvents(p);
        primaryInitialized = true;
        secondaryInitialized = true;
        PendingCount = 1;
    }

    internal unsafe static void ReleaseModule()
    {
        RunExitCleanup(null);
    }

    internal static void ThrowModuleLoadException(string message, Exception innerException)
    {
        throw new System.IO.FileLoadException(message, innerException);
    }

    internal static void ThrowModuleUninitializationException(Exception innerException, Exception nestedException)
    {
        // The cleanup exception becomes the inner exception; innerException is used only when
        // nestedException is null.
        throw new System.IO.FileLoadException("The C++ module failed to unload.\n", nestedException ?? innerException);
    }

    /// <summary>
    /// Adds function to the application domain's exit list; returns -1 when the list is full or
    /// not set up.
    /// </summary>
    internal unsafe static int _atexit_m_appdomain(delegate*<void> function)
    {
        var begin = (delegate*<void>*)_decode_pointer(__onexitbegin_app_domain);
        var end = (delegate*<void>*)_decode_pointer(__onexitend_app_domain);
        // A null decoded begin means the list was never created. With capacity 32, once 32 entries
        // are stored end - begin is 32 and the call fails.
        if (begin == null || end - begin >= __exit_list_size_app_domain)
        {
            return -1;
        }
        *end = function;
        __onexitend_app_domain = (delegate*<void>*)_encode_pointer(end + 1);
        return 0;
    }

    /// <summary>
    /// Calls the functions of an exit list, last added first. Each is taken off the list before it
    /// runs, so a function that runs the list again does not call itself.
    /// </summary>
    internal unsafe static void RunExitList(delegate*<void>* begin, ref delegate*<void>* end)
    {
        var first = (delegate*<void>*)_decode_pointer(begin);
        var last = (delegate*<void>*)_decode_pointer(end);
        // Entries added by a running function are not called by this loop, because last only moves
        // down.
        while (first != null && last > first)
        {
            last--;
            end = (delegate*<void>*)_encode_pointer(last);
            (*last)();
        }
    }

    internal unsafe static void RunAppDomainExitList()
    {
        RunExitList(__onexitbegin_app_domain, ref __onexitend_app_domain);
    }

    internal unsafe static void _exit_callback()
    {
        RunExitList(exitListBegin, ref exitListEnd);
    }

    /// <summary>
    /// Writes the new handle's value into the slot as an int; any earlier handle there is not
    /// freed.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void StoreValue(GcValueHandle* p, object value)
    {
        *(int*)p = (int)GCHandle.ToIntPtr(GCHandle.Alloc(value));
    }

    internal unsafe static void ReleaseAtlHandle(ATL.AtlHandle* p)
    {
        ReleaseStringValue((ATL.NativeStringValue*)p);
    }

    internal static void ThrowLengthError()
    {
        throw new ArgumentOutOfRangeException("_Count", "vector<T> too long");
    }

    /// <summary>
    /// Converts a count of 4-byte elements to bytes; ReserveStdContainer keeps _Count at most
    /// 1073741823, so the product fits in 32 bits.
    /// </summary>
    internal unsafe static uint* AllocateStdBuffer(std.ElementTraits* p, uint _Count)
    {
        return (uint*)@new(_Count * 4);
    }

    /// <summary>
    /// Plain byte copy of the whole 48-byte struct: pointer fields, if any, are copied as values
    /// and end up shared. The 112-byte and 88-byte versions below do the same.
    /// </summary>
    internal unsafe static LMediaFormat* CopyConstructMediaFormat(LMediaFormat* p, LMediaFormat* s)
    {
        Buffer.MemoryCopy(s, p, 48, 48);
        return p;
    }

    internal unsafe static LVideoFormat* CopyConstructVideoFormat(LVideoFormat* p, LVideoFormat* s)
    {
        Buffer.MemoryCopy(s, p, 112, 112);
        return p;
    }

    internal unsafe static LAudioFormat* CopyConstructAudioFormat(LAudioFormat* p, LAudioFormat* s)
    {
        Buffer.MemoryCopy(s, p, 88, 88);
        return p;
    }
}
