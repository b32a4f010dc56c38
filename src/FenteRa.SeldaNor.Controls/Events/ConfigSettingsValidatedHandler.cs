using FenteRa.SeldaNor.DortaRen;
namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
	/// Called when the <see cref="AFConfigSettings"/> have been validated.
	/// </summary>
	public delegate void ConfigSettingsValidatedHandler(AFConfigSettings configSettings);
}
