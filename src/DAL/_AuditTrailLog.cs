using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the table "AuditTrailLog".
	/// </summary>
	public abstract class _AuditTrailLog : BusinessEntity
	{
		public _AuditTrailLog()
		{
			QuerySource = "AuditTrailLog";
		}
	}
}
