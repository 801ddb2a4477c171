namespace Ralriza.PocketInvestor.Plugin
{
	/// <summary>
	/// Base interface for all plug-ins
	/// Each plug-in must implement this interface (usually indirectly thru another interface,
	/// except for Data Com Objects, which must implement it directly)
	/// </summary>
	public interface IPlugin
	{
		/// <summary>
		/// Enables the plug-in to clean it's resources if needed
		/// </summary>
		void Dispose();
	}
}
