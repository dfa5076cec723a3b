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
		Access2007
	}
}
