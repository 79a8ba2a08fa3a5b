/*
 * Gives typed columns of the cursor row in the personnel-with-supervisor view. The group and
 * supervisor ids are read-only integers, and the group, email, name and job role texts can be set,
 * with a null stored as DBNull.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the view personneldataviewwithsupv.
	/// </summary>
	public abstract class _PersonnelDataViewWithSupv : BusinessEntity
	{
		public _PersonnelDataViewWithSupv()
		{
			QuerySource = "personneldataviewwithsupv";
		}

		public int PERSONNELGROUPID
		{
			get { return GetInteger("PERSONNELGROUPID"); }
		}

		public string PERSONNELGROUPNAME
		{
			get { return GetString("PERSONNELGROUPNAME"); }
			set { SetString("PERSONNELGROUPNAME", value); }
		}

		public string EMAILADDRESS
		{
			get { return GetString("EMAILADDRESS"); }
			set { SetString("EMAILADDRESS", value); }
		}

		public string FIRSTNAME
		{
			get { return GetString("FIRSTNAME"); }
			set { SetString("FIRSTNAME", value); }
		}

		public string LASTNAME
		{
			get { return GetString("LASTNAME"); }
			set { SetString("LASTNAME", value); }
		}

		public string JOBROLESUMMARY
		{
			get { return GetString("JOBROLESUMMARY"); }
			set { SetString("JOBROLESUMMARY", value); }
		}

		public int SUPERVISOR_ID
		{
			// A person with no supervisor has a null id here, and Convert.ToInt32 throws on it;
			// test IsColumnNull first.
			get { return GetInteger("SUPERVISOR_ID"); }
		}
	}
}
