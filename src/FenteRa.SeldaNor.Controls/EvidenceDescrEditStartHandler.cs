/*
 * Delegate that takes just the sender object and returns nothing.
 */
namespace FenteRa.SeldaNor.Controls
{
    public delegate void EvidenceDescrEditStartHandler(object sender);
}
