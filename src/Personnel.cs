/*
 * Personnel entity that takes the shared connection string when it is made.
 */
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class Personnel : _Personnel
	{
		public Personnel()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
