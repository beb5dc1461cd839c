// Plain stand-in for the Viewer of the commercial ActiveReports engine: shows the pages of a
// report document one at a time, with buttons to move between them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataDynamics.ActiveReports.Viewer
{
    public class ReportViewerSettings
    {
        internal Action PageChanged;
        private int currentPage;

        public int CurrentPage
        {
            get { return currentPage; }
            set
            {
                currentPage = value;
                if (PageChanged != null)
                    PageChanged();
            }
        }

        /// <summary>
        /// MultiplePageCols and MultiplePageRows are only stored in this stub and the viewer still
        /// shows one page at a time, whereas the ActiveReports viewer lays out that grid of pages.
        /// </summary>
        public int MultiplePageCols { get; set; }
        public int MultiplePageRows { get; set; }
    }

    /// <summary>
    /// Text and Width are only stored here; this stub draws no table of contents pane, unlike the
    /// ActiveReports viewer.
    /// </summary>
    public class TableOfContentsSettings
    {
        public string Text { get; set; }
        public int Width { get; set; }
    }

    public class Viewer : UserControl
    {
        private readonly Panel toolbar = new Panel();
        private readonly Button previous = new Button();
        private readonly Button next = new Button();
        private readonly System.Windows.Forms.Label pageLabel = new System.Windows.Forms.Label();
        private readonly Panel pageArea = new Panel();
        private readonly PagePanel pagePanel = new PagePanel();
        private Document.Document document;

        public Viewer()
        {
            ReportViewer = new ReportViewerSettings();
            ReportViewer.PageChanged = ShowPage;
            TableOfContents = new TableOfContentsSettings();
            toolbar.Dock = DockStyle.Top;
            toolbar.Height = 32;
            previous.Text = "<";
            previous.SetBounds(4, 4, 32, 24);
            previous.Click += (s, e) => ReportViewer.CurrentPage--;
            next.Text = ">";
            next.SetBounds(40, 4, 32, 24);
            next.Click += (s, e) => ReportViewer.CurrentPage++;
            pageLabel.SetBounds(80, 8, 200, 20);
            toolbar.Controls.AddRange(new Control[] { previous, next, pageLabel });
            pageArea.Dock = DockStyle.Fill;
            pageArea.AutoScroll = true;
            pageArea.BackColor = Color.Gray;
            pageArea.Controls.Add(pagePanel);
            Controls.Add(pageArea);
            Controls.Add(toolbar);
        }

        public ReportViewerSettings ReportViewer { get; private set; }
        public TableOfContentsSettings TableOfContents { get; private set; }

        public Panel Toolbar
        {
            get { return toolbar; }
        }

        public Document.Document Document
        {
            get { return document; }
            set
            {
                document = value;
                ReportViewer.CurrentPage = 0;
            }
        }

        private void ShowPage()
        {
            int count = document == null ? 0 : document.Pages.Count;
            if (count == 0)
            {
                pagePanel.Page = null;
                pageLabel.Text = "";
                return;
            }
            int index = Math.Max(0, Math.Min(count - 1, ReportViewer.CurrentPage));
            if (index != ReportViewer.CurrentPage)
            {
                ReportViewer.CurrentPage = index;
                return;
            }
            pagePanel.Page = document.Pages[index];
            pagePanel.SetBounds(10, 10, (int)pagePanel.Page.Size.Width, (int)pagePanel.Page.Size.Height);
            pagePanel.Invalidate();
            pageLabel.Text = (index + 1) + " / " + count;
            previous.Enabled = index > 0;
            next.Enabled = index < count - 1;
        }

        private class PagePanel : Panel
        {
            public Document.Page Page;

            public PagePanel()
            {
                BackColor = Color.White;
                DoubleBuffered = true;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (Page == null)
                    return;
                foreach (Document.PageItem item in Page.Items)
                    e.Graphics.DrawString(item.Text, item.Font, Brushes.Black, item.Bounds);
            }
        }
    }
}
