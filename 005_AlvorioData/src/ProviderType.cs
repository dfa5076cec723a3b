namespace Alvorio.Data
{
	/// <summary>
	/// Values are implicit 0-3; reordering members changes any stored integers.
	/// </summary>
	public enum ProviderType
	{
		Sqlite,
		SqlClient,
		OracleClient,
		Access2007,
		/// <summary>Access through OLE DB (the final file's online check); no such provider is installed here.</summary>
		OleDB
	}
}
