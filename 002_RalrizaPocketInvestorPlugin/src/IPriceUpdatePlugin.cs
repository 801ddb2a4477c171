namespace Ralriza.PocketInvestor.Plugin
{
	/// <summary>
	/// Plug-in to execute after price update
	/// These plug-ins will be executed after prices are updated
	/// </summary>
	public interface IPriceUpdatePlugin : IPlugin
	{
		/// <summary>
		/// Executes the plugin
		/// </summary>
		/// <param name="prices">array of updated prices</param>
		void Execute( PriceInfo [] prices );
	}
}
