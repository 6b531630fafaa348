// Stand-in for Aspose.Words keeping only the members OBROVIA calls: a small node tree
// (document, sections, bodies, headers/footers, paragraphs, runs, shapes, tables) that
// DocxWriter saves as WordprocessingML through DocumentFormat.OpenXml. It has no layout
// engine, no fields beyond a literal PAGE field, no lists, no bookmarks and no reading of
// existing files. See PageRenderer.cs for PageCount, XPS and page images.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    public abstract class Node
    {
        protected Node(Document doc)
        {
            Document = doc;
        }
        public Document Document { get; internal set; }
        internal CompositeNode ParentNode { get; set; }

        // Deep copy used by Section.Clone; the copy has no parent.
        internal abstract Node CloneNode();
    }

    public abstract class CompositeNode : Node
    {
        internal readonly List<Node> Children = new List<Node>();
        protected CompositeNode(Document doc) : base(doc) { }

        public NodeCollection<Node> ChildNodes { get { return new NodeCollection<Node>(this); } }
        public Node FirstChild { get { return Children.FirstOrDefault(); } }
        public Node LastChild { get { return Children.LastOrDefault(); } }

        public Node InsertBefore(Node newChild, Node refChild)
        {
            int i = refChild == null ? Children.Count : Children.IndexOf(refChild);
            return Insert(i < 0 ? Children.Count : i, newChild);
        }

        public Node InsertAfter(Node newChild, Node refChild)
        {
            int i = refChild == null ? -1 : Children.IndexOf(refChild);
            return Insert(i + 1, newChild);
        }

        public Node RemoveChild(Node oldChild)
        {
            if (Children.Remove(oldChild))
            {
                oldChild.ParentNode = null;
            }
            return oldChild;
        }

        public int IndexOf(Node child)
        {
            return Children.IndexOf(child);
        }

        internal Node Insert(int index, Node child)
        {
            child.ParentNode?.RemoveChild(child);
            Children.Insert(index, child);
            child.ParentNode = this;
            return child;
        }

        internal T CopyChildrenTo<T>(T copy) where T : CompositeNode
        {
            foreach (Node n in Children)
            {
                copy.Insert(copy.Children.Count, n.CloneNode());
            }
            return copy;
        }
    }

    /// <summary>Live view of a node's children of type T (Add appends any node to the parent).</summary>
    public class NodeCollection<T> : IEnumerable<T> where T : Node
    {
        private readonly CompositeNode _parent;
        internal NodeCollection(CompositeNode parent)
        {
            _parent = parent;
        }

        private List<T> Items { get { return _parent.Children.OfType<T>().ToList(); } }
        public int Count { get { return Items.Count; } }
        /// <summary>Null when the index is out of range (callers test rows and cells for null).</summary>
        public T this[int index]
        {
            get
            {
                var items = Items;
                return index >= 0 && index < items.Count ? items[index] : null;
            }
        }
        public void Add(Node node)
        {
            _parent.Insert(_parent.Children.Count, node);
        }
        public int IndexOf(T node)
        {
            return Items.IndexOf(node);
        }
        public void RemoveAt(int index)
        {
            _parent.RemoveChild(Items[index]);
        }
        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Document : CompositeNode
    {
        /// <summary>A new document holds one A4 section whose body has one empty paragraph.</summary>
        public Document() : base(null)
        {
            Document = this;
            Styles = new StyleCollection();
            var section = new Section(this);
            section.Insert(0, new Body(this));
            section.Body.Insert(0, new Paragraph(this));
            Insert(0, section);
        }

        public NodeCollection<Section> Sections { get { return new NodeCollection<Section>(this); } }
        public StyleCollection Styles { get; }

        internal override Node CloneNode()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>Removes unused styles and lists in the real library; nothing to remove here.</summary>
        public void Cleanup() { }
        /// <summary>No layout is cached, so there is nothing to update.</summary>
        public void UpdatePageLayout() { }
        /// <summary>The only field written (PAGE) is left for Word to update.</summary>
        public void UpdateFields() { }

        /// <summary>One page per section (the report builds one section per page).</summary>
        public int PageCount { get { return Sections.Count; } }

        public void Save(string fileName, SaveFormat saveFormat)
        {
            Save(fileName, Saving.SaveOptions.CreateSaveOptions(saveFormat));
        }

        public void Save(string fileName, Saving.SaveOptions saveOptions)
        {
            using (var stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
            {
                Save(stream, saveOptions);
            }
        }

        public void Save(System.IO.Stream stream, Saving.SaveOptions saveOptions)
        {
            switch (saveOptions.SaveFormat)
            {
                case SaveFormat.Doc:
                    DocxWriter.Write(this, stream);
                    break;
                case SaveFormat.Xps:
                    PageRenderer.WriteXps(this, stream);
                    break;
                default:
                    PageRenderer.WriteImage(this, stream, (Saving.ImageSaveOptions)saveOptions);
                    break;
            }
        }
    }

    public class Section : CompositeNode
    {
        internal Section(Document doc) : base(doc) { }
        public Body Body { get { return Children.OfType<Body>().FirstOrDefault(); } }
        public PageSetup PageSetup { get; internal set; } = new PageSetup();

        public Section Clone()
        {
            var copy = CopyChildrenTo(new Section(Document));
            copy.PageSetup = PageSetup.Clone();
            return copy;
        }

        internal override Node CloneNode()
        {
            return Clone();
        }
    }

    /// <summary>A body or a header/footer: the text that a builder's cursor moves in.</summary>
    public abstract class Story : CompositeNode
    {
        protected Story(Document doc) : base(doc) { }
        public NodeCollection<Paragraph> Paragraphs { get { return new NodeCollection<Paragraph>(this); } }
        public NodeCollection<Table> Tables { get { return new NodeCollection<Table>(this); } }
    }

    public class Body : Story
    {
        internal Body(Document doc) : base(doc) { }
        internal override Node CloneNode()
        {
            return CopyChildrenTo(new Body(Document));
        }
    }

    public enum HeaderFooterType { HeaderPrimary, FooterPrimary }

    public class HeaderFooter : Story
    {
        public HeaderFooter(Document doc, HeaderFooterType headerFooterType) : base(doc)
        {
            HeaderFooterType = headerFooterType;
        }
        internal HeaderFooterType HeaderFooterType { get; }
        internal override Node CloneNode()
        {
            return CopyChildrenTo(new HeaderFooter(Document, HeaderFooterType));
        }
    }

    public class Paragraph : CompositeNode
    {
        public Paragraph(Document doc) : base(doc) { }
        public ParagraphFormat ParagraphFormat { get; internal set; } = new ParagraphFormat();
        /// <summary>Runs of the paragraph; Add also takes inline shapes.</summary>
        public NodeCollection<Run> Runs { get { return new NodeCollection<Run>(this); } }

        internal override Node CloneNode()
        {
            var copy = CopyChildrenTo(new Paragraph(Document));
            copy.ParagraphFormat = ParagraphFormat.Clone();
            return copy;
        }
    }

    public class Run : Node
    {
        public Run(Document doc) : base(doc) { }
        public string Text { get; set; } = "";
        public Font Font { get; internal set; } = new Font();
        // Set by DocumentBuilder.InsertField: the run stands for a simple field with this code.
        internal string FieldCode;

        internal override Node CloneNode()
        {
            return new Run(Document) { Text = Text, Font = Font.Clone(), FieldCode = FieldCode };
        }
    }
}
