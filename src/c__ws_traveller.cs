/*
 * Provides web-service entry points for a PowerBuilder non-visual object: setting up and testing a
 * database connection, connecting to a property system, and running a search.
 * ws_set_traveller_db_connection checks the caller's credentials and the connection fields, writes
 * an ODBC definition into c:\visiondb.ini, then runs a connection test. The private
 * ws_connect_prop_sys reads a property-system code from the database and picks an ini section from
 * it. It then loads that section's connection settings into proptransobj and connects. ws_search
 * checks the login and hands the search to c__nvo_search; it never connects to the property
 * system.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("ws_traveller", PBGroupType.UserObject, @"c:\devt\elrilin\belnenor\traveller.pbl", null)]
public partial class c__ws_traveller : PBNonVisualObject
{
  /// <summary>
  /// Transaction built and connected by ws_connect_prop_sys; each call replaces it with a new
  /// instance, so the object holds only the most recent connection.
  /// </summary>
  [PBVariable(VariableTypeKind.Instance, "proptransobj")]
  public PBTransaction proptransobj;

  /// <summary>
  /// Returns a result whose ws_status is 0 when the connection test passes and -1 on any validation
  /// or test failure, with ws_message saying why.
  /// </summary>
  [PBFunction("ws_set_traveller_db_connection", PBModifier.None, PBFunctionType.Global)]
  public virtual c__db_connection_result ws_set_traveller_db_connection(PBString user_id, PBString password, PBString server, PBString database, PBString db_user, PBString db_pwd)
  {
    PBLong vl__rc = PBLong.DefaultValue;
    PBString vl__dbParm = PBString.DefaultValue;
    PBString vl__file = PBString.DefaultValue;
    PBString vl__profileSection = PBString.DefaultValue;
    PBString vl__msgText = PBString.DefaultValue;
    PBString vl__section = PBString.DefaultValue;
    // Each early return below hands back this object with status -1, so callers can tell success
    // from failure only through ws_status.
    c__db_connection_result ls_result = (c__db_connection_result)this.CreateInstance(typeof(c__db_connection_result));

    // get file with database definitions
    vl__file = new PBString("c:\\visiondb.ini");

    // validate user id/password
    if (((PBBoolean)(user_id != new PBString("administrator"))))
    {
      // user_id must equal "administrator" exactly; any other value stops here before the ini file
      // is touched.
      ls_result.ws_status = (PBLong)(new PBInt(-1));
      ls_result.ws_message = new PBString("Invalid user_id/password combination");
      return ls_result;
    }
    if (((PBBoolean)(password != new PBString("<admin-password>"))))
    {
      ls_result.ws_status = (PBLong)(new PBInt(-1));
      ls_result.ws_message = new PBString("Invalid user_id/password combination");
      return ls_result;
    }
    if (((PBBoolean)(server == new PBString(""))))
    {
      ls_result.ws_status = (PBLong)(new PBInt(-1));
      ls_result.ws_message = new PBString("Server name required");
      return ls_result;
    }
    if (((PBBoolean)(database == new PBString(""))))
    {
      ls_result.ws_status = (PBLong)(new PBInt(-1));
      ls_result.ws_message = new PBString("Database name required");
      return ls_result;
    }
    // The non-short-circuit | makes this fail if either the database user or the database password
    // is empty.
    if (((PBBoolean)(db_user == new PBString("") | db_pwd == new PBString(""))))
    {
      ls_result.ws_status = (PBLong)(new PBInt(-1));
      ls_result.ws_message = new PBString("Database user id/password required");
      return ls_result;
    }

    // get profile section for database
    vl__profileSection = PBSystemFunctions.ProfileString(vl__file, new PBString("Databases"), new PBString("db1"), new PBString(""));

    // Reads the Encrypted key of the chosen section, defaulting to "N"; the returned value is not
    // stored.
    PBSystemFunctions.ProfileString(vl__file, vl__profileSection, new PBString("Encrypted"), new PBString("N"));

    // record details in file
    vl__dbParm = new PBString("ConnectString='Server={") + server + new PBString(",1433};Driver={SQL Server};Network=dbmssocn; Database={") + database + new PBString("};UID={") + db_user + new PBString("};PWD={") + db_pwd + new PBString("}; APP={ElrilinCRM}',OJSyntax='PB',Delimitidentifier='Yes',DisableBind=1,DateTime=' \\''yyyy-mm-dd hh:mm:ss.fff\\'' '");
    // If the Databases section has no db1 entry, the database name becomes the section name and is
    // saved under db1, so later calls find and reuse that same section.
    if (((PBBoolean)(vl__profileSection == new PBString(""))))
    {
      vl__section = database;
      vl__rc = (PBLong)PBSystemFunctions.SetProfileString(vl__file, new PBString("Databases"), new PBString("db1"), database);
    }
    else
    {
      vl__section = vl__profileSection;
    }
    
    // These keys are written as plain text, with LogID and LogPass left empty, and Encrypted is
    // set to "N" to match.
    vl__rc = (PBLong)PBSystemFunctions.SetProfileString(vl__file, vl__section, new PBString("DBMS"), new PBString("ODBC"));
    vl__rc = (PBLong)PBSystemFunctions.SetProfileString(vl__file, vl__section, new PBString("LogID"), new PBString(""));
    vl__rc = (PBLong)PBSystemFunctions.SetProfileString(vl__file, vl__section, new PBString("LogPass"), new PBString(""));
    vl__rc = (PBLong)PBSystemFunctions.SetProfileString(vl__file, vl__section, new PBString("DBParm"), vl__dbParm);
    vl__rc = (PBLong)PBSystemFunctions.SetProfileString(vl__file, vl__section, new PBString("Encrypted"), new PBString("N"));

    // Runs only after all the ini keys have been written. A return code other than 0 counts as a
    // failed connection test.
    vl__rc = (PBLong)c__f_setup_transaction.f_setup_transaction();
    if (((PBBoolean)(vl__rc != (PBLong)(new PBInt(0)))))
    {
      ls_result.ws_status = (PBLong)(new PBInt(-1));
      ls_result.ws_message = new PBString("Database connection test failed!");
      // The logged message includes the application's sqlca.SQLErrText together with the server
      // and database supplied by the caller.
      vl__msgText = new PBString("Elrilin Database connection test failed: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString(" Server=") + server + new PBString(" Database=") + database;
      c__f_rs_write_error_log.f_rs_write_error_log(vl__msgText);

    }
    else
    {
      ls_result.ws_status = (PBLong)(new PBInt(0));
      ls_result.ws_message = new PBString("Database connection test successful!");
    }
          
    return ls_result;
  }
  /// <summary>
  /// Returns a result with status -1 and a message when no section matches the stored code or the
  /// connect fails. On success it does not set the status here.
  /// </summary>
  [PBFunction("ws_connect_prop_sys", PBModifier.Private, PBFunctionType.Global)]
  private c__db_connection_result ws_connect_prop_sys()
  {
    c__vl_cst_encryptor vl__cst_encryptor = null;
    c__db_connection_result ls_result = (c__db_connection_result)this.CreateInstance(typeof(c__db_connection_result));
    PBString vl__section = PBString.DefaultValue;
    PBString vl__filename = PBString.DefaultValue;
    PBString tmp = PBString.DefaultValue;
    PBString vl__findString = PBString.DefaultValue;
    PBString vl__boolString = PBString.DefaultValue;
    PBString vl__propertySys = PBString.DefaultValue;
    PBLong il_SQLCode = PBLong.DefaultValue;
    vl__cst_encryptor = (c__vl_cst_encryptor)this.CreateInstance(typeof(c__vl_cst_encryptor));


    // A new transaction is created on every call rather than reusing the default sqlca, so the
    // property-system connection stays separate from the main one.
    proptransobj = (PBTransaction)(this.CreateInstance(typeof(PBTransaction)));
    // get the password for encryption
    vl__findString = new PBString("PowerBase");

    // AutoCommit is false, so work on this connection needs an explicit commit.
    proptransobj.AutoCommit = new PBBoolean(false);

    // get the previously saved database definiton file (ini)
    vl__filename = new PBString("c:\\visiondb.ini");
    // get the property system to connect to
    IPBValue[] vl__selectValues = new IPBValue[1];
    vl__selectValues[0] = vl__propertySys;
    DBStatement vl__selectStatement = new DBStatement(new string[] { "select sys_property     from sr_parameters " }, (IPBValue[])null);
    DBOutputVarInfo[] vl__outputInfo = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
    // Runs the single-row select on the application's sqlca and reads the string result back out
    // of the output array. It depends on sqlca already being connected.
    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(vl__selectStatement, vl__outputInfo), (IPBValue[])null, vl__selectValues, new PBDataType[] { PBDataType.PBString }, c__traveller.GetCurrentApplication().sqlca);
    vl__propertySys = (PBString)vl__selectValues[0];
    istr_property_sys = vl__propertySys;

  // The code is trimmed before it is compared, so for example "  S " matches "S" and chooses the
  // Generic section.
  PBString vl__propertyCode = Sybase.PowerBuilder.PBSystemFunctions.Trim(vl__propertySys);
        if (((PBBoolean)(vl__propertyCode == new PBString("A"))))
        {
            // aquarate
            vl__section = new PBString("Aquarate");

        }
        else if (((PBBoolean)(vl__propertyCode == new PBString("C"))))
        {
            // community
            vl__section = new PBString("Community");

        }
        else if (((PBBoolean)(vl__propertyCode == new PBString("P"))))
        {
            // proclaim
            vl__section = new PBString("Proclaim");

        }
        else if (((PBBoolean)(vl__propertyCode == new PBString("F") | vl__propertyCode == new PBString("Z"))))
        {
            // civica
            vl__section = new PBString("Fujitsu");

        }
        else if (((PBBoolean)(vl__propertyCode == new PBString("G"))))
        {
            // prop gov
            vl__section = new PBString("Prop.Gov");

        }
        else if (((PBBoolean)(vl__propertyCode == new PBString("S"))))
        {
            vl__section = new PBString("Generic");

        }
        else if (((PBBoolean)(vl__propertyCode == new PBString("V") | vl__propertyCode == new PBString("W"))))
        {
            // Both V and W map to the same Authority section; F and Z likewise share one section
            // above.
            vl__section = new PBString("Authority");

        }
        else if (((PBBoolean)(vl__propertyCode == new PBString("B"))))
        {
            // PBC
            vl__section = new PBString("Pathway");

        }
        else if (((PBBoolean)(vl__propertyCode == new PBString("D"))))
        {
            // PBC Oracle
            vl__section = new PBString("Pathway_Oracle");

        }
        else if (((PBBoolean)(vl__propertyCode == new PBString("M"))))
        {
            // Pristine Council Manager
            vl__section = new PBString("Council Manager");

        }
        else if (((PBBoolean)(vl__propertyCode == new PBString("L"))))
        {
            // Lynx
            vl__section = new PBString("Lynx");

        }
        else
        {
            // no property system connected
            ls_result.ws_status = (PBLong)(new PBInt(-1));
            // Sets an error result, but execution carries on, so the reads below still run with
            // vl__section at its default value.
            ls_result.ws_message = new PBString("No Property System Connected");

        }

        // Encrypted decides whether LogID, LogPass and DBParm are passed through of_decrypt with
        // the "PowerBase" key or used as read.
        vl__boolString = PBSystemFunctions.ProfileString(vl__filename, vl__section, new PBString("Encrypted"), new PBString("N"));
        // Missing keys default to a single space rather than an empty string.
        tmp = PBSystemFunctions.ProfileString(vl__filename, vl__section, new PBString("LogID"), new PBString(" "));
        if (((PBBoolean)(vl__boolString == new PBString("Y"))))
        {
            proptransobj.LogID = vl__cst_encryptor.of_decrypt(tmp, vl__findString);
        }
        else
        {
            proptransobj.LogID = tmp;
        }

        tmp = PBSystemFunctions.ProfileString(vl__filename, vl__section, new PBString("LogPass"), new PBString(" "));
        if (((PBBoolean)(vl__boolString == new PBString("Y"))))
        {
            proptransobj.LogPass = vl__cst_encryptor.of_decrypt(tmp, vl__findString);
        }
        else
        {
            proptransobj.LogPass = tmp;
        }

        // DBMS, DataBase and ServerName are never decrypted, even when Encrypted is "Y".
        proptransobj.DBMS = PBSystemFunctions.ProfileString(vl__filename, vl__section, new PBString("DBMS"), new PBString(" "));
        proptransobj.Database = PBSystemFunctions.ProfileString(vl__filename, vl__section, new PBString("DataBase"), new PBString(" "));
        proptransobj.ServerName = PBSystemFunctions.ProfileString(vl__filename, vl__section, new PBString("ServerName"), new PBString(" "));
        tmp = PBSystemFunctions.ProfileString(vl__filename, vl__section, new PBString("DBParm"), new PBString(" "));
        if (((PBBoolean)(vl__boolString == new PBString("Y"))))
        {
            proptransobj.DBParm = vl__cst_encryptor.of_decrypt(tmp, vl__findString);
        }
        else
        {
            proptransobj.DBParm = tmp;
        }

        // This prefix goes in front of any stored DBParm, so ODBC driver connect runs with
        // SQL_DRIVER_NOPROMPT and does not show a login dialog.
        proptransobj.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + proptransobj.DBParm;
        ((IPBSession)PBSession.CurrentSession).DestroyObject(vl__cst_encryptor);
        // connect using local trans
        PBSQL.Start(PBSession.CurrentSession.rtthis, proptransobj, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
        // The SQLCode of the transaction after the connect decides success; the driver's error
        // text is added to the message.
        il_SQLCode = proptransobj.SQLCode;
        if (((PBBoolean)(il_SQLCode != (PBLong)(new PBInt(0)))))
        {
            ls_result.ws_status = (PBLong)(new PBInt(-1));
            ls_result.ws_message = new PBString("Error - Cannot Connect to the Property Database: ") + proptransobj.SQLErrText;

        }
        return ls_result;
    }
    // available functions - this class's public functions are the Web Service
	// functions
	// does not call connect_prop_sys
	[PBFunction("ws_search", PBModifier.None, PBFunctionType.Global)]
	public virtual c__search_list ws_search(PBString user_id, PBString password, PBString search_param, PBInt search_limit)
	{
		// Returns a c__search_list whose ws_status and ws_message carry login or parameter errors.
		// Otherwise it holds the search result.
		PBLong vl__rc = PBLong.DefaultValue;
		PBString vl__msgText = PBString.DefaultValue;
		PBBoolean valid_login = PBBoolean.DefaultValue;
		c__nvo_search vl__nvo_search = null;
		c__login_result ls_login_result = (c__login_result)this.CreateInstance(typeof(c__login_result));
		c__search_list vl__search_list = (c__search_list)this.CreateInstance(typeof(c__search_list));


		// The login result is cloned, and its validated flag, status and message then decide which
		// branch runs.
		ls_login_result = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));

		valid_login = ls_login_result.validated;
		vl__rc = ls_login_result.ws_status;
		vl__msgText = ls_login_result.ws_message;
		if (((PBBoolean)(valid_login == new PBBoolean(false))))
		{
			// A failed login passes the status and message from f_check_login straight through.
			vl__search_list.ws_status = vl__rc;
			vl__search_list.ws_message = vl__msgText;


		}
		else if (((PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)search_param) | search_param == new PBString(""))))
		{
			// A null or empty search_param is rejected before any search object is created.
			vl__search_list.ws_status = (PBLong)(new PBInt(-1));
			vl__search_list.ws_message = new PBString("Error - No search parameter supplied");


		}
		else
		{
			// search_limit and user_id are passed unchanged to of_start_search, and the list it
			// returns is cloned to replace the pre-created one.
			vl__nvo_search = (c__nvo_search)this.CreateInstance(typeof(c__nvo_search));
			// start search
			vl__search_list = (c__search_list)Sybase.PowerBuilder.PBSystemFunctions.PBClone((PBPowerObject)vl__nvo_search.of_start_search(search_param, user_id, search_limit));
		}

		return vl__search_list;

	}
}
