/*
 * Gives typed access to the class session view's cursor row. The id is read-only, and the start
 * and end times can be read or overwritten in the loaded table.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the view classsessionsdataview.
	/// </summary>
	public abstract class _ClassSessionsDataView : BusinessEntity
	{
		public _ClassSessionsDataView()
		{
			QuerySource = "classsessionsdataview";
		}

		public int CLASSSESSIONID
		{
			get { return GetInteger("CLASSSESSIONID"); }
		}

		public DateTime STARTDATETIME
		{
			// The value is cast directly, so a null time throws; test IsColumnNull first.
			get { return GetDateTime("STARTDATETIME"); }
			set { SetDateTime("STARTDATETIME", value); }
		}

		public DateTime ENDDATETIME
		{
			get { return GetDateTime("ENDDATETIME"); }
			set { SetDateTime("ENDDATETIME", value); }
		}
	}
}
