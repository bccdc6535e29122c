/*
 * AtlHandle is a 4-byte value whose Assign and Release hand the work to Module1.CopyValue and
 * Module1.ReleaseAtlHandle; the other two structs have no fields.
 */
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
			Module1.CopyValue(p, s);
		}

		[SpecialName]
		public unsafe static void Release(AtlHandle* p)
		{
			Module1.ReleaseAtlHandle(p);
		}
	}

	internal struct NativeStringValue { }

	internal struct IAtlStringMgr { }
}
