/*
 * Abstract importer contract: subclasses supply the finder, copy-manager, progress, flag, cleanup
 * and observer operations, each boolean result marshalled as a single byte, while the public
 * Dispose runs the virtual Dispose(true) and then suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace ImporterWrapper
{
	public abstract class CIDCFImporterWrapper : IDisposable
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool InitImporter();

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool InitDCFFinder();

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool StartFindDCFDrives();

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool UnInitDCFFinder();

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool InitCopyManager();

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool UnInitCopyManager();

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool GetProgressInfo(ProgressInfo info);

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool SetFlags(powerStatus status);

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool WaitForThreadOver();

		public abstract void RemoveImportedContents();

		public abstract void DetatchObserver(IDCFCallback p);

		public abstract void AttachPowerObserver(IDCFCallback p);

		public abstract void DetachPowerObserver(IDCFCallback p);

		/// <summary>
		/// Does nothing at this level; an override receives true here when called through the
		/// public Dispose.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			// Dispose(true) has already run by this point, so the finalizer is not needed.
			GC.SuppressFinalize(this);
		}
	}
}
