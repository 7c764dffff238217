/*
 * Runs small changes to WinForms controls on the thread that owns the control given to the
 * constructor, so worker threads can add list box items, toggle Enabled or set a button's
 * FlatStyle.
 */
using System.Windows.Forms;

namespace Konektor.PrestaShop.UI.Shared
{
    public class OnUIThread
    {
        private Control _control;

        public OnUIThread(Control control)
        {
            _control = control;
        }

        #region Methods

        public void AddListBoxItem(ListBox control, string message)
        {
            // Invoke blocks the caller until the owning thread has run the delegate.
            _control.Invoke((System.Action)(() => { control.Items.Add(message); }));
        }

        public void SetControlEnable (Control control, bool enable)
        {
            _control.Invoke((System.Action)(() => { control.Enabled = enable; }));
        }

        public void SetButtonFlateStyle (Button control, FlatStyle flatStyle)
        {
            _control.Invoke((System.Action)(() => { control.FlatStyle = flatStyle; }));
        }

        #endregion Methods
    }
}
