namespace SmartMilleBornes
{
	/// <summary>
	/// Summary description for ILocalized.
	/// </summary>
	public interface ILocalized
	{
		/// <summary>
		/// Implementers refresh their visible text, normally through Locale.GetString, after the
		/// locale changes.
		/// </summary>
		void Localize();
	}
}
