namespace Ralriza.PocketInvestor.Plugin
{
	/// <summary>
	/// Plug-in to execute alerts
	/// These plug-ins will be executed when an alert is triggered 
	/// </summary>
	public interface IAlertPlugin : IPlugin
	{
		/// <summary>
		/// Executes the plugin
		/// </summary>
		/// <param name="alerts">array of triggered alerts</param>
		void Execute( string [] alerts );
	}
}
