/*
 * Looks up candidate properties for a requested address in whichever external property system the
 * sr_parameters row names, and returns them as a property_list. of_pick_prop_res picks house
 * number, street, street type and locality from its argument, then reads the scheme code through
 * sqlca. It connects through of_connect_prop_sys, and for codes B, D and P also through
 * of_connect_prop_sys2, then runs a dynamic SELECT against that scheme's own tables through a
 * cursor. Each fetched row becomes one property_details entry, tagged with an address id from
 * of_chk_address_exists. When il_prop_connect is not zero, one entry echoing the request is
 * returned instead. Both property transaction objects are disconnected before the method returns.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_name_search : PBNonVisualObject {

/// <summary>
/// Returns one property_details entry per fetched property row, or a single entry echoing the
/// request when il_prop_connect is not zero. The scheme code read from sr_parameters chooses the
/// tables, the match rules and how suffix, property number and status are derived. a_addr_help is
/// cloned and only read. Rows are not deduplicated, so two rows for one property give two entries.
/// Other effects are on il_prop_connect, which is set only when the scheme code is usable, on the
/// exclude calls made for code P, and on the disconnection of proptransobj and proptransobj2 on
/// exit.
/// </summary>
[PBFunction("of_pick_prop_res", PBModifier.Public, PBFunctionType.kUserFunction)]
public virtual c__property_list of_pick_prop_res ( // property_list of_pick_prop_res ( st_rs_addr_help a_addr_help )
	c__st_rs_addr_help a_addr_help)
{
	PBLong l_house = PBLong.DefaultValue;
	PBLong l_unit = PBLong.DefaultValue;
	PBLong l_property_key = PBLong.DefaultValue;
	PBLong l_house_end = PBLong.DefaultValue;
	// Position of the last entry written to l_prop_list.property_dets. It is incremented before
	// each new entry, so after the loops it equals the number of entries this call added.
	PBLong l_counter = PBLong.DefaultValue;
	PBLong l_address_ctr = PBLong.DefaultValue;
	PBLong l_property = PBLong.DefaultValue;
	PBLong l_long_return = PBLong.DefaultValue;
	PBLong l_assess_num = PBLong.DefaultValue;
	PBLong l_house_end_no = PBLong.DefaultValue;
	PBInt li_house_no = PBInt.DefaultValue;
	// Receives the numeric property key fetched for code G as a decimal; the Customer setting
	// later decides how it is turned into text.
	PBDecimal l_num_property_no = new PBDecimal(new decimal(0), 6);
	PBString ls_street = PBString.DefaultValue;
	PBString ls_street_type = PBString.DefaultValue;
	PBString ls_locality = PBString.DefaultValue;
	PBString ls_work = PBString.DefaultValue;
	// Scheme code read from sr_parameters.sys_property. Besides choosing the branch, it is passed
	// on to of_build_suffix and of_chk_address_exists, and it separates B from D and V from W
	// inside the shared branches.
	PBString l_db_scheme = PBString.DefaultValue;
	PBString ls_street_like = PBString.DefaultValue;
	PBString l_string = PBString.DefaultValue;
	PBString l_record = PBString.DefaultValue;
	PBString ls_property_no = PBString.DefaultValue;
	PBString ls_unit = PBString.DefaultValue;
	PBString ls_suffix = PBString.DefaultValue;
	PBString ls_db_street = PBString.DefaultValue;
	PBString ls_db_locality = PBString.DefaultValue;
	PBString ls_assess_no = PBString.DefaultValue;
	PBString ls_house_sfx = PBString.DefaultValue;
	PBString l_legal_string = PBString.DefaultValue;
	PBString ls_house_alpha = PBString.DefaultValue;
	PBString ls_post_code = PBString.DefaultValue;
	PBString ls_prop_type = PBString.DefaultValue;
	PBString ls_rate_analysis = PBString.DefaultValue;
	PBString l_status = PBString.DefaultValue;
	PBString ls_house_no = PBString.DefaultValue;
	PBString ls_prefix = PBString.DefaultValue;
	PBString ls_house = PBString.DefaultValue;
	PBString ls_db_street_type = PBString.DefaultValue;
	PBString ls_unit_alpha = PBString.DefaultValue;
	PBString ls_end_alpha = PBString.DefaultValue;
	PBString ls_customer = PBString.DefaultValue;
	PBString ls_prop_status = PBString.DefaultValue;
	PBString ls_name_like = PBString.DefaultValue;
	PBString ls_store_street = PBString.DefaultValue;
	PBString ls_house_from = PBString.DefaultValue;
	PBString ls_house_to = PBString.DefaultValue;
	// Copy of l_db_scheme used only to pick the top-level branch.
	PBString l_addr_count = PBString.DefaultValue;
	// Replaced at once by a clone of a_addr_help, so this method reads its own copy and the
	// caller's structure is left untouched.
	c__st_rs_addr_help l_addr_help = (c__st_rs_addr_help)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_addr_help)); // st_rs_addr_help l_addr_help
	// The list that is filled and returned; entries are added only through the Extend calls below.
	c__property_list l_prop_list = (c__property_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__property_list)); // property_list l_prop_list
	// Holds a connection result. Only ws_status from of_connect_prop_sys is read; the results of
	// of_connect_prop_sys2 are stored here and not read again.
	c__db_connection_result l_res = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result)); // db_connection_result l_res
	// One cursor per query branch. A single call opens at most one of them, and each opened cursor
	// is closed after its fetch loop.
	DBCursor dB_stat_1 = null;
	DBCursor dB_stat_2 = null;
	DBCursor dB_stat_3 = null;
	DBCursor dB_stat_4 = null;
	DBCursor dB_stat_5 = null;
	DBCursor dB_stat_6 = null;
	DBCursor dB_stat_7 = null;
	DBCursor dB_stat_8 = null;

 //////////////////////////////////////////////////////////
	//	 Object: 	nvo_name_search 
	//	 Function:	of_pick_prop_res
	//	
	//	 Access: 	public
	// 
	//	 Arguments:	st_rs_addr_help 
	//	
	//	 Returns:  	property_list
	//	
	//	 Description:	gets the  details for property
	// 
	//////////////////////////////////////////////////////////

	l_addr_help = (c__st_rs_addr_help)PBSystemFunctions.PBClone(a_addr_help);

	// s_l_house_no decides which group of four fields describes the address: zero selects the
	// plain s_ fields, any other value the s_l_ fields. The groups are never mixed, so street,
	// type and locality always come from the same group as the house number.
	li_house_no = l_addr_help.s_l_house_no;

	if (li_house_no == new PBInt (0))
	{
		li_house_no = l_addr_help.s_house_no;

		ls_street = l_addr_help.s_street;

		ls_street_type = l_addr_help.s_type;

		ls_locality = l_addr_help.s_locality;

	}
	else
	{
		li_house_no = l_addr_help.s_l_house_no;

		ls_street = l_addr_help.s_l_street;

		ls_street_type = l_addr_help.s_l_type;

		ls_locality = l_addr_help.s_l_locality;
	}

	// We need to determine what database we are looking at!!
	IPBValue[] l_scheme_values = new IPBValue[] { l_db_scheme };
	// Reads sys_property from sr_parameters through the main sqlca connection, with no WHERE
	// clause. PBSQL.Select writes its result into l_scheme_values, which is why the next line
	// copies element 0 back into l_db_scheme.
	PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
		new DBStatement(new DBStatement(new string[] {
			"select sys_property     from sr_parameters "}, (IPBValue[])null),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
		(IPBValue[])null, l_scheme_values, new PBDataType[] { PBDataType.String },
		c__traveller.GetCurrentApplication().sqlca); // SELECT sys_property     FROM sr_parameters USING sqlca;
	l_db_scheme = (PBString)l_scheme_values[0];

	// A null, empty or NONE code skips the connect call; NONE is tested after Upper, so none and
	// None count too. In that case il_prop_connect keeps whatever value the instance already held,
	// and that value alone decides the test below.
	if (!(PBSystemFunctions.IsNull(l_db_scheme) || (l_db_scheme == new PBString("")) || (PBSystemFunctions.Upper(l_db_scheme) == new PBString("NONE"))))
	{
		// Connect to the property system
		l_res = (c__db_connection_result)PBSystemFunctions.PBClone(of_connect_prop_sys());

		// The status is stored in the instance field il_prop_connect. Zero opens the query
		// branches; any other value leads to the single-entry fallback.
		il_prop_connect = l_res.ws_status;

	}

	// With a zero status, a scheme code that matches none of B, D, P, A, V, W, G, M or L runs no
	// query and returns the list with no entries. With a non-zero status the fallback adds one
	// entry holding only house number, street, type and locality, taken as they came from the
	// argument, because apostrophe doubling happens only inside this connected path.
	if (il_prop_connect == (PBLong)new PBInt (0))
	{
		// Only if we have connection

		ls_store_street = ls_street;
		// Apostrophes are doubled in locality, street type and street because these values are
		// pasted into SQL string literals; for example O'Connor becomes O''Connor.
		// ls_store_street, saved just above, keeps the street as entered and is what every entry
		// stores as street_name.
		ls_locality = c__f_global_replace.f_global_replace(ls_locality, new PBString("'"),new PBString("''"));
		ls_street_type = c__f_global_replace.f_global_replace(ls_street_type, new PBString("'"),new PBString("''"));
		ls_street = c__f_global_replace.f_global_replace(ls_street, new PBString("'"),new PBString("''"));
		l_addr_count = l_db_scheme;

		// " ------------------------------------------- Assume BIS  -------------------------------------------------- "
		if( (l_addr_count == new PBString("B")) || (l_addr_count == new PBString("D")) )
		{
			// Codes B and D open the second property connection as well. The cursor runs on
			// proptransobj, while the lot lookup for B runs on proptransobj2.
			l_res = (c__db_connection_result)PBSystemFunctions.PBClone(of_connect_prop_sys2());

			// A null house number becomes 0 so the != 0 filter tests and the String() conversions
			// below get a real value.
			if (PBSystemFunctions.IsNull(li_house_no))
				li_house_no = new PBInt(0);

			// Builds the upper-cased street LIKE pattern. Examples: street SMITH with a blank or -
			// type gives SMITH%; SMITH with type ST gives SMITH ST%; no street with type ST gives
			// %ST%; neither gives %, which matches every street.
			if (PBSystemFunctions.IsNull(ls_street_type) || (ls_street_type == new PBString("-")) || (PBSystemFunctions.Trim(ls_street_type) == new PBString("")))
			{
				// Clear ls_street_type
				ls_street_type = new PBString("");
				// Street Name will have the unit no part.
				if (PBSystemFunctions.IsNull(ls_street) || (ls_street == new PBString("")))
					ls_street_like = new PBString("%");
				else
					ls_street_like = PBSystemFunctions.Upper(ls_street) + new PBString("%");
			}
			else
			{
				// street type was populated
				if (PBSystemFunctions.IsNull(ls_street) || (ls_street == new PBString("")))
					ls_street_like = new PBString("%") + PBSystemFunctions.Upper(ls_street_type) + new PBString("%");
				else
					ls_street_like = PBSystemFunctions.Upper(ls_street) + new PBString(" ") + PBSystemFunctions.Upper(ls_street_type) + new PBString("%");
			}

			// B reads a single property table; D, in the else part, joins address, street, suburb
			// and property tables. Both accept property status C or P only.
			if (l_db_scheme == new PBString("B"))
			{
				// The fixed part ends with AND so the optional house test and then the suburb and
				// street tests can be appended in order.
				l_string = new PBString("SELECT address,lots,tpklpaprop,assessment,house,housesfx,house_end,unit,street,suburb,property_key FROM infodbo.property WHERE status in ('C','P') AND ");

				// House 0 adds no house filter, so every property on the matching street and
				// suburb comes back. Example: house 12 appends ( house = 12 ) AND.
				if (li_house_no != new PBInt(0))
					l_string = l_string + new PBString(" (house = ") + PBSystemFunctions.String(li_house_no) + new PBString(" ) AND ");
				// The suburb test is a prefix match on the locality text followed by %, and the
				// street test uses the pattern built above. Example tail: Upper(suburb) like
				// 'NORTH%' AND Upper(street) like 'SMITH ST%'.
				l_string = l_string + new PBString("Upper(suburb) like '") + ls_locality + new PBString("%' AND ") + new PBString("Upper(street) like '") + ls_street_like + new PBString("'");

				// PowerBuilder dynamic SQL: the text is prepared into sqlsa against proptransobj,
				// the cursor declared on sqlsa is opened, and rows are fetched until
				// proptransobj.SQLCode stops being 0, which is 100 at end of data and negative on
				// error.
				dB_stat_1 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
				PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, l_string.Value, proptransobj);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_1);

				// The do-while runs its body once even when the result is empty; the SQLCode test
				// inside keeps an end-of-data or failed fetch from adding an entry, and the loop
				// condition then stops.
				do
				{
					ls_property_no = new PBString("");

					IPBValue[] l_values = new IPBValue[] { l_record, l_legal_string, ls_property_no, ls_assess_no, l_house,
						ls_house_sfx, l_house_end, l_unit, ls_db_street, ls_db_locality, l_property_key };
					// Fetch fills l_values by position, so the eleven entries in l_values, the
					// type array and the SELECT column list must stay in the same order; adding or
					// moving a column means changing all three together. The lines that follow
					// copy each slot back into its local.
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_1,
						new DBStatement(new DBOutputVarInfo[] {
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
						new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long,
							PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long },
						l_values);
					l_record = (PBString)l_values[0];
					l_legal_string = (PBString)l_values[1];
					ls_property_no = (PBString)l_values[2];
					ls_assess_no = (PBString)l_values[3];
					l_house = (PBLong)l_values[4];
					ls_house_sfx = (PBString)l_values[5];
					l_house_end = (PBLong)l_values[6];
					l_unit = (PBLong)l_values[7];
					ls_db_street = (PBString)l_values[8];
					ls_db_locality = (PBString)l_values[9];
					l_property_key = (PBLong)l_values[10];

					// Only a successful fetch produces an entry; the fetched values from a failed
					// fetch are ignored.
					if (proptransobj.SQLCode == (PBLong)new PBInt (0))
					{
						// The suffix is built from the requested house number with the row's house
						// suffix and unit as text, not from the fetched house column.
						ls_suffix = of_build_suffix((PBLong)li_house_no, ls_house_sfx, PBSystemFunctions.String(l_unit), l_db_scheme);

						// The counter moves before the writes, and every field write goes through
						// Extend with that same counter, so all of one row's values land in one
						// property_details element. House, type, street and locality stored are
						// the requested values, not the row's own address columns.
						l_counter++;

						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_number = PBSystemFunctions.String(li_house_no);
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_suffix  = ls_suffix;
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_type  = ls_street_type;
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_name  = ls_store_street;
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).locality  = ls_locality;
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).legal_description  = l_legal_string;
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).assessment_no  = ls_assess_no;
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).property_no  = ls_property_no;

						// The lot is looked up only when no house number was requested and the row
						// carries a property number. This second query runs on proptransobj2 while
						// the cursor on proptransobj is still open.
						if ( ( PBSystemFunctions.IsNull(li_house_no) || (li_house_no == new PBInt(0)) ) && ( ls_property_no != new PBString("") ) )
						{
							// Part the Lot No from the file.
							IPBValue[] l_lot_values = new IPBValue[] { ls_work };
							// Single-row SELECT in which ls_property_no is bound as an input
							// parameter rather than pasted into the text; the lot comes back
							// through l_lot_values.
							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
								new DBStatement(new DBStatement(new string[] {
									"select lot     from Property    where TPKLPAPROP = ",
									"    "}, new IPBValue[] { ls_property_no }),
									new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
								new IPBValue[] { ls_property_no }, l_lot_values, new PBDataType[] { PBDataType.String },
								proptransobj2); // SELECT lot     INTO :ls_work  FROM Property    WHERE TPKLPAPROP = :ls_property_no   USING proptransobj2;
							ls_work = (PBString)l_lot_values[0];
							// A null lot becomes an empty string before it is stored as
							// address_description.
							if (PBSystemFunctions.IsNull(ls_work))
								ls_work = new PBString("");

						}

						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).address_description  = ls_work;

						// The address id comes from of_chk_address_exists, given the requested
						// house as text, the built suffix, the unescaped street, type, locality,
						// the row's property number, 0 as the address counter and the scheme code;
						// the returned long is stored as the entry's address_id.
						l_long_return = of_chk_address_exists(PBSystemFunctions.String(li_house_no), ls_suffix, ls_store_street, ls_street_type, ls_locality, ls_property_no, (PBLong)new PBInt(0), l_db_scheme);

						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).address_id  = l_long_return;
					}
				} while (!(proptransobj.SQLCode != (PBLong)new PBInt(0)));
				// Closes cursor 1 once the fetch loop has seen a non-zero SQLCode.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_1);

			}
			else
			{

				// D query: joins lpaaddr to lpastrt, lpasubr and, through lpaadpr, to lpaprop,
				// keeping properties with status C or P. The column aliases do not matter to the
				// fetch, which reads the nine columns by position.
				l_string = new PBString("SELECT p.FMTADDRESS as address,p.DESCR as lots,p.tpklpaprop as tpklpaprop,a.strhousnum as house,a.strunitnum as unit,") + new PBString("a.strhoussfx as suffix, a.endhousnum as endhouseno, s.streetname as street,l.suburbname as suburb FROM lpaaddr a ") + new PBString("inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT  ") + new PBString("inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR ") + new PBString("inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR ") + new PBString("inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P') ") + new PBString("WHERE ");

				// As in B, house 0 adds no house filter; otherwise the address house column must
				// equal the requested number.
				if (li_house_no != new PBInt(0))
					l_string = l_string + new PBString(" (a.strhousnum = ") + PBSystemFunctions.String(li_house_no) + new PBString(" ) AND ");
				// Unlike B, no % is added after the locality, so the upper-cased suburb name must
				// match the whole locality text unless it carries its own wildcard.
				l_string = l_string + new PBString("Upper(l.SUBURBNAME) like '") + ls_locality + new PBString("' AND ") + new PBString("Upper(s.streetname) like '") + ls_street_like + new PBString("'");

				// Prepared and opened on proptransobj in the same way as cursor 1.
				dB_stat_2 = new DBCursor("__DBVARPrefix_c2", c__traveller.GetCurrentApplication().sqlsa);
				PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, l_string.Value, proptransobj);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_2);

				do
				{
					IPBValue[] l_values = new IPBValue[] { l_record, l_legal_string, ls_property_no, l_house, l_unit,
						ls_house_sfx, l_house_end, ls_db_street, ls_db_locality };
					// Nine columns in SELECT order: address, lots, property key, house, unit,
					// suffix, end house, street and suburb; the type array mirrors that order.
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_2,
						new DBStatement(new DBOutputVarInfo[] {
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
						new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long,
							PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String },
						l_values);
					l_record = (PBString)l_values[0];
					l_legal_string = (PBString)l_values[1];
					ls_property_no = (PBString)l_values[2];
					l_house = (PBLong)l_values[3];
					l_unit = (PBLong)l_values[4];
					ls_house_sfx = (PBString)l_values[5];
					l_house_end = (PBLong)l_values[6];
					ls_db_street = (PBString)l_values[7];
					ls_db_locality = (PBString)l_values[8];

					if (proptransobj.SQLCode == (PBLong)new PBInt(0))
					{
						// Per-row handling matches B except that there is no lot lookup, so
						// address_description is not set in this branch.
						ls_suffix = of_build_suffix((PBLong)li_house_no, ls_house_sfx, PBSystemFunctions.String(l_unit), l_db_scheme);

						l_counter++;

						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_number = PBSystemFunctions.String(li_house_no);
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_suffix  = ls_suffix;
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_type  = ls_street_type;
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_name  = ls_store_street;
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).locality  = ls_locality;
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).legal_description  = l_legal_string;
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).assessment_no  = ls_assess_no;
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).property_no  = ls_property_no;

						// Address counter 0 again; code P is the only branch that passes a fetched
						// counter.
						l_long_return = of_chk_address_exists(PBSystemFunctions.String(li_house_no), ls_suffix, ls_store_street, ls_street_type, ls_locality, ls_property_no, (PBLong)new PBInt(0), l_db_scheme);

						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).address_id  = l_long_return;
					}
				} while (!(proptransobj.SQLCode != (PBLong)new PBInt(0)));
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_2);

			}

			// " ------------------------------------------- Assume Proclaim    ----------------------------------------------- "
		}
		else if( (l_addr_count == new PBString("P")) )
		{

			// Code P opens the second connection, and this branch prepares its cursor and reads
			// SQLCode on proptransobj2 instead of proptransobj.
			l_res = (c__db_connection_result)PBSystemFunctions.PBClone(of_connect_prop_sys2());

			// of_stack_excludes runs once before the query, and of_chk_if_excluded runs once for
			// each fetched row; its return value is not used here.
			of_stack_excludes();

			// P pattern: the street followed by the first letter of the street type. Examples:
			// SMITH with type ST gives SMITH S%; a blank or - type gives SMITH%. Mid takes that
			// first character and apostrophes in it are doubled again.
			if (PBSystemFunctions.IsNull(ls_street_type) || (ls_street_type == new PBString("-")) || (PBSystemFunctions.Trim(ls_street_type) == new PBString("")))
			{
				// Street Name will have the unit no part.
				ls_work = ls_street + new PBString("%");

			}
			else
			{
				// street type was populated as well as street name.
				ls_work = ls_street + new PBString(" ") + c__f_global_replace.f_global_replace(PBSystemFunctions.Mid(ls_street_type, (PBLong)new PBInt(1), (PBLong)new PBInt(1)), new PBString("'"), new PBString("''")) + new PBString("%");
			}

			// Locality is upper-cased and compared with = below, so nuclocality.locality_name must
			// equal the whole upper-cased text.
			ls_locality = PBSystemFunctions.Upper(ls_locality);

			// Unlike the other branches, the house test is always present here, so house 0
			// searches for house_no = 0. Rows also need a property_no above 0 and a property
			// status of C or F.
			l_string = new PBString("SELECT nucaddress.house_no, ") + 
				new PBString("nucstreet.street_name, ") + 
				new PBString("nuclocality.locality_name, ") + 
				new PBString("nuclocality.postcode, ") + 
				new PBString("nucaddress.property_no, ") + 
				new PBString("nucproperty.property_type_desc, ") + 
				new PBString("nucproperty.rate_analysis_desc, ") + 
				new PBString("nucproperty.status, ") + 
				new PBString("nucproperty.assessment_no, ") + 
				new PBString("nucproperty.override_legal_description, ") + 
				new PBString("nucaddress.address_ctr ") + 
				new PBString("FROM nucaddress LEFT OUTER JOIN nucproperty ON nucaddress.property_no = nucproperty.property_no, ") + 
				new PBString("nuclocality, ") + 
				new PBString("nucstreet ") + 
				new PBString("WHERE ( nuclocality.locality_ctr = nucstreet.locality_ctr ) and  ") + 
				new PBString("( nucaddress.street_no = nucstreet.street_no ) and  ") + 
				new PBString("( ( nucaddress.house_no = ") + PBSystemFunctions.String(li_house_no) + new PBString(") AND ") + 
				new PBString("( nucstreet.street_name like '") + ls_work + new PBString("') AND ") + 
				new PBString("( nuclocality.locality_name = '") + ls_locality + new PBString("') AND ") + 
				new PBString("( nucaddress.property_no > 0 ) AND  ") + 
				new PBString("( nucproperty.status in ('C',  'F') ) )  ");


			dB_stat_3 = new DBCursor("__DBVARPrefix_c3", c__traveller.GetCurrentApplication().sqlsa);
			// The cursor is prepared against proptransobj2, and the loop condition below reads
			// proptransobj2.SQLCode as well.
			PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, l_string.Value, proptransobj2);
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_3);

			do
			{
				IPBValue[] l_values = new IPBValue[] { l_house, ls_db_street, ls_db_locality, ls_post_code, l_property,
					ls_prop_type, ls_rate_analysis, l_status, ls_assess_no, l_legal_string, l_address_ctr };
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_3,
					new DBStatement(new DBOutputVarInfo[] {
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
					new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long,
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long },
					l_values);
				l_house = (PBLong)l_values[0];
				ls_db_street = (PBString)l_values[1];
				ls_db_locality = (PBString)l_values[2];
				ls_post_code = (PBString)l_values[3];
				l_property = (PBLong)l_values[4];
				ls_prop_type = (PBString)l_values[5];
				ls_rate_analysis = (PBString)l_values[6];
				l_status = (PBString)l_values[7];
				ls_assess_no = (PBString)l_values[8];
				l_legal_string = (PBString)l_values[9];
				l_address_ctr = (PBLong)l_values[10];

				// Rate analysis, property type and address counter are filled only in this branch,
				// alongside the postcode.
				if (proptransobj2.SQLCode == (PBLong)new PBInt(0))
				{
					of_chk_if_excluded(l_address_ctr);

					// A null or empty override legal description falls back to of_set_legal_desc
					// for the fetched property number.
					if (PBSystemFunctions.IsNull(l_legal_string) || (l_legal_string == new PBString("")))
					{
						l_legal_string = of_set_legal_desc(PBSystemFunctions.String(l_property));
					}

					// The suffix comes from of_proclaim_get_suffix keyed by the property number as
					// text, not from a fetched column.
					ls_suffix = of_proclaim_get_suffix(PBSystemFunctions.String(l_property));

					l_counter++;

					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_number = PBSystemFunctions.String(li_house_no);
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_suffix  = ls_suffix;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_type  = ls_street_type;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_name  = ls_store_street;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).locality  = ls_locality;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).legal_description  = l_legal_string;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).assessment_no  = ls_assess_no;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).property_no  = PBSystemFunctions.String(l_property);
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).rate_analysis  = ls_rate_analysis;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).prop_type  = ls_prop_type;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).postcode  = ls_post_code;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).address_ctr  = l_address_ctr;

					// Status codes become words: C gives Current and F gives Future. The query
					// admits only those two codes, so every P entry receives one of them.
					if (l_status == new PBString("C"))
					{
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).status  = new PBString("Current");

					}
					else if (l_status == new PBString("F"))
					{
						((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).status  = new PBString("Future");

					}

					// The fetched address counter is passed instead of 0, together with the scheme
					// code.
					l_long_return = of_chk_address_exists(PBSystemFunctions.String(li_house_no), ls_suffix, ls_store_street, ls_street_type, ls_locality, ls_property_no, l_address_ctr, l_db_scheme);

					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).address_id  = l_long_return;
				}

			} while (!(proptransobj2.SQLCode != (PBLong)new PBInt(0)));
			// Closes cursor 3 on proptransobj2 once its loop ends.
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_3);

		}
		else if( (l_addr_count == new PBString("A")) )
		{

			// The house is turned into text because code A compares it as a string column. House 0
			// therefore searches for house '0'.
			ls_house_no = PBSystemFunctions.String(li_house_no);

			// Every test uses =, with no wildcard and no Upper, so street, street type and suburb
			// must match the stored text exactly.
			l_string = new PBString("SELECT elrilin_properties.prefix, ") + new PBString("elrilin_properties.unit, ") + new PBString("elrilin_properties.house, ") + new PBString("elrilin_properties.suffix, ") + new PBString("elrilin_properties.street, ") + new PBString("elrilin_properties.street_type, ") + new PBString("elrilin_properties.suburb, ") + new PBString("elrilin_properties.postcode, ") + new PBString("elrilin_properties.property_no, ") + new PBString("elrilin_properties.property_title, ") + new PBString("elrilin_properties.lot_no ") + new PBString("FROM elrilin_properties ") + new PBString("WHERE (elrilin_properties.house = '") + ls_house_no + new PBString("')") + new PBString(" AND (elrilin_properties.street = '") + ls_street + new PBString("')") + new PBString(" AND (elrilin_properties.street_type = '") + ls_street_type + new PBString("')") + new PBString(" AND (elrilin_properties.suburb = '") + ls_locality + new PBString("')");


			// No second connection is opened for A; the cursor runs on proptransobj as in B.
			dB_stat_4 = new DBCursor("__DBVARPrefix_c4", c__traveller.GetCurrentApplication().sqlsa);
			PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, l_string.Value, proptransobj);
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_4);

			do
			{
				IPBValue[] l_values = new IPBValue[] { ls_prefix, ls_unit, ls_house, ls_suffix, ls_db_street,
					ls_db_street_type, ls_db_locality, ls_post_code, ls_property_no, l_legal_string, ls_assess_no };
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_4,
					new DBStatement(new DBOutputVarInfo[] {
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
					new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
					l_values);
				ls_prefix = (PBString)l_values[0];
				ls_unit = (PBString)l_values[1];
				ls_house = (PBString)l_values[2];
				ls_suffix = (PBString)l_values[3];
				ls_db_street = (PBString)l_values[4];
				ls_db_street_type = (PBString)l_values[5];
				ls_db_locality = (PBString)l_values[6];
				ls_post_code = (PBString)l_values[7];
				ls_property_no = (PBString)l_values[8];
				l_legal_string = (PBString)l_values[9];
				ls_assess_no = (PBString)l_values[10];

				// The suffix here is the row's own suffix column, fetched straight into ls_suffix,
				// so no suffix builder is called for A.
				if (proptransobj.SQLCode == (PBLong)new PBInt(0))
				{

					l_counter++;

					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_number = PBSystemFunctions.String(li_house_no);
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_suffix  = ls_suffix;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_type  = ls_street_type;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_name  = ls_store_street;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).locality  = ls_locality;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).legal_description  = l_legal_string;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).assessment_no  = ls_assess_no;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).property_no  = ls_property_no;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).postcode  = ls_post_code;

					// Address counter 0 and the fetched property number as text.
					l_long_return = of_chk_address_exists(PBSystemFunctions.String(li_house_no), ls_suffix, ls_store_street, ls_street_type, ls_locality, ls_property_no, (PBLong)new PBInt(0), l_db_scheme);

					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).address_id  = l_long_return;

				}

			} while (!(proptransobj.SQLCode != (PBLong)new PBInt(0)));
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_4);

		}
		else if( (l_addr_count == new PBString("V")) || (l_addr_count == new PBString("W")) )
		{

			// V and W share one query joining auprstad, auprparc and ausrsubr on parcel number and
			// suburb name, limited to pcl_flg R. House is compared with =, while street, type and
			// suburb are upper-cased prefix matches; example SMITH, ST, NORTH gives like 'SMITH%',
			// 'ST%' and 'NORTH%'.
			l_string = new PBString(" SELECT auprstad.pcl_num, ") + new PBString("auprstad.pcl_unt, ") + new PBString("auprstad.unt_alp, ") + new PBString("auprstad.hou_num, ") + new PBString("auprstad.hou_alp, ") + new PBString("auprstad.hou_end, ") + new PBString("auprstad.end_alp, ") + new PBString("auprstad.str_nme, ") + new PBString("auprstad.str_typ, ") + new PBString("auprstad.sbr_nme, ") + new PBString("ausrsubr.pst_cde, ") + new PBString("auprparc.ass_num, ") + new PBString("auprparc.fmt_ttl ") + new PBString("FROM auprstad, ") + new PBString("auprparc, ") + new PBString("ausrsubr ") + new PBString("WHERE ( auprstad.pcl_num = auprparc.pcl_num ) and ") + new PBString("( auprstad.sbr_nme = ausrsubr.sbr_nme ) and ") + new PBString("( ( auprstad.hou_num = ") + PBSystemFunctions.String(li_house_no) + new PBString(") AND ") + new PBString("( upper(auprstad.str_nme) like '") + PBSystemFunctions.Upper(ls_street) + new PBString("%') AND ") + new PBString("( upper(auprstad.str_typ) like '") + PBSystemFunctions.Upper(ls_street_type) + new PBString("%' ) AND ") + new PBString("( upper(auprstad.sbr_nme) like '") + PBSystemFunctions.Upper(ls_locality) + new PBString("%') AND ") + new PBString("( auprparc.pcl_flg = 'R' ) )");


			// Cursor 5 runs on proptransobj; no second connection is opened for V or W.
			dB_stat_5 = new DBCursor("__DBVARPrefix_c5", c__traveller.GetCurrentApplication().sqlsa);
			PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, l_string.Value, proptransobj);
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_5);

			do
			{
				IPBValue[] l_values = new IPBValue[] { l_property, l_unit, ls_unit_alpha, l_house, ls_house_alpha,
					l_house_end_no, ls_end_alpha, ls_db_street, ls_db_street_type, ls_db_locality,
					ls_post_code, l_assess_num, l_legal_string };
				// Thirteen columns in SELECT order, from parcel number through formatted title;
				// the type array mirrors that order.
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_5,
					new DBStatement(new DBOutputVarInfo[] {
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false) }, DBFetchDirection.Next),
					new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String,
						PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
						PBDataType.String, PBDataType.Long, PBDataType.String },
					l_values);
				l_property = (PBLong)l_values[0];
				l_unit = (PBLong)l_values[1];
				ls_unit_alpha = (PBString)l_values[2];
				l_house = (PBLong)l_values[3];
				ls_house_alpha = (PBString)l_values[4];
				l_house_end_no = (PBLong)l_values[5];
				ls_end_alpha = (PBString)l_values[6];
				ls_db_street = (PBString)l_values[7];
				ls_db_street_type = (PBString)l_values[8];
				ls_db_locality = (PBString)l_values[9];
				ls_post_code = (PBString)l_values[10];
				l_assess_num = (PBLong)l_values[11];
				l_legal_string = (PBString)l_values[12];

				if (proptransobj.SQLCode == (PBLong)new PBInt(0))
				{
					// Null end number, house and house alpha are normalised first so the suffix
					// test below compares real values.
					if (PBSystemFunctions.IsNull(l_house_end_no))
						l_house_end_no = (PBLong)new PBInt(0);
					if (PBSystemFunctions.IsNull(l_house))
						l_house = (PBLong)new PBInt(0);
					if (PBSystemFunctions.IsNull(ls_house_alpha))
						ls_house_alpha = new PBString("");

					// Suffix rule: with no alpha and both a house number and an end number, the
					// suffix is a range tail, so house 12 with end 14 gives -14. Otherwise the
					// alpha is used, such as A for 12A, or empty when there is none.
					if ((ls_house_alpha == new PBString("") && l_house_end_no != (PBLong)new PBInt(0)) && l_house != (PBLong)new PBInt(0))
					{
						ls_suffix = new PBString("-") + PBSystemFunctions.String(l_house_end_no);
					}
					else
					{
						ls_suffix = ls_house_alpha;
					}

					// Under W the assessment number replaces the parcel number, both as
					// property_no and as the property number given to of_chk_address_exists;
					// assessment_no holds the assessment number under both codes.
					if( (l_db_scheme == new PBString("W")) )
					{
						l_property = l_assess_num;
					}

					l_counter++;

					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_number = PBSystemFunctions.String(li_house_no);
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_suffix  = ls_suffix;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_type  = ls_street_type;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_name  = ls_store_street;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).locality  = ls_locality;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).legal_description  = l_legal_string;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).assessment_no  = PBSystemFunctions.String(l_assess_num);
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).property_no  = PBSystemFunctions.String(l_property);
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).postcode  = ls_post_code;

					l_long_return = of_chk_address_exists(PBSystemFunctions.String(li_house_no), ls_suffix, ls_store_street, ls_street_type, ls_locality, PBSystemFunctions.String(l_property), (PBLong)new PBInt(0), l_db_scheme);

					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).address_id  = l_long_return;
				}
			} while (!(proptransobj.SQLCode != (PBLong)new PBInt(0)));
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_5);
			//" ------------------------------------------- Assume ECM Miscellaneous   -------------------------------------------------- "
		}
		else if( (l_addr_count == new PBString("G")) )
		{

			// Code G reads Customer from the APPLICATION section of the INI file, with an empty
			// default; it only affects how the property number is formatted below.
			ls_customer = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("Customer"), new PBString(""));

			// G patterns match the whole address text. With house 0 the address must start with
			// the street, as in SMITH%; with a house number the number comes first, so %SMITH% is
			// used. With type ST these become SMITH S% and %SMITH S%.
			if (PBSystemFunctions.IsNull(ls_street_type) || (ls_street_type == new PBString("-")) || (PBSystemFunctions.Trim(ls_street_type) == new PBString("")))
			{
				if (li_house_no == new PBInt(0))
					ls_work = ls_street + new PBString("%");
				else
					ls_work = new PBString("%") + ls_street + new PBString("%");
			}
			else
			{
				// street type was populated as well as street name.
				if (li_house_no == new PBInt(0))
					ls_work = ls_street + new PBString(" ") + c__f_global_replace.f_global_replace(PBSystemFunctions.Mid(ls_street_type, (PBLong)new PBInt(1), (PBLong)new PBInt(1)), new PBString("'"), new PBString("''")) + new PBString("%");
				else
					ls_work = new PBString("%") + ls_street + new PBString(" ") + c__f_global_replace.f_global_replace(PBSystemFunctions.Mid(ls_street_type, (PBLong)new PBInt(1), (PBLong)new PBInt(1)), new PBString("'"), new PBString("''")) + new PBString("%");
			}
			// Locality is upper-cased and matched with = against assess_property_locality.
			ls_locality = PBSystemFunctions.Upper(ls_locality);
			// istr_site chooses which column comes back as PropertyNo: assessment_id for one named
			// site, assess_number for every other site. The five columns after it are the same in
			// both forms.
			if ((istr_site == new PBString("Ridgeview Regional Authority")))
			{
				l_string = new PBString("SELECT assessment_id as PropertyNo, assess_property_address as address , assess_property_locality as locality, ") + new PBString("assess_property_postcode as postcode, assess_legal_description as Description, assessment_status FROM assessment WHERE ");
			}
			else
			{
				l_string = new PBString("SELECT assess_number as PropertyNo, assess_property_address as address , assess_property_locality as locality, ") + new PBString("assess_property_postcode as postcode, assess_legal_description as Description, assessment_status FROM assessment WHERE ");
			}

			// Finds the house number inside the address text with several LIKE patterns that use
			// bracket character classes. Example for house 12: '12 %', '% 12 %', '%12-%', '12A %'
			// or '12B %', '% 12A %' or '% 12B %', '%/12 %' and '%/12%'.
			if (li_house_no != new PBInt (0))
				l_string = l_string + (" (assess_property_address like '" + PBSystemFunctions.String(li_house_no) + " %' OR ") + ("assess_property_address like '% " + PBSystemFunctions.String(li_house_no) + " %' OR ") + ("assess_property_address like '%" + PBSystemFunctions.String(li_house_no) + "[-]%' OR ") + ("assess_property_address like '" + PBSystemFunctions.String(li_house_no) + "[A-B] %' OR ") + ("assess_property_address like '% " + PBSystemFunctions.String(li_house_no) + "[A-B] %' OR ") + ("assess_property_address like '%[/]" + PBSystemFunctions.String(li_house_no) + " %' OR ") + ("assess_property_address like '%[/]" + PBSystemFunctions.String(li_house_no) + "%' ) AND ");
			// The street pattern and the locality are appended in every case, and rows are sorted
			// by address text; only G and M add an ORDER BY.
			l_string = l_string + ("assess_property_address like '" + ls_work + "' AND ") + ("assess_property_locality = '" + ls_locality + "' ORDER BY assess_property_address");


			// Cursor 6 runs on proptransobj.
			dB_stat_6 = new DBCursor("__DBVARPrefix_c6", c__traveller.GetCurrentApplication().sqlsa);
			PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, l_string.Value, proptransobj);
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_6);

			do
			{
				IPBValue[] l_values = new IPBValue[] { l_num_property_no, l_record, ls_db_locality, ls_post_code, l_legal_string, ls_prop_status };
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_6,
					new DBStatement(new DBOutputVarInfo[] {
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
					new PBDataType[] { PBDataType.Decimal, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
					l_values);
				l_num_property_no = (PBDecimal)l_values[0];
				l_record = (PBString)l_values[1];
				ls_db_locality = (PBString)l_values[2];
				ls_post_code = (PBString)l_values[3];
				l_legal_string = (PBString)l_values[4];
				ls_prop_status = (PBString)l_values[5];

				if (proptransobj.SQLCode == (PBLong)new PBInt(0))
				{
					// The property number's text depends on the customer: two named customers get
					// the default decimal conversion, one gets the value passed through Long first
					// so no decimal part is shown, and every other customer gets the zero-padded
					// format, so 1234 becomes 00001234.
					if ((ls_customer == new PBString("Northfield District Authority")) || (ls_customer == new PBString("Baywater Municipal Authority")))
						ls_property_no = PBSystemFunctions.String(l_num_property_no);
					else if ((ls_customer == new PBString("Ridgeview Regional Authority")))
					{
						ls_property_no = PBSystemFunctions.String(PBSystemFunctions.Long(l_num_property_no));
					}
					else 
						ls_property_no = PBSystemFunctions.String(l_num_property_no, new PBString("00000000"));

					if (li_house_no != new PBInt(0))
					{
						// With a house number, the suffix is the address text before the street
						// name, found with a case-insensitive Pos. Example: address 12A SMITH ST
						// with street SMITH gives Pos 5, so Mid takes 4 characters, 12A followed
						// by a space.
						ls_suffix = PBSystemFunctions.Mid(l_record, (PBLong)new PBInt(1), PBSystemFunctions.Pos(PBSystemFunctions.Upper(l_record), PBSystemFunctions.Upper(ls_street)) - (PBLong)new PBInt(1) );
					}
					else
					{
						ls_suffix = new PBString("");
					}

					// G entries store an empty assessment_no and the raw assessment_status text as
					// status, without the Current and Future wording used for P.
					l_counter++;

					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_number = PBSystemFunctions.String(li_house_no);
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_suffix  = ls_suffix;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_type  = ls_street_type;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_name  = ls_store_street;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).locality  = ls_locality;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).legal_description  = l_legal_string;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).assessment_no  = new PBString("");
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).property_no  = ls_property_no;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).postcode  = ls_post_code;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).status  = ls_prop_status;

					// Address counter 0 and the formatted property number, the same text stored as
					// property_no.
					l_long_return = of_chk_address_exists(PBSystemFunctions.String(li_house_no), ls_suffix, ls_store_street, ls_street_type, ls_locality, ls_property_no, (PBLong)new PBInt(0), l_db_scheme);

					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).address_id  = l_long_return;

					// " ------------------------------------------- Assume Masterview   -------------------------------------------------- "
				}
			} while (!(proptransobj.SQLCode != (PBLong)new PBInt(0)));
			// Closes cursor 6 on proptransobj.
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_6);
		}
		else if( (l_addr_count == new PBString("M")) )
		{

			// A null house becomes 0 for the filter test and String() below.
			if (PBSystemFunctions.IsNull(li_house_no))
				li_house_no = new PBInt(0);

			// ls_name_like is the street plus the first letter of the type, such as SMITH S% for
			// SMITH and ST, or SMITH% when the type is blank or -; ls_work is only an intermediate
			// here.
			if (!(PBSystemFunctions.IsNull(ls_street_type) || (ls_street_type == new PBString("-")) || (PBSystemFunctions.Trim(ls_street_type) == new PBString(""))))
			{
				ls_work = c__f_global_replace.f_global_replace(PBSystemFunctions.Mid(ls_street_type, (PBLong)new PBInt(1), (PBLong)new PBInt(1)), new PBString("'"), new PBString("''")) + new PBString("%");
				ls_name_like = ls_street + new PBString(" ") + ls_work;
			}
			else
			{
				ls_name_like = ls_street + new PBString("%");
			}

			l_string = new PBString("SELECT p.UnitNumber as Unit_No, p.StreetNumber as House_No, s.Name as Street, l.Name as Locality, p.TitleParticulars as PropertyInfo, ");
			l_string = l_string + new PBString("  p.PropertyName as PropertyName, p.PropertyNumber as property FROM PR_Property p, PR_Suburb l, PR_Street s ");
			l_string = l_string + new PBString(" WHERE p.StreetID = s.StreetID and \tp.SuburbID = l.SuburbID  AND ");

			// StreetNumber is text in this scheme, so the house is found by pattern. For house 12
			// a value must contain 12 and also match %/12%, 12 followed by a letter A to D, 12- or
			// -12, which covers forms such as 3/12, 12B, 12-14 and 10-12.
			if (li_house_no != new PBInt (0))
				l_string = l_string + (" ((p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "%' and p.StreetNumber like '%/" + PBSystemFunctions.String(li_house_no) + "%') or ") + (" (p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "%' and p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "[A-D]%') or ") + (" (p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "%' and ((p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "-%') or (p.StreetNumber like '%-" + PBSystemFunctions.String(li_house_no) + "%')))) AND ");
			// Locality is a prefix match on the upper-cased name, the street name uses
			// ls_name_like without Upper, and rows are ordered by StreetNumber.
			l_string = l_string + ("Upper(l.Name) like '" + ls_locality + "%' AND ") + ("s.Name like '" + ls_name_like + "' ORDER by p.StreetNumber");


			// Cursor 7 runs on proptransobj.
			dB_stat_7 = new DBCursor("__DBVARPrefix_c7", c__traveller.GetCurrentApplication().sqlsa);
			PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, l_string.Value, proptransobj);
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_7);

			do
			{
				IPBValue[] l_values = new IPBValue[] { l_unit, l_house, ls_db_street, ls_db_locality, l_legal_string, ls_prop_type, l_property };
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_7,
					new DBStatement(new DBOutputVarInfo[] {
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false) }, DBFetchDirection.Next),
					new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long },
					l_values);
				l_unit = (PBLong)l_values[0];
				l_house = (PBLong)l_values[1];
				ls_db_street = (PBString)l_values[2];
				ls_db_locality = (PBString)l_values[3];
				l_legal_string = (PBString)l_values[4];
				ls_prop_type = (PBString)l_values[5];
				l_property = (PBLong)l_values[6];

				if (proptransobj.SQLCode == (PBLong)new PBInt(0))
				{
					// A non-null, non-zero unit number becomes the suffix as text, so unit 3 gives
					// 3.
					if ((!(PBSystemFunctions.IsNull(l_unit) || (l_unit == (PBLong)new PBInt(0)))))
					{
						ls_suffix = PBSystemFunctions.String(l_unit);
					}
					// The property number text is stored as property_no and given to
					// of_chk_address_exists; assessment_no and postcode are stored empty for M.
					ls_property_no = PBSystemFunctions.String(l_property);

					l_counter++;

					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_number = PBSystemFunctions.String(li_house_no);
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_suffix  = ls_suffix;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_type  = ls_street_type;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_name  = ls_store_street;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).locality  = ls_locality;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).legal_description  = l_legal_string;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).assessment_no  = new PBString("");
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).property_no  = ls_property_no;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).postcode  = new PBString("");

					l_long_return = of_chk_address_exists(PBSystemFunctions.String(li_house_no), ls_suffix, ls_store_street, ls_street_type, ls_locality, ls_property_no, (PBLong)new PBInt(0), l_db_scheme);

					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).address_id  = l_long_return;

				}
			} while (!(proptransobj.SQLCode != (PBLong)new PBInt(0)));
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_7);

		}
		else if( (l_addr_count == new PBString("L")) )
		{

			// " ------------------------------------------- Assume Land Chart   ---------------------------------------------------"
			if (PBSystemFunctions.IsNull(li_house_no))
				li_house_no = new PBInt(0);

			// For L, ls_name_like is built as in M, and ls_work is then reused as the type filter:
			// the full escaped street type when one was given, or % to match any type.
			if (!(PBSystemFunctions.IsNull(ls_street_type) || (ls_street_type == new PBString("-")) || (PBSystemFunctions.Trim(ls_street_type) == new PBString(""))))
			{
				ls_work = c__f_global_replace.f_global_replace(PBSystemFunctions.Mid(ls_street_type, (PBLong)new PBInt(1), (PBLong)new PBInt(1)), new PBString("'"), new PBString("''")) + new PBString("%");
				ls_name_like = ls_street + new PBString(" ") + ls_work;
				ls_work = ls_street_type;
			}
			else
			{
				ls_name_like = ls_street + new PBString("%");
				ls_work = new PBString("%");
			}
			l_string = new PBString("SELECT  p.unitno as Unit_No, p.streetnofrom as House_From, p.streetnoto as House_To, s.Name as Street,");
			l_string = l_string + new PBString("t.Type as Type, l.locality as Locality, l.postcode as Postcode, p.lot as LotDetails, p.property as property_no");
			l_string = l_string + new PBString("  FROM propertys p, streets s, localities l, streettype t ");
			l_string = l_string + new PBString(" WHERE p.StreetID = s.ID and s.type = t.id and s.locality = l.id AND ");

			// StreetNoFrom and StreetNoTo are compared as text. A non-zero house matches either
			// end of a range, so 12 finds 12-14 and 10-12; house 0 selects only properties with
			// neither number recorded.
			if (li_house_no != new PBInt (0))
				l_string = l_string + (" ((p.Streetnofrom = '" + PBSystemFunctions.String(li_house_no) + "' ) OR (p.Streetnoto = '" + PBSystemFunctions.String(li_house_no) + "') ) AND ");
			else
				l_string = l_string + (" (p.Streetnofrom is null and p.streetnoto is null ) AND ");
			// Locality is a prefix match on the upper-cased name, and the street and type tests
			// use the two patterns built above.
			l_string = l_string + ("Upper(l.Locality) like '" + ls_locality + "%' AND ") + ("s.Name like '" + ls_name_like + "' AND t.Type like '" + ls_work + "'");


			// Cursor 8 runs on proptransobj.
			dB_stat_8 = new DBCursor("__DBVARPrefix_c8", c__traveller.GetCurrentApplication().sqlsa);
			PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, l_string.Value, proptransobj);
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_8);

			do
			{
				IPBValue[] l_values = new IPBValue[] { l_unit, ls_house_from, ls_house_to, ls_db_street, ls_db_street_type,
					ls_db_locality, ls_post_code, l_legal_string, l_property };
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_8,
					new DBStatement(new DBOutputVarInfo[] {
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
					new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long },
					l_values);
				l_unit = (PBLong)l_values[0];
				ls_house_from = (PBString)l_values[1];
				ls_house_to = (PBString)l_values[2];
				ls_db_street = (PBString)l_values[3];
				ls_db_street_type = (PBString)l_values[4];
				ls_db_locality = (PBString)l_values[5];
				ls_post_code = (PBString)l_values[6];
				l_legal_string = (PBString)l_values[7];
				l_property = (PBLong)l_values[8];

				if (proptransobj.SQLCode == (PBLong)new PBInt(0))
				{
					// Suffix from the range columns: from 10 and to 12 gives 10-12, one present
					// value gives that value, and neither gives an empty suffix.
					if (PBSystemFunctions.IsNull(ls_house_from) || (ls_house_from == new PBString("")))
					{
						if (PBSystemFunctions.IsNull(ls_house_to) || (ls_house_to == new PBString("")))
						{
							ls_suffix = new PBString("");
						}
						else
						{
							ls_suffix = ls_house_to;
						}
					}
					else if (PBSystemFunctions.IsNull(ls_house_to) || (ls_house_to == new PBString("")))
					{
						ls_suffix = ls_house_from;
					}
					else
					{
						ls_suffix = ls_house_from + new PBString("-") + ls_house_to;
					}


					l_counter++;

					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_number = PBSystemFunctions.String(li_house_no);
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_suffix  = ls_suffix;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_type  = ls_street_type;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_name  = ls_store_street;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).locality  = ls_locality;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).legal_description  = l_legal_string;
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).assessment_no  = new PBString("");
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).property_no  = PBSystemFunctions.String(l_property);
					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).postcode  = ls_post_code;

					// ls_property_no is set from the same number so of_chk_address_exists receives
					// the same text as the entry's property_no.
					ls_property_no = PBSystemFunctions.String(l_property);

					l_long_return = of_chk_address_exists(PBSystemFunctions.String(li_house_no), ls_suffix, ls_store_street, ls_street_type, ls_locality, ls_property_no, (PBLong)new PBInt(0), l_db_scheme);

					((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).address_id  = l_long_return;

				}
			} while (!(proptransobj.SQLCode != (PBLong)new PBInt(0)));
			// Closes cursor 8 on proptransobj.
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dB_stat_8);
		}
	}
	else
	{
		// Only if no database connection
		l_counter++;
		((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).house_number = PBSystemFunctions.String(li_house_no);
		((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_name  = ls_street;
		((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).street_type  = ls_street_type;
		((c__property_details)l_prop_list.property_dets[l_prop_list.property_dets.Extend((int)l_counter)]).locality  = ls_locality;
	}

	// Both property connections are disconnected whichever path ran, including the fallback, when
	// their transaction objects are valid; IsValid skips objects that do not exist.
	if (PBSystemFunctions.IsValid(proptransobj))
		PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptransobj);
	if (PBSystemFunctions.IsValid(proptransobj2))
		PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptransobj2);
	// No entry is added when a connected query finds no rows, so the returned list can hold no
	// entries.
	return l_prop_list;
}

}
