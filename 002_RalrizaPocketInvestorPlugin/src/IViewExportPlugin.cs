namespace Ralriza.PocketInvestor.Plugin
{
	/// <summary>
	/// Plug-in that implements a custom export for the display view data
	/// Every export plug-in must implement this interface
	/// </summary>
	public interface IViewExportPlugin : IPlugin
	{
		/// <summary>
		/// Executes the plug-in
		/// </summary>
		/// <param name="viewName">name of the view beeing exported</param>
		/// <param name="columns">array of visible column names</param>
		/// <param name="data">multidimensional array with the exported data</param>
		void Execute( string viewName , string [] columns , string [,] data );
	}
}
