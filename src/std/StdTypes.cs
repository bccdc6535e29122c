/*
 * Declares standard-container helper types for pointer use. Several carry a [SpecialName] static
 * assignment that takes a destination p and a source s. CopyHolder forwards to Module1.AssignPoint
 * and AllocHolder to Module1.AssignRange; the other assignment bodies are empty. The set and tree
 * types give node, head and iterator layouts whose fields are read through pointers.
 */
using System.Runtime.CompilerServices;

namespace std
{
	internal struct CopyHolder
	{
		[SpecialName]
		public unsafe static void AssignFrom(CopyHolder* p, CopyHolder* s)
		{
			// The copy is delegated with p first and s second. Swapping the arguments would
			// overwrite the source instead.
			Module1.AssignPoint(p, s);
		}
	}

	internal struct ValueTraits
	{
		/// <summary>
		/// With an empty body this returns and leaves *p as it was.
		/// </summary>
		[SpecialName]
		public unsafe static void AssignValue(ValueTraits* p, ValueTraits* s)
		{
		}
	}

	internal struct RangeTraits
	{
		[SpecialName]
		public unsafe static void AssignRange(RangeTraits* p, RangeTraits* s)
		{
		}
	}

	internal struct SizeTraits
	{
		[SpecialName]
		public unsafe static void AssignSize(SizeTraits* p, SizeTraits* s)
		{
		}
	}

	internal struct ElementTraits
	{
		[SpecialName]
		public unsafe static void AssignElement(ElementTraits* p, ElementTraits* s)
		{
		}
	}

	internal struct AllocHolder
	{
		[SpecialName]
		public unsafe static void AssignAlloc(AllocHolder* p, AllocHolder* s)
		{
			// This passes the AllocHolder pointers to Module1.AssignRange, keeping the same
			// destination-then-source order.
			Module1.AssignRange(p, s);
		}
	}

	internal struct IteratorTraits
	{
		[SpecialName]
		public unsafe static void AssignIterator(IteratorTraits* p, IteratorTraits* s)
		{
		}
	}

	internal struct _Container_base { }
	internal struct _Iterator_base { }
	internal struct _Scalar_ptr_iterator_tag { }
	internal struct _Nonscalar_ptr_iterator_tag { }
	internal struct _Range_checked_iterator_tag { }
	internal struct _Unchanged_checked_iterator_base_type_tag { }
	internal struct _Undefined_move_tag { }
	internal struct forward_iterator_tag { }
	internal struct bidirectional_iterator_tag { }
	internal struct random_access_iterator_tag { }
	internal struct exception { }
	internal struct logic_error { }
	internal struct runtime_error { }
	internal struct NativeString { }
	internal struct UIntVector { }
	internal struct AllocatorProxy { }
	internal struct AllocArgs { }
	internal struct Allocator { }
	internal struct Flag { }
	internal struct Holder { }
	internal struct Storage { }
	internal struct Wrapper { }
	internal struct NodeDeleter { }
	internal struct NodeRef { }
	internal struct NodePair { }

	internal struct NodeTree
	{
		internal struct _Node { }
	}

	internal struct NodeList2
	{
		internal struct iterator { }
		internal struct const_iterator { }
	}

	internal unsafe struct IntPairSet
	{
		/// <summary>
		/// _Myhead is a node pointer and _Mysize an int count. Both iterators pair a
		/// _Container_base* with a node pointer in that order.
		/// </summary>
		public IntPairSetTree._Node* _Myhead;
		public int _Mysize;

		internal struct iterator { public _Container_base* _Mycont; public IntPairSetTree._Node* _Ptr; }
		internal struct const_iterator { public _Container_base* _Mycont; public IntPairSetTree._Node* _Ptr; }
	}

	internal unsafe struct IntPairSetTree
	{
		/// <summary>
		/// The three link pointers come first, then the IntPair value inline, then two sbyte flags.
		/// Any change to IntPair's size moves where _Color and _Isnil are read.
		/// </summary>
		internal struct _Node { public _Node* _Parent; public _Node* _Left; public _Node* _Right; public IntPair _Myval; public sbyte _Color; public sbyte _Isnil; }
	}

	internal unsafe struct RecordSetTree
	{
		internal struct _Node { public _Node* _Parent; public _Node* _Left; public _Node* _Right; public RecordSetPair _Myval; public sbyte _Color; public sbyte _Isnil; }
	}

	/// <summary>
	/// _Val3 is an int and _Val4 an observer pointer. This is the value type stored in
	/// RecordSetTree nodes.
	/// </summary>
	internal unsafe struct RecordSetPair { public int _Val3; public ImporterWrapper.CDiscEventObserverImpl* _Val4; }
	internal unsafe struct VideoInfoIteratorBase { public _Container_base* _Mycont; }
	internal unsafe struct StillInfoIteratorBase { public _Container_base* _Mycont; }
	internal unsafe struct NodeIteratorBase { public _Container_base* _Mycont; }
	/// <summary>
	/// The nested Pair holds a single int, _Myval2, which sits at offset 0 of RootPointerHolder.
	/// </summary>
	internal struct RootPointerHolder { public Pair _Mypair; internal struct Pair { public int _Myval2; } }
	internal struct VideoInfoAllocator { }
	internal struct StillInfoAllocator { }
	internal struct IntPairLess { }
	internal struct IntPairSetTraits { }
	internal struct RecordSetAllocator { }
	internal struct IntPairSetAllocatorBase { }
	internal struct IntPairSetNodeAllocator { }
	internal struct IntPairSetNodePtrAllocator { }
	internal struct RecordSetComparerBase { }
	internal struct RecordSetTraits { }
	internal struct RecordSetNodeAllocator { }
	internal struct RecordSetNodePtrAllocator { }
	internal struct IntPairSetNodeAllocatorBase { }
	internal struct RecordSetMultiComparerBase { }
}
