/*
 * Handler delegate that reuses DocumentProcessingEndEventArgs, so handlers can read SendCancelled.
 */
namespace FenteRa.SeldaNor.Controls.Events
{
    public delegate void TrsDocumentProcessingEndEventHandler(object sender, DocumentProcessingEndEventArgs e);
}
