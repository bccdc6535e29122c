/*
 * Creates a child preview window inside a given parent and returns its handle. BuildWindowCore
 * registers a window class on its first call only, and keeps the procedure delegate in a static
 * field. That procedure handles paint messages itself and passes every other message to
 * DefWindowProcW. Each call then creates a child window at the stored position and size.
 */
using System;
using System.Runtime.InteropServices;

namespace ImporterWrapper
{
    public unsafe partial class CPreviewHwndHost
    {
        private delegate int PreviewWndProc(WindowHandle* hWnd, uint message, uint wParam, int lParam);

        // The window class is registered once; its procedure is kept here so that it lives as long as the windows.
        private static PreviewWndProc s_wndProc;

        private static int PreviewWindowProc(WindowHandle* hWnd, uint message, uint wParam, int lParam)
        {
            // Calling BeginPaint and EndPaint with nothing drawn between them marks the area
            // valid; without this pair Windows keeps resending the paint message.
            if (message == 0x000F) // WM_PAINT
            {
                tagPAINTSTRUCT ps;
                Module1.BeginPaint(hWnd, &ps);
                Module1.EndPaint(hWnd, &ps);
                return 0;
            }
            return Module1.DefWindowProcW(hWnd, message, wParam, lParam);
        }

        //////////////////////////////////////////////////////////////////////
        // 概  要  親ウインドウの中にプレビューウインドウを作成する
        // 戻り値  プレビューウインドウのハンドル
        //////////////////////////////////////////////////////////////////////
        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            m_hWndParent = (WindowHandle*)hwndParent.Handle;
            HINSTANCE__* hInstance = (HINSTANCE__*)Marshal.GetHINSTANCE(typeof(CPreviewHwndHost).Module);
            // The class name is pinned only inside this block, and both RegisterClassW and
            // CreateWindowExW read it there.
            fixed (char* className = "PreviewHwndHost")
            {
                // A null s_wndProc means the class is not registered yet; later calls skip this
                // block and reuse the registered class.
                if (s_wndProc == null)
                {
                    s_wndProc = PreviewWindowProc;
                    tagWNDCLASSW wc = default(tagWNDCLASSW);
                    wc.lpfnWndProc = (void*)Marshal.GetFunctionPointerForDelegate(s_wndProc);
                    wc.hInstance = hInstance;
                    wc.hCursor = Module1.LoadCursorW(null, (ushort*)32512); // IDC_ARROW
                    wc.hbrBackground = Module1.GetStockObject(4); // BLACK_BRUSH
                    wc.lpszClassName = (ushort*)className;
                    Module1.RegisterClassW(&wc);
                }
                // WS_CHILD | WS_VISIBLE
                m_hWnd = Module1.CreateWindowExW(0, (ushort*)className, null, 0x50000000, m_topLeftX, m_topLeftY, m_width, m_height, m_hWndParent, null, hInstance, null);
            }
            // The child handle is also kept in m_hWnd, alongside the parent in m_hWndParent.
            return new HandleRef(this, (IntPtr)m_hWnd);
        }
    }
}
