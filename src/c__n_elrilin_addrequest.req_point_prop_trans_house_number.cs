/*
 * Holds three private helpers of c__n_elrilin_addrequest. wf_write_req_point saves a request's map
 * point in sr_req_points on the application's shared sqlca transaction. of_setup_prop_trans reads
 * a one-letter system code from sr_parameters and uses it to choose a section of a local profile
 * file. It fills and connects the proptransobj field from that section and also stores the code in
 * istr_prop_sys. of_get_house_number pulls a numeric house number out of a free-text suffix using
 * a chain of pattern checks.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;


public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
	#region  function wf_write_req_point (1) 
	/// <summary>
	/// function wf_write_req_point
	///   prototype -
	///          (private, none) wf_write_req_point (long a_req_id, string a_xcoord, string a_ycoord, string a_near_addr, string a_pt_desc)
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("wf_write_req_point", PBModifier.Private, PBFunctionType.Function)]
	private void wf_write_req_point(PBLong a_req_id, PBString a_xcoord, PBString a_ycoord, PBString a_near_addr, PBString a_pt_desc) {
		PBLong req_id = PBLong.DefaultValue;
		PBString xcoord = PBString.DefaultValue;
		PBString ycoord = PBString.DefaultValue;
		PBString near_addr = PBString.DefaultValue;
		PBString pt_desc = PBString.DefaultValue;
		req_id = a_req_id;
		xcoord = a_xcoord;
		ycoord = a_ycoord;
		near_addr = a_near_addr;
		pt_desc = a_pt_desc;
		// A blank coordinate or a literal "0", after trimming, counts as "no point", and nothing
		// is written; y is checked the same way below.
		if (PBSystemFunctions.Trim(xcoord) == "" || PBSystemFunctions.Trim(xcoord) == "0") {
			return /* (None) */;
		}
		if (PBSystemFunctions.Trim(ycoord) == "" || PBSystemFunctions.Trim(ycoord) == "0") {
			return /* (None) */;
		}
		// sqlca is shared application-wide, so autocommit is switched off to make the insert's
		// outcome depend on the SQLCode check below. It is switched back on at the end.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		string[] insertParts = new string[] {
			"insert INTO sr_req_points    (request_id,   x_coord_txt,   y_coord_txt,   nearest_addr,   point_desc)   VALUES (",
			",   ",
			",   ",
			",   ",
			",   ",
			")"
		};
		DBStatement insertStmt = new DBStatement(insertParts, new IPBValue[] { req_id, xcoord, ycoord, near_addr, pt_desc });
		// The five values are bound in column order: request_id, x_coord_txt, y_coord_txt,
		// nearest_addr, point_desc.
		PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, insertStmt, new IPBValue[] { req_id, xcoord, ycoord, near_addr, pt_desc }, c__traveller.GetCurrentApplication().sqlca);
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = (new PBBoolean(false));
		// SQLCode 0 means the insert succeeded and is committed. Any other code rolls it back, and
		// the caller is not told.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (0)) {
			PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		} else {
			PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
	}

	#endregion

	#region  function of_setup_prop_trans (2) 
	/// <summary>
	/// function of_setup_prop_trans
	///   prototype -
	///          (private, db_connection_result) of_setup_prop_trans ()
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_setup_prop_trans", PBModifier.Private, PBFunctionType.Function)]
	private c__db_connection_result of_setup_prop_trans() {
		c__vl_cst_encryptor ls_encrypt = null;
		PBString ls_db = PBString.DefaultValue;
		PBString ls_db_profile = PBString.DefaultValue;
		PBString ls_value = PBString.DefaultValue;
		PBString ls_key = PBString.DefaultValue;
		PBString ls_enc = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBLong ll_ret = PBLong.DefaultValue;
		// The status is set to -1 only on an unrecognised system code or a failed connect.
		// Otherwise it keeps whatever the new instance starts with.
		c__db_connection_result result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		ls_encrypt = (c__vl_cst_encryptor)CreateInstance(typeof(c__vl_cst_encryptor));
		// proptransobj is a field, replaced by a new transaction on every call, and its autocommit
		// is off from the start.
		proptransobj = (PBTransaction)CreateInstance(typeof(PBTransaction));
		ls_key = "<ENCRYPTION_KEY>";
		proptransobj.AutoCommit = (new PBBoolean(false));
		ls_db_profile = "c:\\visiondb.ini";
		IPBValue[] selectOutputs = new IPBValue[] { ls_sql };
		string[] selectParts = new string[] { "select sys_property     from sr_parameters " };
		DBStatement selectStmt = new DBStatement(new DBStatement(selectParts, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		// The query has no WHERE clause, and its single output is bound to the one string in
		// selectOutputs, read back on the next line.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, selectStmt, (IPBValue[])null, selectOutputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_sql = (PBString)selectOutputs[0];
		// istr_prop_sys keeps the value as read, before trimming, while the comparisons below use
		// the trimmed copy.
		istr_prop_sys = ls_sql;
		ls_sql = PBSystemFunctions.Trim(ls_sql);
		// Each code letter picks the section name used for every ProfileString lookup below. F/Z
		// and V/W are pairs that share one section.
		if (ls_sql == ("A")) {
			ls_db = "Aquarate";
		} else if (ls_sql == "C") {
			ls_db = "Community";
		} else if (ls_sql == "P") {
			ls_db = "Proclaim";
		} else if (ls_sql == "F" || ls_sql == "Z") {
			ls_db = "Fujitsu";
		} else if (ls_sql == ("G")) {
			ls_db = "Prop.Gov";
		} else if (ls_sql == ("S")) {
			ls_db = "Generic";
		} else if (ls_sql == ("V") || ls_sql == "W") {
			ls_db = "Authority";
		} else if (ls_sql == ("B")) {
			ls_db = "Pathway";
		} else if (ls_sql == ("D")) {
			ls_db = "Pathway_Oracle";
		} else if (ls_sql == ("M")) {
			ls_db = "Council Manager";
		} else if (ls_sql == ("L")) {
			ls_db = "Lynx";
		} else {
			// An unrecognised code sets the failure status and message here, but the steps below
			// still run with ls_db left at its default.
			result.ws_status = -(1);
			result.ws_message = "No Property System Connected";
		}
		// The Encrypted flag defaults to "N" when missing. Only "Y" makes LogID, LogPass and
		// DBParm go through of_decrypt with ls_key. DBMS, DataBase and ServerName are always read
		// as plain text.
		ls_enc = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_db_profile, ls_db, "Encrypted", "N");
		ls_value = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_db_profile, ls_db, "LogID", " ");
		if (ls_enc == ("Y")) {
			proptransobj.LogID = ls_encrypt.of_decrypt(ls_value, ls_key);
		} else {
			proptransobj.LogID = ls_value;
		}
		ls_value = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_db_profile, ls_db, "LogPass", " ");
		if (ls_enc == ("Y")) {
			proptransobj.LogPass = ls_encrypt.of_decrypt(ls_value, ls_key);
		} else {
			proptransobj.LogPass = ls_value;
		}
		proptransobj.DBMS = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_db_profile, ls_db, "DBMS", " ");
		proptransobj.Database = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_db_profile, ls_db, "DataBase", " ");
		proptransobj.ServerName = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_db_profile, ls_db, "ServerName", " ");
		ls_value = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_db_profile, ls_db, "DBParm", " ");
		if (ls_enc == "Y") {
			proptransobj.DBParm = ls_encrypt.of_decrypt(ls_value, ls_key);
		} else {
			proptransobj.DBParm = ls_value;
		}
		// The ODBC connect option is put in front of whatever DBParm was read or decrypted, so the
		// driver connects without showing a prompt dialog.
		proptransobj.DBParm = ("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT'," + proptransobj.DBParm);
		((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(ls_encrypt);
		// The connect uses proptransobj, and the only check afterwards is SQLCode. Any nonzero
		// value overwrites the status and adds the driver's error text.
		PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptransobj, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
		ll_ret = proptransobj.SQLCode;
		if (ll_ret != (0)) {
			result.ws_status = -1;
			result.ws_message = "Error - Cannot Connect to the Property Database: " + proptransobj.SQLErrText;
		}
		return result;
	}

	#endregion

	#region  function of_get_house_number (3) 
	/// <summary>
	/// function of_get_house_number
	///   prototype -
	///          (private, string) of_get_house_number (string a_house_suffix)
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_get_house_number", PBModifier.Private, PBFunctionType.Function)]
	private PBString of_get_house_number(PBString a_house_suffix) {
		PBString rtnval = PBString.DefaultValue;
		PBString ls_suffix = PBString.DefaultValue;
		PBString ls_house_number = PBString.DefaultValue;
		PBString ls_tmp = PBString.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_spos = PBLong.DefaultValue;
		ls_suffix = a_house_suffix;
		// Only the empty string is treated as "no suffix", and the result is "" for it.
		if (ls_suffix != "") {
			// Input is cut to 25 characters before any search, so text beyond that is never looked
			// at.
			if (PBSystemFunctions.Len(ls_suffix) > 25) {
				ls_suffix = PBSystemFunctions.Left(ls_suffix, 25);
			}
			ls_tmp = ls_suffix;
			// Each keyword is searched in the upper-cased original, and ls_tmp takes the text
			// after it. The later checks overwrite earlier ones, so if both UNIT and LEVEL appear,
			// the LEVEL cut wins. For "UNIT 3/15", UNIT is found at 1, and ls_tmp becomes " 3/15".
			ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_suffix), "UNIT");
			if (ll_pos != 0) {
				ls_tmp = PBSystemFunctions.Mid(ls_suffix, ll_pos + 4);
			}
			ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_suffix), "FLAT");
			if (ll_pos != 0) {
				ls_tmp = PBSystemFunctions.Mid(ls_suffix, ll_pos + 4);
			}
			ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_suffix), "LEVEL");
			if (ll_pos != 0) {
				ls_tmp = PBSystemFunctions.Mid(ls_suffix, ll_pos + 5);
			}
			ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_suffix), "SHOP");
			if (ll_pos != 0) {
				ls_tmp = PBSystemFunctions.Mid(ls_suffix, ll_pos + 4);
			}
			ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_suffix), "SUITE");
			if (ll_pos != 0) {
				ls_tmp = PBSystemFunctions.Mid(ls_suffix, ll_pos + 5);
			}
			ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_suffix), "OUTSIDE");
			if (ll_pos != 0) {
				ls_tmp = PBSystemFunctions.Mid(ls_suffix, ll_pos + 7);
			}
			// The part after a slash is tried first. For " 3/15", "/" is at 3 and "15" is
			// returned. "3/15-17" falls back to the text before the dash, giving "15".
			ll_pos = PBSystemFunctions.Pos(ls_tmp, "/");
			if (ll_pos != 0) {
				ls_house_number = PBSystemFunctions.Mid(ls_tmp, ll_pos + 1);
				if (PBSystemFunctions.IsNumber(ls_house_number)) {
					rtnval = ls_house_number;
					return rtnval;
				} else {
					ll_pos = PBSystemFunctions.Pos(ls_house_number, "-");
					if (ll_pos != 0) {
						ls_house_number = PBSystemFunctions.Left(ls_house_number, ll_pos - 1);
						if (PBSystemFunctions.IsNumber(ls_house_number)) {
							rtnval = ls_house_number;
							return rtnval;
						}
					}
				}
			}
			// Next the number just before a dash is tried, scanning for a space from four
			// characters before the dash. For "Lot 12-14", the dash is at 7 and the space at 4, so
			// Mid(tmp, 5, 2) gives "12".
			ll_pos = PBSystemFunctions.Pos(ls_tmp, "-");
			if (ll_pos != 0) {
				ll_spos = PBSystemFunctions.Pos(ls_tmp, " ", ll_pos - 4);
				if ((ll_spos != 0) & (ll_spos < ll_pos)) {
					ls_house_number = PBSystemFunctions.Mid(ls_tmp, ll_spos + 1, ll_pos - ll_spos - 1);
					if (PBSystemFunctions.IsNumber(ls_house_number)) {
						rtnval = ls_house_number;
						return rtnval;
					}
				} else {
					// With no space found before the dash, everything left of the dash is tried
					// instead, so "12-14" gives "12".
					ls_house_number = PBSystemFunctions.Left(ls_tmp, ll_pos - 1);
					if (PBSystemFunctions.IsNumber(ls_house_number)) {
						rtnval = ls_house_number;
						return rtnval;
					}
				}
			}
			// Next the leading word before the first space is tried, so "25 Rear" gives "25".
			ll_pos = PBSystemFunctions.Pos(ls_tmp, " ");
			if (ll_pos != 0) {
				ls_house_number = PBSystemFunctions.Left(ls_tmp, ll_pos - 1);
				if (PBSystemFunctions.IsNumber(ls_house_number)) {
					rtnval = ls_house_number;
					return rtnval;
				}
			}
			// A single trailing character is dropped, so "12A" gives "12". An empty ls_tmp, as
			// with a suffix of just "UNIT", skips this step and ends as "".
			if (!PBSystemFunctions.IsNumber(ls_tmp)) {
				ll_count = PBSystemFunctions.Len(ls_tmp);
				ls_house_number = PBSystemFunctions.Left(ls_tmp, ll_count - 1);
				if (PBSystemFunctions.IsNumber(ls_house_number)) {
					rtnval = ls_house_number;
					return rtnval;
				}
			}
			// As a last resort ls_tmp is returned untouched if it is wholly numeric. Otherwise the
			// result is "".
			if (!PBSystemFunctions.IsNumber(ls_tmp)) {
				rtnval = "";
			} else {
				rtnval = ls_tmp;
			}
		} else {
			rtnval = "";
		}
		return rtnval;
	}

	#endregion

}
