namespace Ralriza.PocketInvestor.Plugin
{
	/// <summary>
	/// Plug-in to execute whenever a view is updated
	/// These plug-ins will be executed after every pdate of a view
	/// </summary>
	public interface IViewUpdatePlugin : IPlugin
	{
		/// <summary>
		/// Executes the plugin
		/// </summary>
		/// <param name="viewName">name of the view being updated</param>
		/// <param name="columns">array containing the visible columns names</param>
		/// <param name="data">multidimensional array containing the visible view data</param>
		void Execute( string viewName , string [] columns , string [,] data );
	}
}
