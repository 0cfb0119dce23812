using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Support
{
    /// <summary>
    /// A key press and clicks on a row header handed to a control as the message loop hands over
    /// the window messages (PreProcessMessage, then the control's WndProc).
    /// </summary>
    public static class GridInput
    {
        private const int WM_KEYDOWN = 0x100, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202, WM_RBUTTONDOWN = 0x204, WM_RBUTTONUP = 0x205;

        public static void Press(Control control, Keys key)
        {
            Message m = Message.Create(control.Handle, WM_KEYDOWN, (IntPtr)key, IntPtr.Zero);
            if (!control.PreProcessMessage(ref m))
            {
                Send(control, m);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Presses and releases the mouse button on the header of the grid's row.
        /// </summary>
        public static void ClickRowHeader(DataGridView grid, int row, MouseButtons button)
        {
            Rectangle cells = grid.GetRowDisplayRectangle(row, true);
            IntPtr point = (IntPtr)(((cells.Top + cells.Height / 2) << 16) | (grid.RowHeadersWidth / 2));
            bool left = button == MouseButtons.Left;
            Send(grid, Message.Create(grid.Handle, left ? WM_LBUTTONDOWN : WM_RBUTTONDOWN, (IntPtr)(left ? 1 : 2), point));
            Send(grid, Message.Create(grid.Handle, left ? WM_LBUTTONUP : WM_RBUTTONUP, IntPtr.Zero, point));
            Application.DoEvents();
        }

        /// <summary>
        /// Hands the window message to the control's WndProc.
        /// </summary>
        public static void Send(Control control, Message m)
        {
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { m });
        }
    }
}
