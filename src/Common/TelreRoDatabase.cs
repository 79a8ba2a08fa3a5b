namespace TelreRo.Common.DAL
{
	/// <summary>
	/// The connection string of the training database, which every entity reads when it is made.
	/// </summary>
	public static class TelreRoDatabase
	{
		public static string ConnectionString { get; set; }
	}
}
