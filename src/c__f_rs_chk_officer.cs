/*
 * Resolves which officer code should receive work, falling back along a chain of substitutes and
 * finally to a default. A blank input or an unknown officer returns the responsible_code read from
 * sr_parameters. Otherwise the officer's sr_responsible row is checked: the officer is kept if not
 * terminated, not status "N", and either has a blank calendar code or f_rs_chk_calendar returns
 * false. A rejected officer hands over to other_officer, and the loop follows that chain for at
 * most ten lookups. If the chain picks nobody, the sr_parameters default is returned.
 */
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_chk_officer", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
public class c__f_rs_chk_officer : PBFunction_Object
{
	[PBFunction("f_rs_chk_officer", PBModifier.None, PBFunctionType.Method)]
	public static new PBString f_rs_chk_officer(
		PBString a_officer)
	{
		PBInt i_loop_count = PBInt.DefaultValue ;
		PBString ls_loop_officer = PBString.DefaultValue ;
		PBString status = PBString.DefaultValue ;
		PBString other_officer = PBString.DefaultValue ;
		PBString terminate_ind = PBString.DefaultValue ;
		PBString calendar_code = PBString.DefaultValue ;
		PBString ls_return_officer = PBString.DefaultValue ;
		PBBoolean horder = PBBoolean.DefaultValue ;
		ls_loop_officer = a_officer;
		// Only null, the empty string or a single space count as blank; any other value, even two
		// spaces, goes on to the sr_responsible lookup.
		if ((PBSystemFunctions.IsNull(ls_loop_officer) | ls_loop_officer == (PBString)"" | ls_loop_officer == (PBString)" "))
		{
			IPBValue[] lsa_params = {(IPBValue)ls_return_officer};
			PBSQL.Select(
			  PBSession.CurrentSession.rtthis,
			  new DBStatement(
			  	new DBStatement(
			  	  new string[]{
			  	  	 "select responsible_code" +
			  	  	 "     from sr_parameters "
			  	  	}, (IPBValue[])null),
			  	new DBOutputVarInfo[]{ new DBOutputVarInfo(false)}),
			  (IPBValue[])null, lsa_params,
			  new PBDataType[]{ PBDataType.PBString },
			  c__traveller.GetCurrentApplication().sqlca);
			ls_return_officer = (PBString) lsa_params[0] ;
			return ls_return_officer;
		}
		IPBValue[] lsa_params2 = {(IPBValue)status, (IPBValue)other_officer, (IPBValue)terminate_ind, (IPBValue)calendar_code};
		PBSQL.Select(
		  PBSession.CurrentSession.rtthis,
		  new DBStatement(
		  	new DBStatement(
		  	  new string[]{
		  	  	 "select status_ind,other_officer,terminate_ind,calendar_code" +
		  	  	 "     from sr_responsible" +
		  	  	 "    where responsible_code = ",
		  	  	 " "
		  	  	}, new IPBValue[]{ ls_loop_officer }),
		  	new DBOutputVarInfo[]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
		  new IPBValue[]{ ls_loop_officer }, lsa_params2,
		  new PBDataType[]{ PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString },
		  c__traveller.GetCurrentApplication().sqlca);
		// Output slots follow the select list order, so slot 0 is status_ind through slot 3
		// calendar_code; both sides must stay aligned.
		status = (PBString) lsa_params2[0] ;
		other_officer = (PBString) lsa_params2[1] ;
		terminate_ind = (PBString) lsa_params2[2] ;
		calendar_code = (PBString) lsa_params2[3] ;
		// Any nonzero SQLCode, whether no matching row or a database error, returns the default
		// without entering the chain.
		if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != 0))
		{
			IPBValue[] lsa_params3 = {(IPBValue)ls_return_officer};
			PBSQL.Select(
			  PBSession.CurrentSession.rtthis,
			  new DBStatement(
			  	new DBStatement(
			  	  new string[]{
			  	  	 "select responsible_code" +
			  	  	 "     from sr_parameters "
			  	  	}, (IPBValue[])null),
			  	new DBOutputVarInfo[]{ new DBOutputVarInfo(false)}),
			  (IPBValue[])null, lsa_params3,
			  new PBDataType[]{ PBDataType.PBString },
			  c__traveller.GetCurrentApplication().sqlca);
			ls_return_officer = (PBString) lsa_params3[0] ;
			return ls_return_officer;
		}
		// A terminated or status "N" officer skips the calendar test and goes straight to the
		// substitute chain.
		if (!(terminate_ind == (PBString)"Y" | status == (PBString)"N"))
		{
			if ((PBSystemFunctions.IsNull(calendar_code) | calendar_code == (PBString)" " | calendar_code == (PBString)""))
			{
				ls_return_officer = ls_loop_officer;
				return ls_return_officer;
			}
			// A true result passes this officer over and control drops into the chain; false keeps
			// the officer.
			horder = c__f_rs_chk_calendar.f_rs_chk_calendar(calendar_code);
			if ((horder == (PBBoolean)false))
			{
				ls_return_officer = ls_loop_officer;
				return ls_return_officer;
			}
		}
		// Each exit path sets this flag to "N" and uses continue, so the while test ends the loop.
		PBString i_continue = (PBString)"Y";
		ls_loop_officer = other_officer;
		// The result starts null so that a chain ending without a pick, through a blank link, a
		// failed lookup or the hop limit, falls to the default lookup after the loop.
		ls_return_officer.SetNull();
		i_loop_count  = (PBInt)0;
		while (i_continue == (PBString)"Y")
		{
			i_loop_count  = (PBInt)(i_loop_count + 1);
			// The count bounds the walk even if substitutes point back to each other: lookups run
			// for counts 1 to 10, and the eleventh pass stops. Example: A is terminated and points
			// to B; B's calendar check returns true and B points to C; C has a blank calendar
			// code, so C is returned after two lookups.
			if ((PBSystemFunctions.IsNull(ls_loop_officer) | ls_loop_officer == (PBString)"" | ls_loop_officer == (PBString)" " | i_loop_count > 10))
			{
				i_continue = (PBString)"N";
				continue;
			}
			IPBValue[] lsa_params4 = {(IPBValue)status, (IPBValue)other_officer, (IPBValue)terminate_ind, (IPBValue)calendar_code};
			PBSQL.Select(
			  PBSession.CurrentSession.rtthis,
			  new DBStatement(
			  	new DBStatement(
			  	  new string[]{
			  	  	 "select status_ind,other_officer,terminate_ind,calendar_code" +
			  	  	 "     from sr_responsible" +
			  	  	 "    where responsible_code = ",
			  	  	 " "
			  	  	}, new IPBValue[]{ ls_loop_officer }),
			  	new DBOutputVarInfo[]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
			  new IPBValue[]{ ls_loop_officer }, lsa_params4,
			  new PBDataType[]{ PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString },
			  c__traveller.GetCurrentApplication().sqlca);
			status = (PBString) lsa_params4[0] ;
			other_officer = (PBString) lsa_params4[1] ;
			terminate_ind = (PBString) lsa_params4[2] ;
			calendar_code = (PBString) lsa_params4[3] ;
			// A failed lookup stops the chain with the result still null.
			if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != 0))
			{
				i_continue = (PBString)"N";
				continue;
			}
			// Same rejection rule as for the first officer; the walk moves to this officer's
			// substitute.
			if ((terminate_ind == (PBString)"Y" | status == (PBString)"N"))
			{
				ls_loop_officer = other_officer;
				continue;
			}
			if ((PBSystemFunctions.IsNull(calendar_code) | calendar_code == (PBString)" " | calendar_code == (PBString)""))
			{
				ls_return_officer = ls_loop_officer;
				i_continue = (PBString)"N";
				continue;
			}
			horder = c__f_rs_chk_calendar.f_rs_chk_calendar(calendar_code);
			if ((horder == (PBBoolean)false))
			{
				ls_return_officer = ls_loop_officer;
				i_continue = (PBString)"N";
				continue;
			}
			// The calendar check returned true, so this officer is passed over too.
			ls_loop_officer = other_officer;
		}
		if ((PBSystemFunctions.IsNull(ls_return_officer) | ls_return_officer == (PBString)"" | ls_return_officer == (PBString)" "))
		{
			IPBValue[] lsa_params5 = {(IPBValue)ls_return_officer};
			PBSQL.Select(
			  PBSession.CurrentSession.rtthis,
			  new DBStatement(
			  	new DBStatement(
			  	  new string[]{
			  	  	 "select responsible_code" +
			  	  	 "     from sr_parameters "
			  	  	}, (IPBValue[])null),
			  	new DBOutputVarInfo[]{ new DBOutputVarInfo(false)}),
			  (IPBValue[])null, lsa_params5,
			  new PBDataType[]{ PBDataType.PBString },
			  c__traveller.GetCurrentApplication().sqlca);
			ls_return_officer = (PBString) lsa_params5[0] ;
		}
		return ls_return_officer;
	}
	public   c__f_rs_chk_officer()
	{
	}
};
