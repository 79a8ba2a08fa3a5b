/*
 * Attachment table entity. LoadByPrimaryKey and the Where properties register where parameters on
 * the entity, and Query.Load joins them with AND into one SELECT. The getters then read the name,
 * picture flag and bytes of the cursor row.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the table "FileAttachments".
	/// </summary>
	public abstract class _FileAttachments : BusinessEntity
	{
		public _FileAttachments()
		{
			QuerySource = "FileAttachments";
		}

		public bool LoadByPrimaryKey(int FileAttachmentID)
		{
			// The parameter stays on the entity, so a later Query.Load still filters by this id.
			Parameter("FileAttachmentID").Value = FileAttachmentID;
			return Query.Load();
		}

		public int FileAttachmentID
		{
			get { return GetInteger("FileAttachmentID"); }
		}

		public string FileName
		{
			get { return GetString("FileName"); }
		}

		public bool IsPicture
		{
			// A null flag throws on the cast to bool.
			get { return GetBoolean("IsPicture"); }
		}

		public byte[] FileData
		{
			get { return GetByteArray("FileData"); }
		}

		public WhereClause Where
		{
			// Each access makes a new wrapper, but the parameters it hands out are kept on the
			// entity and shared.
			get { return new WhereClause(this); }
		}

		/// <summary>
		/// The where parameters of the columns that an attachment query selects by.
		/// </summary>
		public class WhereClause
		{
			private readonly _FileAttachments entity;

			public WhereClause(_FileAttachments entity)
			{
				this.entity = entity;
			}

			public WhereParameter Record_ID
			{
				get { return entity.Parameter("Record_ID"); }
			}

			public WhereParameter RecordType
			{
				get { return entity.Parameter("RecordType"); }
			}
		}
	}
}
