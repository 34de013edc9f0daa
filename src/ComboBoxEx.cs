using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UCClientUI.Controls
{
    /// <summary>
    /// A ComboBox that keeps its whole list in AllItems. Items added with pinLast stay at the end
    /// of the list even when Sorted is on (e.g. "(Other application...)").
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        private List<object> m_AllItems = new List<object>();
        private List<object> m_PinnedItems = new List<object>();
        private bool m_Sorted;

        /// <summary>
        /// Sorts the list by item text, pinned items excepted.
        /// </summary>
        public new bool Sorted
        {
            get { return m_Sorted; }
            set
            {
                m_Sorted = value;
                if (m_AllItems.Count > 0)
                    FillItems();
            }
        }

        /// <summary>
        /// Every item of the list; setting it replaces the list.
        /// </summary>
        public List<object> AllItems
        {
            get { return m_AllItems; }
            set
            {
                m_AllItems = value ?? new List<object>();
                m_PinnedItems.Clear();
                FillItems();
            }
        }

        public void AddItem(object item, bool pinLast = false)
        {
            m_AllItems.Add(item);
            if (pinLast)
                m_PinnedItems.Add(item);
            Items.Insert(IndexFor(item, pinLast), item);
        }

        /// <summary>
        /// Shows the whole list again with nothing selected.
        /// </summary>
        public void Reset()
        {
            FillItems();
            SelectedIndex = -1;
        }

        private void FillItems()
        {
            BeginUpdate();
            Items.Clear();
            foreach (object item in m_AllItems)
            {
                bool pinned = m_PinnedItems.Contains(item);
                Items.Insert(IndexFor(item, pinned), item);
            }
            EndUpdate();
        }

        private int IndexFor(object item, bool pinLast)
        {
            if (pinLast)
                return Items.Count;
            int end = Items.Count;
            while (end > 0 && m_PinnedItems.Contains(Items[end - 1]))
                end -= 1;
            if (!m_Sorted)
                return end;
            string text = GetItemText(item);
            for (int i = 0; i < end; i++)
            {
                if (string.Compare(text, GetItemText(Items[i]), StringComparison.CurrentCulture) < 0)
                    return i;
            }
            return end;
        }
    }
}
