// Plain stand-in for the commercial ActiveReports engine (a renderer; no registry serves it):
// a report has a page header and a detail section of labels and text boxes; Run() lays the
// header and one detail band per row of DataSource out into pages of its Document.
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace DataDynamics.ActiveReports
{
    public class Label
    {
        public Label()
        {
            Font = new Font("MS UI Gothic", 10f);
        }

        public string Text { get; set; }
        public string DataField { get; set; }
        public RectangleF Bounds { get; set; }
        public Font Font { get; set; }
    }

    public class TextBox : Label
    {
    }

    public class Section
    {
        public Section()
        {
            Controls = new List<Label>();
        }

        public float Height { get; set; }
        public List<Label> Controls { get; private set; }
    }

    public class ActiveReport
    {
        public ActiveReport()
        {
            PageHeader = new Section();
            Detail = new Section();
            PageSize = new SizeF(1123f, 794f);
            Margin = 40f;
        }

        public Section PageHeader { get; private set; }
        public Section Detail { get; private set; }
        public object DataSource { get; set; }
        public SizeF PageSize { get; set; }
        public float Margin { get; set; }
        public Document.Document Document { get; private set; }

        public void Run()
        {
            Document = new Document.Document();
            Document.Page page = NewPage();
            float y = Margin + PageHeader.Height;
            // Only a DataTable gives detail rows in this stub; any other DataSource, such as a
            // DataSet or DataView, leaves just the header page, whereas ActiveReports binds those
            // sources as well.
            DataTable table = DataSource as DataTable;
            if (table == null)
                return;
            foreach (DataRow row in table.Rows)
            {
                if (y + Detail.Height > PageSize.Height - Margin)
                {
                    page = NewPage();
                    y = Margin + PageHeader.Height;
                }
                Place(page, Detail, y, row);
                y += Detail.Height;
            }
        }

        private Document.Page NewPage()
        {
            Document.Page page = new Document.Page(PageSize);
            Document.Pages.Add(page);
            Place(page, PageHeader, Margin, null);
            return page;
        }

        private void Place(Document.Page page, Section section, float top, DataRow row)
        {
            foreach (Label control in section.Controls)
            {
                string text = row != null && !string.IsNullOrEmpty(control.DataField) ? row[control.DataField].ToString() : control.Text;
                RectangleF bounds = control.Bounds;
                bounds.Offset(Margin, top);
                page.Items.Add(new Document.PageItem(text ?? "", bounds, control.Font));
            }
        }
    }
}

namespace DataDynamics.ActiveReports.Document
{
    public class PageItem
    {
        public PageItem(string text, RectangleF bounds, Font font)
        {
            Text = text;
            Bounds = bounds;
            Font = font;
        }

        public string Text { get; private set; }
        public RectangleF Bounds { get; private set; }
        public Font Font { get; private set; }
    }

    public class Page
    {
        public Page(SizeF size)
        {
            Size = size;
            Items = new List<PageItem>();
        }

        public SizeF Size { get; private set; }
        public List<PageItem> Items { get; private set; }
    }

    public class Document
    {
        public Document()
        {
            Pages = new List<Page>();
        }

        public List<Page> Pages { get; private set; }
    }
}
