/*
 * The native types that Module1 and the wrappers pass by pointer. Each is declared in its plainest
 * form: only the fields that managed code reads by name, and the nested types that it names.
 */
using ATL;

/// <summary>
/// WindowHandle is the only public type here. Tests build a WindowHandle* from a plain integer
/// address and hand it to CVolumeControl.Init without dereferencing it, so no member is needed.
/// </summary>
public struct WindowHandle { }

/// <summary>
/// These empty structs exist so that pointers to them have distinct types. A SonyVzAudioControl*
/// cannot be passed where a HDC__* is expected without an explicit cast, even though neither struct
/// has a readable field.
/// </summary>
internal struct SonyVzAudioControl { }
internal struct INITINFO { }
internal struct HDC__ { }
internal struct HICON__ { }
internal struct HMENU__ { }
internal struct HINSTANCE__ { }
internal struct _EXCEPTION_POINTERS { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _s__ThrowInfo { }
internal struct tagVARIANT { }
internal struct DomainInfo { }
internal struct LanguageSupport { }
internal struct GcStringHandle { }
internal struct GcValueHandle { }
internal struct GcHandleSlot { }
internal struct CallbackHandle { }
internal struct ObserverHandle { }
internal struct DiscObserverHandle { }
internal struct __POSITION { }
internal struct CObject { }
internal struct CRuntimeClass { }
internal struct CDumpContext { }
internal struct CPlex { }
internal struct CSyncObject { }
internal struct CMutex { }
internal struct CSingleLock { }
internal struct ICallBack { }
internal struct IILinkCallBack { }
internal struct IDeviceObserver { }
internal struct IAnalogCallback { }
internal struct IAnalogImporter { }
internal struct IDCFImporter { }
internal struct IDLNAImporter { }
internal struct IDVDImporter { }
internal struct IDiscImporter { }
internal struct IiLinkImporter { }
internal struct IDeviceChecker { }
internal struct IVirtualWndAccessor { }
internal struct DRIVECONTENTSINFO { }
internal struct CHDDVideoContentInfo { }
internal struct CHDDVideoContentInfoList { }
internal struct CHDDStillInfo { }
internal struct CHDDStillInfoList { }
internal struct tagRECORD_SECTION_EXPORTER { }
internal struct tagSplitInfo { }
internal struct VideoInput { }
internal struct PropertyDL { }
internal struct PropertyVector { }
internal struct PropertyVectorCore { }
internal struct PropertyVectorIterator { }
internal struct PropertyVectorConstIterator { }
internal struct PropertyAllocator { }
internal struct PropertyAllocatorPair { }
internal struct FileProp { }
internal struct FileVector { }
internal struct FileVectorIterator { }
internal struct FileVectorConstIterator { }
internal struct FileAllocator { }
internal struct FileAllocatorPair { }
internal struct ServerProp { }
internal struct ServerVector { }
internal struct ServerVectorIterator { }
internal struct ServerVectorConstIterator { }
internal struct NodeAllocator { }
internal struct NodeAllocator2 { }
internal struct NodePtrAllocator { }
internal struct NodeRefAllocator { }
internal struct NodePointerAllocator { }
internal struct NodeValueView { }
internal struct NodeList3 { }
internal struct HeapAllocator { }
internal struct ListHead { }
internal struct ListProxy { }
internal struct ListStorage { }
internal struct ListIterator { }
internal struct ConstListIterator { }

/// <summary>
/// The nested _Node, iterator and CNode types let a pointer name the node or iterator of one
/// particular container while the container itself stays empty.
/// </summary>
internal struct ListBase
{
    internal struct _Node { }
}

internal struct NodeList
{
    internal struct iterator { }
    internal struct const_iterator { }
}

internal struct NodeListTree
{
    internal struct _Node { }
}

internal struct AtlHandleList
{
    internal struct CNode { }
}

internal struct SplitInfoList
{
    internal struct CNode { }
}

internal struct VideoInputList
{
    internal struct CNode { }
}

/// <summary>
/// C# structs are laid out sequentially by default. A read through a CArchive* therefore takes
/// m_nMode from the struct's first bytes, and a field inserted before it would move where it is
/// read.
/// </summary>
internal struct CArchive
{
    public int m_nMode;
}

internal unsafe struct CStringArray
{
    /// <summary>
    /// This field and m_nSize are read through a CStringArray*, so their order and types fix their
    /// offsets. Changing either shifts where the other is read.
    /// </summary>
    public AtlHandle* m_pData;
    public int m_nSize;
}

internal unsafe struct CStringList
{
    /// <summary>
    /// The head is typed __POSITION*, not CNode*. Reaching pNext or data from it needs a cast to
    /// CNode* first.
    /// </summary>
    public __POSITION* m_pNodeHead;

