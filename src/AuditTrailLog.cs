/*
 * Business entity over the audit trail table that copies the shared connection string when made
 * and can shift DateCreated to local time.
 */
using TelreRo.Common;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class AuditTrailLog : _AuditTrailLog
	{
		public AuditTrailLog()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}

		public void ConvertUTCToLocalTime()
		{
			Utilities.ConvertUTCToLocalTime(DefaultView.Table, "DateCreated");
		}
	}
}
