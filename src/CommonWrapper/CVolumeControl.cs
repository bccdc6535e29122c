/*
 * Wraps one natively allocated audio control object in a managed, disposable class. The
 * constructor allocates and constructs the object, and each volume or mute method forwards to a
 * native helper on that pointer. Every method returns 0 when the native call reports true and 1
 * when it reports false or no native object exists. Disposal releases and frees the object, then
 * nulls the field, so later calls take the failure path.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace CommonWrapper
{
	public class CVolumeControl : IDisposable
	{
		/// <summary>
		/// Null until construction succeeds and again after disposal; every public method checks it
		/// before any native call.
		/// </summary>
		private unsafe SonyVzAudioControl* m_pSonyVzAudioControl;

		public unsafe CVolumeControl()
		{
			m_pSonyVzAudioControl = null;
			// The 4-byte block is freed in the finally only if ConstructAudioControl throws,
			// because flag is set only after that call returns. A null allocation leaves the field
			// null.
			SonyVzAudioControl* ptr = (SonyVzAudioControl*)Module1.@new(4u);
			bool flag = false;
			SonyVzAudioControl* ptr2;
			try
			{
				if (ptr != null)
				{
					ptr2 = Module1.ConstructAudioControl(ptr);
					flag = true;
				}
				else
				{
					ptr2 = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr);
				}
			}
			m_pSonyVzAudioControl = ptr2;
		}

		private unsafe void ReleaseOnDispose()
		{
			SonyVzAudioControl* ptr = m_pSonyVzAudioControl;
			if (ptr != null)
			{
				Module1.ReleaseAudioControl(ptr);
				Module1.delete(ptr);
			}
			m_pSonyVzAudioControl = null;
		}

		private unsafe void ReleaseOnFinalize()
		{
			SonyVzAudioControl* ptr = m_pSonyVzAudioControl;
			if (ptr != null)
			{
				Module1.ReleaseAudioControl(ptr);
				Module1.delete(ptr);
			}
			m_pSonyVzAudioControl = null;
		}

		public unsafe int Init(WindowHandle* hWnd)
		{
			int result;
			if (null != m_pSonyVzAudioControl)
			{
				// The native result true maps to 0 and false to 1.
				result = Module1.AttachAudioControlWindow(m_pSonyVzAudioControl, hWnd) ? 0 : 1;
			}
			else
			{
				result = 1;
			}
			return result;
		}

		public unsafe int UnInit()
		{
			int result;
			if (null != m_pSonyVzAudioControl)
			{
				result = Module1.UninitAudioControl(m_pSonyVzAudioControl) ? 0 : 1;
			}
			else
			{
				result = 1;
			}
			return result;
		}

		public unsafe int GetVolume(int* pValue)
		{
			if (null == pValue)
			{
				// A null output pointer returns this negative code at once, before anything is
				// written.
				return -2147467261;
			}
			*pValue = 0;
			// *pValue was already zeroed, so with no native object the caller still reads 0, with
			// result 1.
			int num = 1;
			if (null != m_pSonyVzAudioControl)
			{
				num = Module1.GetAudioControlVolume(m_pSonyVzAudioControl, pValue) ? 0 : 1;
			}
			return num;
		}

		public unsafe int SetVolume(int lValue)
		{
			// Clamps to 0..100 before forwarding: 150 becomes 100 and -5 becomes 0.
			if (lValue > 100)
			{
				lValue = 100;
			}
			else if (lValue < 0)
			{
				lValue = 0;
			}
			int num = 1;
			if (null != m_pSonyVzAudioControl)
			{
				num = Module1.SetAudioControlVolume(m_pSonyVzAudioControl, lValue) ? 0 : 1;
			}
			return num;
		}

		public unsafe int SetMute([MarshalAs(UnmanagedType.U1)] bool bIsMute)
		{
			int num = 1;
			if (null != m_pSonyVzAudioControl)
			{
				num = Module1.SetAudioControlMute(m_pSonyVzAudioControl, bIsMute) ? 0 : 1;
			}
			return num;
		}

		public unsafe int GetMute(bool* pIsMute)
		{
			if (null == pIsMute)
			{
				return -2147467261;
			}
			// Unlike GetVolume, *pIsMute is left unwritten when there is no native object.
			if (m_pSonyVzAudioControl != null)
			{
				*pIsMute = Module1.IsAudioControlMuted(m_pSonyVzAudioControl);
				return 0;
			}
			return 1;
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
			// Each branch releases and frees the native object and nulls the field, so a second
			// call finds null and does nothing.
			if (p)
			{
				SonyVzAudioControl* ptr = m_pSonyVzAudioControl;
				if (ptr != null)
				{
					Module1.ReleaseAudioControl(ptr);
					Module1.delete(ptr);
				}
				m_pSonyVzAudioControl = null;
			}
			else
			{
				ReleaseOnFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
