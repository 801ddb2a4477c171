namespace Ralriza.PocketInvestor.Plugin
{
	/// <summary>
	/// Plug-in to provide price updates
	/// These plug-ins will be executed after the internal Price Server
	/// plug-ins. The return value should be an array of valid prices
	/// </summary>
	public interface ICustomUpdatePlugin : IPlugin
	{
		/// <summary>
		/// Executes the plugin
		/// </summary>
		/// <param name="symbols">list of requested symbols</param>
		/// <returns>array of updated prices</returns>
		PriceInfo [] Execute( string [] symbols );
	}
}
