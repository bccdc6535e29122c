/*
 * Works on native records and containers through raw byte offsets for managed code, and passes
 * analog-capture notifications on to managed callback objects. Property records (56 bytes apart)
 * and file records (88 bytes apart) are copied, filled, destroyed and shifted backward through
 * per-field copy helpers, with several variants that differ only in the tag arguments that pick
 * them. The list, record-set and content-vector helpers read and write the owner and node words of
 * iterators and the three pointer words of the info vectors. They send mismatched iterator pairs
 * to _invalid_parameter_noinfo. The Forward* methods read a GCHandle stored at byte 4 of a
 * CIAnalogCallbackImpl and call the managed target only when one is set, so AllocateGcHandle and
 * SetGcHandleTarget must run before notifications arrive, and FreeGcHandle must come last.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ATL;
using ImporterWrapper;
using std;

internal partial class Module1
{
  /// <summary>
  /// Copies the range [_First, _Last) so that it ends just before _Dest, walking from the last
  /// record to the first, and returns the new start of the destination range. Going backward means
  /// that when the destination overlaps the source at a higher address, each source record is read
  /// before it is overwritten.
  /// </summary>
  internal static unsafe PropertyDL* MoveBackwardPropertyRecords(PropertyDL* _First, PropertyDL* _Last, PropertyDL* _Dest)
  {
    PropertyDL* current;
    int offset;
    // The byte length is rounded down to whole 56-byte records before it is subtracted. Example:
    // _First=1000, _Last=1168 (three records) and _Dest=2000 give a result of 2000-168=1832.
    PropertyDL* result = (PropertyDL*)((nint)_Dest - ((nint)_Last - (nint)_First) / 56 * 56);
    current = _Last;
    // An empty range copies nothing and returns _Dest itself.
    if ((nint)_First != (nint)_Last)
    {
      // One fixed 32-bit distance maps every source record to its destination. With the numbers
      // above, offset is 832, so the record at 1112 goes to 1944, then 1056 goes to 1888, then
      // 1000 goes to 1832.
      offset = (int)((nint)_Dest - (nint)_Last);
      do
      {
        // The step back comes before the copy because _Last is one past the final record.
        current = (PropertyDL*)((nint)current - 56);
        AssignPropertyRecord((PropertyDL*)(offset + (nint)current), current);
      }
      while ((nint)current != (nint)_First);
    }
    return result;
  }

  /// <summary>
  /// Runs DestructFileProp on each 88-byte record from _First up to but not including _Last.
  /// </summary>
  internal static unsafe void DestroyFileProps(FileProp* _First, FileProp* _Last, FileAllocator* _Al)
  {
    FileProp* current = _First;
    // The loop ends only on exact equality, so (_Last - _First) must be a whole multiple of 88
    // bytes; an empty range destroys nothing.
    if ((nint)_First != (nint)_Last)
    {
      do
      {
        DestructFileProp(current);
        current = (FileProp*)((nint)current + 88);
      }
      while ((nint)current != (nint)_Last);
    }
  }

  /// <summary>
  /// Copies *_Val into every record of [_First, _Last) through CopyFileProperties; _Val is only
  /// read.
  /// </summary>
  internal static unsafe void FillFileProps(FileProp* _First, FileProp* _Last, FileProp* _Val)
  {
    FileProp* current = _First;
    if ((nint)_First != (nint)_Last)
    {
      do
      {
        CopyFileProperties(current, _Val);
        current = (FileProp*)((nint)current + 88);
      }
      while ((nint)current != (nint)_Last);
    }
  }

  /// <summary>
  /// Uses the same backward copy as MoveBackwardPropertyRecords, but for 88-byte file records
  /// through CopyFileProperties. Example: two records (176 bytes) with _Dest=3000 return 2824.
  /// </summary>
  internal static unsafe FileProp* MoveBackwardFileProps(FileProp* _First, FileProp* _Last, FileProp* _Dest)
  {
    FileProp* current;
    int offset;
    FileProp* result = (FileProp*)((nint)_Dest - ((nint)_Last - (nint)_First) / 88 * 88);
    current = _Last;
    if ((nint)_First != (nint)_Last)
    {
      offset = (int)((nint)_Dest - (nint)_Last);
      do
      {
        current = (FileProp*)((nint)current - 88);
        CopyFileProperties((FileProp*)(offset + (nint)current), current);
      }
      while ((nint)current != (nint)_First);
    }
    return result;
  }

  /// <summary>
  /// Returns an empty tag value whose only role is to select the non-scalar pointer variants; the
  /// two pointers are not inspected.
  /// </summary>
  internal static unsafe _Nonscalar_ptr_iterator_tag PropertyIteratorCategory(PropertyDL** first, PropertyDL** last)
  {
    _Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
    return tag;
  }

  /// <summary>
  /// File-record counterpart of PropertyIteratorCategory; it likewise ignores its arguments.
  /// </summary>
  internal static unsafe _Nonscalar_ptr_iterator_tag FilePropIteratorCategory(FileProp** first, FileProp** last)
  {
    _Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
    return tag;
  }

  /// <summary>
  /// Destroys each property record in [_First, _Last) in ascending order, advancing _First itself.
  /// The range must be a whole number of 56-byte records. The tag only selects this entry point.
  /// </summary>
  internal static unsafe void DestroyPropertyRecordsTagged(PropertyDL* _First, PropertyDL* _Last, PropertyAllocator* _Al, _Nonscalar_ptr_iterator_tag pointerTag)
  {
    if ((nint)_First != (nint)_Last)
    {
      do
      {
        DestructPropertyRecord(_First);
        _First = (PropertyDL*)((nint)_First + 56);
      }
      while ((nint)_First != (nint)_Last);
    }
  }

  /// <summary>
  /// Reads the raw record pointer held in an iterator slot, with no checks.
  /// </summary>
  internal static unsafe PropertyDL* DerefPropertyIterator(PropertyDL** _It)
  {
    return *_It;
  }

  /// <summary>
  /// Writes *_Val into every slot of [_First, _Last) through AssignPropertyRecord, so each slot
  /// gets the same per-field copy as an assignment.
  /// </summary>
  internal static unsafe void UninitFillPropertyRecords(PropertyDL* _First, PropertyDL* _Last, PropertyDL* _Val)
  {
    if ((nint)_First != (nint)_Last)
    {
      do
      {
        AssignPropertyRecord(_First, _Val);
        _First = (PropertyDL*)((nint)_First + 56);
      }
      while ((nint)_First != (nint)_Last);
    }
  }

  /// <summary>
  /// Hands back the caller's tag pointer unchanged so that a copy variant can be chosen by
  /// category; the range is ignored.
  /// </summary>
  internal static unsafe random_access_iterator_tag* ReturnRandomAccessCategory(random_access_iterator_tag* category, PropertyDL** first, PropertyDL** last)
  {
    return category;
  }

  /// <summary>
  /// Supplies the move tag taken by MoveBackwardPropertyRecordsTagged, which copies record by
  /// record.
  /// </summary>
  internal static unsafe _Undefined_move_tag PropertyMoveTag(PropertyDL** iterator)
  {
    _Undefined_move_tag tag = default(_Undefined_move_tag);
    return tag;
  }

  /// <summary>
  /// Same arithmetic and backward copy order as MoveBackwardPropertyRecords; the three tag
  /// arguments only pick this entry point.
  /// </summary>
  internal static unsafe PropertyDL* MoveBackwardPropertyRecordsTagged(PropertyDL* _First, PropertyDL* _Last, PropertyDL* _Dest, random_access_iterator_tag _First_dest_cat, _Undefined_move_tag moveTag, _Range_checked_iterator_tag checkedTag)
  {
    PropertyDL* current;
    int offset;
    PropertyDL* result = (PropertyDL*)((nint)_Dest - ((nint)_Last - (nint)_First) / 56 * 56);
    current = _Last;
    if ((nint)_First != (nint)_Last)
    {
      offset = (int)((nint)_Dest - (nint)_Last);
      do
      {
        current = (PropertyDL*)((nint)current - 56);
        AssignPropertyRecord((PropertyDL*)(offset + (nint)current), current);
      }
      while ((nint)current != (nint)_First);
    }
    return result;
  }

  /// <summary>
  /// Destroys 88-byte file records from _First to _Last, with the same whole-record rule as
  /// DestroyFileProps.
  /// </summary>
  internal static unsafe void DestroyFilePropsTagged(FileProp* _First, FileProp* _Last, FileAllocator* _Al, _Nonscalar_ptr_iterator_tag pointerTag)
  {
    if ((nint)_First != (nint)_Last)
    {
      do
      {
        DestructFileProp(_First);
        _First = (FileProp*)((nint)_First + 88);
      }
      while ((nint)_First != (nint)_Last);
    }
  }

  /// <summary>
  /// Reads the raw file-record pointer held in an iterator slot.
  /// </summary>
  internal static unsafe FileProp* DerefFilePropIterator(FileProp** _It)
  {
    return *_It;
  }

  /// <summary>
  /// Assigns *_Val into each 88-byte slot of the range through CopyFileProperties.
  /// </summary>
  internal static unsafe void UninitFillFileProps(FileProp* _First, FileProp* _Last, FileProp* _Val)
  {
    if ((nint)_First != (nint)_Last)
    {
      do
      {
        CopyFileProperties(_First, _Val);
        _First = (FileProp*)((nint)_First + 88);
      }
      while ((nint)_First != (nint)_Last);
    }
  }

  /// <summary>
  /// Passes the caller's tag pointer straight back for file-record ranges.
  /// </summary>
  internal static unsafe random_access_iterator_tag* ReturnFilePropRandomAccessCategory(random_access_iterator_tag* category, FileProp** first, FileProp** last)
  {
    return category;
  }

  /// <summary>
  /// Supplies the move tag that MoveBackwardFilePropsTagged takes.
  /// </summary>
  internal static unsafe _Undefined_move_tag FilePropMoveTag(FileProp** iterator)
  {
    _Undefined_move_tag tag = default(_Undefined_move_tag);
    return tag;
  }

  /// <summary>
  /// File-record copy of MoveBackwardPropertyRecordsTagged, stepping 88 bytes at a time.
  /// </summary>
  internal static unsafe FileProp* MoveBackwardFilePropsTagged(FileProp* _First, FileProp* _Last, FileProp* _Dest, random_access_iterator_tag _First_dest_cat, _Undefined_move_tag moveTag, _Range_checked_iterator_tag checkedTag)
  {
    FileProp* current;
    int offset;
    FileProp* result = (FileProp*)((nint)_Dest - ((nint)_Last - (nint)_First) / 88 * 88);
    current = _Last;
    if ((nint)_First != (nint)_Last)
    {
      offset = (int)((nint)_Dest - (nint)_Last);
      do
      {
        current = (FileProp*)((nint)current - 88);
        CopyFileProperties((FileProp*)(offset + (nint)current), current);
      }
      while ((nint)current != (nint)_First);
    }
    return result;
  }

  /// <summary>
  /// Copies a property record field by field rather than as one block. The 32-bit fields at bytes
  /// 0, 4, 8, 12, 24 and 32 to 48 go through CopyValue, while the 8-byte value at byte 16 and the
  /// single byte at 28 are copied directly. Bytes 29 to 31 and 52 to 55 of the 56-byte record are
  /// not written. Returns target.
  /// </summary>
  internal static unsafe PropertyDL* AssignPropertyRecord(PropertyDL* target, PropertyDL* source)
  {
    CopyValue((AtlHandle*)target, (AtlHandle*)source);
    CopyValue((AtlHandle*)((nint)target + 4), (AtlHandle*)((nint)source + 4));
    CopyValue((AtlHandle*)((nint)target + 8), (AtlHandle*)((nint)source + 8));
    CopyValue((AtlHandle*)((nint)target + 12), (AtlHandle*)((nint)source + 12));
    *(long*)((nint)target + 16) = *(long*)((nint)source + 16);
    CopyValue((AtlHandle*)((nint)target + 24), (AtlHandle*)((nint)source + 24));
    *(byte*)((nint)target + 28) = *(byte*)((nint)source + 28);
    CopyValue((AtlHandle*)((nint)target + 32), (AtlHandle*)((nint)source + 32));
    CopyValue((AtlHandle*)((nint)target + 36), (AtlHandle*)((nint)source + 36));
    CopyValue((AtlHandle*)((nint)target + 40), (AtlHandle*)((nint)source + 40));
    CopyValue((AtlHandle*)((nint)target + 44), (AtlHandle*)((nint)source + 44));
    CopyValue((AtlHandle*)((nint)target + 48), (AtlHandle*)((nint)source + 48));
    return target;
  }

  /// <summary>
  /// Copy-constructs *_Val into the memory at _Ptr; a null _Ptr is accepted and does nothing. If
  /// CopyConstructPropertyRecord throws, constructed stays false, so the finally block calls the
  /// two-argument delete on that address before the exception goes on to the caller.
  /// </summary>
  internal static unsafe void ConstructPropertyRecord(PropertyAllocator* allocator, PropertyDL* _Ptr, PropertyDL* _Val)
  {
    PropertyDL* record;
    void* memory;
    memory = (PropertyDL*)_Ptr;
    record = _Ptr;
    bool constructed = default(bool);
    try
    {
      // Setting constructed before the return keeps the finally block from running the cleanup for
      // a null pointer.
      if (_Ptr == null)
      {
        constructed = true;
        return;
      }
      CopyConstructPropertyRecord(_Ptr, _Val);
      // Set only after the copy finishes, so any exception from the copy leaves it false.
      constructed = true;
    }
    finally
    {
      if (!constructed)
      {
        delete(record, memory);
      }
    }
  }

  /// <summary>
  /// Destroys one record in place; its storage is not freed here.
  /// </summary>
  internal static unsafe void DestroyPropertyRecord(PropertyAllocator* allocator, PropertyDL* _Ptr)
  {
    DestructPropertyRecord(_Ptr);
  }

  /// <summary>
  /// File-record version of ConstructPropertyRecord, with the same null and exception handling.
  /// </summary>
  internal static unsafe void ConstructFileProp(FileAllocator* allocator, FileProp* _Ptr, FileProp* _Val)
  {
    FileProp* record;
    void* memory;
    memory = (FileProp*)_Ptr;
    record = _Ptr;
    bool constructed = default(bool);
    try
    {
      if (_Ptr == null)
      {
        constructed = true;
        return;
      }
      CopyConstructFileProp(_Ptr, _Val);
      constructed = true;
    }
    finally
    {
      if (!constructed)
      {
        delete(record, memory);
      }
    }
  }

  /// <summary>
  /// Destroys one file record in place without freeing its storage.
  /// </summary>
  internal static unsafe void DestroyFileProp(FileAllocator* allocator, FileProp* _Ptr)
  {
    DestructFileProp(_Ptr);
  }

  /// <summary>
  /// Reads the pointer held in a checked iterator slot; the tag only selects this form.
  /// </summary>
  internal static unsafe PropertyDL* DerefCheckedPropertyIterator(PropertyDL** _It, _Unchanged_checked_iterator_base_type_tag baseTypeTag)
  {
    return *_It;
  }

  /// <summary>
  /// Same backward copy as MoveBackwardPropertyRecords, reached through the non-scalar pointer tag.
  /// </summary>
  internal static unsafe PropertyDL* MoveBackwardPropertyRecordsChecked(PropertyDL* _First, PropertyDL* _Last, PropertyDL* _Dest, random_access_iterator_tag categoryTag, _Nonscalar_ptr_iterator_tag pointerTag, _Range_checked_iterator_tag checkedTag)
  {
    PropertyDL* current;
    int offset;
    PropertyDL* result = (PropertyDL*)((nint)_Dest - ((nint)_Last - (nint)_First) / 56 * 56);
    current = _Last;
    if ((nint)_First != (nint)_Last)
    {
      offset = (int)((nint)_Dest - (nint)_Last);
      do
      {
        current = (PropertyDL*)((nint)current - 56);
        AssignPropertyRecord((PropertyDL*)(offset + (nint)current), current);
      }
      while ((nint)current != (nint)_First);
    }
    return result;
  }

  /// <summary>
  /// Reads the pointer held in a checked file-record iterator slot.
  /// </summary>
  internal static unsafe FileProp* DerefCheckedFilePropIterator(FileProp** _It, _Unchanged_checked_iterator_base_type_tag baseTypeTag)
  {
    return *_It;
  }

  /// <summary>
  /// Backward copy of 88-byte file records, with the same result arithmetic as
  /// MoveBackwardFileProps.
  /// </summary>
  internal static unsafe FileProp* MoveBackwardFilePropsChecked(FileProp* _First, FileProp* _Last, FileProp* _Dest, random_access_iterator_tag categoryTag, _Nonscalar_ptr_iterator_tag pointerTag, _Range_checked_iterator_tag checkedTag)
  {
    FileProp* current;
    int offset;
    FileProp* result = (FileProp*)((nint)_Dest - ((nint)_Last - (nint)_First) / 88 * 88);
    current = _Last;
    if ((nint)_First != (nint)_Last)
    {
      offset = (int)((nint)_Dest - (nint)_Last);
      do
      {
        current = (FileProp*)((nint)current - 88);
        CopyFileProperties((FileProp*)(offset + (nint)current), current);
      }
      while ((nint)current != (nint)_First);
    }
    return result;
  }

  /// <summary>
  /// Same as ConstructPropertyRecord, without the allocator argument.
  /// </summary>
  internal static unsafe void ConstructPropertyRecordInPlace(PropertyDL* _Ptr, PropertyDL* _Val)
  {
    PropertyDL* record;
    void* memory;
    memory = (PropertyDL*)_Ptr;
    record = _Ptr;
    bool constructed = default(bool);
    try
    {
      if (_Ptr == null)
      {
        constructed = true;
        return;
      }
      CopyConstructPropertyRecord(_Ptr, _Val);
      constructed = true;
    }
    finally
    {
      if (!constructed)
      {
        delete(record, memory);
      }
    }
  }

  /// <summary>
  /// Destroys the property record at _Ptr in place.
  /// </summary>
  internal static unsafe void DestroyPropertyRecordInPlace(PropertyDL* _Ptr)
  {
    DestructPropertyRecord(_Ptr);
  }

  /// <summary>
  /// Same as ConstructFileProp, without the allocator argument; a null _Ptr does nothing.
  /// </summary>
  internal static unsafe void ConstructFilePropInPlace(FileProp* _Ptr, FileProp* _Val)
  {
    FileProp* record;
    void* memory;
    memory = (FileProp*)_Ptr;
    record = _Ptr;
    bool constructed = default(bool);
    try
    {
      if (_Ptr == null)
      {
        constructed = true;
        return;
      }
      CopyConstructFileProp(_Ptr, _Val);
      constructed = true;
    }
    finally
    {
      if (!constructed)
      {
        delete(record, memory);
      }
    }
  }

  /// <summary>
  /// Destroys the file record at _Ptr in place.
  /// </summary>
  internal static unsafe void DestroyFilePropInPlace(FileProp* _Ptr)
  {
    DestructFileProp(_Ptr);
  }

  /// <summary>
  /// Always destroys the record. Bit 0 of flags decides whether its storage is also freed with
  /// delete: flags 1 or 3 free it, while 0 or 2 do not. The same address is returned in both cases.
  /// </summary>
  internal static unsafe void* DeletePropertyRecord(PropertyDL* record, uint flags)
  {
    DestructPropertyRecord(record);
    if ((flags & 1u) != 0u)
    {
      delete(record);
    }
    return record;
  }

  /// <summary>
  /// File-record version of DeletePropertyRecord, with the same meaning for bit 0 of flags.
  /// </summary>
  internal static unsafe void* DeleteFileProp(FileProp* record, uint flags)
  {
    DestructFileProp(record);
    if ((flags & 1u) != 0u)
    {
      delete(record);
    }
    return record;
  }

  /// <summary>
  /// Moves both _Last and _Dest back by one 56-byte record per step and copies, so the returned
  /// _Dest is the first record written. For a non-empty range this equals _Dest minus the range
  /// length; for an empty range it is _Dest unchanged.
  /// </summary>
  internal static unsafe PropertyDL* MoveBackwardPropertyRecordsForward(PropertyDL* _First, PropertyDL* _Last, PropertyDL* _Dest, forward_iterator_tag categoryTag, _Nonscalar_ptr_iterator_tag pointerTag, _Range_checked_iterator_tag checkedTag)
  {
    if ((nint)_First != (nint)_Last)
    {
      do
      {
        _Last = (PropertyDL*)((nint)_Last - 56);
        _Dest = (PropertyDL*)((nint)_Dest - 56);
        AssignPropertyRecord(_Dest, _Last);
      }
      while ((nint)_Last != (nint)_First);
    }
    return _Dest;
  }

  /// <summary>
  /// File-record version of MoveBackwardPropertyRecordsForward, stepping 88 bytes at a time.
  /// </summary>
  internal static unsafe FileProp* MoveBackwardFilePropsForward(FileProp* _First, FileProp* _Last, FileProp* _Dest, forward_iterator_tag categoryTag, _Nonscalar_ptr_iterator_tag pointerTag, _Range_checked_iterator_tag checkedTag)
  {
    if ((nint)_First != (nint)_Last)
    {
      do
      {
        _Last = (FileProp*)((nint)_Last - 88);
        _Dest = (FileProp*)((nint)_Dest - 88);
        CopyFileProperties(_Dest, _Last);
      }
      while ((nint)_Last != (nint)_First);
    }
    return _Dest;
  }

  /// <summary>
  /// Returns whatever AfxGetStringManager returns.
  /// </summary>
  internal static unsafe IAtlStringMgr* GetAtlStringManager()
  {
    return AfxGetStringManager();
  }

  /// <summary>
  /// This body is empty, like the nine methods after it, so the call returns without touching
  /// callback; the Forward* methods below are the ones that reach managed code.
  /// </summary>
  internal static unsafe void CapturingCompleted(IAnalogCallback* callback)
  {
  }

  internal static unsafe void WritingTickTime(IAnalogCallback* callback, uint tickTime)
  {
  }

  internal static unsafe void NotifyAnalogCapturingScheduled(IAnalogCallback* callback)
  {
  }

  internal static unsafe void NotifyAnalogCapturingExistMceUIExe(IAnalogCallback* callback)
  {
  }

  internal static unsafe void NotifyAnalogCapturingDiskIsFull(IAnalogCallback* callback)
  {
  }

  internal static unsafe void NotifyStopProgram(IAnalogCallback* callback, StopProgram method)
  {
  }

  internal static unsafe void NotifyCapturingFailed(IAnalogCallback* callback, int errorcode)
  {
  }

  internal static unsafe void NotifyCopyProtectChanged(IAnalogCallback* callback, [MarshalAs(UnmanagedType.U1)] bool bChange)
  {
  }

  internal static unsafe void NotifyTunerReleased(IAnalogCallback* callback)
  {
  }

  internal static unsafe void NotifyNASReadOnly(IAnalogCallback* callback)
  {
  }

  /// <summary>
  /// Reads the GCHandle value stored as a 32-bit word at byte 4 of the native callback object. Only
  /// if the handle has a target does it cast that target to IAnalogCallbackRef and call
  /// CapturingCompleted.
  /// </summary>
  internal static unsafe void ForwardCapturingCompleted(CIAnalogCallbackImpl* callbackImpl)
  {
    nint handleValue = *(int*)((nint)callbackImpl + 4);
    GCHandle handle = (GCHandle)handleValue;
    // This null check covers the gap between AllocateGcHandle, which creates the handle without a
    // target, and SetGcHandleTarget; notifications in that gap are dropped.
    if (handle.Target != null)
    {
      // The word is read a second time instead of reusing handle; both reads come from the same
      // slot.
      nint targetValue = *(int*)((nint)callbackImpl + 4);
      GCHandle targetHandle = (GCHandle)targetValue;
      ((IAnalogCallbackRef)targetHandle.Target).CapturingCompleted();
    }
  }

  /// <summary>
  /// Same lookup as ForwardCapturingCompleted; tickTime is passed through unchanged.
  /// </summary>
  internal static unsafe void ForwardWritingTickTime(CIAnalogCallbackImpl* callbackImpl, uint tickTime)
  {
    nint handleValue = *(int*)((nint)callbackImpl + 4);
    GCHandle handle = (GCHandle)handleValue;
    if (handle.Target != null)
    {
      nint targetValue = *(int*)((nint)callbackImpl + 4);
      GCHandle targetHandle = (GCHandle)targetValue;
      ((IAnalogCallbackRef)targetHandle.Target).WritingTickTime(tickTime);
    }
  }

  /// <summary>
  /// Same guarded lookup, calling NotifyAnalogCapturingScheduled.
  /// </summary>
  internal static unsafe void ForwardNotifyAnalogCapturingScheduled(CIAnalogCallbackImpl* callbackImpl)
  {
    nint handleValue = *(int*)((nint)callbackImpl + 4);
    GCHandle handle = (GCHandle)handleValue;
    if (handle.Target != null)
    {
      nint targetValue = *(int*)((nint)callbackImpl + 4);
      GCHandle targetHandle = (GCHandle)targetValue;
      ((IAnalogCallbackRef)targetHandle.Target).NotifyAnalogCapturingScheduled();
    }
  }

  /// <summary>
  /// Same guarded lookup, calling NotifyAnalogCapturingExistMceUIExe.
  /// </summary>
  internal static unsafe void ForwardNotifyAnalogCapturingExistMceUIExe(CIAnalogCallbackImpl* callbackImpl)
  {
    nint handleValue = *(int*)((nint)callbackImpl + 4);
    GCHandle handle = (GCHandle)handleValue;
    if (handle.Target != null)
    {
      nint targetValue = *(int*)((nint)callbackImpl + 4);
      GCHandle targetHandle = (GCHandle)targetValue;
      ((IAnalogCallbackRef)targetHandle.Target).NotifyAnalogCapturingExistMceUIExe();
    }
  }

  /// <summary>
  /// Same guarded lookup, calling NotifyAnalogCapturingDiskIsFull.
  /// </summary>
  internal static unsafe void ForwardNotifyAnalogCapturingDiskIsFull(CIAnalogCallbackImpl* callbackImpl)
  {
    nint handleValue = *(int*)((nint)callbackImpl + 4);
    GCHandle handle = (GCHandle)handleValue;
    if (handle.Target != null)
    {
      nint targetValue = *(int*)((nint)callbackImpl + 4);
      GCHandle targetHandle = (GCHandle)targetValue;
      ((IAnalogCallbackRef)targetHandle.Target).NotifyAnalogCapturingDiskIsFull();
    }
  }

  /// <summary>
  /// Converts the native StopProgram value to ImporterWrapper.stopProgram with a plain enum cast,
  /// which keeps the number as it is, so both enums must use the same numbering.
  /// </summary>
  internal static unsafe void ForwardNotifyStopProgram(CIAnalogCallbackImpl* callbackImpl, StopProgram method)
  {
    nint handleValue = *(int*)((nint)callbackImpl + 4);
    GCHandle handle = (GCHandle)handleValue;
    if (handle.Target != null)
    {
      nint targetValue = *(int*)((nint)callbackImpl + 4);
      GCHandle targetHandle = (GCHandle)targetValue;
      ((IAnalogCallbackRef)targetHandle.Target).NotifyStopProgram((ImporterWrapper.stopProgram)method);
    }
  }

  /// <summary>
  /// errorcode reaches the managed target unchanged.
  /// </summary>
  internal static unsafe void ForwardNotifyCapturingFailed(CIAnalogCallbackImpl* callbackImpl, int errorcode)
  {
    nint handleValue = *(int*)((nint)callbackImpl + 4);
    GCHandle handle = (GCHandle)handleValue;
    if (handle.Target != null)
    {
      nint targetValue = *(int*)((nint)callbackImpl + 4);
      GCHandle targetHandle = (GCHandle)targetValue;
      ((IAnalogCallbackRef)targetHandle.Target).NotifyCapturingFailed(errorcode);
    }
  }

  /// <summary>
  /// bChange crosses as a one-byte bool and is passed through unchanged.
  /// </summary>
  internal static unsafe void ForwardNotifyCopyProtectChanged(CIAnalogCallbackImpl* callbackImpl, [MarshalAs(UnmanagedType.U1)] bool bChange)
  {
    nint handleValue = *(int*)((nint)callbackImpl + 4);
    GCHandle handle = (GCHandle)handleValue;
    if (handle.Target != null)
    {
      nint targetValue = *(int*)((nint)callbackImpl + 4);
      GCHandle targetHandle = (GCHandle)targetValue;
      ((IAnalogCallbackRef)targetHandle.Target).NotifyCopyProtectChanged(bChange);
    }
  }

  /// <summary>
  /// Same guarded lookup, calling NotifyTunerReleased.
  /// </summary>
  internal static unsafe void ForwardNotifyTunerReleased(CIAnalogCallbackImpl* callbackImpl)
  {
    nint handleValue = *(int*)((nint)callbackImpl + 4);
    GCHandle handle = (GCHandle)handleValue;
    if (handle.Target != null)
    {
      nint targetValue = *(int*)((nint)callbackImpl + 4);
      GCHandle targetHandle = (GCHandle)targetValue;
      ((IAnalogCallbackRef)targetHandle.Target).NotifyTunerReleased();
    }
  }

  /// <summary>
  /// Same guarded lookup, calling NotifyNASReadOnly.
  /// </summary>
  internal static unsafe void ForwardNotifyNASReadOnly(CIAnalogCallbackImpl* callbackImpl)
  {
    nint handleValue = *(int*)((nint)callbackImpl + 4);
    GCHandle handle = (GCHandle)handleValue;
    if (handle.Target != null)
    {
      nint targetValue = *(int*)((nint)callbackImpl + 4);
      GCHandle targetHandle = (GCHandle)targetValue;
      ((IAnalogCallbackRef)targetHandle.Target).NotifyNASReadOnly();
    }
  }

  /// <summary>
  /// Creates a GCHandle with no target and stores its value as a 32-bit word in the first four
  /// bytes of the slot, where FreeGcHandle, SetGcHandleTarget and the getters read it.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe GcHandleSlot* AllocateGcHandle(GcHandleSlot* slot)
  {
    IntPtr handleValue = (IntPtr)GCHandle.Alloc(null);
    *(int*)slot = (int)handleValue.ToPointer();
    return slot;
  }

  /// <summary>
  /// Frees the handle and zeroes the slot. After this, the slot must be allocated again before
  /// SetGcHandleTarget, the getters or the forwarders use it, because a zero value cannot be turned
  /// back into a GCHandle.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe void FreeGcHandle(GcHandleSlot* slot)
  {
    nint handleValue = *(int*)slot;
    GCHandle handle = (GCHandle)handleValue;
    handle.Free();
    *(int*)slot = 0;
  }

  /// <summary>
  /// Points the existing handle at target without allocating a new one; while it is set, the handle
  /// keeps target reachable for the garbage collector. Setting null makes the forwarders do nothing
  /// again.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe GcHandleSlot* SetGcHandleTarget(GcHandleSlot* slot, IAnalogCallbackRef target)
  {
    nint handleValue = *(int*)slot;
    GCHandle handle = (GCHandle)handleValue;
    handle.Target = target;
    return slot;
  }

  /// <summary>
  /// Returns the handle's target cast to IAnalogCallbackRef, or null if no target has been set.
  /// </summary>
  internal static unsafe IAnalogCallbackRef GetGcHandleTarget(GcHandleSlot* slot)
  {
    nint handleValue = *(int*)slot;
    GCHandle handle = (GCHandle)handleValue;
    return (IAnalogCallbackRef)handle.Target;
  }

  /// <summary>
  /// Same read as GetGcHandleTarget.
  /// </summary>
  internal static unsafe IAnalogCallbackRef ReadGcHandleTarget(GcHandleSlot* slot)
  {
    nint handleValue = *(int*)slot;
    GCHandle handle = (GCHandle)handleValue;
    return (IAnalogCallbackRef)handle.Target;
  }

  /// <summary>
  /// Destroys the callback and, when bit 0 of flags is set, frees it; the address is returned
  /// either way.
  /// </summary>
  internal static unsafe void* DeleteDcfCallback(CDCFCallback* callback, uint flags)
  {
    DestructDcfCallback(callback);
    if ((flags & 1u) != 0u)
    {
      delete(callback);
    }
    return callback;
  }

  /// <summary>
  /// Prepares an empty list: the word at byte 4 gets the head node from BuyHeadNode, and the count
  /// at byte 8 starts at zero.
  /// </summary>
  internal static unsafe NodeList3* InitNodeList(NodeList3* list)
  {
    *(int*)((nint)list + 4) = (int)BuyHeadNode(list);
    *(int*)((nint)list + 8) = 0;
    return list;
  }

  /// <summary>
  /// Releases the list's nodes through TidyNodeList.
  /// </summary>
  internal static unsafe void DestroyNodeList(NodeList3* list)
  {
    TidyNodeList(list);
  }

  /// <summary>
  /// Builds an iterator owned by list whose node word is the head node stored at byte 4 of the
  /// list.
  /// </summary>
  internal static unsafe ListIterator* MakeListIterator(NodeList3* list, ListIterator* iterator)
  {
    *(int*)((nint)iterator + 4) = *(int*)((nint)list + 4);
    *(int*)iterator = (int)list;
    return iterator;
  }

  /// <summary>
  /// Clears both the owner and node words, giving an iterator that the checked comparisons reject.
  /// </summary>
  internal static unsafe ListIterator* ResetListIterator(ListIterator* iterator)
  {
    *(int*)iterator = 0;
    *(int*)((nint)iterator + 4) = 0;
    return iterator;
  }

  /// <summary>
  /// Checked inequality: a zero owner, or iterators from different lists, go to
  /// _invalid_parameter_noinfo; otherwise the node words are compared and the result is negated.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ConstListIteratorsNotEqual(ConstListIterator* iterator, ConstListIterator* _Right)
  {
    uint owner = (uint)(*(int*)iterator);
    if (owner == 0 || (int)owner != *(int*)_Right)
    {
      _invalid_parameter_noinfo();
    }
    return (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4)) ^ true;
  }

  /// <summary>
  /// A node's first word is one of its links, so the node address is also that link's address.
  /// </summary>
  internal static unsafe ListBase._Node** NodeLinkAddress(ListBase._Node* _Pnode)
  {
    return (ListBase._Node**)_Pnode;
  }

  /// <summary>
  /// Returns proxy; nothing is set up from the allocator.
  /// </summary>
  internal static unsafe ListProxy* InitListProxy(ListProxy* proxy, HeapAllocator* _Al)
  {
    return proxy;
  }

  /// <summary>
  /// Returns the allocator it is given.
  /// </summary>
  internal static unsafe HeapAllocator* GetHeapAllocator(HeapAllocator* allocator)
  {
    return allocator;
  }

  /// <summary>
  /// Assigning one of these allocators copies nothing; the left-hand allocator is returned.
  /// </summary>
  [SpecialName]
  internal static unsafe HeapAllocator* AssignHeapAllocator(HeapAllocator* allocator, HeapAllocator* other)
  {
    return allocator;
  }

  /// <summary>
  /// Stores the node word first and checks that a list was given; the owner word stays zero until
  /// the final store records the list.
  /// </summary>
  internal static unsafe ListIterator* InitListIteratorAtNode(ListIterator* iterator, ListBase._Node* _Pnode, NodeList3* _Plist)
  {
    *(int*)iterator = 0;
    *(int*)((nint)iterator + 4) = (int)_Pnode;
    if (_Plist == null)
    {
      _invalid_parameter_noinfo();
    }
    *(int*)iterator = (int)_Plist;
    return iterator;
  }

  /// <summary>
  /// Clears both words of a const iterator.
  /// </summary>
  internal static unsafe ConstListIterator* ResetConstListIterator(ConstListIterator* iterator)
  {
    *(int*)iterator = 0;
    *(int*)((nint)iterator + 4) = 0;
    return iterator;
  }

  /// <summary>
  /// Checked equality with the same owner test as ConstListIteratorsNotEqual; only the node words
  /// decide the result.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ConstListIteratorsEqual(ConstListIterator* iterator, ConstListIterator* _Right)
  {
    uint owner = (uint)(*(int*)iterator);
    if (owner == 0 || (int)owner != *(int*)_Right)
    {
      _invalid_parameter_noinfo();
    }
    return *(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4);
  }

  /// <summary>
  /// Zeroes the head word.
  /// </summary>
  internal static unsafe ListHead* ResetListHead(ListHead* head)
  {
    *(int*)head = 0;
    return head;
  }

  /// <summary>
  /// Returns the address of the link stored at byte 4 of a node.
  /// </summary>
  internal static unsafe ListBase._Node** NodeNextLink(ListBase._Node* _Pnode)
  {
    return (ListBase._Node**)((nint)_Pnode + 4);
  }

  /// <summary>
  /// A node's payload starts at byte 8, after its two link words.
  /// </summary>
  internal static unsafe DRIVECONTENTSINFO* NodeValuePointer(ListBase._Node* _Pnode)
  {
    return (DRIVECONTENTSINFO*)((nint)_Pnode + 8);
  }

  internal static unsafe ListStorage* InitListStorage(ListStorage* storage, HeapAllocator* _Al)
  {
    return storage;
  }

  /// <summary>
  /// Frees the single node with delete.
  /// </summary>
  internal static unsafe void DeallocateNode(NodeAllocator2* allocator, ListBase._Node* _Ptr, uint count)
  {
    delete(_Ptr);
  }

  /// <summary>
  /// Copies the 32-bit link value into *_Ptr; a null destination is skipped.
  /// </summary>
  internal static unsafe void AssignNodePointer(NodePointerAllocator* allocator, ListBase._Node** _Ptr, ListBase._Node** _Val)
  {
    if (_Ptr != null)
    {
      *(int*)_Ptr = *(int*)_Val;
    }
  }

  /// <summary>
  /// The body is empty, so destroying a link slot changes nothing.
  /// </summary>
  internal static unsafe void DestroyNodePointer(NodePointerAllocator* allocator, ListBase._Node** _Ptr)
  {
  }

  /// <summary>
  /// Const form of InitListIteratorAtNode, with the same order of stores and the same null-list
  /// check.
  /// </summary>
  internal static unsafe ConstListIterator* InitConstListIteratorAtNode(ConstListIterator* iterator, ListBase._Node* _Pnode, NodeList3* _Plist)
  {
    *(int*)iterator = 0;
    *(int*)((nint)iterator + 4) = (int)_Pnode;
    if (_Plist == null)
    {
      _invalid_parameter_noinfo();
    }
    *(int*)iterator = (int)_Plist;
    return iterator;
  }

  internal static unsafe ListBase* InitListBase(ListBase* listBase, HeapAllocator* _Al)
  {
    return listBase;
  }

  internal static unsafe void DestroyListNode(NodeAllocator2* allocator, ListBase._Node* _Ptr)
  {
  }

  internal static unsafe NodePointerAllocator* InitNodePointerAllocator(NodePointerAllocator* allocator, HeapAllocator* source)
  {
    return allocator;
  }

  internal static unsafe void AssignNodeLink(ListBase._Node** _Ptr, ListBase._Node** _Val)
  {
    if (_Ptr != null)
    {
      *(int*)_Ptr = *(int*)_Val;
    }
  }

  internal static unsafe void ClearNodeLink(ListBase._Node** _Ptr)
  {
  }

  internal static unsafe NodeAllocator2* InitNodeAllocator(NodeAllocator2* allocator, HeapAllocator* source)
  {
    return allocator;
  }

  internal static unsafe void DestroyNodeValue(ListBase._Node* _Ptr)
  {
  }

  /// <summary>
  /// The content list's vector starts at byte 4.
  /// </summary>
  internal static unsafe VideoInfoVector* GetVideoInfoVector(CHDDVideoContentInfoList* contentList)
  {
    return (VideoInfoVector*)((nint)contentList + 4);
  }

  /// <summary>
  /// The still list's vector starts at byte 4.
  /// </summary>
  internal static unsafe StillInfoVector* GetStillInfoVector(CHDDStillInfoList* stillList)
  {
    return (StillInfoVector*)((nint)stillList + 4);
  }

  /// <summary>
  /// Zeroes the three pointer words at bytes 4, 8 and 12 without freeing anything.
  /// </summary>
  internal static unsafe VideoInfoVector* ResetVideoInfoVector(VideoInfoVector* vector)
  {
    *(int*)((nint)vector + 4) = 0;
    *(int*)((nint)vector + 8) = 0;
    *(int*)((nint)vector + 12) = 0;
    return vector;
  }

  /// <summary>
  /// Releases only the pointer buffer at byte 4, not the objects its entries point to. It then
  /// zeroes all three words, so the vector reads as empty and a second call frees nothing.
  /// </summary>
  internal static unsafe void FreeVideoInfoVector(VideoInfoVector* vector)
  {
    uint first = (uint)(*(int*)((nint)vector + 4));
    if (first != 0)
    {
      delete((void*)first);
    }
    *(int*)((nint)vector + 4) = 0;
    *(int*)((nint)vector + 8) = 0;
    *(int*)((nint)vector + 12) = 0;
  }

  /// <summary>
  /// Counts 4-byte entries as (last - first) &gt;&gt; 2 and treats a null buffer as zero. Example:
  /// first at 4000 and last at 4012 give 12 &gt;&gt; 2 = 3.
  /// </summary>
  internal static unsafe uint VideoInfoVectorSize(VideoInfoVector* vector)
  {
    uint first = (uint)(*(int*)((nint)vector + 4));
    int count;
    if (first == 0)
    {
      count = 0;
    }
    else
    {
      count = *(int*)((nint)vector + 8) - (int)first >> 2;
    }
    return (uint)count;
  }

  /// <summary>
  /// Drops the final entry by moving the word at byte 8 back 4 bytes. An empty or unallocated
  /// vector is left as it is, and the removed entry's object is not destroyed.
  /// </summary>
  internal static unsafe void PopBackVideoInfo(VideoInfoVector* vector)
  {
    int isEmpty;
    uint first = (uint)(*(int*)((nint)vector + 4));
    if (first == 0 || *(int*)((nint)vector + 8) - (int)first >> 2 == 0)
    {
      isEmpty = 1;
    }
    else
    {
      isEmpty = 0;
    }
    if (isEmpty == 0)
    {
      *(int*)((nint)vector + 8) = *(int*)((nint)vector + 8) + -4;
    }
  }

  /// <summary>
  /// Zeroes the still vector's three pointer words without freeing anything.
  /// </summary>
  internal static unsafe StillInfoVector* ResetStillInfoVector(StillInfoVector* vector)
  {
    *(int*)((nint)vector + 4) = 0;
    *(int*)((nint)vector + 8) = 0;
    *(int*)((nint)vector + 12) = 0;
    return vector;
  }

  /// <summary>
  /// Same release-then-zero order as FreeVideoInfoVector.
  /// </summary>
  internal static unsafe void FreeStillInfoVector(StillInfoVector* vector)
  {
    uint first = (uint)(*(int*)((nint)vector + 4));
    if (first != 0)
    {
      delete((void*)first);
    }
    *(int*)((nint)vector + 4) = 0;
    *(int*)((nint)vector + 8) = 0;
    *(int*)((nint)vector + 12) = 0;
  }

  /// <summary>
  /// Counts 4-byte entries the same way as VideoInfoVectorSize.
  /// </summary>
  internal static unsafe uint StillInfoVectorSize(StillInfoVector* vector)
  {
    uint first = (uint)(*(int*)((nint)vector + 4));
    int count;
    if (first == 0)
    {
      count = 0;
    }
    else
    {
      count = *(int*)((nint)vector + 8) - (int)first >> 2;
    }
    return (uint)count;
  }

  /// <summary>
  /// Same guarded 4-byte step back as PopBackVideoInfo.
  /// </summary>
  internal static unsafe void PopBackStillInfo(StillInfoVector* vector)
  {
    int isEmpty;
    uint first = (uint)(*(int*)((nint)vector + 4));
    if (first == 0 || *(int*)((nint)vector + 8) - (int)first >> 2 == 0)
    {
      isEmpty = 1;
    }
    else
    {
      isEmpty = 0;
    }
    if (isEmpty == 0)
    {
      *(int*)((nint)vector + 8) = *(int*)((nint)vector + 8) + -4;
    }
  }

  /// <summary>
  /// Same layout as MakeListIterator: the owner goes at byte 0, and the node word is copied from
  /// byte 4 of the record set.
  /// </summary>
  internal static unsafe RecordSet.iterator* MakeRecordSetIterator(RecordSet* recordSet, RecordSet.iterator* iterator)
  {
    *(int*)((nint)iterator + 4) = *(int*)((nint)recordSet + 4);
    *(int*)iterator = (int)recordSet;
    return iterator;
  }

  /// <summary>
  /// Clears both iterator words.
  /// </summary>
  internal static unsafe RecordSet.iterator* ResetRecordSetIterator(RecordSet.iterator* iterator)
  {
    *(int*)iterator = 0;
    *(int*)((nint)iterator + 4) = 0;
    return iterator;
  }

  /// <summary>
  /// Same owner check and negated node comparison as ConstListIteratorsNotEqual.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool RecordSetConstIteratorsNotEqual(RecordSet.const_iterator* iterator, RecordSet.const_iterator* _Right)
  {
    uint owner = (uint)(*(int*)iterator);
    if (owner == 0 || (int)owner != *(int*)_Right)
    {
      _invalid_parameter_noinfo();
    }
    return (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4)) ^ true;
  }

  /// <summary>
  /// Copies the two ints the arguments point to into the pair's words at bytes 0 and 4.
  /// </summary>
  internal static unsafe IntPair* InitIntPair(IntPair* pair, int* _Val1, int* _Val2)
  {
    *(int*)pair = *_Val1;
    *(int*)((nint)pair + 4) = *_Val2;
    return pair;
  }

  /// <summary>
  /// Checks, as an unsigned comparison, that first does not lie after the word at byte 8, then
  /// records the vector as owner and first as the position.
  /// </summary>
  internal static unsafe VideoInfoIterator* VideoInfoBeginIterator(VideoInfoVector* vector, VideoInfoIterator* iterator)
  {
    CHDDVideoContentInfo** first = (CHDDVideoContentInfo**)(*(int*)((nint)vector + 4));
    *(int*)iterator = 0;
    if ((uint)first > (uint)(*(int*)((nint)vector + 8)))
    {
      _invalid_parameter_noinfo();
    }
    *(int*)iterator = (int)vector;
    *(int*)((nint)iterator + 4) = (int)first;
    return iterator;
  }

  /// <summary>
  /// Uses the same unsigned ordering check as VideoInfoBeginIterator, but the position is the word
  /// at byte 8.
  /// </summary>
  internal static unsafe VideoInfoConstIterator* VideoInfoEndIterator(VideoInfoVector* vector, VideoInfoConstIterator* iterator)
  {
    CHDDVideoContentInfo** last = (CHDDVideoContentInfo**)(*(int*)((nint)vector + 8));
    *(int*)iterator = 0;
    if ((uint)(*(int*)((nint)vector + 4)) > (uint)last)
    {
      _invalid_parameter_noinfo();
    }
    *(int*)iterator = (int)vector;
    *(int*)((nint)iterator + 4) = (int)last;
    return iterator;
  }

  /// <summary>
  /// True when the buffer is null or holds no entries, using the same test as PopBackVideoInfo.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool VideoInfoVectorEmpty(VideoInfoVector* vector)
  {
    int isEmpty;
    uint first = (uint)(*(int*)((nint)vector + 4));
    if (first == 0 || *(int*)((nint)vector + 8) - (int)first >> 2 == 0)
    {
      isEmpty = 1;
    }
    else
    {
      isEmpty = 0;
    }
    return isEmpty != 0;
  }

  /// <summary>
  /// Byte offsets of the ten string fields of a property record, as AssignPropertyRecord copies them.
  /// </summary>
  private static readonly int[] PropertyRecordStringOffsets = { 0, 4, 8, 12, 24, 32, 36, 40, 44, 48 };

  /// <summary>
  /// Copy-constructs the record at target from source: each string field is constructed through
  /// AssignFromValue, and the 8-byte value at 16 and the byte at 28 are copied directly.
  /// </summary>
  internal static unsafe PropertyDL* CopyConstructPropertyRecord(PropertyDL* target, PropertyDL* source)
  {
    foreach (int offset in PropertyRecordStringOffsets)
    {
      AssignFromValue((AtlHandle*)((nint)target + offset), (AtlHandle*)((nint)source + offset));
    }
    *(long*)((nint)target + 16) = *(long*)((nint)source + 16);
    *(byte*)((nint)target + 28) = *(byte*)((nint)source + 28);
    return target;
  }

  /// <summary>
  /// Releases the string fields of a property record, last first; its storage is not freed.
  /// </summary>
  internal static unsafe void DestructPropertyRecord(PropertyDL* record)
  {
    for (int i = PropertyRecordStringOffsets.Length - 1; i >= 0; i--)
    {
      ReleaseAtlHandle((AtlHandle*)((nint)record + PropertyRecordStringOffsets[i]));
    }
  }

  /// <summary>
  /// Copy-constructs an 88-byte file record: the ints at bytes 44 and 84 are copied directly and
  /// every other 32-bit field is a string constructed through AssignFromValue, as
  /// CopyFileProperties assigns them.
  /// </summary>
  internal static unsafe FileProp* CopyConstructFileProp(FileProp* target, FileProp* source)
  {
    for (int offset = 0; offset < 88; offset += 4)
    {
      if (offset == 44 || offset == 84)
      {
        *(int*)((nint)target + offset) = *(int*)((nint)source + offset);
      }
      else
      {
        AssignFromValue((AtlHandle*)((nint)target + offset), (AtlHandle*)((nint)source + offset));
      }
    }
    return target;
  }

  /// <summary>
  /// Releases the string fields of a file record, last first; its storage is not freed.
  /// </summary>
  internal static unsafe void DestructFileProp(FileProp* record)
  {
    for (int offset = 80; offset >= 0; offset -= 4)
    {
      if (offset != 44)
      {
        ReleaseAtlHandle((AtlHandle*)((nint)record + offset));
      }
    }
  }

  /// <summary>
  /// A CDCFCallback keeps its managed IDCFCallback in the GCHandle slot at byte 4; destroying it
  /// frees that handle.
  /// </summary>
  internal static unsafe void DestructDcfCallback(CDCFCallback* callback)
  {
    FreeObserverHandle((CallbackHandle*)((nint)callback + 4));
  }

  /// <summary>
  /// Allocates the head node of an empty list: its two links point back at itself.
  /// </summary>
  internal static unsafe ListBase._Node* BuyHeadNode(NodeList3* list)
  {
    ListBase._Node* head = (ListBase._Node*)@new(8u);
    *(int*)head = (int)head;
    *(int*)((nint)head + 4) = (int)head;
    return head;
  }

  /// <summary>
  /// Frees every node after the head, then the head itself, and leaves the list with no head and a
  /// count of zero.
  /// </summary>
  internal static unsafe void TidyNodeList(NodeList3* list)
  {
    ListBase._Node* head = (ListBase._Node*)(*(int*)((nint)list + 4));
    ListBase._Node* node = (ListBase._Node*)(*(int*)head);
    while (node != head)
    {
      ListBase._Node* next = (ListBase._Node*)(*(int*)node);
      delete(node);
      node = next;
    }
    delete(head);
    *(int*)((nint)list + 4) = 0;
    *(int*)((nint)list + 8) = 0;
  }
}
