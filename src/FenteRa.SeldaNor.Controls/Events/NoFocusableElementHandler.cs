namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
	/// Event triggered when it is no focusable element in the calling control.
	/// </summary>
	/// <param name="sender">The calling control.</param>
	public delegate void NoFocusableElementHandler(object sender);
}
