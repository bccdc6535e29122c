/*
 * Implements the dispose pattern: public Dispose runs the managed cleanup path, then suppresses
 * finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;

namespace ImporterWrapper
{
#pragma warning disable 0420
	public partial class CVirtualWndWrapper : IDisposable
	{
		private unsafe CDeviceObserverImpl* m_callback;

		public CVirtualWndWrapper()
		{
		}

		private unsafe void DisposeManaged()
		{
			CDeviceObserverImpl* ptr = m_callback;
			if (ptr != null)
			{
				Module1.FreeDeviceObserverHandle((ObserverHandle*)((nint)ptr + 4));
				Module1.delete(ptr);
				m_callback = null;
			}
		}

        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool p
        )
        {
            // Managed cleanup runs only when p is true, which public Dispose always passes.
            if (p)
            {
                DisposeManaged();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
	}
}
