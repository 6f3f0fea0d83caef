/*
 * Runs a name search against a property database chosen by the property-system code in
 * sr_parameters. of_name_search first calls of_connect_prop_sys, which maps that code to a section
 * of a fixed INI file, loads login and connection settings from it (decrypting some of them when
 * the section says Encrypted=Y) and connects the proptransobj transaction. It then reads the
 * address and property codes again through sqlca, sets a display name and, for two codes, runs
 * extra setup. For code M, of_cm_setup looks up communication-type ids through proptransobj, so
 * the connection must be opened before it runs. After reading two APPLICATION INI settings, the
 * criteria go to of_retrieve, and proptransobj is disconnected before the result is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroup(@"nvo_name_search", PBGroupType.UserObject, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public partial class c__nvo_name_search : PBNonVisualObject
{
#region User-declared instance variables
#endregion

#region Instance variables

	[PBVariable(VariableTypeKind.Instance, @"proptransobj2", null, @"nvo_name_search", null, null, PBModifier.Default, @"")]
	public PBTransaction proptransobj2;

	[PBVariable(VariableTypeKind.Instance, @"dw_addr_list", null, @"nvo_name_search", null, null, PBModifier.Default, @"")]
	public c__nvo_datastore dw_addr_list;

#endregion

#region User-declared instance methods
#endregion

#region Instance methods

	/// <summary>
	/// Connects, loads settings, runs of_retrieve with the given criteria and disconnects again, so
	/// each call opens and closes its own property connection.
	/// </summary>
	[PBFunction(@"of_name_search", PBModifier.Default, PBFunctionType.Function)]
	public virtual c__name_search_result of_name_search(c__name_search a_name_search)
	{
		c__name_search_result ds_result = (c__name_search_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__name_search_result));
		/************************************************************************************
		// Function		:	of_name_search
		// Accepts		:	a_name_search	- Name Search Criteria
		// Returns		:	c__name_search_result
		//
		// Description	:	This function will search for names based on the search criteria.
		/************************************************************************************/
		//	Initialise some instance variables.

		c__db_connection_result lvar_connection;
		lvar_connection = (c__db_connection_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__db_connection_result));

		// This call opens proptransobj; the connection status and message come back in the
		// returned object, which is cloned here.
		lvar_connection = (c__db_connection_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone(of_connect_prop_sys());

		// The status is kept in il_prop_connect: 0 unless of_connect_prop_sys set -1. This method
		// itself does not branch on it, so the setup and retrieve below run either way.
		il_prop_connect = lvar_connection.ws_status;

		// New datastores are created on every call, before of_retrieve runs.
		dw_comp_list = (c__nvo_datastore)CreateInstance(typeof(c__nvo_datastore));
		dw_list = (c__nvo_datastore)CreateInstance(typeof(c__nvo_datastore));
		dw_list2 = (c__nvo_datastore)CreateInstance(typeof(c__nvo_datastore));

		IPBValue[] sel_values = new IPBValue[] { istr_addr_type, istr_prop_type };
		DBStatement addr_prop_type_query = new DBStatement(new string[]{"select wb_atype,sys_property     " +
			"from sr_parameters "}, null);
		DBStatement addr_prop_type_statement = new DBStatement(addr_prop_type_query, new DBOutputVarInfo[]{new DBOutputVarInfo(false),
			new DBOutputVarInfo(false)});
		// This is a singleton select with no where clause, run on the application's sqlca rather
		// than proptransobj. The two output values land in sel_values in column order: wb_atype,
		// then sys_property. They are read back into the instance strings on the next two lines.
		PBSQL.Select(PBSession.CurrentSession.rtthis, addr_prop_type_statement, null, sel_values, new PBDataType[] { PBDataType.Char, PBDataType.Char}, c__traveller.GetCurrentApplication().sqlca);
		istr_addr_type = (PBString)sel_values[0];
		istr_prop_type = (PBString)sel_values[1];

		// The comparisons here use the value as selected, without the Trim applied in
		// of_connect_prop_sys. Only codes P and M trigger extra setup; the other listed codes just
		// set istr_prop_sys_name. An unlisted code leaves that name unchanged.
		if (
		(istr_prop_type == new PBString("P")))
		{
			istr_prop_sys_name = new PBString("Proclaim");
			of_stack_excludes();
		}
		else if (
		(istr_prop_type == new PBString("M")))
		{
			istr_prop_sys_name = new PBString("Council Manager");
			// of_cm_setup queries through proptransobj, which of_connect_prop_sys has already
			// connected at this point.
			of_cm_setup();
		}
		else if (
		(istr_prop_type == new PBString("L")))
		{
			istr_prop_sys_name = new PBString("Lynx");
		}
		else if (
		(istr_prop_type == new PBString("B")) || 
		(istr_prop_type == new PBString("D")))
		{
			istr_prop_sys_name = new PBString("GEAC Pathway");
		}
		else if (
		(istr_prop_type == new PBString("G")))
		{
			istr_prop_sys_name = new PBString("Prop.Gov");
		}
		else if (
		(istr_prop_type == new PBString("V")))
		{
			istr_prop_sys_name = new PBString("Authority(Parcel)");
		}
		else if (
		(istr_prop_type == new PBString("W")))
		{
			istr_prop_sys_name = new PBString("Authority(Assessment)");
		}
		else if (
		(istr_prop_type == new PBString("X")))
		{
			istr_prop_sys_name = new PBString("Magiq");
		}

		// Reads the Customer key of the APPLICATION section, with an empty string when it is
		// absent.
		istr_site = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("Customer"), new PBString(""));

		// This defaults to "N" when the key is missing.
		istr_showcustadd_only = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NameMatchingShowCustomerAddOnly"), new PBString("N"));

		ds_result = (c__name_search_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone(of_retrieve(a_name_search));
		// The property connection is closed only after of_retrieve has returned.
		PBSQL.Stop(PBSession.CurrentSession.rtthis, proptransobj);

		return ds_result;
	}
	/// <summary>
	/// Builds the communication-type ids used for code M. It reads five preferred-type names from
	/// the COUNCIL MANAGER INI section and resolves each non-empty name to an id in
	/// NA_CommunicationType. It fills both the il_com_type_id array and the comma-separated
	/// istr_com_type_id string.
	/// </summary>
	[PBFunction(@"of_cm_setup", PBModifier.Default, PBFunctionType.Function)]
	public virtual void of_cm_setup()
	{
		PBUnboundedStringArray arg_l_str = new PBUnboundedStringArray();
		PBLong arg_indx = PBLong.DefaultValue;
		PBLong arg_I = PBLong.DefaultValue;
		PBLong arg_j = PBLong.DefaultValue;
		PBLong arg_ll_id = PBLong.DefaultValue;
		PBString arg_lstr_default = PBString.DefaultValue;
		PBString arg_lstr_item = PBString.DefaultValue;

		/************************************************************************************
		// Function		:	of_cm_setup
		// Accepts		:	
		// Returns		:	(None)
		// Arguments	:	
		//
		// Description	:	Set up defaults
		/************************************************************************************/
		/*----------------------------------------------------------------------------------*/
		/*	This code is specific to Council Manager                                        */
		/*	This setup reads the INI file with lookups for prefered communication types     */
		/*	it then builds an array of Communication Type IDs.                              */
		/*----------------------------------------------------------------------------------*/
		arg_indx = (PBLong)0;
		// The keys are read in the fixed order HOME, WORK, MOBILE, FAX, EMAIL. Each one gets a
		// slot in arg_l_str even when its value is empty, so the array always ends with five
		// entries.
		for( arg_I = (PBLong)1; arg_I <= (PBLong)5; arg_I += (PBLong)1)
		{
			arg_lstr_default = new PBString("");
			if( arg_I == (PBLong)1 )
			{
				arg_lstr_item = new PBString("HOME");
			}
			else if( arg_I == (PBLong)2 )
			{
				arg_lstr_item = new PBString("WORK");
			}
			else if( arg_I == (PBLong)3 )
			{
				arg_lstr_item = new PBString("MOBILE");
			}
			else if( arg_I == (PBLong)4 )
			{
				arg_lstr_item = new PBString("FAX");
			}
			else if( arg_I == (PBLong)5 )
			{
				arg_lstr_item = new PBString("EMAIL");
			}
			arg_lstr_default = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("COUNCIL MANAGER"), arg_lstr_item, new PBString(""));
			arg_indx++;
			((PBArray)arg_l_str)[arg_l_str.Extend((int)arg_indx)] = arg_lstr_default;
		}
		arg_ll_id = (PBLong)0;
		arg_j = (PBLong)0;
		arg_lstr_default = new PBString("");
		istr_com_type_id = new PBString("");
		// The second pass skips empty INI values, so only configured types reach the database
		// lookup.
		for( arg_I = (PBLong)1; arg_I <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(arg_l_str); arg_I += (PBLong)1)
		{
			arg_lstr_default = (PBString)((PBArray)arg_l_str)[arg_I];
			if( arg_lstr_default != new PBString("") )
			{
				arg_ll_id = (PBLong)0;
				IPBValue[] sel_ids = new IPBValue[] { arg_ll_id };
				// The match is a case-insensitive prefix match. For example, an INI value of "mob"
				// compares as "MOB%" and would match a type named Mobile Phone.
				DBStatement com_type_query = new DBStatement(new string[]{"select NA_CommunicationType.CommunicationTypeID     " +
					"from NA_CommunicationType    " +
					"Where Upper (NA_CommunicationType.Name)like Upper (",
					")+ '%' "}, new IPBValue[] { arg_lstr_default});
				DBStatement com_type_statement = new DBStatement(com_type_query, new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
				// The lookup runs on proptransobj, not sqlca, so the property connection must
				// already be open.
				PBSQL.Select(PBSession.CurrentSession.rtthis, com_type_statement, new IPBValue[] { arg_lstr_default}, sel_ids, new PBDataType[] { PBDataType.Long}, proptransobj);
				// If no row or more than one row matches, the id stays 0.
				if( proptransobj.SQLCode == (PBLong)0 )
				{
					arg_ll_id = (PBLong)sel_ids[0];
				}

				// arg_j counts only non-empty settings, so positions in il_com_type_id do not line
				// up with the five INI keys when some are blank. A name that was not resolved
				// still stores 0.
				arg_j++;
				((PBArray)il_com_type_id)[il_com_type_id.Extend((int)arg_j)] = arg_ll_id;
				// Only nonzero ids go into the string, each followed by a comma.
				if( (arg_ll_id != (PBLong)0) )
				{
					istr_com_type_id = istr_com_type_id + Sybase.PowerBuilder.PBSystemFunctions.String(arg_ll_id) + new PBString(",");
				}
			}
		}
		if( (istr_com_type_id != new PBString("")) )
		{
			// Drops the trailing comma. For example, HOME resolving to 3, WORK blank and MOBILE
			// resolving to 7 gives "3,7," and then "3,7", while il_com_type_id holds [3, 7].
			istr_com_type_id = Sybase.PowerBuilder.PBSystemFunctions.Left( istr_com_type_id, Sybase.PowerBuilder.PBSystemFunctions.Len( istr_com_type_id) - (PBLong)1);
		}
	}
	/// <summary>
	/// Creates proptransobj, fills its login and connection properties from the INI section chosen
	/// by sys_property, and connects it. The result carries -1 and a message when the code is not
	/// recognised or the connect fails.
	/// </summary>
	[PBFunction(@"of_connect_prop_sys", PBModifier.Default, PBFunctionType.Function)]
	public virtual c__db_connection_result of_connect_prop_sys()
	{
		PBString arg_ls_file = PBString.DefaultValue;
		PBString arg_ls_parm = PBString.DefaultValue;
		PBString arg_ls_profile_string = PBString.DefaultValue;
		PBString arg_ls_encrypt_key = PBString.DefaultValue;
		PBString arg_ls_encrypted = PBString.DefaultValue;
		PBLong arg_ll_sql_code = PBLong.DefaultValue;

		c__vl_cst_encryptor anv_encryptor = null;

		c__db_connection_result lst_result = (c__db_connection_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__db_connection_result));
		/************************************************************************************
		// Function		:	of_connect_prop_sys
		// Accepts		:	None
		// Returns		:	c__db_connection_result
		// Arguments	:	None
		//
		// Description	:	Connect to the property database.
		/************************************************************************************/
		//	Create the Encryption Object
		//	Create Property Core Connection Object
		//	Open ini file and load the connection settings from the profile.

		anv_encryptor = (c__vl_cst_encryptor)CreateInstance(typeof(c__vl_cst_encryptor));

		proptransobj = (PBTransaction)CreateInstance(typeof(PBTransaction));

		// The fixed key is passed to of_decrypt for each encrypted setting below.
		arg_ls_encrypt_key = new PBString("<ENCRYPTION_KEY>");

		// With AutoCommit false, the transaction is set up before the connect, so statements on it
		// run inside transactions.
		proptransobj.AutoCommit = new PBBoolean(false);

		IPBValue[] sel_values = new IPBValue[] { istr_prop_type };
		DBStatement prop_type_query = new DBStatement(new string[]{"select sys_property     " +
			"from sr_parameters "}, null);
		DBStatement prop_type_statement = new DBStatement(prop_type_query, new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
		// The code is read through sqlca because proptransobj is not connected yet.
		PBSQL.Select(PBSession.CurrentSession.rtthis, prop_type_statement, null, sel_values, new PBDataType[] { PBDataType.Char}, c__traveller.GetCurrentApplication().sqlca);
		istr_prop_type = (PBString)sel_values[0];

		arg_ls_file = new PBString("c:\\visiondb.ini");
		// The comparisons use the trimmed code, so trailing blanks in the char column still match.
		// Some sections are shared by two codes: F and Z, and V and W.
		if( (Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("A")) )
		{
			arg_ls_profile_string = new PBString("Aquarate");
		}
		else if( (Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("C")) )
		{
			arg_ls_profile_string = new PBString("Community");
		}
		else if( (Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("P")) )
		{
			arg_ls_profile_string = new PBString("Proclaim");
		}
		else if( (Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("F") || Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("Z")) )
		{
			arg_ls_profile_string = new PBString("Fujitsu");
		}
		else if( (Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("G")) )
		{
			arg_ls_profile_string = new PBString("Prop.Gov");
		}
		else if( (Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("S")) )
		{
			arg_ls_profile_string = new PBString("Generic");
		}
		else if( (Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("V") || Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("W")) )
		{
			arg_ls_profile_string = new PBString("Authority");
		}
		else if( (Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("B")) )
		{
			arg_ls_profile_string = new PBString("Pathway");
		}
		else if( (Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("D")) )
		{
			arg_ls_profile_string = new PBString("Pathway_Oracle");
		}
		else if( (Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("M")) )
		{
			arg_ls_profile_string = new PBString("Council Manager");
		}
		else if( (Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("L")) )
		{
			arg_ls_profile_string = new PBString("Lynx");
		}
		else if( (Sybase.PowerBuilder.PBSystemFunctions.Trim( istr_prop_type) == new PBString("X")) )
		{
			arg_ls_profile_string = new PBString("MagiQ");
		}
		else
		{
			// For an unrecognised code, the profile name stays at its default value and the INI
			// reads and connect below still run. A failed connect later replaces the message.
			lst_result.ws_status = 
			(PBLong)(-1);
			lst_result.ws_message = new PBString("No Property System Connected");
		}

		// Only an exact "Y" turns on decryption; a missing key counts as "N". Decryption applies
		// to LogID, LogPass and DBParm only.
		arg_ls_encrypted = Sybase.PowerBuilder.PBSystemFunctions.ProfileString( arg_ls_file, arg_ls_profile_string, new PBString("Encrypted"), new PBString("N"));

		arg_ls_parm = Sybase.PowerBuilder.PBSystemFunctions.ProfileString( arg_ls_file, arg_ls_profile_string, new PBString("LogID"), new PBString(" "));
		if( (arg_ls_encrypted == new PBString("Y")) )
		{
			proptransobj.LogID
			 = anv_encryptor.of_decrypt( arg_ls_parm, arg_ls_encrypt_key);
		}
		else
		{
			proptransobj.LogID
			 = arg_ls_parm;
		}

		arg_ls_parm = Sybase.PowerBuilder.PBSystemFunctions.ProfileString( arg_ls_file, arg_ls_profile_string, new PBString("LogPass"), new PBString(" "));
		if( (arg_ls_encrypted == new PBString("Y")) )
		{
			proptransobj.LogPass
			 = anv_encryptor.of_decrypt( arg_ls_parm, arg_ls_encrypt_key);
		}
		else
		{
			proptransobj.LogPass
			 = arg_ls_parm;
		}

		// DBMS, Database and ServerName are always read as plain text, with " " when the key is
		// absent.
		proptransobj.DBMS
		 = Sybase.PowerBuilder.PBSystemFunctions.ProfileString( arg_ls_file, arg_ls_profile_string, new PBString("DBMS"), new PBString(" "));

		proptransobj.Database
		 = Sybase.PowerBuilder.PBSystemFunctions.ProfileString( arg_ls_file, arg_ls_profile_string, new PBString("DataBase"), new PBString(" "));

		proptransobj.ServerName
		 = Sybase.PowerBuilder.PBSystemFunctions.ProfileString( arg_ls_file, arg_ls_profile_string, new PBString("ServerName"), new PBString(" "));

		arg_ls_parm = Sybase.PowerBuilder.PBSystemFunctions.ProfileString( arg_ls_file, arg_ls_profile_string, new PBString("DBParm"), new PBString(" "));
		if( (arg_ls_encrypted == new PBString("Y")) )
		{
			proptransobj.DBParm
			 = anv_encryptor.of_decrypt( arg_ls_parm, arg_ls_encrypt_key);
		}
		else
		{
			proptransobj.DBParm
			 = arg_ls_parm;
		}

		// The ODBC options are prepended so the driver connects without showing a prompt. For
		// example, a DBParm of "DisableBind=1" becomes
		// "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',DisableBind=1".
		proptransobj.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + proptransobj.DBParm;

		((IPBSession) PBSession.CurrentSession).DestroyObject(anv_encryptor);

		PBSQL.Start(PBSession.CurrentSession.rtthis, proptransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);

		arg_ll_sql_code = proptransobj.SQLCode;
		// Any nonzero SQLCode after the connect is reported as -1 together with the driver's error
		// text. On success, ws_status keeps whatever value it already had.
		if( (arg_ll_sql_code != (PBLong)0) )
		{
			lst_result.ws_status = 
			(PBLong)(-1);
			lst_result.ws_message = new PBString("Error - Cannot Connect to the Property Database: ") + proptransobj.SQLErrText;
		}

		return lst_result;
	}

#endregion
}
#region User-declared global constants
#endregion
#region Global constants
#endregion
#region Global variables
#endregion
#region User-declared global methods
#endregion

