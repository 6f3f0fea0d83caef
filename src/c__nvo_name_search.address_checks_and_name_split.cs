/*
 * Answers three questions for a name search: whether an address's property is excluded by its
 * descriptions, whether an address counter is absent from il_m_address_ctr, and how a name splits
 * into istr_part1 and istr_part2. The exclusion check queries through proptransobj, reading the
 * property number from nucAddress and then that property's rate analysis and property type
 * descriptions from nucProperty. It compares those against istr_ra_desc and istr_pt_desc. The
 * other two methods work only on instance state, so results depend on what those arrays and fields
 * hold at call time.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;


public partial class c__nvo_name_search : PBNonVisualObject
{

	#region Functions



	#region of_chk_if_excluded

	[PBFunction("of_chk_if_excluded", PBModifier.None, PBFunctionType.Function)]
	public virtual PBBoolean of_chk_if_excluded(PBLong a_param)
	{
		PBLong ll_ubound = PBLong.DefaultValue;
		PBLong ll_cnt = PBLong.DefaultValue;
		PBLong ll_address_ctr = PBLong.DefaultValue;
		PBLong ll_property_no = PBLong.DefaultValue;
		PBString lstr_response = PBString.DefaultValue;
		PBString lstr_rate_analysis_desc = PBString.DefaultValue;
		PBString lstr_property_type_desc = PBString.DefaultValue;
		PBBoolean lb_ret = PBBoolean.DefaultValue;
		ll_address_ctr = a_param;
		
		#region select ...
		{
			IPBValue[] __Params__ = new IPBValue[] { ll_property_no }; string[] __SQL__ = new string[] { "select property_no     from nucAddress    where address_ctr = ", "    " };
			IPBValue[] __AutoWhereClause__ = new IPBValue[] { ll_address_ctr };

			// The selected property number is read back from __Params__[0] and becomes the key for
			// the nucProperty query below.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(__SQL__, __AutoWhereClause__), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), __AutoWhereClause__, __Params__, new PBDataType[] { PBDataType.Long }, proptransobj);
			ll_property_no = (PBLong)__Params__[0];

		}
		#endregion
		
		#region select ...
		{
			IPBValue[] __Params__ = new IPBValue[] { lstr_rate_analysis_desc, lstr_property_type_desc }; string[] __SQL__ = new string[] { "select rate_analysis_desc,property_type_desc     from nucProperty    where property_no = ", "    " };
			IPBValue[] __AutoWhereClause__ = new IPBValue[] { ll_property_no };

			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(__SQL__, __AutoWhereClause__), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), __AutoWhereClause__, __Params__, new PBDataType[] { PBDataType.String, PBDataType.String }, proptransobj);
			lstr_rate_analysis_desc = (PBString)__Params__[0]; lstr_property_type_desc = (PBString)__Params__[1];

		}
		#endregion
		
		// The counter is bumped before indexing, so the scan reads elements 1 through the upper
		// bound and stops at the first match; an empty array leaves the response at N.
		ll_ubound = PBSystemFunctions.UpperBound(istr_ra_desc);
		ll_cnt = (PBInt)0;
		lstr_response = new PBString("N");
		while ((ll_cnt < ll_ubound & lstr_response == new PBString("N"))) {
			ll_cnt += (PBInt)1;
			if (lstr_rate_analysis_desc == istr_ra_desc[(int) ll_cnt]) {
				lstr_response = new PBString("Y");
			}
		}
		// A rate analysis match returns true at once without checking the property type, so either
		// description matching alone marks the address as excluded.
		if (lstr_response == new PBString("Y")) {
			lb_ret = new PBBoolean(true);
			return lb_ret;
		}
		// The same first-match scan, now comparing the property type description against
		// istr_pt_desc.
		ll_ubound = PBSystemFunctions.UpperBound(istr_pt_desc);
		ll_cnt = (PBInt)0;
		lstr_response = new PBString("N");
		while ((ll_cnt < ll_ubound & lstr_response == new PBString("N"))) {
			ll_cnt += (PBInt)1;
			if (lstr_property_type_desc == istr_pt_desc[(int) ll_cnt]) {
				lstr_response = new PBString("Y");
			}
		}
		if (lstr_response == new PBString("Y")) {
			lb_ret = new PBBoolean(true);
		} else {
			lb_ret = new PBBoolean(false);
		}
		return lb_ret;
	}

	#endregion

	#region of_chk_if_needed

	[PBFunction("of_chk_if_needed", PBModifier.None, PBFunctionType.Function)]
	public virtual PBBoolean of_chk_if_needed(PBLong a_param)
	{
		PBLong ll_ubound = PBLong.DefaultValue;
		PBLong ll_cnt = PBLong.DefaultValue;
		PBLong ll_address_ctr = PBLong.DefaultValue;
		PBLong ll_curent_val = PBLong.DefaultValue;
		PBString lstr_response = PBString.DefaultValue;
		PBBoolean lb_ret = PBBoolean.DefaultValue;
		ll_address_ctr = a_param;
		// Returns true only when the counter is absent from il_m_address_ctr. With a list of 10
		// and 20, asking for 20 gives false and asking for 30 gives true. An empty list always
		// gives true.
		ll_ubound = PBSystemFunctions.UpperBound(il_m_address_ctr);
		ll_cnt = (PBInt)0;
		lstr_response = new PBString("N");
		while ((ll_cnt < ll_ubound & lstr_response == new PBString("N"))) {
			ll_cnt += (PBInt)1;
			ll_curent_val = (PBLong)il_m_address_ctr[(int) ll_cnt];
			if (ll_curent_val == ll_address_ctr) {
				lstr_response = new PBString("Y");
			}
		}
		if (lstr_response == new PBString("N")) {
			lb_ret = new PBBoolean(true);
		} else {
			lb_ret = new PBBoolean(false);
		}
		return lb_ret;
	}

	#endregion

	#region of_divide_parts

	/// <summary>
	/// Splits a trimmed name at its last space into istr_part1 and istr_part2. For "JOHN SMITH"
	/// (length 10, space at 5) part1 is "JOHN" and part2 is "SMITH". With no space the scan runs
	/// down to 0, so part1 is the whole name and part2 stays empty.
	/// </summary>
	[PBFunction("of_divide_parts", PBModifier.None, PBFunctionType.Function)]
	public virtual void of_divide_parts(PBString a_param)
	{
		PBLong ll_cnt_len = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_length = PBLong.DefaultValue;
		PBString lstr_char = PBString.DefaultValue;
		PBString lstr_string = PBString.DefaultValue;
		PBString lstr_notfound = PBString.DefaultValue;
		lstr_string = PBSystemFunctions.Trim(a_param);
		istr_part1 = new PBString("");
		istr_part2 = new PBString("");
		ll_length = PBSystemFunctions.Len(lstr_string);
		// Starts one past the end so the first decrement lands on the last character and the scan
		// runs backward.
		ll_count = ll_length + (PBInt)1;
		lstr_notfound = new PBString("Y");
		while (lstr_notfound == new PBString("Y")) {
			ll_count -= (PBInt)1;
			if (ll_count < (PBInt)1) {
				lstr_notfound = new PBString("N");
			} else {
				lstr_char = PBSystemFunctions.Mid(lstr_string, ll_count, (PBInt)1);
				if (lstr_char == new PBString(" ")) {
					lstr_notfound = new PBString("N");
					// Mid from the space to the end keeps the leading space, which Trim removes.
					istr_part2 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(lstr_string, ll_count));
				}
			}
		}
		ll_cnt_len = ll_count;
		// When no space was found the count has fallen to 0, so part1 takes the full length. For
		// an empty name that length is also 0, and both parts stay empty.
		if (ll_cnt_len < (PBInt)1) {
			ll_cnt_len = ll_length;
		}
		// For "JOHN A SMITH" the last space is at 7, so Mid takes "JOHN A " and Trim gives "JOHN
		// A". Only the final word goes to part2.
		istr_part1 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(lstr_string, (PBInt)1, ll_cnt_len));
	}

	#endregion
	#endregion



}
