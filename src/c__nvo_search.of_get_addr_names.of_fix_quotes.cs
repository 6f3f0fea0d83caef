/*
 * Searches stored addresses matching the four search parts and appends one summary entry per match
 * to ist_search_list.search_dets. of_get_addr_names upper-cases and trims the parts, passes each
 * through of_fix_quotes, and concatenates them into a dynamic query that collects up to il_limit
 * address ids through a cursor. A second pass reads each id's row and builds its description and
 * result type. Rows appended before a failed read stay in the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject 
{

	#region ---------- Functions ----------

	[PBFunctionAttribute("of_get_addr_names", PBModifier.Private)]
	public virtual void of_get_addr_names()
	{
		PBLong rtn = new PBLong();


		PBLong SQLCode2 = new PBLong();
		PBLong SQLNRows2 = new PBLong();
		PBUnboundedLongArray l_addr_ids = new PBUnboundedLongArray();
		PBLong l_addr_count = new PBLong();
		PBLong ctr = new PBLong();
		PBString res_type = new PBString();
		PBString sql_string = new PBString();
		PBString hno = new PBString();
		PBString sname = new PBString();
		PBString s_name = new PBString();
		PBString s_type = new PBString();
		PBString l_name = new PBString();
		PBString e_name = new PBString();
		PBString pcode = new PBString();
		PBString ns_hno = new PBString();
		PBString ns_sname = new PBString();
		PBString ns_stype = new PBString();
		PBString ns_lname = new PBString();
		// One details object is filled in again for every row; each appended entry is a clone of
		// it.
		c__search_details s_det = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		DBCursor DynamicDescriptionArea2 = null;

		res_type = "Address";
		sname = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_part1));
		sname = of_fix_quotes(sname);
		s_type = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_part2));
		s_type = of_fix_quotes(s_type);
		l_name = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_part3));
		l_name = of_fix_quotes(l_name);
		e_name = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_part4));
		e_name = of_fix_quotes(e_name);

		// A leading percent sign is dropped only when the rest is numeric, so "%12" becomes "12"
		// while "%ABC" stays as typed.
		if (PBSystemFunctions.Mid(sname, new PBInt(1), new PBInt(1)) == "%") 
		{
			hno = PBSystemFunctions.Mid(sname, new PBInt(2));
			if (PBSystemFunctions.IsNumber(hno)) 
			{
				sname = hno;
			}
		}

		//Select search string
		sql_string = "Select address_id from sr_new_address where (";
		// A numeric first part is read as a house number, and the later parts shift to street,
		// type and locality. For "12", "HIGH" and "ST", the filter is house 12, a street name
		// ending in HIGH and a type like ST. Otherwise part1 is the street and part4 is ignored.
		if (PBSystemFunctions.IsNumber(sname)) 
		{
			sql_string = sql_string + "(house_number = '" + sname + "' or house_no_suffix like '" + sname + "%')";
			if (s_type != "") 
			{
				// The leading % makes the street name match any name ending in the typed text.
				// Type_name gets no added wildcard.
				sql_string = sql_string + " and Upper(street_name) like '%" + s_type + "'";
				if (l_name != "") 
				{
					sql_string = sql_string + " and Upper(type_name) like '" + l_name + "'";
					if (e_name != "") 
					{
						sql_string = sql_string + " and Upper(locality_name) like '%" + e_name + "'";
					}
				}
			}
		}
		else 
		{
			sql_string = sql_string + "Upper(street_name) like '%" + sname + "'";
			if (s_type != "") 
			{
				sql_string = sql_string + " and Upper(type_name) like '" + s_type + "'";
				if (l_name != "") 
				{
					sql_string = sql_string + " and Upper(locality_name) like '%" + l_name + "'";
				}
			}
		}
		sql_string = sql_string + ")";
		DynamicDescriptionArea2 = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
		// The statement is prepared on sqlsa against sqlca before the cursor is opened, and the
		// fetch loop reads that cursor.
		PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, sql_string.Value, c__traveller.GetCurrentApplication().sqlca);
		if (DynamicDescriptionArea2 == null) 
		{
			DynamicDescriptionArea2 = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
		}
		PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, DynamicDescriptionArea2, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
		l_addr_count = 0;
		SQLCode2 = 0;
		// The loop ends on the first nonzero SQLCode, such as the end of the rows, or when
		// il_limit is reached.
		while (SQLCode2 == 0) 
		{
			IPBValue[] fetchValues = new IPBValue[] {
				ctr};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, DynamicDescriptionArea2, new DBStatement(
				new DBOutputVarInfo[] {
					new DBOutputVarInfo(false)}
				, DBFetchDirection.Next), new PBDataType[] {
				PBDataType.Long}
			, fetchValues);
			ctr = (PBLong)fetchValues[0];
			SQLCode2 = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (SQLCode2 == 0) 
			{
				l_addr_count = l_addr_count + 1;
				// Reaching the limit sets SQLCode2 to 1 to stop the loop, but the current id is
				// still stored below. With il_limit 50, exactly 50 ids are kept.
				if (l_addr_count == il_limit) 
				{
					SQLCode2 = 1;
				}
				l_addr_ids[l_addr_ids.Extend((int)l_addr_count)] = ctr;
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, DynamicDescriptionArea2);
		// The upper bound of the id array equals the number of ids fetched, since each was stored
		// at the next index.
		SQLNRows2 = PBSystemFunctions.UpperBound((PBArray)l_addr_ids);
		l_addr_count = 0;
		while (l_addr_count < SQLNRows2) 
		{
			l_addr_count = l_addr_count + 1;
			ctr = l_addr_ids[l_addr_count];
			IPBValue[] selectValues = new IPBValue[] {
				hno, ns_hno, ns_sname, ns_stype, ns_lname, pcode, rtn};
			// The id is embedded in the statement and also passed as an input value. The last
			// column, address_ctr, is read into rtn.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,address_ctr     from sr_new_address    where address_id = ", " "}
			, new IPBValue[] {
				ctr}
			), 
				new DBOutputVarInfo[] {
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)}
			), new IPBValue[] {
				ctr}
			, selectValues
			, new PBDataType[] {
				PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}
			, c__traveller.GetCurrentApplication().sqlca);
			hno = (PBString)selectValues[0];
			ns_hno = (PBString)selectValues[1];
			ns_sname = (PBString)selectValues[2];
			ns_stype = (PBString)selectValues[3];
			ns_lname = (PBString)selectValues[4];
			pcode = (PBString)selectValues[5];
			rtn = (PBLong)selectValues[6];
			SQLCode2 = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (SQLCode2 != 0) 
			{
				// Any failed read ends the whole method, so later ids are never described.
				return;
			}
			if (PBSystemFunctions.IsNull(hno)) 
			{
				hno = "";
			}
			if (PBSystemFunctions.IsNull(ns_hno)) 
			{
				ns_hno = "";
			}
			if (PBSystemFunctions.IsNull(ns_sname)) 
			{
				ns_sname = "";
			}
			if (PBSystemFunctions.IsNull(ns_stype)) 
			{
				ns_stype = "";
			}
			if (PBSystemFunctions.IsNull(ns_lname)) 
			{
				ns_lname = "";
			}
			if (PBSystemFunctions.IsNull(pcode)) 
			{
				pcode = "";
			}
			s_det.key_id = PBSystemFunctions.String(ctr);
			// A positive address_ctr marks the row as a linked address, otherwise it gets the
			// plain "Address" type.
			if (rtn > 0) 
			{
				s_det.result_type = "Linked Address";
			}
			else 
			{
				s_det.result_type = res_type;
			}
			// house_number is shown when it equals the suffix field or when the suffix is empty.
			// For example, house 12 with suffix "12A" shows "12A".
			if (hno == ns_hno) 
			{
				s_name = hno;
			}
			else if (ns_hno == "") 
			{
				s_name = hno;
			}
			else 
			{
				s_name = ns_hno;
			}
			// Each trim drops the separator space when a part is empty, so missing parts leave no
			// double or trailing spaces.
			s_name = PBSystemFunctions.Trim(s_name + " " + ns_sname);
			s_name = PBSystemFunctions.Trim(s_name + " " + ns_stype);
			s_name = PBSystemFunctions.Trim(s_name + " " + ns_lname);
			// rtn is reused here to hold the length, and descriptions are cut to their first 100
			// characters.
			rtn = PBSystemFunctions.Len(s_name);
			if (rtn > 100) 
			{
				s_name = PBSystemFunctions.Mid(s_name, new PBInt(1), new PBInt(100));
			}
			s_det.description = s_name;
			// The new entry goes one past the current upper bound, which appends after earlier
			// results.
			ctr = PBSystemFunctions.UpperBound((PBArray)ist_search_list.search_dets);
			ctr = ctr + 1;
			ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ctr)] = (c__search_details)PBSystemFunctions.PBClone(s_det);
		}
	}

	[PBFunctionAttribute("of_fix_quotes", PBModifier.Private)]
	public virtual PBString of_fix_quotes(PBString a_string)
	{
		PBLong l_pos = new PBLong();
		PBString l_string = new PBString();
		PBString l_str2 = new PBString();
		PBString l_str3 = new PBString();

		l_string = a_string;
		// Each apostrophe is doubled. For "O'BRIEN", the first one is found at position 2, giving
		// "O''BRIEN", and the next search starts at position 4, past the inserted pair, so it does
		// not loop forever. Pos returning 0 ends the loop.
		l_pos = PBSystemFunctions.Pos(l_string, "'");
		while (l_pos > 0) 
		{
			l_str2 = PBSystemFunctions.Mid(l_string, new PBInt(1), l_pos);
			l_str3 = PBSystemFunctions.Mid(l_string, l_pos + 1);
			l_string = l_str2 + "'" + l_str3;
			l_pos = PBSystemFunctions.Pos(l_string, "'", l_pos + 2);
		}
		return l_string;
	}

	#endregion

} // end class c__nvo_search
