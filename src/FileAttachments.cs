/*
 * Attachment entity bound to the connection string shared when it is made.
 */
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class FileAttachments : _FileAttachments
	{
		public FileAttachments()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
