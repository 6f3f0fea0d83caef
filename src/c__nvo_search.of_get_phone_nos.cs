/*
 * Looks up every record linked to a telephone number and appends one descriptive entry per match
 * to the shared ist_search_list.search_dets array. A cursor over sr_telephone_nos first gathers up
 * to il_limit rel_no values for the trimmed istr_search_string, and each rel_no is then resolved
 * to a key code, a key id and a detail code. The key code picks a branch: names from sr_new_name,
 * providers from sr_providers, officers from sr_responsible, or, when il_prop_connect is zero, a
 * property-system name read through proptransobj or built by one of the of_get_*_phone_no helpers
 * chosen by istr_property_sys. Each branch builds a description of at most 100 characters and
 * appends a PBClone of the reused lnvo_search_det after the entries already in the array.
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{


	/// <summary>
	/// Takes no arguments and returns nothing. Its result is the set of entries it appends to
	/// ist_search_list.search_dets, so istr_search_string, il_limit, il_prop_connect and
	/// istr_property_sys must be set before the call, and the array is read afterwards. Some
	/// failures end the whole method with return; entries already appended for earlier rel_nos
	/// stay, and later rel_nos are not visited.
	/// </summary>
	[PBFunctionAttribute("of_get_phone_nos", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_get_phone_nos()
	{
		// li_rowcount is reused for three jobs: it holds the last SQLCode, it is the stop flag of
		// the fetch loop, and it holds description lengths for the 100-character cap.
		PBLong li_rowcount = PBLong.DefaultValue;
		PBLong li_rel_no = PBLong.DefaultValue;
		PBLong li_upperbound = PBLong.DefaultValue;
		PBLong li_i = PBLong.DefaultValue;
		// Holds the index of the last filled slot in ist_search_list.search_dets, so each append
		// goes one past it.
		PBLong li_endloop = PBLong.DefaultValue;
		// Filled from the cursor at indexes 1, 2, 3 and so on, one slot per fetched row.
		PBUnboundedLongArray lla_rel_nos = new PBUnboundedLongArray();
		PBLong ll_rel_no = PBLong.DefaultValue;
		PBLong ll_key_id = PBLong.DefaultValue;
		PBString lstr_keycode = PBString.DefaultValue;
		PBString lstr_dettype = PBString.DefaultValue;
		PBString lstr_surname = PBString.DefaultValue;
		PBString lstr_genname = PBString.DefaultValue;
		PBString lstr_phone1 = PBString.DefaultValue;
		PBString lstr_phone2 = PBString.DefaultValue;
		PBString lstr_phone3 = PBString.DefaultValue;
		PBString lstr_prefix = PBString.DefaultValue;
		PBString lstr_given_names = PBString.DefaultValue;
		PBString lstr_pref_title = PBString.DefaultValue;
		PBString lstr_fullname = PBString.DefaultValue;
		PBString lstr_provno = PBString.DefaultValue;
		PBString lstr_provname = PBString.DefaultValue;
		PBString lstr_addressline1 = PBString.DefaultValue;
		PBString lstr_addressline2 = PBString.DefaultValue;
		PBString lstr_postcode = PBString.DefaultValue;
		PBString lstr_bhphone = PBString.DefaultValue;
		PBString lstr_ahphone = PBString.DefaultValue;
		PBString lstr_contactname = PBString.DefaultValue;
		PBString lstr_contactphone = PBString.DefaultValue;
		PBString lstr_contactmobile = PBString.DefaultValue;
		PBString lstr_respname = PBString.DefaultValue;
		PBString lstr_respuserid = PBString.DefaultValue;
		PBString lstr_pref_salutation = PBString.DefaultValue;
		PBString lstr_search_string = PBString.DefaultValue;
		PBString lstr_property_sys;
		IPBValue[] lva_outvals;
		// A single instance is refilled for every match. Each branch sets key_id, result_type and
		// description before appending, so no value from an earlier match is carried into a stored
		// entry.
		c__search_details lnvo_search_det = (c__search_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		DBCursor dbcur;
		lstr_prefix = new PBString("Request");
		// Trimmed so that leading or trailing spaces in the entered number do not stop an exact
		// match on telephone_no.
		lstr_search_string = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_search_string);
		{
			// The statement text is split where the value is bound, and the trimmed search string
			// is passed in the value array for that gap.
			string[] __dbvartmp8 = new string[] {"   select rel_no    from sr_telephone_nos    where telephone_no = "," "};
			dbcur = new DBCursor("__DBVARPrefix_c9", __dbvartmp8, new IPBValue[] {lstr_search_string}, c__traveller.GetCurrentApplication().sqlca);
		}
		if(dbcur == null)
		{
			string[] __dbvartmp9 = new string[] {"   select rel_no    from sr_telephone_nos    where telephone_no = "," "};
			dbcur = new DBCursor("__DBVARPrefix_c9", __dbvartmp9, new IPBValue[] {lstr_search_string}, c__traveller.GetCurrentApplication().sqlca);
		}
		// The cursor runs on the application's sqlca, and the fetch loop reads its SQLCode after
		// each fetch.
		PBSQL.Open(PBSession.CurrentSession.rtthis, dbcur);
		li_i = new PBInt(0);
		li_rowcount = new PBInt(0);
		// Loops while li_rowcount is 0. It stops when a fetch returns a nonzero SQLCode, which is
		// 100 when no rows remain and -1 on an error, or when the limit check below forces it to
		// 1.
		while( li_rowcount == new PBInt(0))
		{
			// The output array is rebuilt before each fetch and read back afterwards, because the
			// fetched value arrives through lva_outvals[0] and not through ll_rel_no directly.
			lva_outvals = new IPBValue[] {ll_rel_no};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbcur, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, lva_outvals);
			ll_rel_no = (PBLong) lva_outvals[0];
			li_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if(li_rowcount == new PBInt(0))
			{
				li_i += new PBInt(1);
				// Example: with il_limit 3, the third successful fetch makes li_i 3, the loop
				// stops, and three rel_nos are kept. li_i is at least 1 at this point, so an
				// il_limit of 0 or below never matches, and fetching runs until the cursor is
				// exhausted.
				if(li_i == il_limit)
				{
					// Set to 1 only to end the loop. The row just fetched is still stored by the
					// next line.
					li_rowcount = new PBInt(1);
				}
				((PBArray)lla_rel_nos)[lla_rel_nos.Extend((int)li_i)] = ll_rel_no;
			}
		}
		// Closed before the per-rel_no selects below, which also run on sqlca.
		PBSQL.Close(PBSession.CurrentSession.rtthis, dbcur);
		// This is 0 when no row matched, and then the loop below does not run and nothing is
		// appended.
		li_upperbound = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lla_rel_nos);
		li_i = new PBInt(0);
		// Starts from the current upper bound so that new results go after entries already in the
		// list. Example: with 5 existing entries, the first new one goes into slot 6.
		li_endloop = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ist_search_list.search_dets);
		while( li_i < li_upperbound)
		{
			// Incremented before indexing, so with 1-based arrays li_i runs from 1 to
			// li_upperbound.
			li_i += new PBInt(1);
			li_rel_no = (PBLong) ((PBArray)lla_rel_nos)[li_i];
			// Columns map in order: system_no lands in lstr_keycode and picks the branch, key_id
			// in ll_key_id, and key_code in lstr_dettype, which the provider and officer lookups
			// use.
			lva_outvals = new IPBValue[] {lstr_keycode,ll_key_id,lstr_dettype};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select system_no,key_id,key_code     from sr_telephone_nos    where rel_no = "," "}, new IPBValue[] {li_rel_no}), new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[] {li_rel_no}, lva_outvals, new PBDataType[] {PBDataType.String, PBDataType.Long, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			lstr_keycode = (PBString) lva_outvals[0];
			ll_key_id = (PBLong) lva_outvals[1];
			lstr_dettype = (PBString) lva_outvals[2];
			li_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A missing row or an error here ends the whole method, not just this rel_no.
			if(li_rowcount != new PBInt(0))
			{
				return;
			}
			// Key code "1" reads a name record by its numeric id.
			if(lstr_keycode == new PBString("1"))
			{
				lstr_prefix = new PBString("Name");
				lva_outvals = new IPBValue[] {lstr_surname,lstr_given_names,lstr_pref_title,lstr_phone1,lstr_phone2,lstr_phone3,lstr_genname};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,pref_title,telephone,work_phone,mobile_no,company_name     from sr_new_name    where name_id = "," "}, new IPBValue[] {ll_key_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[] {ll_key_id}, lva_outvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				lstr_surname = (PBString) lva_outvals[0];
				lstr_given_names = (PBString) lva_outvals[1];
				lstr_pref_title = (PBString) lva_outvals[2];
				lstr_phone1 = (PBString) lva_outvals[3];
				lstr_phone2 = (PBString) lva_outvals[4];
				lstr_phone3 = (PBString) lva_outvals[5];
				lstr_genname = (PBString) lva_outvals[6];
				li_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// This branch also returns on failure, so any later rel_nos are left unprocessed,
				// while the provider and officer branches skip only the current one.
				if(li_rowcount != new PBInt(0))
				{
					return;
				}
				// Nulls are turned into empty strings because PowerBuilder string concatenation
				// with a null gives null, which would blank the whole description.
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_surname))
				{
					lstr_surname = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_given_names))
				{
					lstr_given_names = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_pref_title))
				{
					lstr_pref_title = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_phone1))
				{
					lstr_phone1 = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_phone2))
				{
					lstr_phone2 = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_phone3))
				{
					lstr_phone3 = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_genname))
				{
					lstr_genname = new PBString("");
				}
				// The numeric id is stored as text because key_id holds strings; the provider and
				// officer branches store their code text here.
				lnvo_search_det.key_id = Sybase.PowerBuilder.PBSystemFunctions.String(ll_key_id);
				lnvo_search_det.result_type = lstr_prefix;
				// company_name leads the description, with a separating space, only when it is
				// present.
				if(lstr_genname != new PBString(""))
				{
					lstr_pref_salutation = lstr_genname + new PBString(" ");
				}
				else
				{
					lstr_pref_salutation = new PBString("");
				}
				// Trim removes only outer spaces. Example: title "Mr", given names "" and surname
				// "Smith" give "Mr  Smith" with two inner spaces, and with a company name "Co" the
				// description becomes "Co Mr  Smith".
				lstr_fullname = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_pref_title + new PBString(" ") + lstr_given_names + new PBString(" ") + lstr_surname);
				lstr_pref_salutation = lstr_pref_salutation + lstr_fullname;
				li_rowcount = Sybase.PowerBuilder.PBSystemFunctions.Len(lstr_pref_salutation);
				// Keeps the first 100 characters. Example: a 120-character description is cut to
				// characters 1 to 100.
				if(li_rowcount > new PBInt(100))
				{
					lstr_pref_salutation = Sybase.PowerBuilder.PBSystemFunctions.Mid(lstr_pref_salutation, new PBInt(1), new PBInt(100));
				}
				lnvo_search_det.description = lstr_pref_salutation;
				// li_endloop is a running counter here, started from the upper bound taken before
				// the loop.
				li_endloop += new PBInt(1);
				// The stored value is PBClone's result of lnvo_search_det, not the instance that
				// is refilled for the next match.
				ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)li_endloop)] = (c__search_details) Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnvo_search_det);
			}
			// Key code "2" looks up the provider by lstr_dettype, the key_code text, and not by
			// the numeric key id.
			if(lstr_keycode == new PBString("2"))
			{
				lstr_prefix = new PBString("Provider");
				lva_outvals = new IPBValue[] {lstr_provno,lstr_provname,lstr_addressline1,lstr_addressline2,lstr_postcode,lstr_bhphone,lstr_ahphone,lstr_contactname,lstr_contactphone,lstr_contactmobile};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select provider_no,provider_name,address_line_1,address_line_2,postcode,bh_telephone,ah_telephone,   contact_name,contact_phone,contact_mobile     from sr_providers    where provider_no = "," "}, new IPBValue[] {lstr_dettype}), new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[] {lstr_dettype}, lva_outvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				lstr_provno = (PBString) lva_outvals[0];
				lstr_provname = (PBString) lva_outvals[1];
				lstr_addressline1 = (PBString) lva_outvals[2];
				lstr_addressline2 = (PBString) lva_outvals[3];
				lstr_postcode = (PBString) lva_outvals[4];
				lstr_bhphone = (PBString) lva_outvals[5];
				lstr_ahphone = (PBString) lva_outvals[6];
				lstr_contactname = (PBString) lva_outvals[7];
				lstr_contactphone = (PBString) lva_outvals[8];
				lstr_contactmobile = (PBString) lva_outvals[9];
				li_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// continue skips only this rel_no, and the loop moves on to the next one.
				if(li_rowcount != new PBInt(0))
				{
					continue;
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_provname))
				{
					lstr_provname = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_addressline1))
				{
					lstr_addressline1 = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_addressline2))
				{
					lstr_addressline2 = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_postcode))
				{
					lstr_postcode = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_bhphone))
				{
					lstr_bhphone = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_ahphone))
				{
					lstr_ahphone = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_contactname))
				{
					lstr_contactname = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_contactphone))
				{
					lstr_contactphone = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_contactmobile))
				{
					lstr_contactmobile = new PBString("");
				}
				lnvo_search_det.key_id = lstr_dettype;
				lnvo_search_det.result_type = lstr_prefix;
				// Each part is joined with a space and then trimmed, so an empty part leaves no
				// stray spaces at the ends. Example: "Depot", "", "Main St", "1234" give "Depot",
				// then "Depot", then "Depot Main St", then "Depot Main St 1234".
				lstr_pref_salutation = lstr_provname + new PBString(" ");
				lstr_pref_salutation = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_pref_salutation + new PBString(" ") + lstr_addressline1);
				lstr_pref_salutation = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_pref_salutation + new PBString(" ") + lstr_addressline2);
				lstr_pref_salutation = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_pref_salutation + new PBString(" ") + lstr_postcode);
				// The business-hours phone is used when present, otherwise the after-hours phone.
				// If both are empty, the trim drops the added space.
				if(lstr_bhphone != new PBString(""))
				{
					lstr_pref_salutation = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_pref_salutation + new PBString(" ") + lstr_bhphone);
				}
				else
				{
					lstr_pref_salutation = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_pref_salutation + new PBString(" ") + lstr_ahphone);
				}
				// The contact part is added only when a contact name exists, with the contact
				// phone preferred over the contact mobile.
				if(lstr_contactname != new PBString(""))
				{
					lstr_pref_salutation = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_pref_salutation + new PBString(" Contact: ") + lstr_contactname);
					if(lstr_contactphone != new PBString(""))
					{
						lstr_pref_salutation = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_pref_salutation + new PBString(" ") + lstr_contactphone);
					}
					else
					{
						lstr_pref_salutation = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_pref_salutation + new PBString(" ") + lstr_contactmobile);
					}
				}
				// The same 100-character cap applies as in the name branch.
				li_rowcount = Sybase.PowerBuilder.PBSystemFunctions.Len(lstr_pref_salutation);
				if(li_rowcount > new PBInt(100))
				{
					lstr_pref_salutation = Sybase.PowerBuilder.PBSystemFunctions.Mid(lstr_pref_salutation, new PBInt(1), new PBInt(100));
				}
				lnvo_search_det.description = lstr_pref_salutation;
				li_endloop += new PBInt(1);
				ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)li_endloop)] = (c__search_details) Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnvo_search_det);
			}
			// Key code "3" reads an officer by responsible_code, matched against lstr_dettype.
			if(lstr_keycode == new PBString("3"))
			{
				lstr_prefix = new PBString("Officer");
				lva_outvals = new IPBValue[] {lstr_surname,lstr_given_names,lstr_phone1,lstr_phone3,lstr_respname,lstr_respuserid};
				// terminate_ind is read into lstr_respname and user_id into lstr_respuserid, and
				// neither one enters the description.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,telephone,mobile_no,terminate_ind,user_id     from sr_responsible    where responsible_code = "," "}, new IPBValue[] {lstr_dettype}), new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[] {lstr_dettype}, lva_outvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				lstr_surname = (PBString) lva_outvals[0];
				lstr_given_names = (PBString) lva_outvals[1];
				lstr_phone1 = (PBString) lva_outvals[2];
				lstr_phone3 = (PBString) lva_outvals[3];
				lstr_respname = (PBString) lva_outvals[4];
				lstr_respuserid = (PBString) lva_outvals[5];
				// If no row is found, this rel_no is skipped and no entry is added.
				li_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if(li_rowcount != new PBInt(0))
				{
					continue;
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_surname))
				{
					lstr_surname = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_given_names))
				{
					lstr_given_names = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_phone1))
				{
					lstr_phone1 = new PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_phone3))
				{
					lstr_phone3 = new PBString("");
				}
				lnvo_search_det.key_id = lstr_dettype;
				lnvo_search_det.result_type = lstr_prefix;
				lstr_pref_salutation = new PBString("");
				// The officer description is only the given names and surname, without a title.
				lstr_fullname = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_given_names + new PBString(" ") + lstr_surname);
				lstr_pref_salutation = lstr_pref_salutation + lstr_fullname;
				li_rowcount = Sybase.PowerBuilder.PBSystemFunctions.Len(lstr_pref_salutation);
				if(li_rowcount > new PBInt(100))
				{
					lstr_pref_salutation = Sybase.PowerBuilder.PBSystemFunctions.Mid(lstr_pref_salutation, new PBInt(1), new PBInt(100));
				}
				lnvo_search_det.description = lstr_pref_salutation;
				li_endloop += new PBInt(1);
				ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)li_endloop)] = (c__search_details) Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnvo_search_det);
			}
			// Key code "4" is handled only when il_prop_connect is 0. Otherwise such rows add
			// nothing, and the loop continues.
			if(lstr_keycode == new PBString("4") && il_prop_connect == new PBInt(0))
			{
				// The single-letter code compared below chooses which property system supplies the
				// name.
				lstr_property_sys = istr_property_sys;
				if(lstr_property_sys == new PBString("P"))
				{
					lstr_prefix = new PBString("Proclaim Name");
					lva_outvals = new IPBValue[] {lstr_surname,lstr_given_names,lstr_pref_title,lstr_phone1,lstr_phone2,lstr_phone3,lstr_genname};
					// This select runs on proptransobj instead of sqlca, and the name column fills
					// both lstr_surname and lstr_genname.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select name,given_names,title_desc,home_phone,work_phone,mobile_phone,name     from nucname    where name_ctr = ","    "}, new IPBValue[] {ll_key_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[] {ll_key_id}, lva_outvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
					lstr_surname = (PBString) lva_outvals[0];
					lstr_given_names = (PBString) lva_outvals[1];
					lstr_pref_title = (PBString) lva_outvals[2];
					lstr_phone1 = (PBString) lva_outvals[3];
					lstr_phone2 = (PBString) lva_outvals[4];
					lstr_phone3 = (PBString) lva_outvals[5];
					lstr_genname = (PBString) lva_outvals[6];
					// As with the officer branch, a failed status skips this rel_no.
					li_rowcount = proptransobj.SQLCode;
					if(li_rowcount != new PBInt(0))
					{
						continue;
					}
					if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_surname))
					{
						lstr_surname = new PBString("");
					}
					if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_given_names))
					{
						lstr_given_names = new PBString("");
					}
					if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_pref_title))
					{
						lstr_pref_title = new PBString("");
					}
					if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_phone1))
					{
						lstr_phone1 = new PBString("");
					}
					if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_phone2))
					{
						lstr_phone2 = new PBString("");
					}
					if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_phone3))
					{
						lstr_phone3 = new PBString("");
					}
					if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_genname))
					{
						lstr_genname = new PBString("");
					}
					lnvo_search_det.key_id = Sybase.PowerBuilder.PBSystemFunctions.String(ll_key_id);
					lnvo_search_det.result_type = lstr_prefix;
					// Starts empty, so, unlike the key "1" branch, the genname value is not put in
					// front of the name.
					lstr_pref_salutation = new PBString("");
					lstr_fullname = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_pref_title + new PBString(" ") + lstr_given_names + new PBString(" ") + lstr_surname);
					lstr_pref_salutation = lstr_pref_salutation + lstr_fullname;
					li_rowcount = Sybase.PowerBuilder.PBSystemFunctions.Len(lstr_pref_salutation);
					if(li_rowcount > new PBInt(100))
					{
						lstr_pref_salutation = Sybase.PowerBuilder.PBSystemFunctions.Mid(lstr_pref_salutation, new PBInt(1), new PBInt(100));
					}
					lnvo_search_det.description = lstr_pref_salutation;
					// Here li_endloop is recomputed from the array's upper bound instead of using
					// the running counter, so the append lands after the last slot even if the
					// array changed in the meantime.
					li_endloop = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ist_search_list.search_dets);
					li_endloop += new PBInt(1);
					ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)li_endloop)] = (c__search_details) Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnvo_search_det);
				}
				else if(lstr_property_sys == new PBString("M"))
				{
					lstr_prefix = new PBString("Council Manager Name");
					// The helper returns the finished description, and an empty string means
					// nothing is added. lnvo_search_det.description is set from it here.
					lstr_pref_salutation = of_get_cm_phone_no(ll_key_id);
					lnvo_search_det.description = lstr_pref_salutation;
					if(lstr_pref_salutation != new PBString(""))
					{
						lnvo_search_det.key_id = Sybase.PowerBuilder.PBSystemFunctions.String(ll_key_id);
						lnvo_search_det.result_type = lstr_prefix;
						li_endloop = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ist_search_list.search_dets);
						li_endloop += new PBInt(1);
						ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)li_endloop)] = (c__search_details) Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnvo_search_det);
					}
				}
				else if(lstr_property_sys == new PBString("L"))
				{
					// Same pattern as the Council Manager case: the helper's string becomes the
					// description, and only a non-empty one is appended.
					lstr_prefix = new PBString("Lynx Name");
					lstr_pref_salutation = of_get_lynx_phone_no(ll_key_id);
					lnvo_search_det.description = lstr_pref_salutation;
					if(lstr_pref_salutation != new PBString(""))
					{
						lnvo_search_det.key_id = Sybase.PowerBuilder.PBSystemFunctions.String(ll_key_id);
						lnvo_search_det.result_type = lstr_prefix;
						li_endloop = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ist_search_list.search_dets);
						li_endloop += new PBInt(1);
						ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)li_endloop)] = (c__search_details) Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnvo_search_det);
					}
				}
				else if(lstr_property_sys == new PBString("B") || lstr_property_sys == new PBString("D"))
				{
					// Codes "B" and "D" both use the pathway helper.
					lstr_prefix = new PBString("Pathway Name");
					lstr_pref_salutation = of_get_pathway_phone_no(ll_key_id);
					lnvo_search_det.description = lstr_pref_salutation;
					if(lstr_pref_salutation != new PBString(""))
					{
						lnvo_search_det.key_id = Sybase.PowerBuilder.PBSystemFunctions.String(ll_key_id);
						lnvo_search_det.result_type = lstr_prefix;
						li_endloop = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ist_search_list.search_dets);
						li_endloop += new PBInt(1);
						ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)li_endloop)] = (c__search_details) Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnvo_search_det);
					}
				}
				else if(lstr_property_sys == new PBString("G"))
				{
					// Code "G" uses the PropGov helper, with the same empty-string rule.
					lstr_prefix = new PBString("PropGov Name");
					lstr_pref_salutation = of_get_propgov_phone_no(ll_key_id);
					lnvo_search_det.description = lstr_pref_salutation;
					if(lstr_pref_salutation != new PBString(""))
					{
						lnvo_search_det.key_id = Sybase.PowerBuilder.PBSystemFunctions.String(ll_key_id);
						lnvo_search_det.result_type = lstr_prefix;
						li_endloop = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ist_search_list.search_dets);
						li_endloop += new PBInt(1);
						ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)li_endloop)] = (c__search_details) Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnvo_search_det);
					}
				}
				else if(lstr_property_sys == new PBString("V") || lstr_property_sys == new PBString("W"))
				{
					// Codes "V" and "W" both use the authority helper.
					lstr_prefix = new PBString("Authority Name");
					lstr_pref_salutation = of_get_authority_phone_no(ll_key_id);
					lnvo_search_det.description = lstr_pref_salutation;
					if(lstr_pref_salutation != new PBString(""))
					{
						lnvo_search_det.key_id = Sybase.PowerBuilder.PBSystemFunctions.String(ll_key_id);
						lnvo_search_det.result_type = lstr_prefix;
						li_endloop = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ist_search_list.search_dets);
						li_endloop += new PBInt(1);
						ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)li_endloop)] = (c__search_details) Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnvo_search_det);
					}
				}
				else
				{
					// Any other property-system code ends the whole method at the first key "4"
					// row, so the remaining rel_nos are not processed.
					return;
				}
			}
		}
	}
}