    /// <summary>
    /// pNext comes first, so a CNode* and a pointer to its pNext field share one address. data is
    /// an AtlHandle held inline, not behind a pointer.
    /// </summary>
    internal struct CNode { public CNode* pNext; public AtlHandle data; }
}

/// <summary>
/// Head, tail, count, free list and block pointer are declared in this order. Every read through an
/// ImportEntry* depends on that order for its offsets.
/// </summary>
internal unsafe struct ImportEntry
{
    public CNode* m_pNodeHead;
    public CNode* m_pNodeTail;
    public int m_nCount;
    public CNode* m_pNodeFree;
    public CPlex* m_pBlocks;

    /// <summary>
    /// This CNode declares only pNext, so sizeof(CNode) is one pointer's size. Pointer arithmetic
    /// on an ImportEntry.CNode* steps by that amount, not by the size of a full native node.
    /// </summary>
    internal struct CNode { public CNode* pNext; }
}

/// <summary>
/// IntPair is two ints inline, 8 bytes. It is stored directly in IntPairSetTree._Node._Myval, so
/// its size sets where the node's _Color and _Isnil are read.
/// </summary>
internal struct IntPair
{
    public int _Val3;
    public int _Val4;
}

/// <summary>
/// All three fields point into one array of CHDDVideoContentInfo* slots. C# pointer subtraction
/// divides by sizeof(CHDDVideoContentInfo*), so _Mylast - _Myfirst gives a distance in slots, not
/// bytes.
/// </summary>
internal unsafe struct VideoInfoVector
{
    public CHDDVideoContentInfo** _Myfirst;
    public CHDDVideoContentInfo** _Mylast;
    public CHDDVideoContentInfo** _Myend;
}

/// <summary>
/// _Ptr addresses a slot that itself holds a CHDDVideoContentInfo*. Two dereferences are needed to
/// reach the info.
/// </summary>
internal unsafe struct VideoInfoIterator
{
    public std._Container_base* _Mycont;
    public CHDDVideoContentInfo** _Ptr;
}

internal unsafe struct VideoInfoConstIterator
{
    public std._Container_base* _Mycont;
    public CHDDVideoContentInfo** _Ptr;
}

/// <summary>
/// These mirror the video iterators field for field, with CHDDStillInfo in place of
/// CHDDVideoContentInfo.
/// </summary>
internal unsafe struct StillInfoIterator
{
    public std._Container_base* _Mycont;
    public CHDDStillInfo** _Ptr;
}

internal unsafe struct StillInfoConstIterator
{
    public std._Container_base* _Mycont;
    public CHDDStillInfo** _Ptr;
}

internal unsafe struct StillInfoVector
{
    public CHDDStillInfo** _Myfirst;
    public CHDDStillInfo** _Mylast;
    public CHDDStillInfo** _Myend;
}

/// <summary>
/// _Myhead points at a RecordSetTree node, whose _Myval pairs an int with a
/// CDiscEventObserverImpl*. The nested iterators carry a container pointer and a node pointer in
/// that order.
/// </summary>
internal unsafe struct RecordSet
{
    public std.RecordSetTree._Node* _Myhead;
    public int _Mysize;

