/*
 * Builds a work window for each weekday from 1 to 7. It looks up each day's name in
 * sr_special_dates and stores the start and end times in it_ftime and it_ttime. It stores the
 * length of the window in seconds in il_dwork_secs. Any nonzero SQLCode sets that day's seconds to
 * zero and leaves its time entries unchanged.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

    public partial class c__u_rs_nvo_act_process : PBNonVisualObject
	{
		[PBFunction("uf_load_day_work")]
		public virtual void uf_load_day_work()
		{
			PBLong ll_i = 0L;
			PBLong ll_ret = 0L;
			PBLong ll_fh = 0L;
			PBLong ll_fm = 0L;
			PBLong ll_fs = 0L;
			PBLong ll_s1 = 0L;
			PBLong ll_th = 0L;
			PBLong ll_tm = 0L;
			PBLong ll_ts = 0L;
			PBString ls_dd = "";
			PBTime lt_ftime = PBTime.DefaultValue;
			PBDateTime ldt_s = PBDateTime.DefaultValue;
			PBDateTime ldt_e = PBDateTime.DefaultValue;
			// Index 1 is Sunday and index 7 is Saturday, and the loop below uses the same index
			// for all three arrays.
			istr_day_desc[1L] = "Sunday";
			istr_day_desc[2L] = "Monday";
			istr_day_desc[3L] = "Tuesday";
			istr_day_desc[4L] = "Wednesday";
			istr_day_desc[5L] = "Thursday";
			istr_day_desc[6L] = "Friday";
			istr_day_desc[7L] = "Saturday";

			// Initialize local variables;
			ll_ret = 0;

			// Initialize start time end time array according to Work Table;
			for (ll_i=1;ll_i <= 7;ll_i += 1 )
			{
				ls_dd = (PBString)((PBArray)istr_day_desc)[ll_i];
				#region SQLSelect SQLSelect;
				IPBValue[] lv_out = new IPBValue[] {ldt_s,ldt_e};
				PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new [] {"select from_time,to_time     from sr_special_dates    where special_name = "," "},new IPBValue[] {ls_dd}),new [] {new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[] {ls_dd},lv_out,new PBDataType[] {PBDataType.DateTime,PBDataType.DateTime},c__traveller.GetCurrentApplication().sqlca);
				ldt_s = (PBDateTime)lv_out[0];
				ldt_e = (PBDateTime)lv_out[1];
				#endregion
				// A nonzero code, such as 100 when no row matches, goes to the zero branch.
				ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;

				if ((bool)(ll_ret == 0))
				{
				lt_ftime = PBSystemFunctions.Time(ldt_s);

				((PBArray)it_ftime)[ll_i] = lt_ftime;

				ll_fh = PBSystemFunctions.Hour(lt_ftime);
				ll_fm = PBSystemFunctions.Minute(lt_ftime);
				ll_fs = PBSystemFunctions.Second(lt_ftime);
				// Start time as seconds since midnight, e.g. 08:30:00 gives 8*3600 + 30*60 =
				// 30600.
				ll_s1 = ll_fh * 3600 + ll_fm * 60 + ll_fs;

				lt_ftime = PBSystemFunctions.Time(ldt_e);
				((PBArray)it_ttime)[ll_i] = lt_ftime;

				ll_th = PBSystemFunctions.Hour(lt_ftime);
				ll_tm = PBSystemFunctions.Minute(lt_ftime);
				ll_ts = PBSystemFunctions.Second(lt_ftime);
				ll_fh = ll_th * 3600 + ll_tm * 60 + ll_ts;

				// ll_fh and ll_fm are reused here to hold the end seconds and the difference. With
				// an end of 17:00:00 (61200), the result is 61200 - 30600 = 30600. An end earlier
				// than the start gives a negative value.
				ll_fm = ll_fh - ll_s1;
				((PBArray)il_dwork_secs)[ll_i] = ll_fm;
				}
				else
				{
				((PBArray)il_dwork_secs)[ll_i] = (PBLong)0L;
				}
			}
		}
	}
