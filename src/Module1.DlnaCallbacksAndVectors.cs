/*
 * Moves data between native importer records and managed code. GCHandle slots, stored as 32-bit
 * values at byte 0 of each handle struct, are created empty, given a managed observer or callback
 * as target, read back, and freed. The Notify methods take the handle at byte 4 of a callback
 * object and forward native events to IDLNACallbackRef.OnContentChange when a target is set. The
 * rest manage buffers of 16-byte server, 56-byte property and 88-byte file records, with first,
 * last and end pointers at bytes 4, 8 and 12. They also cover the checked iterators over those
 * buffers and a node list walked with IncrementIterator.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ATL;
using std;

internal partial class Module1
{
    /// <summary>
    /// The slot must already hold a live GCHandle value; the int at byte 0 is turned back into that
    /// handle and only its target is replaced, so the stored value does not change.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ObserverHandle* SetDeviceObserver(ObserverHandle* p, ImporterWrapper.IDeviceObserverRef t)
    {
        IntPtr intPtr = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return p;
    }

    /// <summary>
    /// Reads the same slot as SetDeviceObserver and casts the target; a handle with no target gives
    /// null.
    /// </summary>
    internal static unsafe ImporterWrapper.IDeviceObserverRef GetDeviceObserver(ObserverHandle* p)
    {
        IntPtr intPtr = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (ImporterWrapper.IDeviceObserverRef)gCHandle.Target;
    }

    /// <summary>
    /// Performs the same read as GetDeviceObserver; neither method changes the handle.
    /// </summary>
    internal static unsafe ImporterWrapper.IDeviceObserverRef PeekDeviceObserver(ObserverHandle* p)
    {
        IntPtr intPtr = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (ImporterWrapper.IDeviceObserverRef)gCHandle.Target;
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores it in 32 bits at byte 0.
    /// SetDiscObserver fills in the target later, and FreeDiscObserverHandle releases it.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe DiscObserverHandle* AllocDiscObserverHandle(DiscObserverHandle* p)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(int*)p = (int)intPtr.ToPointer();
        return p;
    }

    /// <summary>
    /// Call once per allocation: the handle is freed and the slot zeroed, so the slot no longer
    /// refers to a handle.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeDiscObserverHandle(DiscObserverHandle* p)
    {
        IntPtr intPtr = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Replaces only the target of the handle already stored in the slot.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe DiscObserverHandle* SetDiscObserver(DiscObserverHandle* p, ImporterWrapper.DiscEventObserverRef t)
    {
        IntPtr intPtr = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return p;
    }

    internal static unsafe ImporterWrapper.DiscEventObserverRef GetDiscObserver(DiscObserverHandle* p)
    {
        IntPtr intPtr = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (ImporterWrapper.DiscEventObserverRef)gCHandle.Target;
    }

    internal static unsafe ImporterWrapper.DiscEventObserverRef PeekDiscObserver(DiscObserverHandle* p)
    {
        IntPtr intPtr = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (ImporterWrapper.DiscEventObserverRef)gCHandle.Target;
    }

    /// <summary>
    /// Clears the owner word only; nothing is freed.
    /// </summary>
    internal static unsafe _Iterator_base* ResetIteratorBase(_Iterator_base* p)
    {
        *(int*)p = 0;
        return p;
    }

    /// <summary>
    /// The callback object keeps a GCHandle at byte 4. If that handle has no target, the event is
    /// dropped without error. Otherwise the native code is cast to the managed enum, and the three
    /// counts and the total percentage are passed through unchanged.
    /// </summary>
    internal static unsafe void NotifyUpdateInfoProgress(
      ImporterWrapper.CDLNACallbackImpl* p,
      UpdateInfoType errorcode,
      uint num,
      uint percent,
      uint Remaintime,
      int totalPercent)
    {
        if (((GCHandle)new IntPtr(*(int*)((IntPtr)p + 4))).Target == null)
            return;
        ((ImporterWrapper.IDLNACallbackRef)((GCHandle)new IntPtr(*(int*)((IntPtr)p + 4))).Target).OnContentChange((ImporterWrapper.UPDATEINFOTYPE)errorcode, num, percent, Remaintime, totalPercent);
    }

    /// <summary>
    /// Follows the same no-target rule and calls the OnContentChange overload that takes a
    /// serverStatus and two counts.
    /// </summary>
    internal static unsafe void NotifyServerStatus(ImporterWrapper.CDLNACallbackImpl* p, ServerStatus errorcode, uint num, uint percent)
    {
        if (((GCHandle)new IntPtr(*(int*)((IntPtr)p + 4))).Target == null)
            return;
        ((ImporterWrapper.IDLNACallbackRef)((GCHandle)new IntPtr(*(int*)((IntPtr)p + 4))).Target).OnContentChange((ImporterWrapper.serverStatus)errorcode, num, percent);
    }

    /// <summary>
    /// The path is read as a null-terminated UTF-16 string and copied into a managed string before
    /// the call, so the native buffer only has to last for this call.
    /// </summary>
    internal static unsafe void NotifyUpdateThumbnail(
      ImporterWrapper.CDLNACallbackImpl* p,
      UpdateInfoType errorcode,
      int index,
      ushort* thumbnailPath)
    {
        if (((GCHandle)new IntPtr(*(int*)((IntPtr)p + 4))).Target == null)
            return;
        ((ImporterWrapper.IDLNACallbackRef)((GCHandle)new IntPtr(*(int*)((IntPtr)p + 4))).Target).OnContentChange((ImporterWrapper.UPDATEINFOTYPE)errorcode, index, new string((char*)thumbnailPath));
    }

    /// <summary>
    /// Copies an 88-byte record one word at a time. Twenty handle fields go through CopyValue:
    /// eleven at bytes 0 to 40 and nine at bytes 48 to 80. The plain ints at 44 and 84 are copied
    /// directly. Together that makes 22 words, which matches the 88-byte stride that FileVectorSize
    /// divides by.
    /// </summary>
    internal static unsafe FileProp* CopyFileProperties(FileProp* p, FileProp* s)
    {
        CopyValue((AtlHandle*)p, (AtlHandle*)s);
        CopyValue((AtlHandle*)((IntPtr)p + 4), (AtlHandle*)((IntPtr)s + 4));
        CopyValue((AtlHandle*)((IntPtr)p + 8), (AtlHandle*)((IntPtr)s + 8));
        CopyValue((AtlHandle*)((IntPtr)p + 12), (AtlHandle*)((IntPtr)s + 12));
        CopyValue((AtlHandle*)((IntPtr)p + 16), (AtlHandle*)((IntPtr)s + 16));
        CopyValue((AtlHandle*)((IntPtr)p + 20), (AtlHandle*)((IntPtr)s + 20));
        CopyValue((AtlHandle*)((IntPtr)p + 24), (AtlHandle*)((IntPtr)s + 24));
        CopyValue((AtlHandle*)((IntPtr)p + 28), (AtlHandle*)((IntPtr)s + 28));
        CopyValue((AtlHandle*)((IntPtr)p + 32), (AtlHandle*)((IntPtr)s + 32));
        CopyValue((AtlHandle*)((IntPtr)p + 36), (AtlHandle*)((IntPtr)s + 36));
        CopyValue((AtlHandle*)((IntPtr)p + 40), (AtlHandle*)((IntPtr)s + 40));
        *(int*)((IntPtr)p + 44) = *(int*)((IntPtr)s + 44);
        CopyValue((AtlHandle*)((IntPtr)p + 48), (AtlHandle*)((IntPtr)s + 48));
        CopyValue((AtlHandle*)((IntPtr)p + 52), (AtlHandle*)((IntPtr)s + 52));
        CopyValue((AtlHandle*)((IntPtr)p + 56), (AtlHandle*)((IntPtr)s + 56));
        CopyValue((AtlHandle*)((IntPtr)p + 60), (AtlHandle*)((IntPtr)s + 60));
        CopyValue((AtlHandle*)((IntPtr)p + 64), (AtlHandle*)((IntPtr)s + 64));
        CopyValue((AtlHandle*)((IntPtr)p + 68), (AtlHandle*)((IntPtr)s + 68));
        CopyValue((AtlHandle*)((IntPtr)p + 72), (AtlHandle*)((IntPtr)s + 72));
        CopyValue((AtlHandle*)((IntPtr)p + 76), (AtlHandle*)((IntPtr)s + 76));
        CopyValue((AtlHandle*)((IntPtr)p + 80), (AtlHandle*)((IntPtr)s + 80));
        *(int*)((IntPtr)p + 84) = *(int*)((IntPtr)s + 84);
        return p;
    }

    /// <summary>
    /// Follows the same no-target rule; only the stop code, cast to stopProgram, is passed on.
    /// </summary>
    internal static unsafe void NotifyStopProgram(ImporterWrapper.CDLNACallbackImpl* p, StopProgram errorcode)
    {
        if (((GCHandle)new IntPtr(*(int*)((IntPtr)p + 4))).Target == null)
            return;
        ((ImporterWrapper.IDLNACallbackRef)((GCHandle)new IntPtr(*(int*)((IntPtr)p + 4))).Target).OnContentChange((ImporterWrapper.stopProgram)errorcode);
    }

    /// <summary>
    /// Follows the same no-target rule; passes the update code and the remaining time.
    /// </summary>
    internal static unsafe void NotifyUpdateRemaining(ImporterWrapper.CDLNACallbackImpl* p, UpdateInfoType errorcode, uint Remaintime)
    {
        if (((GCHandle)new IntPtr(*(int*)((IntPtr)p + 4))).Target == null)
            return;
        ((ImporterWrapper.IDLNACallbackRef)((GCHandle)new IntPtr(*(int*)((IntPtr)p + 4))).Target).OnContentChange((ImporterWrapper.UPDATEINFOTYPE)errorcode, Remaintime);
    }

    /// <summary>
    /// Four handle fields make up a 16-byte record, which matches the shift by 4 in
    /// ServerVectorSize.
    /// </summary>
    internal static unsafe ServerProp* CopyServerProperties(ServerProp* p, ServerProp* s)
    {
        CopyValue((AtlHandle*)p, (AtlHandle*)s);
        CopyValue((AtlHandle*)((IntPtr)p + 4), (AtlHandle*)((IntPtr)s + 4));
        CopyValue((AtlHandle*)((IntPtr)p + 8), (AtlHandle*)((IntPtr)s + 8));
        CopyValue((AtlHandle*)((IntPtr)p + 12), (AtlHandle*)((IntPtr)s + 12));
        return p;
    }

    /// <summary>
    /// Uses the same scheme as AllocDiscObserverHandle; SetCallbackRef fills in the target later.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe CallbackHandle* AllocCallbackHandle(CallbackHandle* p)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(int*)p = (int)intPtr.ToPointer();
        return p;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, so call it once per allocation.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeCallbackHandle(CallbackHandle* p)
    {
        IntPtr intPtr = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)p = 0;
    }

    [DebuggerStepThrough]
    internal static unsafe CallbackHandle* SetCallbackRef(CallbackHandle* p, ImporterWrapper.IDLNACallbackRef t)
    {
        IntPtr intPtr = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return p;
    }

    internal static unsafe ImporterWrapper.IDLNACallbackRef GetCallbackRef(CallbackHandle* p)
    {
        IntPtr intPtr = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (ImporterWrapper.IDLNACallbackRef)gCHandle.Target;
    }

    internal static unsafe ImporterWrapper.IDLNACallbackRef PeekCallbackRef(CallbackHandle* p)
    {
        IntPtr intPtr = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (ImporterWrapper.IDLNACallbackRef)gCHandle.Target;
    }

    /// <summary>
    /// The iterator pairs the owning vector at byte 0 with the first-record pointer at byte 4; a
    /// first pointer above the last pointer is reported before the iterator is filled in.
    /// </summary>
    internal static unsafe FileVectorIterator* FileVectorBegin(FileVector* p, FileVectorIterator* s)
    {
        FileProp* fileProp = (FileProp*)*(int*)((IntPtr)p + 4);
        *(int*)s = 0;
        if (!((uint)fileProp <= (uint)*(int*)((IntPtr)p + 8)))
            _invalid_parameter_noinfo();
        *(int*)s = (int)p;
        *(int*)((IntPtr)s + 4) = (int)fileProp;
        return s;
    }

    /// <summary>
    /// Applies the same check; the position is the last pointer at byte 8, just past the final
    /// record that FileVectorSize counts.
    /// </summary>
    internal static unsafe FileVectorIterator* FileVectorEnd(FileVector* p, FileVectorIterator* s)
    {
        FileProp* fileProp = (FileProp*)*(int*)((IntPtr)p + 8);
        *(int*)s = 0;
        if ((uint)*(int*)((IntPtr)p + 4) > (uint)fileProp)
            _invalid_parameter_noinfo();
        *(int*)s = (int)p;
        *(int*)((IntPtr)s + 4) = (int)fileProp;
        return s;
    }

    /// <summary>
    /// A zeroed owner marks the iterator as unset, and the comparison and distance methods report
    /// such an iterator as an invalid parameter.
    /// </summary>
    internal static unsafe FileVectorIterator* ResetFileIterator(FileVectorIterator* p)
    {
        *(int*)p = 0;
        *(int*)((IntPtr)p + 4) = 0;
        return p;
    }

    /// <summary>
    /// Both iterators must share the same non-zero owner, otherwise _invalid_parameter_noinfo is
    /// called; after that only the record pointers are compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FileConstIteratorsNotEqual(FileVectorConstIterator* p, FileVectorConstIterator* _Right)
    {
        if (*(int*)p == 0 || *(int*)p != *(int*)_Right)
            _invalid_parameter_noinfo();
        return *(int*)((IntPtr)p + 4) != *(int*)((IntPtr)_Right + 4);
    }

    /// <summary>
    /// Uses the same layout and check as FileVectorBegin, over 16-byte server records.
    /// </summary>
    internal static unsafe ServerVectorIterator* ServerVectorBegin(ServerVector* p, ServerVectorIterator* s)
    {
        ServerProp* serverProp = (ServerProp*)*(int*)((IntPtr)p + 4);
        *(int*)s = 0;
        if (!((uint)serverProp <= (uint)*(int*)((IntPtr)p + 8)))
            _invalid_parameter_noinfo();
        *(int*)s = (int)p;
        *(int*)((IntPtr)s + 4) = (int)serverProp;
        return s;
    }

    internal static unsafe ServerVectorIterator* ServerVectorEnd(ServerVector* p, ServerVectorIterator* s)
    {
        ServerProp* serverProp = (ServerProp*)*(int*)((IntPtr)p + 8);
        *(int*)s = 0;
        if ((uint)*(int*)((IntPtr)p + 4) > (uint)serverProp)
            _invalid_parameter_noinfo();
        *(int*)s = (int)p;
        *(int*)((IntPtr)s + 4) = (int)serverProp;
        return s;
    }

    /// <summary>
    /// A null first pointer means there is no buffer and gives 0. Otherwise the byte span to the
    /// last pointer is shifted right by 4; for example, first 0x1000 and last 0x1030 give 48
    /// &gt;&gt; 4 = 3 records.
    /// </summary>
    internal static unsafe uint ServerVectorSize(ServerVector* p)
    {
        uint num = (uint)*(int*)((IntPtr)p + 4);
        int num1;
        if (num == 0U)
        {
            num1 = 0;
        }
        else
        {
            int num2 = *(int*)((IntPtr)p + 8) - (int)num;
            num1 = num2 >> 4;
        }
        return (uint)num1;
    }

    internal static unsafe ServerVectorIterator* ResetServerIterator(ServerVectorIterator* p)
    {
        *(int*)p = 0;
        *(int*)((IntPtr)p + 4) = 0;
        return p;
    }

    /// <summary>
    /// Applies the same owner checks as FileConstIteratorsNotEqual, over server records.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ServerConstIteratorsNotEqual(ServerVectorConstIterator* p, ServerVectorConstIterator* _Right)
    {
        if (*(int*)p == 0 || *(int*)p != *(int*)_Right)
            _invalid_parameter_noinfo();
        return *(int*)((IntPtr)p + 4) != *(int*)((IntPtr)_Right + 4);
    }

    /// <summary>
    /// Reads the head from byte 4 of the list and takes its byte-0 link as the first node; the
    /// owner is stored without a null check.
    /// </summary>
    internal static unsafe NodeList.iterator* NodeListBegin(NodeList* p, NodeList.iterator* s)
    {
        *(int*)((IntPtr)s + 4) = *(int*)*(int*)((IntPtr)p + 4);
        *(int*)s = (int)p;
        return s;
    }

    /// <summary>
    /// The count is the word at byte 8 of the list.
    /// </summary>
    internal static unsafe uint NodeListSize(NodeList* p) => (uint)*(int*)((IntPtr)p + 8);

    internal static unsafe NodeList.iterator* ResetNodeIterator(NodeList.iterator* p)
    {
        *(int*)p = 0;
        *(int*)((IntPtr)p + 4) = 0;
        return p;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NodeConstIteratorsNotEqual(NodeList.const_iterator* p, NodeList.const_iterator* _Right)
    {
        if (*(int*)p == 0 || *(int*)p != *(int*)_Right)
            _invalid_parameter_noinfo();
        return *(int*)((IntPtr)p + 4) != *(int*)((IntPtr)_Right + 4);
    }

    /// <summary>
    /// Accepts only pointers from the owner's first pointer up to its last pointer, the last
    /// included; a null owner or a pointer outside that range is reported as an invalid parameter.
    /// </summary>
    internal static unsafe FileVectorIterator* MakeFileIterator(FileVectorIterator* p, FileProp* _Ptr, _Container_base* _Pvector)
    {
        *(int*)p = 0;
        if (_Pvector == null || (uint)*(int*)((IntPtr)_Pvector + 4) > (uint)_Ptr || !((uint)_Ptr <= (uint)*(int*)((IntPtr)_Pvector + 8)))
            _invalid_parameter_noinfo();
        *(int*)p = (int)_Pvector;
        *(int*)((IntPtr)p + 4) = (int)_Ptr;
        return p;
    }

    internal static unsafe FileVectorConstIterator* ResetFileConstIterator(FileVectorConstIterator* p)
    {
        *(int*)p = 0;
        *(int*)((IntPtr)p + 4) = 0;
        return p;
    }

    /// <summary>
    /// Applies the same owner checks as FileConstIteratorsNotEqual, then returns whether the record
    /// pointers are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FileConstIteratorSame(FileVectorConstIterator* p, FileVectorConstIterator* _Right)
    {
        if (*(int*)p == 0 || *(int*)p != *(int*)_Right)
            _invalid_parameter_noinfo();
        return *(int*)((IntPtr)p + 4) == *(int*)((IntPtr)_Right + 4);
    }

    /// <summary>
    /// Applies the same range rule as MakeFileIterator to server records.
    /// </summary>
    internal static unsafe ServerVectorIterator* MakeServerIterator(ServerVectorIterator* p, ServerProp* _Ptr, _Container_base* _Pvector)
    {
        *(int*)p = 0;
        if (_Pvector == null || (uint)*(int*)((IntPtr)_Pvector + 4) > (uint)_Ptr || !((uint)_Ptr <= (uint)*(int*)((IntPtr)_Pvector + 8)))
            _invalid_parameter_noinfo();
        *(int*)p = (int)_Pvector;
        *(int*)((IntPtr)p + 4) = (int)_Ptr;
        return p;
    }

    internal static unsafe ServerVectorConstIterator* ResetServerConstIterator(ServerVectorConstIterator* p)
    {
        *(int*)p = 0;
        *(int*)((IntPtr)p + 4) = 0;
        return p;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ServerConstIteratorSame(ServerVectorConstIterator* p, ServerVectorConstIterator* _Right)
    {
        if (*(int*)p == 0 || *(int*)p != *(int*)_Right)
            _invalid_parameter_noinfo();
        return *(int*)((IntPtr)p + 4) == *(int*)((IntPtr)_Right + 4);
    }

    /// <summary>
    /// Returns the head pointer from byte 4, typed as a link slot so that dereferencing it reads
    /// the head's byte-0 link.
    /// </summary>
    internal static unsafe NodeListTree._Node** NodeListHead(NodeList* p) => (NodeListTree._Node**)*(int*)((IntPtr)p + 4);

    /// <summary>
    /// Stores the node first and the owner last, after the null-list check.
    /// </summary>
    internal static unsafe NodeList.iterator* MakeNodeIterator(NodeList.iterator* p, NodeListTree._Node* _Pnode, NodeList* _Plist)
    {
        *(int*)p = 0;
        *(int*)((IntPtr)p + 4) = (int)_Pnode;
        if (_Plist == null)
            _invalid_parameter_noinfo();
        *(int*)p = (int)_Plist;
        return p;
    }

    /// <summary>
    /// Steps forward with the tree walk of IncrementIterator, so list nodes must keep their links
    /// at bytes 0, 4 and 8 and the nil flag at byte 21.
    /// </summary>
    internal static unsafe NodeList.iterator* NodeIteratorNext(NodeList.iterator* p)
    {
        IncrementIterator((NodeList.const_iterator*)p);
        return p;
    }

    internal static unsafe NodeList.const_iterator* ResetNodeConstIterator(NodeList.const_iterator* p)
    {
        *(int*)p = 0;
        *(int*)((IntPtr)p + 4) = 0;
        return p;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NodeConstIteratorSame(NodeList.const_iterator* p, NodeList.const_iterator* _Right)
    {
        if (*(int*)p == 0 || *(int*)p != *(int*)_Right)
            _invalid_parameter_noinfo();
        return *(int*)((IntPtr)p + 4) == *(int*)((IntPtr)_Right + 4);
    }

    /// <summary>
    /// Each of the three allocator resets clears only its first word.
    /// </summary>
    internal static unsafe NodeAllocator* ResetNodeAllocator(NodeAllocator* p)
    {
        *(int*)p = 0;
        return p;
    }

    internal static unsafe NodePtrAllocator* ResetNodePtrAllocator(NodePtrAllocator* p)
    {
        *(int*)p = 0;
        return p;
    }

    internal static unsafe NodeRefAllocator* ResetNodeRefAllocator(NodeRefAllocator* p)
    {
        *(int*)p = 0;
        return p;
    }

    internal static unsafe FileVectorConstIterator* MakeFileConstIterator(FileVectorConstIterator* p, FileProp* _Ptr, _Container_base* _Pvector)
    {
        *(int*)p = 0;
        if (_Pvector == null || (uint)*(int*)((IntPtr)_Pvector + 4) > (uint)_Ptr || !((uint)_Ptr <= (uint)*(int*)((IntPtr)_Pvector + 8)))
            _invalid_parameter_noinfo();
        *(int*)p = (int)_Pvector;
        *(int*)((IntPtr)p + 4) = (int)_Ptr;
        return p;
    }

    internal static unsafe ServerVectorConstIterator* MakeServerConstIterator(ServerVectorConstIterator* p, ServerProp* _Ptr, _Container_base* _Pvector)
    {
        *(int*)p = 0;
        if (_Pvector == null || (uint)*(int*)((IntPtr)_Pvector + 4) > (uint)_Ptr || !((uint)_Ptr <= (uint)*(int*)((IntPtr)_Pvector + 8)))
            _invalid_parameter_noinfo();
        *(int*)p = (int)_Pvector;
        *(int*)((IntPtr)p + 4) = (int)_Ptr;
        return p;
    }

    /// <summary>
    /// The byte-0 link sits at the node's own address, so the cast does all the work.
    /// </summary>
    internal static unsafe NodeListTree._Node** NodeToHeadPtr(NodeListTree._Node* _Pnode) => (NodeListTree._Node**)_Pnode;

    /// <summary>
    /// Value data starts at byte 12, after the three links.
    /// </summary>
    internal static unsafe NodeValueView* NodeToValueView(NodeListTree._Node* _Pnode) => (NodeValueView*)((IntPtr)_Pnode + 12);

    internal static unsafe NodeList.const_iterator* MakeNodeConstIterator(NodeList.const_iterator* p, NodeListTree._Node* _Pnode, NodeList* _Plist)
    {
        *(int*)p = 0;
        *(int*)((IntPtr)p + 4) = (int)_Pnode;
        if (_Plist == null)
            _invalid_parameter_noinfo();
        *(int*)p = (int)_Plist;
        return p;
    }

    internal static unsafe NodeList.const_iterator* NodeConstIteratorNext(NodeList.const_iterator* p)
    {
        IncrementIterator(p);
        return p;
    }

    /// <summary>
    /// A nonzero byte 21 marks a nil node, and that ends every tree walk.
    /// </summary>
    internal static unsafe sbyte* NodeIsNilFlag(NodeListTree._Node* _Pnode) => (sbyte*)((IntPtr)_Pnode + 21);

    /// <summary>
    /// Returns the link at byte 4, which the tree walk climbs as the parent.
    /// </summary>
    internal static unsafe NodeListTree._Node** NodeLeftLink(NodeListTree._Node* _Pnode) => (NodeListTree._Node**)((IntPtr)_Pnode + 4);

    /// <summary>
    /// Returns the link at byte 8, which the tree walk follows toward larger keys.
    /// </summary>
    internal static unsafe NodeListTree._Node** NodeRightLink(NodeListTree._Node* _Pnode) => (NodeListTree._Node**)((IntPtr)_Pnode + 8);

    /// <summary>
    /// Drops the first, last and end pointers without freeing anything; a buffer held beforehand is
    /// no longer reachable from p.
    /// </summary>
    internal static unsafe PropertyVector* ResetPropertyVector(PropertyVector* p)
    {
        *(int*)((IntPtr)p + 4) = 0;
        *(int*)((IntPtr)p + 8) = 0;
        *(int*)((IntPtr)p + 12) = 0;
        return p;
    }

    internal static unsafe void DisposePropertyVector(PropertyVector* p) => ReleasePropertyVector(p);

    internal static unsafe FileVector* ResetFileVector(FileVector* p)
    {
        *(int*)((IntPtr)p + 4) = 0;
        *(int*)((IntPtr)p + 8) = 0;
        *(int*)((IntPtr)p + 12) = 0;
        return p;
    }

    internal static unsafe void DisposeFileVector(FileVector* p) => ReleaseFileVector(p);

    /// <summary>
    /// Capacity counts 56-byte slots up to the end pointer at byte 12; for example, an end 168
    /// bytes past first gives 3.
    /// </summary>
    internal static unsafe uint PropertyVectorCapacity(PropertyVector* p)
    {
        uint num = (uint)*(int*)((IntPtr)p + 4);
        int num1;
        if (num == 0U)
        {
            num1 = 0;
        }
        else
        {
            int num2 = *(int*)((IntPtr)p + 12) - (int)num;
            num1 = num2 / 56;
        }
        return (uint)num1;
    }

    /// <summary>
    /// Applies the same check as FileVectorEnd, with the last pointer of the property buffer.
    /// </summary>
    internal static unsafe PropertyVectorIterator* PropertyVectorEnd(PropertyVector* p, PropertyVectorIterator* s)
    {
        PropertyDL* propertyDl = (PropertyDL*)*(int*)((IntPtr)p + 8);
        *(int*)s = 0;
        if ((uint)*(int*)((IntPtr)p + 4) > (uint)propertyDl)
            _invalid_parameter_noinfo();
        *(int*)s = (int)p;
        *(int*)((IntPtr)s + 4) = (int)propertyDl;
        return s;
    }

    /// <summary>
    /// Size uses the last pointer at byte 8 with the same division by 56, and a null first pointer
    /// gives 0.
    /// </summary>
    internal static unsafe uint PropertyVectorSize(PropertyVector* p)
    {
        uint num = (uint)*(int*)((IntPtr)p + 4);
        int num1;
        if (num == 0U)
        {
            num1 = 0;
        }
        else
        {
            int num2 = *(int*)((IntPtr)p + 8) - (int)num;
            num1 = num2 / 56;
        }
        return (uint)num1;
    }

    /// <summary>
    /// Empties the vector whatever p held, so an earlier buffer must already have been released. A
    /// zero capacity leaves the vector empty and returns false. Otherwise first and last both point
    /// at the new buffer, and end sits 56 bytes per slot further; capacity 3 at 0x2000 puts end at
    /// 0x20A8.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReservePropertyVector(PropertyVector* p, uint _Capacity)
    {
        *(int*)((IntPtr)p + 4) = 0;
        *(int*)((IntPtr)p + 8) = 0;
        *(int*)((IntPtr)p + 12) = 0;
        if (_Capacity == 0U)
            return false;
        // 76695844 × 56 = 4294967264 still fits in an unsigned 32-bit value and one more slot
        // would not, so larger requests stop here before AllocateStdBuffer multiplies.
        if (_Capacity > 76695844U)
            ThrowLengthError();
        PropertyDL* propertyDl = AllocateStdBuffer((PropertyAllocator*)p, _Capacity);
        *(int*)((IntPtr)p + 4) = (int)propertyDl;
        *(int*)((IntPtr)p + 8) = (int)propertyDl;
        *(int*)((IntPtr)p + 12) = unchecked((int)(_Capacity * 56L + (long)propertyDl));
        return true;
    }

    /// <summary>
    /// Destructs each 56-byte record from first up to last, deletes the buffer, then zeroes all
    /// three pointers. A null first pointer goes straight to the zeroing, and an allocated but
    /// empty buffer is deleted without destructing anything.
    /// </summary>
    internal static unsafe void ReleasePropertyVector(PropertyVector* p)
    {
        uint num1 = (uint)*(int*)((IntPtr)p + 4);
        if (num1 != 0U)
        {
            int num2 = *(int*)((IntPtr)p + 8);
            PropertyDL* propertyDl = (PropertyDL*)num1;
            if ((int)propertyDl != num2)
            {
                do
                {
                    DestructPropertyRecord(propertyDl);
                    propertyDl = (PropertyDL*)((IntPtr)propertyDl + 56);
                }
                while ((int)propertyDl != num2);
            }
            delete((void*)*(int*)((IntPtr)p + 4));
        }
        *(int*)((IntPtr)p + 4) = 0;
        *(int*)((IntPtr)p + 8) = 0;
        *(int*)((IntPtr)p + 12) = 0;
    }

    /// <summary>
    /// These allocator helpers do no work and return p.
    /// </summary>
    internal static unsafe PropertyAllocatorPair* InitPropertyAllocatorPair(PropertyAllocatorPair* p, PropertyAllocator* _Al) => p;

    internal static unsafe PropertyAllocator* ResetPropertyAllocator(PropertyAllocator* p) => p;

    [SpecialName]
    internal static unsafe PropertyAllocator* AssignPropertyAllocator(PropertyAllocator* p, PropertyAllocator* s) => p;

    /// <summary>
    /// Works as PropertyVectorCapacity does, with 88-byte records.
    /// </summary>
    internal static unsafe uint FileVectorCapacity(FileVector* p)
    {
        uint num = (uint)*(int*)((IntPtr)p + 4);
        int num1;
        if (num == 0U)
        {
            num1 = 0;
        }
        else
        {
            int num2 = *(int*)((IntPtr)p + 12) - (int)num;
            num1 = num2 / 88;
        }
        return (uint)num1;
    }

    /// <summary>
    /// Divides the span from first to last by 88; for example, last 264 bytes past first gives 3.
    /// </summary>
    internal static unsafe uint FileVectorSize(FileVector* p)
    {
        uint num = (uint)*(int*)((IntPtr)p + 4);
        int num1;
        if (num == 0U)
        {
            num1 = 0;
        }
        else
        {
            int num2 = *(int*)((IntPtr)p + 8) - (int)num;
            num1 = num2 / 88;
        }
        return (uint)num1;
    }

    /// <summary>
    /// Follows the same steps as ReservePropertyVector, with 88-byte records.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveFileVector(FileVector* p, uint _Capacity)
    {
        *(int*)((IntPtr)p + 4) = 0;
        *(int*)((IntPtr)p + 8) = 0;
        *(int*)((IntPtr)p + 12) = 0;
        if (_Capacity == 0U)
            return false;
        // 48806446 × 88 = 4294967248 fits in 32 bits and one more record would not.
        if (_Capacity > 48806446U)
            ThrowLengthError();
        FileProp* fileProp = AllocateStdBuffer((FileAllocator*)p, _Capacity);
        *(int*)((IntPtr)p + 4) = (int)fileProp;
        *(int*)((IntPtr)p + 8) = (int)fileProp;
        *(int*)((IntPtr)p + 12) = unchecked((int)(_Capacity * 88L + (long)fileProp));
        return true;
    }

    /// <summary>
    /// Uses the same order as ReleasePropertyVector: DestructFileProp on each 88-byte record, then
    /// delete, then zero the pointers.
    /// </summary>
    internal static unsafe void ReleaseFileVector(FileVector* p)
    {
        uint num1 = (uint)*(int*)((IntPtr)p + 4);
        if (num1 != 0U)
        {
            int num2 = *(int*)((IntPtr)p + 8);
            FileProp* fileProp = (FileProp*)num1;
            if ((int)fileProp != num2)
            {
                do
                {
                    DestructFileProp(fileProp);
                    fileProp = (FileProp*)((IntPtr)fileProp + 88);
                }
                while ((int)fileProp != num2);
            }
            delete((void*)*(int*)((IntPtr)p + 4));
        }
        *(int*)((IntPtr)p + 4) = 0;
        *(int*)((IntPtr)p + 8) = 0;
        *(int*)((IntPtr)p + 12) = 0;
    }

    internal static unsafe FileAllocatorPair* InitFileAllocatorPair(FileAllocatorPair* p, FileAllocator* _Al) => p;

    internal static unsafe FileAllocator* ResetFileAllocator(FileAllocator* p) => p;

    [SpecialName]
    internal static unsafe FileAllocator* AssignFileAllocator(FileAllocator* p, FileAllocator* s) => p;

    /// <summary>
    /// Reports a last pointer below first as an invalid parameter, then returns an iterator at
    /// first.
    /// </summary>
    internal static unsafe PropertyVectorIterator* PropertyVectorBegin(PropertyVector* p, PropertyVectorIterator* s)
    {
        PropertyDL* propertyDl = (PropertyDL*)*(int*)((IntPtr)p + 4);
        *(int*)s = 0;
        if (!((uint)*(int*)((IntPtr)p + 8) >= (uint)propertyDl))
            _invalid_parameter_noinfo();
        *(int*)s = (int)p;
        *(int*)((IntPtr)s + 4) = (int)propertyDl;
        return s;
    }

    internal static unsafe uint PropertyVectorMaxSize(PropertyVector* p) => 76695844U;

    /// <summary>
    /// Destructs the records from _First up to but not including _Last, without freeing memory.
    /// _Last must lie a whole number of 56-byte records after _First, because the loop stops only
    /// on exact equality.
    /// </summary>
    internal static unsafe void DestroyPropertyRange(PropertyVector* p, PropertyDL* _First, PropertyDL* _Last)
    {
        PropertyDL* propertyDl = _First;
        if (checked((long)propertyDl) == unchecked((long)_Last))
            return;
        do
        {
            DestructPropertyRecord(propertyDl);
            propertyDl = (PropertyDL*)((IntPtr)propertyDl + 56);
        }
        while (checked((long)propertyDl) != unchecked((long)_Last));
    }

    /// <summary>
    /// Frees the block; the count argument is not read.
    /// </summary>
    internal static unsafe void DeallocatePropertyBlock(PropertyAllocator* p, PropertyDL* _Ptr, uint unnamed_param_3) => delete(_Ptr);

    internal static unsafe uint FileVectorMaxSize(FileVector* p) => 48806446U;

    /// <summary>
    /// Follows the same rule as DestroyPropertyRange, stepping 88 bytes at a time.
    /// </summary>
    internal static unsafe void DestroyFileRange(FileVector* p, FileProp* _First, FileProp* _Last)
    {
        FileProp* fileProp = _First;
        if (checked((long)fileProp) == unchecked((long)_Last))
            return;
        do
        {
            DestructFileProp(fileProp);
            fileProp = (FileProp*)((IntPtr)fileProp + 88);
        }
        while (checked((long)fileProp) != unchecked((long)_Last));
    }

    /// <summary>
    /// Frees the block; the count argument is not read.
    /// </summary>
    internal static unsafe void DeallocateFileBlock(FileAllocator* p, FileProp* _Ptr, uint unnamed_param_3) => delete(_Ptr);

    /// <summary>
    /// Applies the same range rule as MakeFileIterator to property records.
    /// </summary>
    internal static unsafe PropertyVectorIterator* MakePropertyIterator(PropertyVectorIterator* p, PropertyDL* _Ptr, _Container_base* _Pvector)
    {
        *(int*)p = 0;
        if (_Pvector == null || (uint)*(int*)((IntPtr)_Pvector + 4) > (uint)_Ptr || !((uint)_Ptr <= (uint)*(int*)((IntPtr)_Pvector + 8)))
            _invalid_parameter_noinfo();
        *(int*)p = (int)_Pvector;
        *(int*)((IntPtr)p + 4) = (int)_Ptr;
        return p;
    }

    /// <summary>
    /// Both iterators need the same non-zero owner. The byte gap is divided by 56, so pointers 112
    /// bytes apart give 2, and the result is negative when p is behind _Right.
    /// </summary>
    internal static unsafe int PropertyIteratorDistance(PropertyVectorIterator* p, PropertyVectorConstIterator* _Right)
    {
        if (*(int*)p == 0 || *(int*)p != *(int*)_Right)
            _invalid_parameter_noinfo();
        int num1 = *(int*)((IntPtr)p + 4);
        int num2 = *(int*)((IntPtr)_Right + 4);
        int num3 = num1 - num2;
        return num3 / 56;
    }

    /// <summary>
    /// Applies the same owner check with 88-byte records, so a 176-byte gap gives 2.
    /// </summary>
    internal static unsafe int FileIteratorDistance(FileVectorIterator* p, FileVectorConstIterator* _Right)
    {
        if (*(int*)p == 0 || *(int*)p != *(int*)_Right)
            _invalid_parameter_noinfo();
        int num1 = *(int*)((IntPtr)p + 4);
        int num2 = *(int*)((IntPtr)_Right + 4);
        int num3 = num1 - num2;
        return num3 / 88;
    }

    /// <summary>
    /// These allocator limits match the max sizes of the matching vectors.
    /// </summary>
    internal static unsafe uint PropertyAllocatorMaxSize(PropertyAllocator* p) => 76695844U;

    internal static unsafe uint FileAllocatorMaxSize(FileAllocator* p) => 48806446U;

    internal static unsafe PropertyVectorConstIterator* MakePropertyConstIterator(PropertyVectorConstIterator* p, PropertyDL* _Ptr, _Container_base* _Pvector)
    {
        *(int*)p = 0;
        if (_Pvector == null || (uint)*(int*)((IntPtr)_Pvector + 4) > (uint)_Ptr || !((uint)_Ptr <= (uint)*(int*)((IntPtr)_Pvector + 8)))
            _invalid_parameter_noinfo();
        *(int*)p = (int)_Pvector;
        *(int*)((IntPtr)p + 4) = (int)_Ptr;
        return p;
    }

    /// <summary>
    /// The const version computes the same 56-byte distance.
    /// </summary>
    internal static unsafe int PropertyConstIteratorDistance(PropertyVectorConstIterator* p, PropertyVectorConstIterator* _Right)
    {
        if (*(int*)p == 0 || *(int*)p != *(int*)_Right)
            _invalid_parameter_noinfo();
        int num1 = *(int*)((IntPtr)p + 4);
        int num2 = *(int*)((IntPtr)_Right + 4);
        int num3 = num1 - num2;
        return num3 / 56;
    }

    /// <summary>
    /// The const version computes the same 88-byte distance.
    /// </summary>
    internal static unsafe int FileConstIteratorDistance(FileVectorConstIterator* p, FileVectorConstIterator* _Right)
    {
        if (*(int*)p == 0 || *(int*)p != *(int*)_Right)
            _invalid_parameter_noinfo();
        int num1 = *(int*)((IntPtr)p + 4);
        int num2 = *(int*)((IntPtr)_Right + 4);
        int num3 = num1 - num2;
        return num3 / 88;
    }

    /// <summary>
    /// Clears only the first word.
    /// </summary>
    internal static unsafe PropertyVectorCore* ResetPropertyCore(PropertyVectorCore* p)
    {
        *(int*)p = 0;
        return p;
    }

    /// <summary>
    /// Runs the same loop as DestroyPropertyRange; _Al is not read.
    /// </summary>
    internal static unsafe void DestroyPropertyRangeAlloc(PropertyDL* _First, PropertyDL* _Last, PropertyAllocator* _Al)
    {
        PropertyDL* propertyDl = _First;
        if (checked((long)propertyDl) == unchecked((long)_Last))
            return;
        do
        {
            DestructPropertyRecord(propertyDl);
            propertyDl = (PropertyDL*)((IntPtr)propertyDl + 56);
        }
        while (checked((long)propertyDl) != unchecked((long)_Last));
    }

    /// <summary>
    /// Calls AssignPropertyRecord from *_Val on each record from _First up to _Last, which must be
    /// a whole number of 56-byte steps away.
    /// </summary>
    internal static unsafe void FillPropertyRange(PropertyDL* _First, PropertyDL* _Last, PropertyDL* _Val)
    {
        PropertyDL* propertyDl = _First;
        if (checked((long)propertyDl) == unchecked((long)_Last))
            return;
        do
        {
            AssignPropertyRecord(propertyDl, _Val);
            propertyDl = (PropertyDL*)((IntPtr)propertyDl + 56);
        }
        while (checked((long)propertyDl) != unchecked((long)_Last));
    }

    /// <summary>
    /// The count is multiplied as a uint, so it must be at most 76695844 to avoid wrapping;
    /// ReservePropertyVector checks this before calling.
    /// </summary>
    internal static unsafe PropertyDL* AllocateStdBuffer(PropertyAllocator* p, uint _Count) => (PropertyDL*)@new(_Count * 56U);

    /// <summary>
    /// Follows the same rule for 88-byte records, up to 48806446.
    /// </summary>
    internal static unsafe FileProp* AllocateStdBuffer(FileAllocator* p, uint _Count) => (FileProp*)@new(_Count * 88U);

    /// <summary>
    /// Treats the list iterator as a std.NodeList2 iterator, so both rely on the owner-at-0,
    /// node-at-4 layout and the same tree walk.
    /// </summary>
    internal static unsafe NodeList.const_iterator* IncrementIterator(NodeList.const_iterator* p)
    {
        IncrementIterator((std.NodeList2.const_iterator*)p);
        return p;
    }
}
