/*
 * Handler delegate that passes only the sender, with no event arguments.
 */
namespace FenteRa.SeldaNor.Controls
{
    public delegate void EvidenceDescrEditCompleteHandler(object sender);
}
