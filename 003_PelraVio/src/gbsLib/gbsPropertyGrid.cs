using System.Collections.Generic;
using System.Windows.Forms;

namespace gbsLib
{
    /// <summary>
    /// Shows one page per page type, one below the other, each page a PropertyGrid that shows the
    /// bindings of its type.
    /// </summary>
    class gbsPropertyGrid : UserControl
    {
        private readonly bool m_fToolbarVisible;
        private readonly bool m_fHelpVisible;
        private readonly bool m_fCommandsVisible;
        private readonly TableLayoutPanel m_pnlPages;
        private readonly Dictionary<gbsPropertyType, PropertyGrid> m_mapPages = new Dictionary<gbsPropertyType, PropertyGrid>();

        /// <summary>
        /// The flags set the toolbar, the help pane and the commands pane of every page.
        /// </summary>
        public gbsPropertyGrid(bool _fToolbarVisible, bool _fHelpVisible, bool _fCommandsVisible)
        {
            m_fToolbarVisible = _fToolbarVisible;
            m_fHelpVisible = _fHelpVisible;
            m_fCommandsVisible = _fCommandsVisible;
            m_pnlPages = new TableLayoutPanel();
            m_pnlPages.Dock = DockStyle.Fill;
            m_pnlPages.ColumnCount = 1;
            Controls.Add(m_pnlPages);
        }

        /// <summary>
        /// The bindings shown on the HI page, or null.
        /// </summary>
        public gbsProperties PropertiesHI
        {
            get { return PageProperties(gbsPropertyType.HI); }
        }

        /// <summary>
        /// The bindings shown on the TW page, or null.
        /// </summary>
        public gbsProperties PropertiesTW
        {
            get { return PageProperties(gbsPropertyType.TW); }
        }

        /// <summary>
        /// Replaces the pages with one new page per type, in list order.
        /// </summary>
        public void AddPages(IList<gbsPropertyType> _lstPageIds)
        {
            while (m_pnlPages.Controls.Count > 0)
                m_pnlPages.Controls[0].Dispose();
            m_pnlPages.RowStyles.Clear();
            m_mapPages.Clear();

            m_pnlPages.RowCount = _lstPageIds.Count;
            foreach (gbsPropertyType kPageId in _lstPageIds)
            {
                PropertyGrid grid = new PropertyGrid();
                grid.Dock = DockStyle.Fill;
                grid.ToolbarVisible = m_fToolbarVisible;
                grid.HelpVisible = m_fHelpVisible;
                grid.CommandsVisibleIfAvailable = m_fCommandsVisible;
                m_pnlPages.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / _lstPageIds.Count));
                m_pnlPages.Controls.Add(grid);
                m_mapPages[kPageId] = grid;
            }
        }

        /// <summary>
        /// Shows the bindings on the page of their type; without such a page nothing is shown.
        /// </summary>
        public void SetProperties(gbsProperties _gbsProperties)
        {
            PropertyGrid grid;
            if (m_mapPages.TryGetValue(_gbsProperties.Type, out grid))
                grid.SelectedObject = _gbsProperties;
        }

        private gbsProperties PageProperties(gbsPropertyType _kPageId)
        {
            PropertyGrid grid;
            if (m_mapPages.TryGetValue(_kPageId, out grid))
                return grid.SelectedObject as gbsProperties;
            return null;
        }
    }
}
