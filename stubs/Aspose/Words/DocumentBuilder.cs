// Stand-in for Aspose.Words.DocumentBuilder keeping only the members OBROVIA calls: a cursor
// on one paragraph that can move to a section, a header/footer or a table cell, and write
// runs, a PAGE field, a paragraph break, builder tables and images there. A paragraph break
// does not split existing content: it starts a new empty paragraph after the current one.
using System.Collections.Generic;
using System.Linq;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    public class DocumentBuilder
    {
        private Paragraph _paragraph;
        private int _writeIndex = -1; // position in _paragraph for the next run; -1 = at the end
        private Table _table;
        private Row _row;
        private Paragraph _afterTable;
        private readonly Stack<Font> _fonts = new Stack<Font>();

        public DocumentBuilder(Document doc)
        {
            Document = doc;
            MoveToSection(0);
        }

        public Document Document { get; }
        public Section CurrentSection { get; private set; }
        public PageSetup PageSetup { get { return CurrentSection.PageSetup; } }
        public Font Font { get; private set; } = new Font { Name = "Times New Roman", Size = 12 };
        public ParagraphFormat ParagraphFormat { get { return _paragraph.ParagraphFormat; } }

        public void MoveToSection(int sectionIndex)
        {
            CurrentSection = Document.Sections[sectionIndex];
            MoveTo(CurrentSection.Body, true);
        }

        public void MoveToHeaderFooter(HeaderFooterType headerFooterType)
        {
            var hf = CurrentSection.ChildNodes.OfType<HeaderFooter>().FirstOrDefault(h => h.HeaderFooterType == headerFooterType);
            if (hf == null)
            {
                hf = new HeaderFooter(Document, headerFooterType);
                CurrentSection.ChildNodes.Add(hf);
            }
            MoveTo(hf, false);
        }

        /// <summary>The story (body or header/footer) that holds the cursor.</summary>
        public Story CurrentStory
        {
            get
            {
                CompositeNode node = _paragraph.ParentNode;
                while (!(node is Story))
                {
                    node = node.ParentNode;
                }
                return (Story)node;
            }
        }

        /// <summary>The table index counts the tables of the current story.</summary>
        public void MoveToCell(int tableIndex, int rowIndex, int columnIndex, int characterIndex)
        {
            var table = CurrentStory.Tables[tableIndex];
            MoveTo(table.Rows[rowIndex].Cells[columnIndex], true);
            _writeIndex = characterIndex == 0 ? 0 : -1;
        }

        public void Write(string text)
        {
            AddRun(new Run(Document) { Text = text, Font = Font.Clone() });
        }

        /// <summary>Writes a simple field (only PAGE is used); Word computes its value.</summary>
        public void InsertField(string fieldCode)
        {
            AddRun(new Run(Document) { FieldCode = fieldCode, Font = Font.Clone() });
        }

        /// <summary>The new paragraph takes the current paragraph's format.</summary>
        public void InsertBreak(BreakType breakType)
        {
            var paragraph = new Paragraph(Document) { ParagraphFormat = _paragraph.ParagraphFormat.Clone() };
            _paragraph.ParentNode.InsertAfter(paragraph, _paragraph);
            _paragraph = paragraph;
            _writeIndex = -1;
        }

        public void PushFont()
        {
            _fonts.Push(Font.Clone());
        }
        public void PopFont()
        {
            if (_fonts.Count > 0)
            {
                Font = _fonts.Pop();
            }
        }

        public Table StartTable()
        {
            _table = new Table(Document);
            _afterTable = _paragraph;
            _paragraph.ParentNode.InsertBefore(_table, _paragraph);
            return _table;
        }

        public Cell InsertCell()
        {
            if (_row == null)
            {
                _row = new Row(Document);
                _table.Rows.Add(_row);
            }
            var cell = new Cell(Document);
            _row.Cells.Add(cell);
            MoveTo(cell, true);
            return cell;
        }

        public Row EndRow()
        {
            var row = _row;
            _row = null;
            return row;
        }

        public Table EndTable()
        {
            var table = _table;
            _paragraph = _afterTable;
            _writeIndex = -1;
            return table;
        }

        /// <summary>Inserts an inline image from a file, width and height in points.</summary>
        public Shape InsertImage(string fileName, double width, double height)
        {
            var shape = new Shape(Document, ShapeType.Image) { WrapType = WrapType.Inline };
            using (var image = System.Drawing.Image.FromFile(fileName))
            {
                shape.ImageData.SetImage(image);
            }
            shape.SetSize(width, height);
            AddRun(shape);
            return shape;
        }

        private void AddRun(Node node)
        {
            if (_writeIndex < 0)
            {
                _paragraph.ChildNodes.Add(node);
            }
            else
            {
                _paragraph.Insert(_writeIndex++, node);
            }
        }

        // Puts the cursor at the first or last paragraph of the story, adding one when it has none.
        private void MoveTo(CompositeNode story, bool first)
        {
            var paragraphs = story.ChildNodes.OfType<Paragraph>();
            _paragraph = first ? paragraphs.FirstOrDefault() : paragraphs.LastOrDefault();
            if (_paragraph == null)
            {
                story.ChildNodes.Add(_paragraph = new Paragraph(Document));
            }
            _writeIndex = -1;
        }
    }
}
