namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
    /// Signature for function that sets/composes the caption for browse file dialog and any other message box.
	/// </summary>
	public delegate string DialogCaptionSetterType(string value);
}
