/*
 * Finds the street_id in sr_street_detail whose house-number range covers a reference number, for
 * a street code optionally narrowed by type and locality. The reference is first classed as odd or
 * even. A cursor then walks the matching rows and compares the reference with either the odd range
 * or the even range. The first row whose range contains the number wins, and 0 is returned when
 * the street is empty, no row matches, or the fetch fails.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
[Sybase.PowerBuilder.PBGroup("f_rs_get_street_id", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public class c__f_rs_get_street_id : Sybase.PowerBuilder.PBFunction_Object
{
	[Sybase.PowerBuilder.PBFunction("f_rs_get_street_id", PBModifier.Public, PBFunctionType.Function)]
	public static Sybase.PowerBuilder.PBLong f_rs_get_street_id(Sybase.PowerBuilder.PBString a_street, Sybase.PowerBuilder.PBString a_type, Sybase.PowerBuilder.PBString a_locality, Sybase.PowerBuilder.PBString a_map, Sybase.PowerBuilder.PBString a_ref)
	{
		PBLong l_ret_value = PBLong.DefaultValue;
		PBLong l_street_id = PBLong.DefaultValue;
		PBLong l_str_id = PBLong.DefaultValue;
		PBInt l_refno = PBInt.DefaultValue;
		PBInt l_lowest = PBInt.DefaultValue;
		PBInt l_highest = PBInt.DefaultValue;
		PBInt l_wrk_range = PBInt.DefaultValue;
		PBInt l_doubled_range = PBInt.DefaultValue;
		PBInt l_two = PBInt.DefaultValue;
		PBInt l_assign = PBInt.DefaultValue;
		PBInt hold_refno = PBInt.DefaultValue;
		PBString l_note = PBString.DefaultValue;
		DBCursor cur_get_street_id = null;
		l_street_id = new PBLong(0);
		l_note = new PBString("Y");
		/* 
			Accept either odd or even reference numbers.  If not 
			possible to assign reference number to a range then
			don't make an assignment
			 */
		l_refno = PBSystemFunctions.Integer( a_ref );
		// Parity test: halving and doubling gives the number back only when it is even. For
		// example, 8 gives 4 and then 8, so l_note becomes N, while 7 cannot survive the round
		// trip. Values below 1 skip the test and keep note Y.
		if ( (bool) ( ! (l_refno < 1)) )
		{
			l_two = new PBInt(2);
			l_assign = (PBInt) (l_refno / l_two);
			hold_refno = (PBInt) (( l_assign ) * ( l_two ));
			if ( (bool) (hold_refno == l_refno) )
			{
				l_note = new PBString("N");
			}
		}
		if ( (bool) ( ! (PBSystemFunctions.IsNull( a_street ) | a_street == "")) )
		{
			// Type and locality each appear twice so that an empty argument matches every row; for
			// example, an empty a_type makes the second half of its OR true.
			cur_get_street_id = new DBCursor("__DBVARPrefix_c1", new string[] {
			"   select street_id,range_odd_low,range_odd_high,range_even_low,range_even_high" +
		"    from sr_street_detail w" +
		"    where w.street_code = ",
		"    and ((w.type_code = ",
		")OR (",
		" = ''))" +
		"   and ((w.locality_code = ",
		")OR (",
		" = ''))"}, new Sybase.PowerBuilder.IPBValue[] {
			a_street,
			a_type,
			a_type,
			a_locality,
			a_locality}, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, cur_get_street_id);
			l_ret_value = new PBLong(0);
			while ( (bool) (l_ret_value == 0) )
			{
				IPBValue[] l_fetched = new IPBValue[] {
				l_str_id,
				l_lowest,
				l_highest,
				l_wrk_range,
				l_doubled_range};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_get_street_id, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[] {
				PBDataType.Long,
				PBDataType.Int,
				PBDataType.Int,
				PBDataType.Int,
				PBDataType.Int}, l_fetched);
				l_str_id = (PBLong) l_fetched[0];
				l_lowest = (PBInt) l_fetched[1];
				l_highest = (PBInt) l_fetched[2];
				l_wrk_range = (PBInt) l_fetched[3];
				l_doubled_range = (PBInt) l_fetched[4];
				l_ret_value = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// An SQLCode other than 0 means no more rows or an error, which ends the search
				// without changing l_street_id.
				if ( (bool) (l_ret_value != 0) ) { break; }
				// Odd references, and those below 1, are checked against the odd-range columns,
				// and even ones against the even-range columns. Setting l_ret_value to 1 stops the
				// loop at the first match.
				if ( (bool) (l_note == "Y") )
				{
					if ( (bool) ( ! (l_refno < l_lowest | l_refno > l_highest)) )
					{
						l_street_id = l_str_id;
						l_ret_value = new PBLong(1);
					}
				}
				else if ( (bool) ( ! (l_refno < l_wrk_range | l_refno > l_doubled_range)) )
				{
					l_street_id = l_str_id;
					l_ret_value = new PBLong(1);
				}
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, cur_get_street_id);
		}
		return (l_street_id);
    }

	public c__f_rs_get_street_id()
	{
	}
}
