using System.Windows.Documents;

namespace OBROVIA
{
    /// <summary>
    /// Fills a print template after its data context is set (PrintPreviewWindow.LoadDocumentAndRender).
    /// </summary>
    public interface IDocumentRenderer
    {
        void Render(FlowDocument doc, object data);
    }
}
