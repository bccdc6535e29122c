/*
 * Keeps int keys paired with device observer pointers in a binary search tree of 24-byte nodes
 * hung under a sentinel head. The list stores the head pointer at byte 4 and the element count at
 * byte 8. Each node holds links at bytes 0, 4 and 8, its key and observer pointer at 12 and 16,
 * and a nil flag at 21. InitializeList must run first so that every link of the head points back
 * to it. FindNode, IncrementIterator and DecrementIterator walk those links and stop on any node
 * with a nonzero flag. Iterators pair the owning list at byte 0 with a node at byte 4.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime;

internal partial class Module1
{
	/// <summary>
	/// An iterator with no owner, or two iterators with different owners, are reported through
	/// _invalid_parameter_noinfo; the result compares only the node fields at byte 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ConstIteratorNotEquals(std.NodeList2.const_iterator* p, std.NodeList2.const_iterator* _Right)
	{
		int num = *(int*)p;
		if (num == 0 || num != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)p + 4) != *(int*)((byte*)_Right + 4);
	}

	/// <summary>
	/// The key is the first word of the pair that starts at byte 12, the same address NodeValueRef
	/// returns.
	/// </summary>
	internal unsafe static int* NodeValuePtr(std.NodeTree._Node* _Pnode)
	{
		return (int*)((byte*)_Pnode + 12);
	}

	/// <summary>
	/// Builds an empty tree: the fresh head gets its nil flag at byte 21 set, and its links at
	/// bytes 0, 4 and 8 all point to itself. FindNode therefore returns the head at once, and both
	/// iterator steps stay on it. The count at byte 8 of the list starts at 0.
	/// </summary>
	internal unsafe static std.NodeList2* InitializeList(std.NodeList2* p, std.AllocArgs* _Parg, std.Allocator* _Al)
	{
		std.AllocArgs args = *_Parg;
		std.NodeTree._Node* ptr = BuyHeadNode(p);
		*(int*)((byte*)p + 4) = (int)ptr;
		*(sbyte*)((byte*)ptr + 21) = 1;
		*(int*)((byte*)ptr + 4) = *(int*)((byte*)p + 4);
		*(int*)ptr = (int)ptr;
		*(int*)((byte*)ptr + 8) = (int)ptr;
		*(int*)((byte*)p + 8) = 0;
		return p;
	}

	/// <summary>
	/// Wraps FindNode's result in an iterator owned by p; a missing key yields an iterator on the
	/// head, which is the end position.
	/// </summary>
	internal unsafe static std.NodeList2.iterator* FindIterator(std.NodeList2* p, std.NodeList2.iterator* s, int* _Keyval)
	{
		std.NodeTree._Node* ptr = FindNode(p, _Keyval);
		*(int*)s = 0;
		*(int*)((byte*)s + 4) = (int)ptr;
		if (p == null)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)s = (int)p;
		return s;
	}

	/// <summary>
	/// Frees every node below _Rootnode. For each node along the byte-0 chain, it first frees the
	/// subtree behind the byte-8 link recursively, then deletes that node. A node with its nil flag
	/// set ends both the loop and the recursion, so the head is not freed here.
	/// </summary>
	internal unsafe static void FreeNodes(std.NodeList2* p, std.NodeTree._Node* _Rootnode)
	{
		std.NodeTree._Node* node = _Rootnode;
		if (*(sbyte*)((byte*)_Rootnode + 21) == 0)
		{
			do
			{
				FreeNodes(p, *(std.NodeTree._Node**)((byte*)node + 8));
				node = *(std.NodeTree._Node**)node;
				delete(_Rootnode);
				_Rootnode = node;
			}
			while (*(sbyte*)((byte*)node + 21) == 0);
		}
	}

	/// <summary>
	/// Returns the head's address typed as a link slot, so dereferencing it reads the head's byte-0
	/// link.
	/// </summary>
	internal unsafe static std.NodeTree._Node** HeadNode(std.NodeList2* p)
	{
		return (std.NodeTree._Node**)(*(int*)((byte*)p + 4));
	}

	/// <summary>
	/// Address of the head's byte-8 link, which DecrementIterator reads as the last node when
	/// stepping back from the end.
	/// </summary>
	internal unsafe static std.NodeTree._Node** HeadRightLink(std.NodeList2* p)
	{
		return (std.NodeTree._Node**)(*(int*)((byte*)p + 4) + 8);
	}

	/// <summary>
	/// Address of the head's byte-4 link, which FindNode reads as the root.
	/// </summary>
	internal unsafe static std.NodeTree._Node** HeadLeftLink(std.NodeList2* p)
	{
		return (std.NodeTree._Node**)(*(int*)((byte*)p + 4) + 4);
	}

	internal unsafe static std.Allocator* AllocatorRef(std.Allocator* p)
	{
		return p;
	}

	/// <summary>
	/// Stores the node first and the owner last, after the null-list check.
	/// </summary>
	internal unsafe static std.NodeList2.iterator* InitIterator(std.NodeList2.iterator* p, std.NodeTree._Node* _Pnode, std.NodeList2* _Plist)
	{
		*(int*)p = 0;
		*(int*)((byte*)p + 4) = (int)_Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)p = (int)_Plist;
		return p;
	}

	/// <summary>
	/// Moves the iterator to the previous node through DecrementIterator and returns the same
	/// pointer.
	/// </summary>
	internal unsafe static std.NodeList2.iterator* DestroyIterator(std.NodeList2.iterator* p)
	{
		DecrementIterator((std.NodeList2.const_iterator*)p);
		return p;
	}

	/// <summary>
	/// Zeroes the owner and node fields; the comparison methods report an iterator left like this.
	/// </summary>
	internal unsafe static std.NodeList2.const_iterator* ResetConstIterator(std.NodeList2.const_iterator* p)
	{
		*(int*)p = 0;
		*(int*)((byte*)p + 4) = 0;
		return p;
	}

	/// <summary>
	/// Applies the same owner checks as ConstIteratorNotEquals, then returns whether the node
	/// fields are equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ConstIteratorEquals(std.NodeList2.const_iterator* p, std.NodeList2.const_iterator* _Right)
	{
		int num = *(int*)p;
		if (num == 0 || num != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)p + 4) == *(int*)((byte*)_Right + 4);
	}

	/// <summary>
	/// Reads the node at byte 4 without checking the owner.
	/// </summary>
	internal unsafe static std.NodeTree._Node* ConstIteratorNode(std.NodeList2.const_iterator* p)
	{
		return (std.NodeTree._Node*)(*(int*)((byte*)p + 4));
	}

	/// <summary>
	/// The pair is two 32-bit words, the key at byte 0 and the observer pointer at byte 4, both
	/// copied by value.
	/// </summary>
	internal unsafe static std.NodePair* InitPair(std.NodePair* p, int* _Val1, ImporterWrapper.CDeviceObserverImpl** _Val2)
	{
		*(int*)p = *_Val1;
		*(int*)((byte*)p + 4) = *(int*)_Val2;
		return p;
	}

	internal unsafe static std.Flag* ZeroFlag(std.Flag* p)
	{
		*(int*)p = 0;
		return p;
	}

	/// <summary>
	/// InitializeList sets this byte to 1 on the head; every loop in this part stops at a node
	/// where it is nonzero.
	/// </summary>
	internal unsafe static sbyte* NodeIsNilPtr(std.NodeTree._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 21);
	}

	internal unsafe static std.NodeTree._Node** NodeLeftPtr(std.NodeTree._Node* _Pnode)
	{
		return (std.NodeTree._Node**)_Pnode;
	}

	/// <summary>
	/// Returns the link at byte 4, which FindNode reads from the head as the root and which the
	/// iterator steps climb as the parent.
	/// </summary>
	internal unsafe static std.NodeTree._Node** NodeRightPtr(std.NodeTree._Node* _Pnode)
	{
		return (std.NodeTree._Node**)((byte*)_Pnode + 4);
	}

	/// <summary>
	/// Returns the link at byte 8, which FindNode and IncrementIterator follow toward larger keys.
	/// </summary>
	internal unsafe static std.NodeTree._Node** NodeParentPtr(std.NodeTree._Node* _Pnode)
	{
		return (std.NodeTree._Node**)((byte*)_Pnode + 8);
	}

	internal unsafe static std.NodePair* NodeValueRef(std.NodeTree._Node* _Pnode)
	{
		return (std.NodePair*)((byte*)_Pnode + 12);
	}

	/// <summary>
	/// The element count is stored at byte 8 of the list, and InitializeList sets it to 0.
	/// </summary>
	internal unsafe static uint ListSize(std.NodeList2* p)
	{
		return (uint)(*(int*)((byte*)p + 8));
	}

	/// <summary>
	/// Copies the argument block locally and returns p without writing any of its fields.
	/// </summary>
	internal unsafe static std.Storage* ConstructStorage(std.Storage* p, std.AllocArgs* _Parg, std.Allocator* _Al)
	{
		std.AllocArgs args = *_Parg;
		return p;
	}

	internal unsafe static int* PairFirstPtr(std.NodePair* _Val)
	{
		return (int*)_Val;
	}

	[SpecialName]
	internal unsafe static std.Allocator* AssignAllocator(std.Allocator* p, std.Allocator* s)
	{
		return p;
	}

	internal unsafe static void ReleaseNode(std.NodeDeleter* p, std.NodeTree._Node* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal unsafe static void NoOpNodeRelease(std.NodeDeleter* p, std.NodeTree._Node* _Ptr)
	{
	}

	internal unsafe static void NoOpNodeRef(std.NodeRef* p, std.NodeTree._Node** _Ptr)
	{
	}

	/// <summary>
	/// Forward step through IncrementIterator.
	/// </summary>
	internal unsafe static std.NodeList2.iterator* AdvanceIterator(std.NodeList2.iterator* p)
	{
		IncrementIterator((std.NodeList2.const_iterator*)p);
		return p;
	}

	internal unsafe static std.NodeList2.const_iterator* InitConstIterator(std.NodeList2.const_iterator* p, std.NodeTree._Node* _Pnode, std.NodeList2* _Plist)
	{
		*(int*)p = 0;
		*(int*)((byte*)p + 4) = (int)_Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)p = (int)_Plist;
		return p;
	}

	/// <summary>
	/// Moves to the previous node through DecrementIterator.
	/// </summary>
	internal unsafe static std.NodeList2.const_iterator* AdvanceConstIterator(std.NodeList2.const_iterator* p)
	{
		DecrementIterator(p);
		return p;
	}

	internal unsafe static sbyte* NodeColorPtr(std.NodeTree._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 20);
	}

	/// <summary>
	/// Returns a fixed limit for any list; p is not read.
	/// </summary>
	internal unsafe static uint MaxListSize(std.NodeList2* p)
	{
		return 536870911u;
	}

	internal unsafe static std.Holder* ConstructHolder(std.Holder* p, std.AllocArgs* _Parg, std.Allocator* _Al)
	{
		std.AllocArgs args = *_Parg;
		return p;
	}

	internal unsafe static std.NodeList2.const_iterator* IncrementConstIterator(std.NodeList2.const_iterator* p)
	{
		IncrementIterator(p);
		return p;
	}

	internal unsafe static std.NodeTree* ConstructTree(std.NodeTree* p, std.AllocArgs* _Parg, std.Allocator* _Al)
	{
		std.AllocArgs args = *_Parg;
		return p;
	}

	internal unsafe static uint MaxAllocSize(std.Allocator* p)
	{
		return 536870911u;
	}

	/// <summary>
	/// A null target slot is skipped; otherwise the 32-bit link in *_Val is copied into it.
	/// </summary>
	internal unsafe static void AssignNodePtr(std.NodeRef* p, std.NodeTree._Node** _Ptr, std.NodeTree._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)_Val;
		}
	}

	internal unsafe static std.Wrapper* ConstructWrapper(std.Wrapper* p, std.AllocArgs _Parg)
	{
		return p;
	}

	internal unsafe static void NoOpNodeDestroy(std.NodeTree._Node* _Ptr)
	{
	}

	internal unsafe static void NoOpNodePtrDestroy(std.NodeTree._Node** _Ptr)
	{
	}

	internal unsafe static std.NodeRef* ReturnRefFromAlloc(std.NodeRef* p, std.Allocator* s)
	{
		return p;
	}

	internal unsafe static std.NodeDeleter* ReturnDeleterFromAlloc(std.NodeDeleter* p, std.Allocator* s)
	{
		return p;
	}

	internal unsafe static void AssignNodeLink(std.NodeTree._Node** _Ptr, std.NodeTree._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)_Val;
		}
	}

	/// <summary>
	/// Allocates 24 bytes, enough for the three links, the pair at 12 and the bytes at 20 and 21;
	/// nothing is initialised until InitializeList fills the head.
	/// </summary>
	internal unsafe static std.NodeTree._Node* BuyHeadNode(std.NodeList2* p)
	{
		return (std.NodeTree._Node*)@new(24u);
	}

	/// <summary>
	/// Finds the node whose key equals *_Keyval, or the head when there is none. Nodes keep their
	/// left link at byte 0, parent at 4, right at 8, key at 12 and the nil flag at 21, as FreeNodes
	/// and InitializeList use them.
	/// </summary>
	internal unsafe static std.NodeTree._Node* FindNode(std.NodeList2* p, int* _Keyval)
	{
		byte* head = (byte*)(*(int*)((byte*)p + 4));
		byte* where = head;
		byte* node = (byte*)(*(int*)(head + 4));
		// Walks from the root and keeps the first node whose key is not less than the search key.
		// With keys 10, 20 and 30 and 20 at the root, a search for 25 goes right to 30. It records
		// 30 and goes left to a nil node, so the loop ends with where holding 30.
		while (*(sbyte*)(node + 21) == 0)
		{
			if (*NodeValuePtr((std.NodeTree._Node*)node) < *_Keyval)
			{
				node = (byte*)(*(int*)(node + 8));
			}
			else
			{
				where = node;
				node = (byte*)(*(int*)node);
			}
		}
		// Continuing that example, 25 is less than 30, so the result is the head. A search for 20
		// instead ends on node 20 and keeps it.
		if (where != head && *_Keyval < *NodeValuePtr((std.NodeTree._Node*)where))
		{
			where = head;
		}
		return (std.NodeTree._Node*)where;
	}

	/// <summary>
	/// Moves the iterator to the next node in key order; the head (end) stays where it is.
	/// </summary>
	internal unsafe static std.NodeList2.const_iterator* IncrementIterator(std.NodeList2.const_iterator* p)
	{
		byte* node = (byte*)(*(int*)((byte*)p + 4));
		if (*(sbyte*)(node + 21) != 0)
		{
			return p;
		}
		byte* next = (byte*)(*(int*)(node + 8));
		// With a right subtree present, the next key is that subtree's leftmost node, reached
		// through byte-0 links.
		if (*(sbyte*)(next + 21) == 0)
		{
			while (*(sbyte*)((byte*)(*(int*)next) + 21) == 0)
			{
				next = (byte*)(*(int*)next);
			}
		}
		else
		{
			// Otherwise the loop climbs byte-4 links while the current node is its parent's byte-8
			// child. With 20 at the root and children 10 and 30, starting from 10 stops at 20.
			// Starting from 30 climbs past 20 to the head, so the iterator reaches the end.
			while (*(sbyte*)((next = (byte*)(*(int*)(node + 4))) + 21) == 0 && node == (byte*)(*(int*)(next + 8)))
			{
				node = next;
			}
		}
		*(int*)((byte*)p + 4) = (int)next;
		return p;
	}

	/// <summary>
	/// Moves the iterator to the previous node in key order; from the head (end) it goes to the last
	/// node, which the head's right link holds.
	/// </summary>
	internal unsafe static std.NodeList2.const_iterator* DecrementIterator(std.NodeList2.const_iterator* p)
	{
		byte* node = (byte*)(*(int*)((byte*)p + 4));
		byte* prev;
		if (*(sbyte*)(node + 21) != 0)
		{
			prev = (byte*)(*(int*)(node + 8));
		}
		else if (*(sbyte*)((prev = (byte*)(*(int*)node)) + 21) == 0)
		{
			// With a left subtree present, the previous key is that subtree's rightmost node,
			// reached through byte-8 links.
			while (*(sbyte*)((byte*)(*(int*)(prev + 8)) + 21) == 0)
			{
				prev = (byte*)(*(int*)(prev + 8));
			}
		}
		else
		{
			// Otherwise the loop climbs while the node is its parent's byte-0 child. The first
			// parent reached from its byte-8 side is the predecessor; reaching the nil head means
			// there was none.
			while (*(sbyte*)((prev = (byte*)(*(int*)(node + 4))) + 21) == 0 && node == (byte*)(*(int*)prev))
			{
				node = prev;
			}
		}
		*(int*)((byte*)p + 4) = (int)prev;
		return p;
	}
}
