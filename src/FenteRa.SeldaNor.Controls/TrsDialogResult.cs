namespace FenteRa.SeldaNor.Controls
{
	/// <summary>
    /// Specifies identifier to indicated the action the user has selected in the TRS Predefined DialogBox .
	/// </summary>
    public enum TrsDialogResult
    {
        /// <summary>
        /// The Cancel button was chosen.
        /// </summary>
        CANCEL = 0,

        /// <summary>
        /// The Use Predefined button was chosen.
        /// </summary>
        USEPREDEFINED,

        /// <summary>
        /// The Create New Button was chosen. 
        /// </summary>
        CREATENEW
    }
}
