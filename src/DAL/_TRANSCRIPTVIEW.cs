/*
 * Transcript view entity giving typed access to the cursor row's status text, session id, and
 * creation and update times, with the times settable.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the view transcriptview.
	/// </summary>
	public abstract class _TRANSCRIPTVIEW : BusinessEntity
	{
		public _TRANSCRIPTVIEW()
		{
			QuerySource = "transcriptview";
		}

		public string STATUSDISPLAY
		{
			get { return GetString("STATUSDISPLAY"); }
		}

		public DateTime DATECREATED
		{
			get { return GetDateTime("DATECREATED"); }
			// This writes only the loaded row in memory; the entity has no call that saves it
			// back.
			set { SetDateTime("DATECREATED", value); }
		}

		public DateTime DATEUPDATED
		{
			get { return GetDateTime("DATEUPDATED"); }
			set { SetDateTime("DATEUPDATED", value); }
		}

		public int CLASSSESSIONID
		{
			get { return GetInteger("CLASSSESSIONID"); }
		}
	}
}
