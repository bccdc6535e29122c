/*
 * Implements the importer wrapper for an unknown device type. Each bool override returns true, and
 * each void override does nothing, so callers carry on as if every step worked while no import
 * runs. The real work is cleanup of natively allocated callback and init-info objects, done by
 * Dispose before it hands off to the base class. A helper copies a managed string into unmanaged
 * memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace ImporterWrapper
{
	public class CIUnKnownImporterWrapper : CIDCFImporterWrapper
	{
		private unsafe CDCFCallback* m_callback;

		private unsafe CDCFCallback* m_cpyCallBack;

		private unsafe CDCFCallback* m_powerCallback;

		private unsafe ImportEntry* m_pList;

		private bool m_importpicture;

		private unsafe INITINFO* m_pinitInfo;

		private unsafe void ReleaseOnDispose()
		{
			// Each callback is destructed before its memory is freed. Each field is nulled after
			// freeing, so a repeated release skips it.
			CDCFCallback* ptr = m_callback;
			if (ptr != null)
			{
				Module1.DestructDcfCallback(ptr);
				Module1.delete(ptr);
				m_callback = null;
			}
			INITINFO* ptr2 = m_pinitInfo;
			if (ptr2 != null)
			{
				// The init info is only deleted; no destructor helper runs on it, unlike the
				// callbacks.
				Module1.delete(ptr2);
				m_pinitInfo = null;
			}
			CDCFCallback* ptr3 = m_cpyCallBack;
			if (ptr3 != null)
			{
				Module1.DestructDcfCallback(ptr3);
				Module1.delete(ptr3);
				m_cpyCallBack = null;
			}
		}

		private unsafe void ReleaseOnFinalize()
		{
			CDCFCallback* ptr = m_callback;
			if (ptr != null)
			{
				Module1.DestructDcfCallback(ptr);
				Module1.delete(ptr);
				m_callback = null;
			}
			INITINFO* ptr2 = m_pinitInfo;
			if (ptr2 != null)
			{
				Module1.delete(ptr2);
				m_pinitInfo = null;
			}
			CDCFCallback* ptr3 = m_cpyCallBack;
			if (ptr3 != null)
			{
				Module1.DestructDcfCallback(ptr3);
				Module1.delete(ptr3);
				m_cpyCallBack = null;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool StartFindDCFDrives()
		{
			// Returns success without searching, so callers treat drive discovery as started.
			return true;
		}

		public override void RemoveImportedContents()
		{
		}

		public override void DetatchObserver(IDCFCallback p)
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool InitCopyManager()
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool InitDCFFinder()
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool UnInitDCFFinder()
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool UnInitCopyManager()
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool InitImporter()
		{
			return true;
		}

		public override void AttachPowerObserver(IDCFCallback p)
		{
		}

		public override void DetachPowerObserver(IDCFCallback p)
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool GetProgressInfo(ProgressInfo info)
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool WaitForThreadOver()
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool SetFlags(powerStatus status)
		{
			return true;
		}

		private unsafe ushort* GetUnmanagedString(string s)
		{
			ushort* ptr = null;
			try
			{
				// The returned block lives in unmanaged memory that the caller owns and must
				// release with Marshal.FreeHGlobal. If ArgumentException is thrown, the method
				// returns null.
				ptr = (ushort*)(void*)Marshal.StringToHGlobalAuto(s);
			}
			catch (ArgumentException)
			{
			}
			return ptr;
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
			if (p)
			{
				// The finally makes sure the base class still disposes if releasing the native
				// objects throws. The flag is passed through so the base knows whether this is a
				// Dispose call or a finalizer.
				try
				{
					ReleaseOnDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseOnFinalize();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
