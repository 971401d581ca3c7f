// Stands in for the iText 7 kernel (iText.Kernel.Pdf and its text parser), which is not served here:
// only the members Form7 calls, handing the reading, page copying and text extraction to PdfPig.
using System;
using System.IO;
using System.Text;
using UglyToad.PdfPig.Writer;

namespace iText.Kernel.Pdf
{
    public class PdfReader
    {
        internal readonly string Path;
        public PdfReader(string filename) { Path = filename; }
        public void Close() { }
    }

    public class PdfWriter : IDisposable
    {
        internal readonly string Path;
        public PdfWriter(string filename) { Path = filename; }
        public void Dispose() { }
    }

    public class PdfPage
    {
        internal readonly UglyToad.PdfPig.Content.Page Page;
        internal PdfPage(UglyToad.PdfPig.Content.Page page) { Page = page; }
    }

    /// <summary>A document read from a PdfReader, or written on Close to a PdfWriter's file.</summary>
    public class PdfDocument : IDisposable
    {
        private UglyToad.PdfPig.PdfDocument source;
        private PdfDocumentBuilder builder;
        private PdfWriter writer;

        public PdfDocument(PdfReader reader) { source = UglyToad.PdfPig.PdfDocument.Open(File.ReadAllBytes(reader.Path)); }

        public PdfDocument(PdfWriter writer) { this.writer = writer; builder = new PdfDocumentBuilder(); }

        public int GetNumberOfPages() { return source != null ? source.NumberOfPages : builder.Pages.Count; }

        public PdfPage GetPage(int pageNum) { return new PdfPage(source.GetPage(pageNum)); }

        /// <summary>Copies pages pageFrom..pageTo (1-based) to the end of toDocument, which is where
        /// insertBeforePage 1 puts them in the new, empty documents Form7 copies into.</summary>
        public void CopyPagesTo(int pageFrom, int pageTo, PdfDocument toDocument, int insertBeforePage)
        {
            for (int i = pageFrom; i <= pageTo; i++) toDocument.builder.AddPage(source, i);
        }

        public void Close()
        {
            if (builder != null) { File.WriteAllBytes(writer.Path, builder.Build()); builder.Dispose(); builder = null; }
            if (source != null) { source.Dispose(); source = null; }
        }

        public void Dispose() { Close(); }
    }
}

namespace iText.Kernel.Pdf.Canvas.Parser.Listener
{
    public interface ITextExtractionStrategy { }

    /// <summary>Text in content order; a new line where the baseline moves, a space at a gap within a line.</summary>
    public class SimpleTextExtractionStrategy : ITextExtractionStrategy { }
}

namespace iText.Kernel.Pdf.Canvas.Parser
{
    public static class PdfTextExtractor
    {
        public static string GetTextFromPage(PdfPage page, Listener.ITextExtractionStrategy strategy)
        {
            var text = new StringBuilder();
            UglyToad.PdfPig.Content.Letter last = null;
            foreach (var letter in page.Page.Letters)
            {
                if (last != null)
                {
                    if (Math.Abs(letter.StartBaseLine.Y - last.EndBaseLine.Y) > 1) text.Append('\n');
                    else if (letter.StartBaseLine.X - last.EndBaseLine.X > letter.PointSize / 8 && last.Value != " " && letter.Value != " ") text.Append(' ');
                }
                text.Append(letter.Value);
                last = letter;
            }
            return text.ToString();
        }
    }
}
