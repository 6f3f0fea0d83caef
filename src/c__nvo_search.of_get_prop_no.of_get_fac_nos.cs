/*
 * Both methods run a two-phase search. First they open a cursor over an id column and collect
 * matching ids into a local array, up to about il_limit of them, then close the cursor. Next they
 * select each id's columns one row at a time and append a one-line description to
 * ist_search_list.search_dets. of_get_prop_no matches sr_new_address.property_no against
 * istr_part1 and tags results "Address"; of_get_fac_nos prefix-matches sr_new_facility.facility_no
 * against istr_search_string and tags results "Facility". Status is read from the application's
 * sqlca SQLCode after every fetch and select, and descriptions are cut to 100 characters.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Results are appended after whatever is already in ist_search_list.search_dets; nothing here
	/// clears the list first.
	/// </summary>
	[PBFunction(@"of_get_prop_no", PBModifier.PUBLIC)] 
	public virtual void of_get_prop_no() /* throws Exception */
	{
		PBLong ll_len = PBLong.DefaultValue;
		PBLong pb_local_rc = PBLong.DefaultValue;
		PBLong ll_cnt = PBLong.DefaultValue;
		PBLong ll_ud = PBLong.DefaultValue;
		PBUnboundedLongArray lla_ids = new PBUnboundedLongArray();
		PBLong ll_key = PBLong.DefaultValue;
		PBString ls_av = PBString.DefaultValue;
		PBString ls_at = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_house_no = PBString.DefaultValue;
		PBString ls_house_suffix = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_type_name = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_conf_ind = PBString.DefaultValue;
		PBString ls_sql_str1 = PBString.DefaultValue;
		PBString ls_prop_no = PBString.DefaultValue;
		IPBValue[] vars;
		c__search_details lstr_search_details = 
		(c__search_details) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		DBCursor my_cursor = null;
		ls_at = @"Address";
		ls_sql_str1 = PBSystemFunctions.Trim(this.istr_search_string) + "%";
		// ib_like1 chooses LIKE or plain equality, but both branches bind istr_part1 unchanged, so
		// any wildcard for the LIKE case must already be in istr_part1.
		if ((PBBoolean)(this.ib_like1 == true))
		{
			my_cursor = new DBCursor("__DBVARPrefix_my_cursor", 
			new string[] 
			{
				@"select distinct address_id " + 
				@" from sr_new_address " + 
				@" where sr_new_address.property_no like ", " "
			}
			, 
			new IPBValue[] 
			{
				this.istr_part1
			}
			, c__traveller.GetCurrentApplication().sqlca);
		}
		else
		{
			my_cursor = new DBCursor("__DBVARPrefix_my_cursor", 
			new string[] 
			{
				@"select distinct address_id " + 
				@" from sr_new_address " + 
				@" where sr_new_address.property_no = ", " "
			}
			, 
			new IPBValue[] 
			{
				this.istr_part1
			}
			, c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, my_cursor);
		pb_local_rc = new PBLong(0);
		ll_cnt = new PBLong(0);
		// pb_local_rc serves as the loop flag. A nonzero SQLCode (no more rows or an error) ends
		// the loop, and so does forcing it to 1 once the count passes the limit.
		while ((PBBoolean)(pb_local_rc == new PBInt(0)))
		{
			vars = new IPBValue[] 
			{
				ll_key
			};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, my_cursor, 
			new DBStatement(
			new DBOutputVarInfo[] 
			{
				new DBOutputVarInfo(false)
			}, DBFetchDirection.Next), 
			new PBDataType[] 
			{
				PBDataType.LONG
			}, 
			vars
			);
			ll_key = (PBLong) vars[0];
			pb_local_rc = 
			c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((PBBoolean)(pb_local_rc == new PBInt(0)))
			{
				ll_cnt = (PBLong) ((PBLong) (ll_cnt + new PBInt(1)));
				// The id that trips the limit is still stored below. With il_limit 50 the loop
				// stops after the 51st id.
				if ((PBBoolean)(ll_cnt > this.il_limit))
				{
					pb_local_rc = new PBLong(1);
				}
				// Extend grows the array to ll_cnt, so ids sit at indexes 1..n in fetch order.
				lla_ids[lla_ids.Extend((int) ll_cnt)] = ll_key;
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, my_cursor);
		// With the cursor closed, UpperBound gives the number of ids collected. If it is zero, the
		// second loop never runs and nothing is appended.
		ll_ud = PBSystemFunctions.UpperBound(lla_ids);
		ll_cnt = new PBLong(0);
		while ((PBBoolean)(ll_cnt < ll_ud))
		{
			ll_cnt = (PBLong) ((PBLong) (ll_cnt + new PBInt(1)));
			ll_key = (PBLong) lla_ids[ll_cnt];
			vars = new IPBValue[] 
			{
				ls_house_no,
				ls_house_suffix,
				ls_street_name,
				ls_type_name,
				ls_locality,
				ls_postcode,
				ls_conf_ind,
				ls_prop_no
			};
			PBSQL.Select(PBSession.CurrentSession.rtthis, 
			new DBStatement(new DBStatement(new 
			string[] 
			{
				@"select house_number," + @"house_no_suffix," + @"street_name," + @"type_name," + @"locality_name," + @"postcode," + @"conf_ind," + @"property_no" + 
				@"     from sr_new_address" + 
				@"    where address_id = ", " "
			}
			, 
			new IPBValue[] 
			{
				ll_key
			}
			), new DBOutputVarInfo[] 
			{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			}
			), new IPBValue[] 
			{
				ll_key
			}
			, vars
			, new PBDataType[] 
			{
				PBDataType.STRING,
				PBDataType.STRING,
				PBDataType.STRING,
				PBDataType.STRING,
				PBDataType.STRING,
				PBDataType.STRING,
				PBDataType.STRING,
				PBDataType.STRING
			}
			, c__traveller.GetCurrentApplication().sqlca);
			ls_house_no = (PBString) vars[0];
			ls_house_suffix = (PBString) vars[1];
			ls_street_name = (PBString) vars[2];
			ls_type_name = (PBString) vars[3];
			ls_locality = (PBString) vars[4];
			ls_postcode = (PBString) vars[5];
			ls_conf_ind = (PBString) vars[6];
			ls_prop_no = (PBString) vars[7];
			pb_local_rc = 
			c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Any nonzero SQLCode, including no row for that id, ends the whole method. Entries
			// appended on earlier passes stay in the list.
			if ((PBBoolean)(pb_local_rc != new PBInt(0)))
			{
				return ;
			}
			// Null columns become empty strings before they are joined into the description.
			if ((PBBoolean)(PBSystemFunctions.IsNull(
			ls_house_no)))
			{
				ls_house_no = "";
			}
			if ((PBBoolean)(PBSystemFunctions.IsNull(
			ls_house_suffix)))
			{
				ls_house_suffix = "";
			}
			if ((PBBoolean)(PBSystemFunctions.IsNull(
			ls_street_name)))
			{
				ls_street_name = "";
			}
			if ((PBBoolean)(PBSystemFunctions.IsNull(
			ls_type_name)))
			{
				ls_type_name = "";
			}
			if ((PBBoolean)(PBSystemFunctions.IsNull(
			ls_locality)))
			{
				ls_locality = "";
			}
			if ((PBBoolean)(PBSystemFunctions.IsNull(
			ls_postcode)))
			{
				ls_postcode = "";
			}
			// A null or empty confidentiality flag is treated as "N", meaning not confidential.
			if ((PBBoolean)(PBSystemFunctions.IsNull(
			ls_conf_ind) | ls_conf_ind == ""))
			{
				ls_conf_ind = "N";
			}
			lstr_search_details.key_id = PBSystemFunctions.String(ll_key);
			lstr_search_details.result_type = ls_at;
			// When the house number and suffix are equal, including both empty, the number is used
			// only once.
			if ((PBBoolean)(ls_house_no == ls_house_suffix))
			{
				ls_av = ls_house_no;
			}
			else
			{
				ls_av = 
				PBSystemFunctions.Trim(ls_house_no + " " + ls_house_suffix);
			}
			// Each Trim of (text + " " + part) drops the separator when part is empty. For
			// example, "12 A" + street "High" + empty type + locality "Town" gives "12 A High
			// Town".
			ls_av = PBSystemFunctions.Trim(ls_av + " " + ls_street_name);
			ls_av = PBSystemFunctions.Trim(ls_av + " " + ls_type_name);
			ls_av = PBSystemFunctions.Trim(ls_av + " " + ls_locality);
			ls_av = PBSystemFunctions.Trim(ls_av + " " + ls_postcode);
			// Any flag other than "N" adds "(Confidential)". ls_house_suffix is reused here only
			// to hold that marker.
			if ((PBBoolean)(ls_conf_ind != "N"))
			{
				ls_house_suffix = "(Confidential)";
			}
			else
			{
				ls_house_suffix = "";
			}
			ls_av = PBSystemFunctions.Trim(ls_av + " " + ls_house_suffix);
			ls_av = PBSystemFunctions.Trim(ls_av + " (Prop No:" + ls_prop_no + ")");
			pb_local_rc = PBSystemFunctions.Len(ls_av);
			// Mid keeps the first 100 characters, so on a long address the "(Prop No:...)" tail is
			// cut or lost.
			if ((PBBoolean)(pb_local_rc > new PBInt(100)))
			{
				ls_av = PBSystemFunctions.Mid(ls_av, new PBInt(1), 
				new PBInt(100));
			}
			lstr_search_details.description = ls_av;
			// The new entry goes at UpperBound + 1, directly after the last existing one.
			ll_len = PBSystemFunctions.UpperBound(
			this.ist_search_list.search_dets);
			ll_len++;
			// The single lstr_search_details instance is refilled on every pass; each slot
			// receives the result of PBClone on it.
			this.ist_search_list.search_dets[this.ist_search_list.search_dets.Extend((int) ll_len)] = 
			(c__search_details) PBSystemFunctions.PBClone(
			lstr_search_details);
		}
	}

	/// <summary>
	/// Builds facility results. The flow matches of_get_prop_no, but the description comes from a
	/// code lookup and a different limit test.
	/// </summary>
	[PBFunction(@"of_get_fac_nos", PBModifier.PUBLIC)] 
	public virtual void of_get_fac_nos() /* throws Exception */
	{
		PBLong ll_len = PBLong.DefaultValue;
		PBLong pb_local_rc = PBLong.DefaultValue;
		PBLong ll_cnt = PBLong.DefaultValue;
		PBLong ll_ud = PBLong.DefaultValue;
		PBUnboundedLongArray lla_ids = new PBUnboundedLongArray();
		PBLong ll_key = PBLong.DefaultValue;
		PBString ls_at = PBString.DefaultValue;
		PBString ls_av = PBString.DefaultValue;
		PBString ls_fac_type = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_active = PBString.DefaultValue;
		PBString ls_prop_no = PBString.DefaultValue;
		PBString ls_sql_str1 = PBString.DefaultValue;
		IPBValue[] vars;
		c__search_details lstr_search_details = 
		(c__search_details) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		c__st_rs_code_ret lstr_code_ret = 
		(c__st_rs_code_ret) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		DBCursor my_cursor = null;
		ls_at = @"Facility";
		// The trimmed search text gets a trailing "%", so the LIKE below is a prefix match. For
		// example, " F12 " becomes "F12%".
		ls_sql_str1 = PBSystemFunctions.Trim(this.istr_search_string) + "%";
		if (my_cursor == null)
		{
			my_cursor = new DBCursor("__DBVARPrefix_c9", 
			new string[] 
			{
				@"   select distinct facility_id" + 
				@"    from sr_new_facility" + @"    where facility_no like ", " "
			}
			, 
			new IPBValue[] 
			{
				ls_sql_str1
			}
			, c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, my_cursor);
		ll_cnt = new PBLong(0);
		pb_local_rc = new PBLong(0);
		// pb_local_rc ends the loop either from SQLCode or when it is forced to 1 at the limit.
		while ((PBBoolean)(pb_local_rc == new PBInt(0)))
		{
			vars = new IPBValue[] 
			{
				ll_key
			};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, my_cursor, 
			new DBStatement(
			new DBOutputVarInfo[] 
			{
				new DBOutputVarInfo(false)
			}, DBFetchDirection.Next), 
			new PBDataType[] 
			{
				PBDataType.LONG
			}, 
			vars
			);
			ll_key = (PBLong) vars[0];
			pb_local_rc = 
			c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((PBBoolean)(pb_local_rc == new PBInt(0)))
			{
				ll_cnt = (PBLong) ((PBLong) (ll_cnt + new PBInt(1)));
				// This limit test uses equality, so with il_limit 50 the loop stops right after
				// the 50th id is stored.
				if ((PBBoolean)(ll_cnt == this.il_limit))
				{
					pb_local_rc = new PBLong(1);
				}
				lla_ids[lla_ids.Extend((int) ll_cnt)] = ll_key;
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, my_cursor);
		ll_ud = PBSystemFunctions.UpperBound(lla_ids);
		ll_cnt = new PBLong(0);
		while ((PBBoolean)(ll_cnt < ll_ud))
		{
			ll_cnt = (PBLong) ((PBLong) (ll_cnt + new PBInt(1)));
			ll_key = (PBLong) lla_ids[ll_cnt];
			vars = new IPBValue[] 
			{
				ls_fac_type,
				ls_name,
				ls_desc,
				ls_active,
				ls_prop_no
			};
			PBSQL.Select(PBSession.CurrentSession.rtthis, 
			new DBStatement(new DBStatement(new 
			string[] 
			{
				@"select facility_type," + @"facility_name," + @"facility_desc," + @"active_ind," + @"facility_no" + @"     from sr_new_facility" + @"    where facility_id = ", " "
			}
			, 
			new IPBValue[] 
			{
				ll_key
			}
			), new DBOutputVarInfo[] 
			{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			}
			), new IPBValue[] 
			{
				ll_key
			}
			, vars
			, new PBDataType[] 
			{
				PBDataType.STRING,
				PBDataType.STRING,
				PBDataType.STRING,
				PBDataType.STRING,
				PBDataType.STRING
			}
			, c__traveller.GetCurrentApplication().sqlca);
			ls_fac_type = (PBString) vars[0];
			ls_name = (PBString) vars[1];
			ls_desc = (PBString) vars[2];
			ls_active = (PBString) vars[3];
			ls_prop_no = (PBString) vars[4];
			pb_local_rc = 
			c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// As in of_get_prop_no, a failed per-id select returns at once and keeps the entries
			// already appended.
			if ((PBBoolean)(pb_local_rc != new PBInt(0)))
			{
				return ;
			}
			// Only the name and description are defaulted. ls_fac_type and ls_prop_no are used as
			// fetched.
			if ((PBBoolean)(PBSystemFunctions.IsNull(
			ls_name)))
			{
				ls_name = "";
			}
			if ((PBBoolean)(PBSystemFunctions.IsNull(
			ls_desc)))
			{
				ls_desc = "";
			}
			lstr_search_details.key_id = PBSystemFunctions.String(ll_key);
			lstr_search_details.result_type = ls_at;
			// Code number 37 and the facility type are passed to f_rs_get_code_desc, and its
			// return value starts the description.
			lstr_code_ret.s_code_no = new PBInt(37);
			lstr_code_ret.s_key1 = ls_fac_type;
			ls_av = 
			c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
			// For example, code text "Pool", name "Main", empty desc and number "F1" give "Pool -
			// Main (Fac No: F1)".
			ls_av = PBSystemFunctions.Trim(ls_av + " - " + ls_name);
			ls_av = PBSystemFunctions.Trim(ls_av + " " + ls_desc);
			ls_av = PBSystemFunctions.Trim(ls_av + " (Fac No: " + ls_prop_no + 
			")");
			pb_local_rc = PBSystemFunctions.Len(ls_av);
			// Same 100-character cap as for addresses; the "(Fac No: ...)" tail can be cut.
			if ((PBBoolean)(pb_local_rc > new PBInt(100)))
			{
				ls_av = PBSystemFunctions.Mid(ls_av, new PBInt(1), 
				new PBInt(100));
			}
			lstr_search_details.description = ls_av;
			ll_len = PBSystemFunctions.UpperBound(
			this.ist_search_list.search_dets);
			ll_len++;
			// The result of PBClone on the shared lstr_search_details fills the new slot at
			// UpperBound + 1.
			this.ist_search_list.search_dets[this.ist_search_list.search_dets.Extend((int) ll_len)] = 
			(c__search_details) PBSystemFunctions.PBClone(
			lstr_search_details);
		}
	}
}
