/*
 * Wraps a raw window handle so it can be passed where Windows Forms expects an IWin32Window.
 */
using System;
using System.Windows.Forms;

namespace SolsaFen.Project
{
    public class WindowWrapper : IWin32Window
    {
        private readonly IntPtr _hwnd;

        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    }
}