    internal struct iterator { public std._Container_base* _Mycont; public std.RecordSetTree._Node* _Ptr; }
    internal struct const_iterator { public std._Container_base* _Mycont; public std.RecordSetTree._Node* _Ptr; }
}

/// <summary>
/// Numbered like ImporterWrapper.deviceEvent, to which it is cast.
/// </summary>
internal enum DEVICE_EVENT
{
    deviceArrival = 0,
    deviceDeleted = 1,
}

/// <summary>
/// Numbered like ImporterWrapper.serverStatus, to which it is cast.
/// </summary>
internal enum ServerStatus
{
    serverStatusClosed = 0,
    serverStatusDisConnect = 1,
    serverStatusProtected = 2,
}

/// <summary>
/// Numbered like ImporterWrapper.UPDATEINFOTYPE, to which it is cast.
/// </summary>
internal enum UpdateInfoType
{
    ContentsDelete = 0,
    ContentsUpdate = 1,
    GetListError = 2,
    GetListFinish = 3,
    CopyProgress = 4,
    CopyError = 5,
    CopyFinish = 6,
    FreeSpaceError = 7,
    FileLenError = 8,
    Error_NoDestination = 9,
    Error_NAS_ReadOnly = 10,
    /// <summary>
    /// Values 11 through 19 have no name. Casting an int in that range to UpdateInfoType still
    /// compiles and yields an unnamed value.
    /// </summary>
    DLNA_DestPathNotExit = 20,
}

/// <summary>
/// Numbered like ImporterWrapper.stopProgram, to which it is cast.
/// </summary>
internal enum StopProgram
{
    stopCurrent = 0,
    stopProgram = 1,
}

/// <summary>
/// Numbered like ImporterWrapper.videoSystem.
/// </summary>
internal enum DISC_VIDEO_SYSTEM
{
    /// <summary>
    /// No explicit values are given, so these are 0, 1 and 2 in declaration order. Reordering the
    /// members changes the numbers.
    /// </summary>
    videoSystemUnknown,
    videoSystemNTSC,
    videoSystemPAL,
}

/// <summary>
/// The Win32 WNDCLASSW layout that RegisterClassW reads.
/// </summary>
internal unsafe struct tagWNDCLASSW
{
    public uint style;
    /// <summary>
    /// The window procedure is held as an untyped void*, so nothing here checks its signature.
    /// </summary>
    public void* lpfnWndProc;
    public int cbClsExtra;
    public int cbWndExtra;
    public HINSTANCE__* hInstance;
    public HICON__* hIcon;
    public HICON__* hCursor;
    public void* hbrBackground;
    public ushort* lpszMenuName;
    public ushort* lpszClassName;
}

/// <summary>
/// The Win32 PAINTSTRUCT layout that BeginPaint fills and EndPaint reads.
/// </summary>
internal unsafe struct tagPAINTSTRUCT
{
    public HDC__* hdc;
    public int fErase;
    /// <summary>
    /// rcPaint holds the four ints of a Win32 RECT inline, and rgbReserved reserves 32 bytes
    /// inline. Both are fixed buffers, so the struct's size includes them and does not depend on
    /// separate allocations.
    /// </summary>
    public fixed int rcPaint[4];
    public int fRestore;
    public int fIncUpdate;
    public fixed byte rgbReserved[32];
}

namespace ImporterWrapper
{
    public struct ProgressInfo { }
    public struct ProgressInTime { }
    public struct CopyFileInfo { }

    internal struct CDCFCallback { }
    internal struct CDeviceObserverImpl { }
    internal struct CDiscEventObserverImpl { }
    internal struct CDLNACallbackImpl { }
    internal struct CIAnalogCallbackImpl { }

    internal struct ILinkCallbackImpl
    {
        /// <summary>
        /// m_Self is the only field of ILinkCallbackImpl that is declared. Its offset is the
        /// struct's start.
        /// </summary>
        public int m_Self;
    }
}

namespace Leonids
{
    internal struct LMediaFormat
    {
        internal struct BitrateData { }
    }

    internal struct LVideoFormat { }
    internal struct LAudioFormat { }
    internal struct LDateTime { }
    internal struct LVideoTime { }
}

namespace CrtImplementation
{
    internal class Progress
    {
        /// <summary>
        /// Uninitialized is the only member and has the value 0. A default-initialized State field
        /// therefore reads as Uninitialized.
        /// </summary>
        internal enum State
        {
            Uninitialized,
        }
    }

    internal enum __enative_startup_state
    {
        /// <summary>
        /// This is likewise the single zero-valued member, so a default __enative_startup_state is
        /// __uninitialized.
        /// </summary>
        __uninitialized,
    }
}
