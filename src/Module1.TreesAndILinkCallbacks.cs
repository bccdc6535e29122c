using ATL;
using std;

unsafe internal partial class Module1 {
    /// <summary>
    /// Clears first, last and end before checking anything, so a zero capacity leaves a buffer
    /// whose three pointers are all null and returns false. Only a nonzero capacity allocates.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool AllocateVideoInfoBuffer(VideoInfoVector* p, uint _Capacity) {
        p->_Myfirst = null;
        p->_Mylast = null;
        p->_Myend = null;
        if (_Capacity == 0u) {
            return false;
        }
        // A capacity above 1073741823 goes to ThrowLengthError before any allocation is tried. The same limit
        // is reported by GetVideoInfoMaxSize and GetVideoInfoAllocatorMaxSize.
        if (1073741823u < _Capacity) {
            ThrowLengthError();
        }
        // First and last both point at the new block, so the buffer holds zero records. End marks
        // the capacity: a capacity of 8 gives end = first + 8 and leaves room for 8 record
        // pointers.
        p->_Myfirst = p->_Mylast = AllocateStdBuffer((RangeTraits*)p, _Capacity);
        p->_Myend = p->_Myfirst + _Capacity;
        return true;
    }

    internal static void DestroyVideoInfoRange(VideoInfoVector* p, CHDDVideoContentInfo** _First, CHDDVideoContentInfo** _Last) {
    }

    /// <summary>
    /// Deletes only the block of record pointers, never the records they point to. All three
    /// pointers are nulled even when first was already null, so a second call skips the delete and
    /// leaves the buffer empty.
    /// </summary>
    internal static void FreeVideoInfoBuffer(VideoInfoVector* p) {
        CHDDVideoContentInfo** _First;
        _First = p->_Myfirst;
        if (_First != null) {
            delete(_First);
        }
        p->_Myfirst = null;
        p->_Mylast = null;
        p->_Myend = null;
    }

    /// <summary>
    /// Returns its first argument unchanged; the allocator argument is not read.
    /// </summary>
    internal static std.VideoInfoAllocator* CopyVideoInfoAllocator(std.VideoInfoAllocator* p, RangeTraits* _Al) {
        return p;
    }

    internal static RangeTraits* ForwardVideoInfoAllocator(RangeTraits* p) {
        return p;
    }

    /// <summary>
    /// Writes a begin iterator into caller storage and returns that storage. The iterator is tagged
    /// with the buffer as its container, so later comparisons can check that two iterators belong
    /// to the same buffer.
    /// </summary>
    internal static StillInfoIterator* GetStillInfoBeginIterator(StillInfoVector* p, StillInfoIterator* _Tmp) {
        CHDDStillInfo** _First;
        _First = p->_Myfirst;
        _Tmp->_Mycont = null;
        // A first pointer beyond last means the buffer's pointers are out of order, so the call
        // reports an invalid parameter before the iterator is bound.
        if (_First > p->_Mylast) {
            _invalid_parameter_noinfo();
        }
        _Tmp->_Mycont = (std._Container_base*)p;
        _Tmp->_Ptr = _First;
        return _Tmp;
    }

    /// <summary>
    /// Mirrors GetStillInfoBeginIterator, but the iterator points at last, the slot one past the
    /// final record. It is tagged with the same container.
    /// </summary>
    internal static StillInfoConstIterator* GetStillInfoEndIterator(StillInfoVector* p, StillInfoConstIterator* _Tmp) {
        CHDDStillInfo** _Last;
        _Last = p->_Mylast;
        _Tmp->_Mycont = null;
        if (p->_Myfirst > _Last) {
            _invalid_parameter_noinfo();
        }
        _Tmp->_Mycont = (std._Container_base*)p;
        _Tmp->_Ptr = _Last;
        return _Tmp;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool IsStillInfoListEmpty(StillInfoVector* p) {
        CHDDStillInfo** _First;
        _First = p->_Myfirst;
        // A buffer that was never allocated (first is null) counts as empty, just like one where
        // first equals last. Example: first = last = P gives a difference of 0, so the result is
        // true.
        return (_First == null) || ((p->_Mylast - _First) == 0);
    }

    /// <summary>
    /// Same flow as AllocateVideoInfoBuffer, but for still-image record pointers. The buffer is
    /// reset first, zero capacity returns false, and a capacity above 1073741823 goes to ThrowLengthError before
    /// allocation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool AllocateStillInfoBuffer(StillInfoVector* p, uint _Capacity) {
        p->_Myfirst = null;
        p->_Mylast = null;
        p->_Myend = null;
        if (_Capacity == 0u) {
            return false;
        }
        if (1073741823u < _Capacity) {
            ThrowLengthError();
        }
        // First and last start equal, so the new buffer is empty and end sits capacity slots past
        // first.
        p->_Myfirst = p->_Mylast = AllocateStdBuffer((SizeTraits*)p, _Capacity);
        p->_Myend = p->_Myfirst + _Capacity;
        return true;
    }

    internal static void DestroyStillInfoRange(StillInfoVector* p, CHDDStillInfo** _First, CHDDStillInfo** _Last) {
    }

    /// <summary>
    /// Frees only the pointer block and then nulls all three pointers, so the still-info buffer
    /// reads as empty afterwards under IsStillInfoListEmpty.
    /// </summary>
    internal static void FreeStillInfoBuffer(StillInfoVector* p) {
        CHDDStillInfo** _First;
        _First = p->_Myfirst;
        if (_First != null) {
            delete(_First);
        }
        p->_Myfirst = null;
        p->_Mylast = null;
        p->_Myend = null;
    }

    internal static std.StillInfoAllocator* CopyStillInfoAllocator(std.StillInfoAllocator* p, SizeTraits* _Al) {
        return p;
    }

    internal static SizeTraits* ForwardStillInfoAllocator(SizeTraits* p) {
        return p;
    }

    /// <summary>
    /// Node layout shared by the accessors below: parent link at byte 0, left link at 4, right link
    /// at 8, stored value at 12, and single flag bytes at 20 and 21. Each accessor returns an
    /// address into the node, so a write through it changes the node itself.
    /// </summary>
    internal static sbyte* GetNodeIsNilField(std.IntPairSetTree._Node* _Pnode) {
        return ((sbyte*)_Pnode) + 21;
    }

    /// <summary>
    /// The stored value begins at byte 12, right after the three link pointers. GetNodeValueAddress
    /// returns the same address.
    /// </summary>
    internal static IntPair* GetNodeValueField(std.IntPairSetTree._Node* _Pnode) {
        return (IntPair*)(((sbyte*)_Pnode) + 12);
    }

    internal static std.IntPairSetTree._Node** GetNodeParentLink(std.IntPairSetTree._Node* _Pnode) {
        return (std.IntPairSetTree._Node**)_Pnode;
    }

    internal static std.IntPairSetTree._Node** GetNodeRightLink(std.IntPairSetTree._Node* _Pnode) {
        return (std.IntPairSetTree._Node**)(((sbyte*)_Pnode) + 8);
    }

    /// <summary>
    /// Creates the head node through BuyHeadNode and stores it before linking it. The head is its own
    /// parent, left and right, so an empty tree needs no null checks: every walk that reaches the
    /// head stops there.
    /// </summary>
    internal static std.IntPairSet* InitializeNodeList(std.IntPairSet* p, std.IntPairLess* _Parg, IteratorTraits* _Al) {
        std.IntPairSetTree._Node* _Newhead;
        std.IntPairLess _Comp;
        // The comparator is copied into a local and never stored in the list, so it has no effect
        // on the built list.
        _Comp = *_Parg;
        p->_Myhead = _Newhead = BuyHeadNode(p);
        // Marking the head as nil is what ends the loops in DestroySetTree, which stop at the
        // first node whose _Isnil is nonzero.
        _Newhead->_Isnil = 1;
        _Newhead->_Parent = _Newhead;
        _Newhead->_Left = _Newhead;
        _Newhead->_Right = _Newhead;
        // A count of zero matches the self-linked head, which has no real nodes.
        p->_Mysize = 0;
        return p;
    }

    /// <summary>
    /// Returns the address of the head's parent field, the same field InitializeNodeList points
    /// back at the head. Writing through it replaces that link directly.
    /// </summary>
    internal static std.IntPairSetTree._Node** GetListHeadLink(std.IntPairSet* p) {
        return &p->_Myhead->_Parent;
    }

    internal static IntPair* ForwardValueReference(IntPair* _Val) {
        return _Val;
    }

    internal static IteratorTraits* ForwardNodeAllocator(IteratorTraits* p) {
        return p;
    }

    /// <summary>
    /// Orders pairs by _Val3 first and then by _Val4. The second clause runs only when the first is
    /// false, so there _Right_val3 &gt;= _Left_val3 holds exactly when the two _Val3 are equal.
    /// Example: (2,9) against (2,5) gives false, because 2 &lt; 2 fails and 9 &lt; 5 fails. (1,9)
    /// against (2,0) gives true, decided by 1 &lt; 2 alone.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool IsKeyPairLess(std.IntPairLess* p, IntPair* _Left, IntPair* _Right) {
        int _Left_val3;
        int _Right_val3;
        _Left_val3 = _Left->_Val3;
        _Right_val3 = _Right->_Val3;
        return (_Left_val3 < _Right_val3) || ((_Right_val3 >= _Left_val3) && (_Left->_Val4 < _Right->_Val4));
    }

    /// <summary>
    /// A map node keeps its key at byte 12, the start of the stored pair, so the key address is
    /// also the pair address.
    /// </summary>
    internal static int* GetMapNodeKeyAddress(std.RecordSetTree._Node* _Pnode) {
        return (int*)(((sbyte*)_Pnode) + 12);
    }

    /// <summary>
    /// Same head setup as InitializeNodeList, with BuyHeadNode creating the node. The map starts empty,
    /// with a self-linked nil head and a size of zero.
    /// </summary>
    internal static RecordSet* InitializeMapHead(RecordSet* p, AllocArgs* _Parg, std.RecordSetAllocator* _Al) {
        std.RecordSetTree._Node* _Newhead;
        AllocArgs _Comp;
        _Comp = *_Parg;
        p->_Myhead = _Newhead = BuyHeadNode(p);
        _Newhead->_Isnil = 1;
        _Newhead->_Parent = _Newhead;
        _Newhead->_Left = _Newhead;
        _Newhead->_Right = _Newhead;
        p->_Mysize = 0;
        return p;
    }

    /// <summary>
    /// Wraps whatever node FindNode returns for the key into the caller's iterator and binds it to the
    /// map. The node pointer is stored before the container check, and the container is set only
    /// after the check.
    /// </summary>
    internal static RecordSet.iterator* FindMapIteratorForKey(RecordSet* p, RecordSet.iterator* _Result, int* _Keyval) {
        std.RecordSetTree._Node* _Trynode;
        _Trynode = FindNode(p, _Keyval);
        _Result->_Mycont = null;
        _Result->_Ptr = _Trynode;
        if (p == null) {
            _invalid_parameter_noinfo();
        }
        _Result->_Mycont = (std._Container_base*)p;
        return _Result;
    }

    /// <summary>
    /// Returns the address of the head's left field, as GetSetHeadLink does for the set.
    /// </summary>
    internal static std.RecordSetTree._Node** GetMapHeadLink(RecordSet* p) {
        return &p->_Myhead->_Left;
    }

    internal static std.RecordSetAllocator* ForwardMapAllocator(std.RecordSetAllocator* p) {
        return p;
    }

    /// <summary>
    /// Strict less-than on plain int keys. Two equal keys compare false in both directions, which
    /// is how the ordering treats them as the same key.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool IsIntKeyLess(AllocArgs* p, int* _Left, int* _Right) {
        return (*_Left) < (*_Right);
    }

    /// <summary>
    /// _Mycont is cleared first and set to the list only after the null check. The equality helpers
    /// need this binding, because they report an invalid parameter for unbound iterators.
    /// </summary>
    internal static RecordSet.iterator* ConstructMapIterator(RecordSet.iterator* p, std.RecordSetTree._Node* _Pnode, RecordSet* _Plist) {
        p->_Mycont = null;
        p->_Ptr = _Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        p->_Mycont = (std._Container_base*)_Plist;
        return p;
    }

    /// <summary>
    /// Hands the iterator to DecrementIterator as a const iterator and returns the same pointer, so it can be
    /// chained like the constructors.
    /// </summary>
    internal static RecordSet.iterator* ReleaseMapIterator(RecordSet.iterator* p) {
        DecrementIterator((RecordSet.const_iterator*)p);
        return p;
    }

    internal static RecordSet.const_iterator* InitializeMapConstIterator(RecordSet.const_iterator* p) {
        p->_Mycont = null;
        p->_Ptr = null;
        return p;
    }

    /// <summary>
    /// Equality is only defined for two iterators bound to the same non-null container. Anything
    /// else reports an invalid parameter, and only then are the node pointers compared.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool IsMapConstIteratorEqual(RecordSet.const_iterator* p, RecordSet.const_iterator* _Right) {
        std._Container_base* _Mycont;
        _Mycont = p->_Mycont;
        if (_Mycont == null || _Mycont != _Right->_Mycont) {
            _invalid_parameter_noinfo();
        }
        return p->_Ptr == _Right->_Ptr;
    }

    internal static std.RecordSetTree._Node* GetMapConstIteratorNode(RecordSet.const_iterator* p) {
        return p->_Ptr;
    }

    /// <summary>
    /// Copies the int key into _Val3 and the observer pointer into _Val4. Only the pointer is
    /// stored, and the pair does not take ownership of the observer it points to.
    /// </summary>
    internal static std.RecordSetPair* ConstructMapPair(std.RecordSetPair* p, int* _Val1, ImporterWrapper.CDiscEventObserverImpl** _Val2) {
        p->_Val3 = *_Val1;
        p->_Val4 = *_Val2;
        return p;
    }

    /// <summary>
    /// Same binding order as ConstructMapIterator, but for set nodes. The node is stored, the
    /// container checked, then the container recorded.
    /// </summary>
    internal static std.IntPairSet.iterator* ConstructSetIterator(std.IntPairSet.iterator* p, std.IntPairSetTree._Node* _Pnode, std.IntPairSet* _Plist) {
        p->_Mycont = null;
        p->_Ptr = _Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        p->_Mycont = (std._Container_base*)_Plist;
        return p;
    }

    /// <summary>
    /// Passes the iterator to DecrementIterator as a const iterator and returns the same pointer.
    /// </summary>
    internal static std.IntPairSet.iterator* ReleaseSetIterator(std.IntPairSet.iterator* p) {
        DecrementIterator((std.IntPairSet.const_iterator*)p);
        return p;
    }

    /// <summary>
    /// Same same-container rule as IsMapConstIteratorEqual, applied to set iterators.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool IsSetConstIteratorEqual(std.IntPairSet.const_iterator* p, std.IntPairSet.const_iterator* _Right) {
        std._Container_base* _Mycont;
        _Mycont = p->_Mycont;
        if (_Mycont == null || _Mycont != _Right->_Mycont) {
            _invalid_parameter_noinfo();
        }
        return p->_Ptr == _Right->_Ptr;
    }

    internal static std.IntPairSetTree._Node* GetSetConstIteratorNode(std.IntPairSet.const_iterator* p) {
        return p->_Ptr;
    }

    /// <summary>
    /// Zeroes _Mypair._Myval2 and returns p so the call can be chained.
    /// </summary>
    internal static std.RootPointerHolder* ClearRootPointer(std.RootPointerHolder* p) {
        p->_Mypair._Myval2 = 0;
        return p;
    }

    /// <summary>
    /// Always 1073741823, whatever p holds. This is the same threshold that makes
    /// AllocateVideoInfoBuffer call ThrowLengthError.
    /// </summary>
    internal static uint GetVideoInfoMaxSize(VideoInfoVector* p) {
        return 1073741823u;
    }

    /// <summary>
    /// The count is ignored: the whole block is released by one delete.
    /// </summary>
    internal static void DeallocateVideoInfos(RangeTraits* p, CHDDVideoContentInfo** _Ptr, uint _Count) {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Always 1073741823, the same threshold AllocateStillInfoBuffer checks before calling ThrowLengthError.
    /// </summary>
    internal static uint GetStillInfoMaxSize(StillInfoVector* p) {
        return 1073741823u;
    }

    internal static void DeallocateStillInfos(SizeTraits* p, CHDDStillInfo** _Ptr, uint _Count) {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Byte 20 of the node, one byte before the flag that GetNodeIsNilField returns.
    /// </summary>
    internal static sbyte* GetNodeColorField(std.IntPairSetTree._Node* _Pnode) {
        return ((sbyte*)_Pnode) + 20;
    }

    /// <summary>
    /// The left link sits at byte 4, between the parent link at 0 and the right link at 8.
    /// </summary>
    internal static std.IntPairSetTree._Node** GetNodeLeftLink(std.IntPairSetTree._Node* _Pnode) {
        return (std.IntPairSetTree._Node**)(((sbyte*)_Pnode) + 4);
    }

    internal static IntPair* GetNodeValueAddress(std.IntPairSetTree._Node* _Pnode) {
        return (IntPair*)(((sbyte*)_Pnode) + 12);
    }

    /// <summary>
    /// Points the iterator at the head's left link, the smallest node (the head itself on an empty
    /// set). It binds the container without the null check the other iterator constructors perform.
    /// </summary>
    internal static std.IntPairSet.iterator* ConstructSetBeginIterator(std.IntPairSet* p, std.IntPairSet.iterator* _Result) {
        _Result->_Ptr = p->_Myhead->_Left;
        _Result->_Mycont = (std._Container_base*)p;
        return _Result;
    }

    /// <summary>
    /// Always 536870911 for the set, the same figure GetNodeMaxSize returns for its node allocator.
    /// </summary>
    internal static uint GetSetMaxSize(std.IntPairSet* p) {
        return 536870911u;
    }

    /// <summary>
    /// The head's left field, one of the three links InitializeNodeList sets to the head itself on
    /// an empty set.
    /// </summary>
    internal static std.IntPairSetTree._Node** GetSetHeadLink(std.IntPairSet* p) {
        return &p->_Myhead->_Left;
    }

    /// <summary>
    /// The head's right field; on an empty set it points back at the head.
    /// </summary>
    internal static std.IntPairSetTree._Node** GetSetSentinelLink(std.IntPairSet* p) {
        return &p->_Myhead->_Right;
    }

    /// <summary>
    /// Copies the comparator into a local, leaves p untouched and returns it.
    /// </summary>
    internal static std.IntPairSetAllocatorBase* ConstructSetFromAllocator(std.IntPairSetAllocatorBase* p, std.IntPairLess* _Parg, IteratorTraits* _Al) {
        std.IntPairLess _Comp;
        _Comp = *_Parg;
        return p;
    }

    /// <summary>
    /// Assignment has no effect: p is returned without reading _Right.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName] internal static IteratorTraits* AssignNodeAllocator(IteratorTraits* p, IteratorTraits* _Right) {
        return p;
    }

    /// <summary>
    /// Frees the node block in one delete, with the count ignored.
    /// </summary>
    internal static void DeallocateSetNodes(std.IntPairSetNodeAllocator* p, std.IntPairSetTree._Node* _Ptr, uint _Count) {
        delete((void*)_Ptr);
    }

    internal static void DestroyNodeLinkRange(std.IntPairSetNodePtrAllocator* p, std.IntPairSetTree._Node** _Ptr) {
    }

    /// <summary>
    /// Map nodes use the same byte layout as set nodes: links at 0, 4 and 8, value at 12, and flag
    /// bytes at 20 and 21.
    /// </summary>
    internal static sbyte* GetMapNodeIsNilField(std.RecordSetTree._Node* _Pnode) {
        return ((sbyte*)_Pnode) + 21;
    }

    internal static std.RecordSetTree._Node** GetMapNodeParentLink(std.RecordSetTree._Node* _Pnode) {
        return (std.RecordSetTree._Node**)_Pnode;
    }

    internal static std.RecordSetTree._Node** GetMapNodeLeftLink(std.RecordSetTree._Node* _Pnode) {
        return (std.RecordSetTree._Node**)(((sbyte*)_Pnode) + 4);
    }

    internal static std.RecordSetTree._Node** GetMapNodeRightLink(std.RecordSetTree._Node* _Pnode) {
        return (std.RecordSetTree._Node**)(((sbyte*)_Pnode) + 8);
    }

    /// <summary>
    /// The pair stored at byte 12 holds the int key first, as GetMapNodeKeyAddress and
    /// GetPairFirstAddress rely on.
    /// </summary>
    internal static std.RecordSetPair* GetMapNodeValueStorage(std.RecordSetTree._Node* _Pnode) {
        return (std.RecordSetPair*)(((sbyte*)_Pnode) + 12);
    }

    /// <summary>
    /// Returns _Mysize reinterpreted as unsigned.
    /// </summary>
    internal static uint GetMapNodeCount(RecordSet* p) {
        return (uint)p->_Mysize;
    }

    /// <summary>
    /// Same wrapping as FindMapIteratorForKey, but the node comes from LowerBoundNode instead of FindNode.
    /// </summary>
    internal static RecordSet.iterator* FindMapLowerBoundIterator(RecordSet* p, RecordSet.iterator* _Result, int* _Keyval) {
        std.RecordSetTree._Node* _Trynode;
        _Trynode = LowerBoundNode(p, _Keyval);
        _Result->_Mycont = null;
        _Result->_Ptr = _Trynode;
        if (p == null) {
            _invalid_parameter_noinfo();
        }
        _Result->_Mycont = (std._Container_base*)p;
        return _Result;
    }

    /// <summary>
    /// The head's right field, the counterpart of GetMapHeadLink's left field.
    /// </summary>
    internal static std.RecordSetTree._Node** GetMapSentinelLink(RecordSet* p) {
        return &p->_Myhead->_Right;
    }

    /// <summary>
    /// The comparator is copied into a local only, and p is returned as given.
    /// </summary>
    internal static std.RecordSetComparerBase* ConstructMapFromComparer(std.RecordSetComparerBase* p, AllocArgs* _Parg, std.RecordSetAllocator* _Al) {
        AllocArgs _Comp;
        _Comp = *_Parg;
        return p;
    }

    [System.Runtime.CompilerServices.SpecialName] internal static std.RecordSetAllocator* AssignMapAllocator(std.RecordSetAllocator* p, std.RecordSetAllocator* _Right) {
        return p;
    }

    /// <summary>
    /// The first member of the pair, the int key, sits at byte 0, so the pair pointer is
    /// reinterpreted as an int pointer.
    /// </summary>
    internal static int* GetPairFirstAddress(std.RecordSetPair* _Val) {
        return (int*)_Val;
    }

    /// <summary>
    /// The node block is deleted whole, with the count ignored.
    /// </summary>
    internal static void DeallocateMapNodes(std.RecordSetNodeAllocator* p, std.RecordSetTree._Node* _Ptr, uint _Count) {
        delete((void*)_Ptr);
    }

    internal static void DestroyMapNodeLinkRange(std.RecordSetNodePtrAllocator* p, std.RecordSetTree._Node** _Ptr) {
    }

    /// <summary>
    /// Passes the iterator to IncrementIterator as a const iterator; the matching const version is
    /// ReleaseMapConstIteratorState.
    /// </summary>
    internal static RecordSet.iterator* ReleaseMapIteratorHandle(RecordSet.iterator* p) {
        IncrementIterator((RecordSet.const_iterator*)p);
        return p;
    }

    /// <summary>
    /// Const counterpart of ConstructMapIterator, with the same order: clear, store node, check
    /// list, bind.
    /// </summary>
    internal static RecordSet.const_iterator* ConstructMapConstIterator(RecordSet.const_iterator* p, std.RecordSetTree._Node* _Pnode, RecordSet* _Plist) {
        p->_Mycont = null;
        p->_Ptr = _Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        p->_Mycont = (std._Container_base*)_Plist;
        return p;
    }

    /// <summary>
    /// Calls DecrementIterator on the const iterator directly, the const counterpart of ReleaseMapIterator.
    /// </summary>
    internal static RecordSet.const_iterator* ReleaseMapConstIterator(RecordSet.const_iterator* p) {
        DecrementIterator(p);
        return p;
    }

    /// <summary>
    /// Const set iterator built with the same null check on the owning set as ConstructSetIterator.
    /// </summary>
    internal static std.IntPairSet.const_iterator* ConstructSetConstIterator(std.IntPairSet.const_iterator* p, std.IntPairSetTree._Node* _Pnode, std.IntPairSet* _Plist) {
        p->_Mycont = null;
        p->_Ptr = _Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        p->_Mycont = (std._Container_base*)_Plist;
        return p;
    }

    /// <summary>
    /// Calls DecrementIterator directly, the const counterpart of ReleaseSetIterator.
    /// </summary>
    internal static std.IntPairSet.const_iterator* ReleaseSetConstIterator(std.IntPairSet.const_iterator* p) {
        DecrementIterator(p);
        return p;
    }

    /// <summary>
    /// Accepts any pointer from first to last inclusive, so the one-past-end position is valid.
    /// With 3 records, first through first + 3 bind, while first + 4 or any pointer before first
    /// reports an invalid parameter.
    /// </summary>
    internal static VideoInfoIterator* ConstructVideoInfoIterator(VideoInfoIterator* p, CHDDVideoContentInfo** _Ptr, std._Container_base* _Pvector) {
        p->_Mycont = null;
        if (_Pvector == null || ((VideoInfoVector*)_Pvector)->_Myfirst > _Ptr || (_Ptr > ((VideoInfoVector*)_Pvector)->_Mylast)) {
            _invalid_parameter_noinfo();
        }
        p->_Mycont = _Pvector;
        p->_Ptr = _Ptr;
        return p;
    }

    /// <summary>
    /// Same inclusive [first, last] range check as ConstructVideoInfoIterator, for the const form.
    /// </summary>
    internal static VideoInfoConstIterator* ConstructVideoInfoConstIterator(VideoInfoConstIterator* p, CHDDVideoContentInfo** _Ptr, std._Container_base* _Pvector) {
        p->_Mycont = null;
        if (_Pvector == null || ((VideoInfoVector*)_Pvector)->_Myfirst > _Ptr || (_Ptr > ((VideoInfoVector*)_Pvector)->_Mylast)) {
            _invalid_parameter_noinfo();
        }
        p->_Mycont = _Pvector;
        p->_Ptr = _Ptr;
        return p;
    }

    /// <summary>
    /// The still-info iterator uses the same inclusive range check, reading first and last through
    /// StillInfoVector.
    /// </summary>
    internal static StillInfoIterator* ConstructStillInfoIterator(StillInfoIterator* p, CHDDStillInfo** _Ptr, std._Container_base* _Pvector) {
        p->_Mycont = null;
        if (_Pvector == null || ((StillInfoVector*)_Pvector)->_Myfirst > _Ptr || (_Ptr > ((StillInfoVector*)_Pvector)->_Mylast)) {
            _invalid_parameter_noinfo();
        }
        p->_Mycont = _Pvector;
        p->_Ptr = _Ptr;
        return p;
    }

    /// <summary>
    /// Const still-info form of the same range check and binding.
    /// </summary>
    internal static StillInfoConstIterator* ConstructStillInfoConstIterator(StillInfoConstIterator* p, CHDDStillInfo** _Ptr, std._Container_base* _Pvector) {
        p->_Mycont = null;
        if (_Pvector == null || ((StillInfoVector*)_Pvector)->_Myfirst > _Ptr || (_Ptr > ((StillInfoVector*)_Pvector)->_Mylast)) {
            _invalid_parameter_noinfo();
        }
        p->_Mycont = _Pvector;
        p->_Ptr = _Ptr;
        return p;
    }

    /// <summary>
    /// Unbinds the iterator from its container by clearing _Mycont only; the pointer field is left
    /// as it was.
    /// </summary>
    internal static std.VideoInfoIteratorBase* ClearVideoInfoRef(std.VideoInfoIteratorBase* p) {
        p->_Mycont = null;
        return p;
    }

    internal static std.StillInfoIteratorBase* ClearStillInfoRef(std.StillInfoIteratorBase* p) {
        p->_Mycont = null;
        return p;
    }

    internal static std.NodeIteratorBase* ClearNodeRef(std.NodeIteratorBase* p) {
        p->_Mycont = null;
        return p;
    }

    /// <summary>
    /// Always 1073741823, matching GetVideoInfoMaxSize.
    /// </summary>
    internal static uint GetVideoInfoAllocatorMaxSize(RangeTraits* p) {
        return 1073741823u;
    }

    internal static uint GetStillInfoAllocatorMaxSize(SizeTraits* p) {
        return 1073741823u;
    }

    /// <summary>
    /// The comparator is copied and discarded, and p is returned unchanged.
    /// </summary>
    internal static std.IntPairSetNodeAllocatorBase* ConstructSetFromNodeAllocator(std.IntPairSetNodeAllocatorBase* p, std.IntPairLess* _Parg, IteratorTraits* _Al) {
        std.IntPairLess _Comp;
        _Comp = *_Parg;
        return p;
    }

    /// <summary>
    /// Always 536870911, matching GetSetMaxSize.
    /// </summary>
    internal static uint GetNodeMaxSize(IteratorTraits* p) {
        return 536870911u;
    }

    internal static sbyte* GetMapNodeColorField(std.RecordSetTree._Node* _Pnode) {
        return ((sbyte*)_Pnode) + 20;
    }

    /// <summary>
    /// Always 536870911, the same figure GetMapAllocatorMaxSize returns.
    /// </summary>
    internal static uint GetMapMaxElementCount(RecordSet* p) {
        return 536870911u;
    }

    /// <summary>
    /// Frees every node below _Rootnode but never a nil node, so the head survives. Each pass
    /// recurses into the right subtree, steps to the left child, then deletes the node it just
    /// left. For root A with children B and C: C's subtree is freed first, then A, then B's right
    /// subtree and B. Recursion depth follows right branches only, while left branches are handled
    /// by the loop.
    /// </summary>
    internal static void DestroyMapTree(RecordSet* p, std.RecordSetTree._Node* _Rootnode) {
        std.RecordSetTree._Node* _Right;
        _Right = _Rootnode;
        // _Right always holds the node being visited when the body starts. It is reset to the new
        // _Rootnode after each deletion.
        for ( ; _Rootnode->_Isnil == 0; _Right = _Rootnode) {
            DestroyMapTree(p, _Rootnode->_Right);
            _Rootnode = _Rootnode->_Left;
            // Deleting after moving to the left child keeps the left link readable, because it is
            // read before the node is freed.
            delete((void*)_Right);
        }
    }

    /// <summary>
    /// The head's parent field serves as the root link, the same field InitializeMapHead first
    /// points back at the head.
    /// </summary>
    internal static std.RecordSetTree._Node** GetMapRootLink(RecordSet* p) {
        return &p->_Myhead->_Parent;
    }

    internal static std.RecordSetMultiComparerBase* ConstructMultiMapFromComparer(std.RecordSetMultiComparerBase* p, AllocArgs* _Parg, std.RecordSetAllocator* _Al) {
        AllocArgs _Comp;
        _Comp = *_Parg;
        return p;
    }

    internal static void DestroyMapNode(std.RecordSetNodeAllocator* p, std.RecordSetTree._Node* _Ptr) {
    }

    internal static RecordSet.const_iterator* ReleaseMapConstIteratorState(RecordSet.const_iterator* p) {
        IncrementIterator(p);
        return p;
    }

    /// <summary>
    /// Uses the same container rule as IsSetConstIteratorEqual but returns the negated comparison.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool IsSetConstIteratorNotEqual(std.IntPairSet.const_iterator* p, std.IntPairSet.const_iterator* _Right) {
        std._Container_base* _Mycont;
        _Mycont = p->_Mycont;
        if (_Mycont == null || _Mycont != _Right->_Mycont) {
            _invalid_parameter_noinfo();
        }
        return p->_Ptr != _Right->_Ptr;
    }

    /// <summary>
    /// Same traversal as DestroyMapTree for set nodes: recurse right, step left, delete the visited
    /// node, and stop at the nil head.
    /// </summary>
    internal static void DestroySetTree(std.IntPairSet* p, std.IntPairSetTree._Node* _Rootnode) {
        std.IntPairSetTree._Node* _Right;
        _Right = _Rootnode;
        for ( ; _Rootnode->_Isnil == 0; _Right = _Rootnode) {
            DestroySetTree(p, _Rootnode->_Right);
            _Rootnode = _Rootnode->_Left;
            delete((void*)_Right);
        }
    }

    internal static std.IntPairSetTree* ConstructSetBase(std.IntPairSetTree* p, std.IntPairLess* _Parg, IteratorTraits* _Al) {
        std.IntPairLess _Comp;
        _Comp = *_Parg;
        return p;
    }

    internal static void DestroySetNode(std.IntPairSetNodeAllocator* p, std.IntPairSetTree._Node* _Ptr) {
    }

    /// <summary>
    /// Copies the link only when the destination address is non-null; a null destination is
    /// silently ignored.
    /// </summary>
    internal static void AssignNodeLink(std.IntPairSetNodePtrAllocator* p, std.IntPairSetTree._Node** _Ptr, std.IntPairSetTree._Node** _Val) {
        if (_Ptr != null) {
            *_Ptr = *_Val;
        }
    }

    internal static std.RecordSetTree* ConstructMapBase(std.RecordSetTree* p, AllocArgs* _Parg, std.RecordSetAllocator* _Al) {
        AllocArgs _Comp;
        _Comp = *_Parg;
        return p;
    }

    internal static uint GetMapAllocatorMaxSize(std.RecordSetAllocator* p) {
        return 536870911u;
    }

    /// <summary>
    /// Same null-guarded link copy as AssignNodeLink, for map node links.
    /// </summary>
    internal static void AssignMapNodeLink(std.RecordSetNodePtrAllocator* p, std.RecordSetTree._Node** _Ptr, std.RecordSetTree._Node** _Val) {
        if (_Ptr != null) {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Passes the iterator to IncrementIterator as a const iterator and returns the same pointer.
    /// </summary>
    internal static std.IntPairSet.iterator* ReleaseSetIteratorHandle(std.IntPairSet.iterator* p) {
        IncrementIterator((std.IntPairSet.const_iterator*)p);
        return p;
    }

    /// <summary>
    /// Takes the comparator by value and returns p unchanged.
    /// </summary>
    internal static std.IntPairSetTraits* ConstructSetFromValue(std.IntPairSetTraits* p, std.IntPairLess _Parg) {
        return p;
    }

    internal static std.RecordSetTraits* ConstructMapFromValue(std.RecordSetTraits* p, AllocArgs _Parg) {
        return p;
    }

    internal static std.IntPairSet.const_iterator* ReleaseSetConstIteratorHandle(std.IntPairSet.const_iterator* p) {
        IncrementIterator(p);
        return p;
    }

    /// <summary>
    /// Passes both iterators by value along with a bidirectional tag to AddIteratorDistance, which receives the
    /// output pointer for the distance.
    /// </summary>
    internal static void ComputeMapIteratorDistance(RecordSet.iterator _First, RecordSet.iterator _Last, uint* _Off) {
        std.bidirectional_iterator_tag _Iter_cat = default;
        AddIteratorDistance(_First, _Last, _Off, _Iter_cat);
    }

    internal static void DeallocateVideoInfoRange(CHDDVideoContentInfo** _First, CHDDVideoContentInfo** _Last, RangeTraits* _Al) {
    }

    internal static void DeallocateStillInfoRange(CHDDStillInfo** _First, CHDDStillInfo** _Last, SizeTraits* _Al) {
    }

    /// <summary>
    /// Same ordering as IsKeyPairLess, without a comparator object. It compares _Val3 first, then
    /// _Val4 when the _Val3 are equal; (3,1) against (3,2) gives true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool IsPairLessThan(IntPair* _Left, IntPair* _Right) {
        int _Left_val3;
        _Left_val3 = _Left->_Val3;
        return (_Left_val3 < _Right->_Val3) || ((_Right->_Val3 >= _Left_val3) && (_Left->_Val4 < _Right->_Val4));
    }

    internal static void DestroyNodeLinkSlot(std.IntPairSetTree._Node** _Ptr) {
    }

    /// <summary>
    /// Swaps the two flag bytes in place through a temporary.
    /// </summary>
    internal static void SwapColorFlags(sbyte* _Left, sbyte* _Right) {
        sbyte _Tmp;
        _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    internal static void DestroyMapNodeLinkSlot(std.RecordSetTree._Node** _Ptr) {
    }

    internal static std.IntPairSetNodePtrAllocator* ConstructNodeLinkAllocator(std.IntPairSetNodePtrAllocator* p, IteratorTraits* _Al) {
        return p;
    }

    internal static std.RecordSetNodePtrAllocator* ConstructMapNodePtrAllocator(std.RecordSetNodePtrAllocator* p, std.RecordSetAllocator* _Al) {
        return p;
    }

    internal static void DestroyMapNodeStorage(std.RecordSetTree._Node* _Ptr) {
    }

    internal static std.IntPairSetNodeAllocator* ConstructSetNodeAllocator(std.IntPairSetNodeAllocator* p, IteratorTraits* _Al) {
        return p;
    }

    internal static void DestroySetNodeStorage(std.IntPairSetTree._Node* _Ptr) {
    }

    /// <summary>
    /// A null destination is skipped, so the value is written only when there is somewhere to store
    /// it.
    /// </summary>
    internal static void AssignSetNodeLink(std.IntPairSetTree._Node** _Ptr, std.IntPairSetTree._Node** _Val) {
        if (_Ptr != null) {
            *_Ptr = *_Val;
        }
    }

    internal static std.RecordSetNodeAllocator* ConstructMapNodeAllocator(std.RecordSetNodeAllocator* p, std.RecordSetAllocator* _Al) {
        return p;
    }

    internal static void AssignMapNodeLinkSlot(std.RecordSetTree._Node** _Ptr, std.RecordSetTree._Node** _Val) {
        if (_Ptr != null) {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Walks from the head to the last node reading only the next pointers. It then resets the list
    /// state and releases the block chain.
    /// </summary>
    internal static void ClearNodeList(ImportEntry* p) {
        ImportEntry.CNode* _Node;
        ImportEntry.CNode* _Next;
        _Node = p->m_pNodeHead;
        if (_Node != null) {
            for ( ; ; ) {
                _Next = _Node->pNext;
                if (_Next == null) {
                    break;
                }
                _Node = _Next;
            }
        }
        // Head, tail, free list and count are all reset before FreePlex runs, so no field still
        // points into the blocks being freed.
        p->m_nCount = 0;
        p->m_pNodeFree = null;
        p->m_pNodeTail = null;
        p->m_pNodeHead = null;
        // _m_pBlocks_ is nulled after FreePlex so the list no longer refers to the released chain.
        FreePlex(p->m_pBlocks);
        p->m_pBlocks = null;
    }

    /// <summary>
    /// Moves _Count ints between memory and the archive in chunks of at most 536870911 elements.
    /// Each chunk's byte count, elements times 4, stays within an unsigned 32-bit value: the
    /// largest chunk is 2147483644 bytes.
    /// </summary>
    internal static void SerializeIntArray(CArchive* ar, int* _Value, int _Count) {
        uint _Size;
        uint _Chunk;
        uint _Remaining;
        int* _Ptr;
        // A null buffer is rejected only when there is something to transfer; a count of zero with
        // a null pointer does nothing.
        if (_Count != 0 && _Value == null) {
            AfxThrowInvalidArgException();
        }
        // A clear low bit of m_nMode selects the writing branch; a set bit selects reading.
        if ((ar->m_nMode & 1) == 0) {
            _Size = (uint)_Count;
            int* Ptr = _Value;
            while (_Size > 0u) {
                // Example: a count of 5 gives one chunk of 5 ints, written as 20 bytes. A count of
                // 600000000 gives a chunk of 536870911 followed by one of 63129089.
                if (_Size < 536870911u) {
                    _Chunk = _Size;
                } else {
                    _Chunk = 536870911u;
                }
                WriteArchiveBytes(ar, (void*)Ptr, _Chunk * 4u);
                _Size = _Size - _Chunk;
                // The pointer advances by elements, not bytes, matching the chunk just written.
                Ptr = Ptr + _Chunk;
            }
        } else {
            // The reading branch uses the same chunking, filling the caller's buffer in place.
            _Remaining = (uint)_Count;
            _Ptr = _Value;
            while (_Remaining > 0u) {
                if (_Remaining < 536870911u) {
                    _Size = _Remaining;
                } else {
                    _Size = 536870911u;
                }
                uint _Byte_count = _Size * 4u;
                // A short read means the archive ran out before the expected bytes arrived. It
                // raises an archive exception with cause 3, and the loop stops if that call ever
                // returns.
                if (ReadArchiveBytes(ar, (void*)_Ptr, _Byte_count) != _Byte_count) {
                    AfxThrowArchiveException(3, null);
                    break;
                }
                _Remaining = _Remaining - _Size;
                _Ptr = _Ptr + _Size;
            }
        }
    }

    /// <summary>
    /// Returns the tag pointer unchanged; the iterator argument is not read.
    /// </summary>
    internal static std.bidirectional_iterator_tag* ConstructBidirectionalTag(std.bidirectional_iterator_tag* _Iter_cat, RecordSet.iterator* _Iter) {
        return _Iter_cat;
    }

    /// <summary>
    /// Returns a default tag so the four-argument DeallocateVideoInfoRange overload can be
    /// selected.
    /// </summary>
    internal static std._Scalar_ptr_iterator_tag GetVideoInfoIteratorTag(CHDDVideoContentInfo*** _First, CHDDVideoContentInfo*** _Last) {
        return default;
    }

    internal static void DeallocateVideoInfoRange(CHDDVideoContentInfo** _First, CHDDVideoContentInfo** _Last, RangeTraits* _Al, std._Scalar_ptr_iterator_tag _Iter_cat) {
    }

    internal static std._Scalar_ptr_iterator_tag GetStillInfoIteratorTag(CHDDStillInfo*** _First, CHDDStillInfo*** _Last) {
        return default;
    }

    internal static void DeallocateStillInfoRange(CHDDStillInfo** _First, CHDDStillInfo** _Last, SizeTraits* _Al, std._Scalar_ptr_iterator_tag _Iter_cat) {
    }

    /// <summary>
    /// The index must satisfy 0 &lt;= nIndex &lt; m_nSize. With 3 elements, indexes 0 to 2 return
    /// the address of the element in place, not a copy, while -1 or 3 throw.
    /// </summary>
    internal static AtlHandle* GetStringArrayElementAt(CStringArray* p, int nIndex) {
        if (nIndex >= 0 && nIndex < p->m_nSize) {
            return &p->m_pData[nIndex];
        }
        // The null return after the throw is reached only if AfxThrowInvalidArgException returns.
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Same bounds rule and in-place address as GetStringArrayElementAt.
    /// </summary>
    internal static AtlHandle* GetStringArrayElementAtConst(CStringArray* p, int nIndex) {
        if (nIndex >= 0 && nIndex < p->m_nSize) {
            return &p->m_pData[nIndex];
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Returns m_nSize as stored.
    /// </summary>
    internal static int GetStringArrayCount(CStringArray* p) {
        return p->m_nSize;
    }

    /// <summary>
    /// Returns the data of the node at the current position and moves the position on to the next
    /// node. After the last node the position becomes null, which ends a loop started from
    /// GetStringListHeadPosition.
    /// </summary>
    internal static AtlHandle* GetNextStringListNode(CStringList* p, __POSITION** rPosition) {
        CStringList.CNode* _Node;
        _Node = (CStringList.CNode*)*rPosition;
        // A null position means iteration has already finished, and passing it in again throws.
        if (_Node == null) {
            AfxThrowInvalidArgException();
        }
        *rPosition = (__POSITION*)_Node->pNext;
        // Returns the address of the node's data, so callers read the string held in the list
        // itself.
        return (AtlHandle*)&_Node->data;
    }

    /// <summary>
    /// An empty list has a null head, so iteration starting here stops at once.
    /// </summary>
    internal static __POSITION* GetStringListHeadPosition(CStringList* p) {
        return p->m_pNodeHead;
    }

    /// <summary>
    /// m_Self holds a GCHandle encoded as an integer. The listener is reached through that handle,
    /// and the notification is dropped when the handle's target is null.
    /// </summary>
    internal static void NotifyDeviceStateChanged(ImporterWrapper.ILinkCallbackImpl* p, int devicestate) {
        System.Runtime.InteropServices.GCHandle _Self;
        // The handle is decoded once for the null check and again for the call. Both decodings
        // read the same m_Self value.
        _Self = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(p->m_Self));
        if (_Self.Target != null) {
            ((ImporterWrapper.ILinkCallbackRef)System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(p->m_Self)).Target).DeviceStateChanged(devicestate);
        }
    }

    /// <summary>
    /// The play position arrives as a null-terminated UTF-16 buffer. It is copied into a managed
    /// string before the listener sees it, so the listener never holds the native pointer.
    /// </summary>
    internal static void NotifyPlaySiteChanged(ImporterWrapper.ILinkCallbackImpl* p, ushort* playsite) {
        System.Runtime.InteropServices.GCHandle _Self;
        _Self = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(p->m_Self));
        // No managed string is created when there is no target.
        if (_Self.Target != null) {
            ((ImporterWrapper.ILinkCallbackRef)System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(p->m_Self)).Target).PlaySiteChanged(new string((char*)playsite));
        }
    }

    /// <summary>
    /// The bool arrives as a single byte, as its U1 marshalling shows, and is passed straight to
    /// ScanTapeComplete.
    /// </summary>
    internal static void NotifyScanTapeComplete(ImporterWrapper.ILinkCallbackImpl* p, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool IsComplete) {
        System.Runtime.InteropServices.GCHandle _Self;
        _Self = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(p->m_Self));
        if (_Self.Target != null) {
            ((ImporterWrapper.ILinkCallbackRef)System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(p->m_Self)).Target).ScanTapeComplete(IsComplete);
        }
    }

    /// <summary>
    /// Forwards the dropped-frame count unchanged to onNotifyDroppedFrames.
    /// </summary>
    internal static void NotifyDroppedFrames(ImporterWrapper.ILinkCallbackImpl* p, uint droppedframes) {
        System.Runtime.InteropServices.GCHandle _Self;
        _Self = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(p->m_Self));
        if (_Self.Target != null) {
            ((ImporterWrapper.ILinkCallbackRef)System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(p->m_Self)).Target).onNotifyDroppedFrames(droppedframes);
        }
    }

    /// <summary>
    /// Forwards the file count unchanged to onNotifyFileCount.
    /// </summary>
    internal static void NotifyFileCount(ImporterWrapper.ILinkCallbackImpl* p, uint fileCount) {
        System.Runtime.InteropServices.GCHandle _Self;
        _Self = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(p->m_Self));
        if (_Self.Target != null) {
            ((ImporterWrapper.ILinkCallbackRef)System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(p->m_Self)).Target).onNotifyFileCount(fileCount);
        }
    }

    /// <summary>
    /// Copies the null-terminated UTF-16 file name into a managed string and passes it to
    /// onNotifyCreateCaptureFile, using the same handle check as the other notifications.
    /// </summary>
    internal static void NotifyCaptureFileCreated(ImporterWrapper.ILinkCallbackImpl* p, ushort* fileName) {
        System.Runtime.InteropServices.GCHandle _Self;
        _Self = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(p->m_Self));
        if (_Self.Target != null) {
            ((ImporterWrapper.ILinkCallbackRef)System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(p->m_Self)).Target).onNotifyCreateCaptureFile(new string((char*)fileName));
        }
    }

    internal static CHDDVideoContentInfo** AllocateStdBuffer(RangeTraits* p, uint _Count) {
        return (CHDDVideoContentInfo**)@new(_Count * (uint)sizeof(CHDDVideoContentInfo*));
    }

    internal static CHDDStillInfo** AllocateStdBuffer(SizeTraits* p, uint _Count) {
        return (CHDDStillInfo**)@new(_Count * (uint)sizeof(CHDDStillInfo*));
    }

    internal static std.IntPairSetTree._Node* BuyHeadNode(std.IntPairSet* p) {
        return (std.IntPairSetTree._Node*)@new((uint)sizeof(std.IntPairSetTree._Node));
    }

    internal static std.RecordSetTree._Node* BuyHeadNode(RecordSet* p) {
        return (std.RecordSetTree._Node*)@new((uint)sizeof(std.RecordSetTree._Node));
    }

    /// <summary>
    /// Walks down from the root, the head's parent, and returns the first node whose key is not
    /// less than *_Keyval, or the head when every key is less.
    /// </summary>
    internal static std.RecordSetTree._Node* LowerBoundNode(RecordSet* p, int* _Keyval) {
        std.RecordSetTree._Node* _Wherenode = p->_Myhead;
        std.RecordSetTree._Node* _Pnode = p->_Myhead->_Parent;
        while (_Pnode->_Isnil == 0) {
            if (*GetMapNodeKeyAddress(_Pnode) < *_Keyval) {
                _Pnode = _Pnode->_Right;
            } else {
                _Wherenode = _Pnode;
                _Pnode = _Pnode->_Left;
            }
        }
        return _Wherenode;
    }

    /// <summary>
    /// The node whose key equals *_Keyval, or the head when the map holds no such key.
    /// </summary>
    internal static std.RecordSetTree._Node* FindNode(RecordSet* p, int* _Keyval) {
        std.RecordSetTree._Node* _Where = LowerBoundNode(p, _Keyval);
        return (_Where == p->_Myhead || *_Keyval < *GetMapNodeKeyAddress(_Where)) ? p->_Myhead : _Where;
    }

    /// <summary>
    /// Moves the iterator to the next node in key order; the head (end) stays where it is.
    /// </summary>
    internal static std.IntPairSet.const_iterator* IncrementIterator(std.IntPairSet.const_iterator* p) {
        std.IntPairSetTree._Node* _Node = p->_Ptr;
        if (_Node->_Isnil != 0) {
            return p;
        }
        if (_Node->_Right->_Isnil == 0) {
            _Node = _Node->_Right;
            while (_Node->_Left->_Isnil == 0) {
                _Node = _Node->_Left;
            }
        } else {
            std.IntPairSetTree._Node* _Parent;
            while ((_Parent = _Node->_Parent)->_Isnil == 0 && _Node == _Parent->_Right) {
                _Node = _Parent;
            }
            _Node = _Parent;
        }
        p->_Ptr = _Node;
        return p;
    }

    /// <summary>
    /// Moves the iterator to the previous node in key order; from the head (end) it goes to the
    /// last node, which the head's right link holds.
    /// </summary>
    internal static std.IntPairSet.const_iterator* DecrementIterator(std.IntPairSet.const_iterator* p) {
        std.IntPairSetTree._Node* _Node = p->_Ptr;
        if (_Node->_Isnil != 0) {
            _Node = _Node->_Right;
        } else if (_Node->_Left->_Isnil == 0) {
            _Node = _Node->_Left;
            while (_Node->_Right->_Isnil == 0) {
                _Node = _Node->_Right;
            }
        } else {
            std.IntPairSetTree._Node* _Parent;
            while ((_Parent = _Node->_Parent)->_Isnil == 0 && _Node == _Parent->_Left) {
                _Node = _Parent;
            }
            _Node = _Parent;
        }
        p->_Ptr = _Node;
        return p;
    }

    /// <summary>
    /// Map nodes have the same links as set nodes, so the set's steps serve the map too.
    /// </summary>
    internal static RecordSet.const_iterator* IncrementIterator(RecordSet.const_iterator* p) {
        IncrementIterator((std.IntPairSet.const_iterator*)p);
        return p;
    }

    internal static RecordSet.const_iterator* DecrementIterator(RecordSet.const_iterator* p) {
        DecrementIterator((std.IntPairSet.const_iterator*)p);
        return p;
    }

    /// <summary>
    /// Adds to *_Off the number of steps from _First to _Last.
    /// </summary>
    internal static void AddIteratorDistance(RecordSet.iterator _First, RecordSet.iterator _Last, uint* _Off, std.bidirectional_iterator_tag _Iter_cat) {
        while (!IsMapConstIteratorEqual((RecordSet.const_iterator*)&_First, (RecordSet.const_iterator*)&_Last)) {
            IncrementIterator((RecordSet.const_iterator*)&_First);
            ++*_Off;
        }
    }
}
