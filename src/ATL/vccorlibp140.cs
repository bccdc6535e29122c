using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct AtlHandle
	{
		[SpecialName]
		public unsafe static void Assign(AtlHandle* p, AtlHandle* s)
		{
			Module1.bqy(p, s);
		}

		[SpecialName]
		public unsafe static void Release(AtlHandle* p)
		{
			Module1.brg(p);
		}
	}
}

namespace std
{
	internal struct CopyHolder
	{
		[SpecialName]
		public unsafe static void AssignFrom(CopyHolder* p, CopyHolder* s)
		{
			Module1.bqn(p, s);
		}
	}

	internal struct ValueTraits
	{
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
			Module1.bqo(p, s);
		}
	}

	internal struct IteratorTraits
	{
		[SpecialName]
		public unsafe static void AssignIterator(IteratorTraits* p, IteratorTraits* s)
		{
		}
	}
}
