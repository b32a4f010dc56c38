using System.Windows.Forms;

namespace FenteRa.SeldaNor.Controls
{
    public partial class MainFormControl : UserControl
    {
        /// <summary>
        /// Looks up the arbitration (OLF/TRS) case typed in the claim or docket box and leads on to
        /// its evidence. Not written yet (issue 8): the lookup does nothing so far.
        /// </summary>
        private void performSelectEvidence()
        {
            log.Debug("performSelectEvidence(): arbitration case lookup " + ArbCaseRef);
        }
    }
}
