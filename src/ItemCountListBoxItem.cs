/*
 * Pairs a message with a count and displays them joined by one space, so "Items" and 5 give "Items
 * 5".
 */
using System.Windows.Forms;

namespace IPPHONE4WINDOWS
{
    public class ItemCountListBoxItem
    {
        private int m_nCount;
        private string m_sMessage = string.Empty;
        public ItemCountListBoxItem(string Msg,int Count)
        {
            this.m_sMessage = Msg;
            this.m_nCount = Count;
        }
        public override string ToString()
        {
            return this.m_sMessage + " " + this.m_nCount.ToString();
        }
    }
}
