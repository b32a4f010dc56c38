using System.Collections.Generic;

using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace FenteRa.SeldaNor.Base
{
    /// <summary>
    /// Merges PDF files page by page with PDFsharp.
    /// </summary>
    public class DefaultPDFMerger
    {
        public static readonly DefaultPDFMerger PDFMerger = new DefaultPDFMerger();

        /// <summary>
        /// Writes the pages of the inputs, in order, to outPath and returns the saved document.
        /// </summary>
        public PdfDocument Merge(string outPath, List<string> inputs)
        {
            PdfDocument merged = new PdfDocument();
            foreach (string input in inputs)
            {
                using (PdfDocument document = PdfReader.Open(input, PdfDocumentOpenMode.Import))
                {
                    foreach (PdfPage page in document.Pages)
                    {
                        merged.AddPage(page);
                    }
                }
            }
            merged.Save(outPath);
            return merged;
        }
    }
}
