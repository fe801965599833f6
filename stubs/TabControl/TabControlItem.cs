// Stand-in for the third-party tab control's page (TabControl.TabControlItem): a panel with the
// title its tab shows.
using System.Windows.Forms;

namespace TabControl
{
    public class TabControlItem : Panel
    {
        private string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
    }
}
