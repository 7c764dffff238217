using System.Windows.Forms;
using Konektor.PrestaShop.UI.Shared;

namespace Konektor.PrestaShop
{
    public class ListBoxUI : ListBox
    {
        public ListBoxUI()
            :base()
        {

        }

        //Této hodnoty budeme využívat pro správu multithreadingu
        public OnUIThread OnUIThread { get; set; }

        /// <summary>
        /// Without OnUIThread the item is added directly, which Windows Forms only allows on the
        /// thread that created the list box.
        /// </summary>
        public void AddItemUI(string item)
        {
            //Zkontrolujeme že je tato hodnota nainicializována
            if (OnUIThread != null)
                OnUIThread.AddListBoxItem(this, item);
            else
                this.Items.Add(item);
        }

        public void RemoveAllItem()
        {
            this.Items.Clear();
        }
    }
}
