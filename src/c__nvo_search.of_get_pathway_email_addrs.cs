/*
 * Looks up a contact by key and returns that contact's display name, built from title, given name
 * and surname. The source depends on istr_property_sys. "B" reads one row from Infodbo.Names. "D"
 * walks two cursors, one over personal and one over company communication rows, filling the first
 * non-empty home, business, fax, mobile and e-mail value it meets for each kind. Any other value
 * runs no query and yields an empty string. Nulls are then turned into empty strings, and the name
 * parts are joined, trimmed and cut to at most 100 characters.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


public partial class c__nvo_search : PBNonVisualObject
{
	[PBFunction("of_get_pathway_email_addrs", PBModifier.None, PBFunctionType.Function)]

	public virtual PBString of_get_pathway_email_addrs(PBLong a_key_id)
	{
		// TOOL: Declarations

		PBLong l_key_id = PBLong.DefaultValue;
		PBLong l_success = PBLong.DefaultValue;
		PBLong l_sqlcode = PBLong.DefaultValue;
		PBString l_address = PBString.DefaultValue;
		PBString l_surname = PBString.DefaultValue;
		PBString l_given_name = PBString.DefaultValue;
		PBString l_title = PBString.DefaultValue;
		PBString l_phone_h = PBString.DefaultValue;
		PBString l_phone_w = PBString.DefaultValue;
		PBString l_phone_m = PBString.DefaultValue;
		PBString l_phone_fax = PBString.DefaultValue;
		PBString l_email = PBString.DefaultValue;
		PBString l_descr = PBString.DefaultValue;
		PBString l_comm_type = PBString.DefaultValue;
		PBString l_company = PBString.DefaultValue;
		PBString l_initials = PBString.DefaultValue;
		DBCursor ldb_crsr = null;
		DBCursor ldb_crsr_com = null;
		l_key_id = a_key_id;
		// The value of istr_property_sys picks the data source; for any value other than "B" or
		// "D" every field keeps its null default, so the method returns "".
		switch (((PBString)istr_property_sys).value) {
			case "B":
				// The select writes into this array rather than into the variables, so each slot
				// is copied back into its named variable after the call.
				IPBValue[] l_name_values = new IPBValue[]{l_surname, l_given_name, l_title, l_phone_h, l_phone_w, l_phone_m, l_phone_fax, l_email};
				// The key is inserted between the two SQL fragments as a bound value, and the
				// eight columns map in order onto the eight output slots.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select Surname,Given_Name,Title,Phone_H,Phone_W,Phone_M,Fax,Email     from Infodbo.Names    where Name_key = ", "    "}, new IPBValue[]{l_key_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{l_key_id}, l_name_values, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, (PBTransaction)proptransobj);
				l_surname = (PBString)l_name_values[0];
				l_given_name = (PBString)l_name_values[1];
				l_title = (PBString)l_name_values[2];
				l_phone_h = (PBString)l_name_values[3];
				l_phone_w = (PBString)l_name_values[4];
				l_phone_m = (PBString)l_name_values[5];
				l_phone_fax = (PBString)l_name_values[6];
				l_email = (PBString)l_name_values[7];
				// The code is captured but not checked here; a missing row just leaves the fields
				// null, and they are normalised further down.
				l_sqlcode = proptransobj.SQLCode;
				break;
			case "D":
				ldb_crsr = new DBCursor("__DBVARPrefix_c10", new string[]{"   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNAPCOM desc    "}, new IPBValue[]{l_key_id}, (PBTransaction)proptransobj);
				// If constructing the cursor produced null, the identical cursor is built a second
				// time before it is opened.
				if (((DBDeclaration)ldb_crsr) == null) {
					ldb_crsr = new DBCursor("__DBVARPrefix_c10", new string[]{"   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNAPCOM desc    "}, new IPBValue[]{l_key_id}, (PBTransaction)proptransobj);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, ldb_crsr);
				// The code is reset to 0 so the fetch loop below runs at least once.
				l_success = (PBLong)new PBInt(0);
				l_sqlcode = (PBLong)new PBInt(0);
				// The loop ends on the first fetch whose SQLCode is not 0, which is 100 when rows
				// run out and -1 on an error.
				while ((bool)(l_sqlcode == (PBLong)new PBInt(0))) {
					// The array is rebuilt from the current variables on every pass, and the
					// fetched row is copied back out of it.
					IPBValue[] l_fetch_values = new IPBValue[]{l_surname, l_given_name, l_title, l_comm_type, l_descr, l_company, l_initials};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, ldb_crsr, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, l_fetch_values);
					l_surname = (PBString)l_fetch_values[0];
					l_given_name = (PBString)l_fetch_values[1];
					l_title = (PBString)l_fetch_values[2];
					l_comm_type = (PBString)l_fetch_values[3];
					l_descr = (PBString)l_fetch_values[4];
					l_company = (PBString)l_fetch_values[5];
					l_initials = (PBString)l_fetch_values[6];
					l_sqlcode = proptransobj.SQLCode;
					// The code is checked again, so the values of the failing final fetch are
					// never applied; rows with an empty or null comm type are skipped.
					if ((bool)(l_sqlcode == (PBLong)new PBInt(0)) && (bool)!(PBSystemFunctions.IsNull(l_comm_type) | l_comm_type == new PBString(""))) {
						// Matching is by substring, tried in the order Home, Business, Fax,
						// Mobile, E-mail. A type such as "Home Fax" therefore fills only the home
						// slot. A slot is filled only while it is still empty, so with rows
						// ordered by TPKCNAPCOM descending the highest-keyed match wins.
						if ((bool)(PBSystemFunctions.Pos(l_comm_type, new PBString("Home")) != (PBLong)new PBInt(0))) {
							if ((bool)(PBSystemFunctions.IsNull(l_phone_h) | l_phone_h == new PBString(""))) {
								l_phone_h = l_descr;
							}
						} else if ((bool)(PBSystemFunctions.Pos(l_comm_type, new PBString("Business")) != (PBLong)new PBInt(0))) {
							if ((bool)(PBSystemFunctions.IsNull(l_phone_w) | l_phone_w == new PBString(""))) {
								l_phone_w = l_descr;
							}
						} else if ((bool)(PBSystemFunctions.Pos(l_comm_type, new PBString("Fax")) != (PBLong)new PBInt(0))) {
							if ((bool)(PBSystemFunctions.IsNull(l_phone_fax) | l_phone_fax == new PBString(""))) {
								l_phone_fax = l_descr;
							}
						} else if ((bool)(PBSystemFunctions.Pos(l_comm_type, new PBString("Mobile")) != (PBLong)new PBInt(0))) {
							if ((bool)(PBSystemFunctions.IsNull(l_phone_m) | l_phone_m == new PBString(""))) {
								l_phone_m = l_descr;
							}
						} else if ((bool)(PBSystemFunctions.Pos(l_comm_type, new PBString("E-mail")) != (PBLong)new PBInt(0)) && (bool)(PBSystemFunctions.IsNull(l_email) | l_email == new PBString(""))) {
							l_email = l_descr;
						}
					}
				}
				// The cursor is closed before the second one is opened.
				PBSQL.Close(PBSession.CurrentSession.rtthis, ldb_crsr);
				// The company pass runs only when l_company, as the personal fetches left it, is
				// not empty.
				if ((bool)(l_company != new PBString(""))) {
					// This query matches the one above except that it reads cnaccom and orders by
					// TPKCNACCOM.
					ldb_crsr_com = new DBCursor("__DBVARPrefix_c11", new string[]{"   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNACCOM desc    "}, new IPBValue[]{l_key_id}, (PBTransaction)proptransobj);
					if (((DBDeclaration)ldb_crsr_com) == null) {
						ldb_crsr_com = new DBCursor("__DBVARPrefix_c11", new string[]{"   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNACCOM desc    "}, new IPBValue[]{l_key_id}, (PBTransaction)proptransobj);
					}
					PBSQL.Open(PBSession.CurrentSession.rtthis, ldb_crsr_com);
					l_success = (PBLong)new PBInt(0);
					l_sqlcode = (PBLong)new PBInt(0);
					// The code is reset so that the company loop starts, since the personal loop
					// ended with a non-zero code.
					while ((bool)(l_sqlcode == (PBLong)new PBInt(0))) {
						IPBValue[] l_fetch_values_com = new IPBValue[]{l_surname, l_given_name, l_title, l_comm_type, l_descr, l_company, l_initials};
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, ldb_crsr_com, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, l_fetch_values_com);
						l_surname = (PBString)l_fetch_values_com[0];
						l_given_name = (PBString)l_fetch_values_com[1];
						l_title = (PBString)l_fetch_values_com[2];
						l_comm_type = (PBString)l_fetch_values_com[3];
						l_descr = (PBString)l_fetch_values_com[4];
						l_company = (PBString)l_fetch_values_com[5];
						l_initials = (PBString)l_fetch_values_com[6];
						l_sqlcode = proptransobj.SQLCode;
						// The same slot rules apply here. Because only still-empty slots are
						// filled, values found in the personal pass take precedence over company
						// ones.
						if ((bool)(l_sqlcode == (PBLong)new PBInt(0)) && (bool)!(PBSystemFunctions.IsNull(l_comm_type) | l_comm_type == new PBString(""))) {
							if ((bool)(PBSystemFunctions.Pos(l_comm_type, new PBString("Home")) != (PBLong)new PBInt(0))) {
								if ((bool)(PBSystemFunctions.IsNull(l_phone_h) | l_phone_h == new PBString(""))) {
									l_phone_h = l_descr;
								}
							} else if ((bool)(PBSystemFunctions.Pos(l_comm_type, new PBString("Business")) != (PBLong)new PBInt(0))) {
								if ((bool)(PBSystemFunctions.IsNull(l_phone_w) | l_phone_w == new PBString(""))) {
									l_phone_w = l_descr;
								}
							} else if ((bool)(PBSystemFunctions.Pos(l_comm_type, new PBString("Fax")) != (PBLong)new PBInt(0))) {
								if ((bool)(PBSystemFunctions.IsNull(l_phone_fax) | l_phone_fax == new PBString(""))) {
									l_phone_fax = l_descr;
								}
							} else if ((bool)(PBSystemFunctions.Pos(l_comm_type, new PBString("Mobile")) != (PBLong)new PBInt(0))) {
								if ((bool)(PBSystemFunctions.IsNull(l_phone_m) | l_phone_m == new PBString(""))) {
									l_phone_m = l_descr;
								}
							} else if ((bool)(PBSystemFunctions.Pos(l_comm_type, new PBString("E-mail")) != (PBLong)new PBInt(0)) && (bool)(PBSystemFunctions.IsNull(l_email) | l_email == new PBString(""))) {
								l_email = l_descr;
							}
						}
					}
					PBSQL.Close(PBSession.CurrentSession.rtthis, ldb_crsr_com);
				}
				break;
		}
		// Each null is replaced by "" because a null anywhere in the concatenation below would
		// make the whole result null; the surname and given name are also trimmed.
		if ((bool)(PBSystemFunctions.IsNull(l_surname))) {
			l_surname = new PBString("");
		} else {
			l_surname = PBSystemFunctions.Trim(l_surname);
		}
		if ((bool)(PBSystemFunctions.IsNull(l_given_name))) {
			l_given_name = new PBString("");
		} else {
			l_given_name = PBSystemFunctions.Trim(l_given_name);
		}
		if ((bool)(PBSystemFunctions.IsNull(l_phone_h))) {
			l_phone_h = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(l_phone_w))) {
			l_phone_w = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(l_phone_m))) {
			l_phone_m = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(l_company))) {
			l_company = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(l_phone_fax))) {
			l_phone_fax = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(l_email))) {
			l_email = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(l_title))) {
			l_title = new PBString("");
		}
		l_address = new PBString("");
		// Only the outer ends are trimmed, so empty middle parts leave double spaces inside the
		// name. For example, title "", given "Ann" and surname "Lee" give " Ann Lee", which trims
		// to "Ann Lee". Title "Dr", given "" and surname "Lee" give "Dr  Lee" with two spaces.
		l_address += PBSystemFunctions.Trim(l_title + new PBString(" ") + l_given_name + new PBString(" ") + l_surname);
		// l_sqlcode is reused here to hold the character length of the built name.
		l_sqlcode = PBSystemFunctions.Len(l_address);
		// Names longer than 100 characters are cut to the first 100; a 130-character name returns
		// characters 1 to 100.
		if ((bool)(l_sqlcode > (PBLong)new PBInt(100))) {
			l_address = PBSystemFunctions.Mid(l_address, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
		}
		return l_address;
	}
}
