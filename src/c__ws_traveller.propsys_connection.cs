/*
 * Tests and records a connection to an external property database for a web-service caller.
 * ws_set_traveller_propsys_db_connection first prepares the main transaction, reads a one-letter
 * system code from sr_parameters and maps it to an ini section name. For a recognised code it
 * checks the caller's credentials and inputs, writes ODBC settings into that section of the ini
 * file, then calls of_setup_propsys_connection. That method repeats the lookup, reads the section
 * back into a fresh proptransobj transaction, decrypting when flagged, and connects, so the
 * profile writes must come before it. The outcome reaches the caller as the status and message of
 * a c__db_connection_result.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{

/// <summary>
/// Returns a result object rather than raising errors. Status is -1 with a message for any rejected
/// input or main-transaction failure, the connect SQLCode with a masked connect string on a failed
/// test, and 0 on success. When the system code maps to no known section, no checks or writes
/// happen and the result goes back without status or message set here.
/// </summary>
[PBFunctionAttribute("ws_set_traveller_propsys_db_connection", PBModifier.PUBLIC, PBFunctionType.FUNCTION)]
public virtual c__db_connection_result ws_set_traveller_propsys_db_connection(PBString user_id, PBString password, PBString server, PBString database, PBString db_user, PBString db_pwd)
{
    PBLong rc = PBLong.DefaultValue;
    PBString iniFile = PBString.DefaultValue;
    PBString dbParm = PBString.DefaultValue;
    PBString dbParmShown = PBString.DefaultValue;
    PBString propSys = PBString.DefaultValue;
    PBString sysProperty = PBString.DefaultValue;
    c__db_connection_result connResult = ((c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result)));
    // The main transaction must set up with 0 before anything else, because the system code below
    // is read through the application's sqlca; any other return stops here.
    rc = ((PBLong)c__f_setup_transaction.f_setup_transaction());
    if (rc != ((PBLong)new PBInt(0)))
    {
        connResult.ws_status = ((PBLong)new PBInt(-1));
        connResult.ws_message = new PBString("MiroRia database connection failed!");
        return connResult;
    }

    //**************************************************************
    //** Connect to the Prop System                               **
    //**************************************************************
    iniFile = new PBString("c:\\visiondb.ini");
    
    {
        IPBValue[] outValues = new IPBValue[1];
        outValues[0] = sysProperty;
        // Single-row select of sys_property through the application's default transaction; the
        // value comes back through outValues[0] and is copied out afterwards.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select sys_property "+
        "    from sr_parameters "}, (IPBValue[])null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), (IPBValue[])null, outValues, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        sysProperty = (PBString)outValues[0];
    }
    // Trimmed so padding in the column does not break the matches, e.g. "C " becomes "C". Each
    // letter picks one ini section name; F and Z share a section, as do V and W.
    PBString sysCode = Sybase.PowerBuilder.PBSystemFunctions.Trim(sysProperty);
    if (sysCode == new PBString("A"))
    {
        propSys = new PBString("Aquarate");
    }
    else
    {
        if (sysCode == new PBString("C"))
        {
            propSys = new PBString("Community");
        }
        else
        {
            if (sysCode == new PBString("P"))
            {
                propSys = new PBString("Proclaim");
            }
            else
            {
                if(sysCode == new PBString("F") | sysCode == new PBString("Z"))
                {
                    propSys = new PBString("Fujitsu");
                }
                else
                {
                    if (sysCode == new PBString("G"))
                    {
                        propSys = new PBString("Prop.Gov");
                    }
                    else
                    {
                        if(sysCode == new PBString("S"))
                        {
                            propSys = new PBString("Generic");
                        }
                        else
                        {
                            if(sysCode == new PBString("V") | sysCode == new PBString("W"))
                            {
                                propSys = new PBString("Authority");
                            }
                            else
                            {
                                if (sysCode == new PBString("B"))
                                {
                                    propSys = new PBString("Pathway");
                                }
                                else
                                {
                                    if (sysCode == new PBString("D"))
                                    {
                                        propSys = new PBString("Pathway_Oracle");
                                    }
                                    else
                                    {
                                        if (sysCode == new PBString("M"))
                                        {
                                            propSys = new PBString("Council Manager");
                                        }
                                        else
                                        {
                                            if (sysCode == new PBString("L"))
                                            {
                                                propSys = new PBString("Lynx");
                                            }
                                            else
                                            {
                                                // Any code not matched, including an empty one,
                                                // yields "None", which skips the whole setup below.
                                                propSys = new PBString("None");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    // Only a recognised system code leads to credential checks, profile writes and a connection
    // test.
    if (propSys != new PBString("None"))
    {
        // The user id and password are compared with fixed values; both failures give the same
        // message, so the reply does not tell which one was wrong.
        if(user_id != new PBString("administrator"))
        {
            connResult.ws_status = ((PBLong)new PBInt(-1));
            connResult.ws_message = new PBString("Invalid user_id/password combination");
            return connResult;
        }
        if(password != new PBString("<admin-password>"))
        {
            connResult.ws_status = ((PBLong)new PBInt(-1));
            connResult.ws_message = new PBString("Invalid user_id/password combination");
            return connResult;
        }
        // Checks run in this order and the first failure returns, so an empty server is reported
        // even if the database name is also empty.
        if(server == new PBString(""))
        {
            connResult.ws_status = ((PBLong)new PBInt(-1));
            connResult.ws_message = new PBString("Server name required");
            return connResult;
        }
        if(database == new PBString(""))
        {
            connResult.ws_status = ((PBLong)new PBInt(-1));
            connResult.ws_message = new PBString("Database name required");
            return connResult;
        }
        // Fails if either the database user or the password is empty; both sides of the
        // non-short-circuit | are evaluated.
        if(db_user == new PBString("") | db_pwd == new PBString(""))
        {
            connResult.ws_status = ((PBLong)new PBInt(-1));
            connResult.ws_message = new PBString("Database user id/password required");
            return connResult;
        }
        // Builds the ODBC connect string for port 1433 of the given server, with each value
        // wrapped in braces and its closing braces doubled by EscapeOdbcValue so a value cannot
        // end its brace early.
        dbParm = new PBString("ConnectString='Server={") + EscapeOdbcValue(server) + new PBString(",1433};Driver={SQL Server};Network=dbmssocn; Database={") + EscapeOdbcValue(database) + new PBString("};UID={") + EscapeOdbcValue(db_user) + new PBString("};PWD={") + EscapeOdbcValue(db_pwd) + new PBString("}; APP={MiroRia}',OJSyntax='PB',Delimitidentifier='Yes',DisableBind=1,DateTime=' \\''yyyy-mm-dd hh:mm:ss.fff\\'' '");
        // Same string with the password replaced by asterisks; it is only used in the failure
        // message returned to the caller.
        dbParmShown = new PBString("ConnectString='Server={") + EscapeOdbcValue(server) + new PBString(",1433};Driver={SQL Server};Network=dbmssocn; Database={") + EscapeOdbcValue(database) + new PBString("};UID={") + EscapeOdbcValue(db_user) + new PBString("};PWD={********}; APP={MiroRia}',OJSyntax='PB',Delimitidentifier='Yes',DisableBind=1,DateTime=' \\''yyyy-mm-dd hh:mm:ss.fff\\'' '");
        // Each SetProfileString return overwrites rc and is not checked; only the connect result
        // below decides the status. LogID and LogPass are written empty; the credentials are
        // carried in DBParm's UID and PWD instead.
        rc = ((PBLong)Sybase.PowerBuilder.PBSystemFunctions.SetProfileString(iniFile, propSys, new PBString("DBMS"), new PBString("ODBC")));
        rc = ((PBLong)Sybase.PowerBuilder.PBSystemFunctions.SetProfileString(iniFile, propSys, new PBString("LogID"), new PBString("")));
        rc = ((PBLong)Sybase.PowerBuilder.PBSystemFunctions.SetProfileString(iniFile, propSys, new PBString("LogPass"), new PBString("")));
        rc = ((PBLong)Sybase.PowerBuilder.PBSystemFunctions.SetProfileString(iniFile, propSys, new PBString("DBParm"), dbParm));
        // Encrypted is set to N so of_setup_propsys_connection reads DBParm as plain text.
        // DataBase and ServerName are not written here, so whatever the section already holds is
        // used.
        rc = ((PBLong)Sybase.PowerBuilder.PBSystemFunctions.SetProfileString(iniFile, propSys, new PBString("Encrypted"), new PBString("N")));
        // Must come after the writes above, since it reads the same ini section back to build
        // proptransobj and connect.
        rc = ((PBLong)of_setup_propsys_connection());
        if (rc != ((PBLong)new PBInt(0)))
        {
            
            // The status passes on the connect SQLCode (for example -1), and SQLErrText is read
            // from the transaction that the setup call left in proptransobj.
            connResult.ws_status = rc;
            connResult.ws_message = (((new PBString("Property Database connection test failed: ") + proptransobj.SQLErrText) + new PBString(" DBParm=")) + dbParmShown);
            //populate error log
            c__f_rs_write_error_log.f_rs_write_error_log(new PBString("Property Database connection failure: ") + proptransobj.SQLErrText);
        }
        else
        {
            connResult.ws_status = ((PBLong)new PBInt(0));
            connResult.ws_message = (new PBString("Property Database connection test successful!"));
        }
    }
    // Reached after success, after a failed test, or with an untouched result when the section is
    // "None".
    return connResult;
}

/// <summary>
/// Doubles every closing brace so the value can sit inside {} in an ODBC connect string, e.g.
/// "ab}c" becomes "ab}}c"; opening braces are left as they are.
/// </summary>
private static PBString EscapeOdbcValue(PBString value)
{
    return new PBString(value.ToString().Replace("}", "}}"));
}

/// <summary>
/// Replaces proptransobj with a new transaction, fills it from the ini section chosen by the system
/// code and connects it. It returns the SQLCode of the connect (0 on success), or -1 when the code
/// names no section. The transaction is left in proptransobj, where the caller reads SQLErrText on
/// failure.
/// </summary>
[PBFunctionAttribute("of_setup_propsys_connection", PBModifier.PUBLIC, PBFunctionType.FUNCTION)]
public virtual PBInt of_setup_propsys_connection()
{
    c__vl_cst_encryptor encryptor = null;
    PBString propSys = PBString.DefaultValue;
    PBString iniFile = PBString.DefaultValue;
    PBString iniValue = PBString.DefaultValue;
    PBString encrypted = PBString.DefaultValue;
    PBString key = PBString.DefaultValue;
    PBString sysProperty = PBString.DefaultValue;
    PBLong rc = PBLong.DefaultValue;
    // The encryptor is only needed to decrypt ini values and is destroyed once DBParm has been
    // read.
    encryptor = ((c__vl_cst_encryptor)(CreateInstance(typeof(c__vl_cst_encryptor))));
    proptransobj = ((PBTransaction)(CreateInstance(typeof(PBTransaction))));
    key = new PBString("PowerBase");

    // Set before connecting so the transaction starts in manual-commit mode.
    proptransobj.AutoCommit = new PBBoolean(false);
    iniFile = new PBString("c:\\visiondb.ini");
    
    {
        IPBValue[] outValues = new IPBValue[1];
        outValues[0] = sysProperty;
        // Same lookup and mapping as in ws_set_traveller_propsys_db_connection, so both methods
        // agree on the ini section as long as sys_property does not change between calls.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select sys_property "+
        "    from sr_parameters "}, (IPBValue[])null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), (IPBValue[])null, outValues, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        sysProperty = (PBString)outValues[0];
    }
    PBString sysCode = Sybase.PowerBuilder.PBSystemFunctions.Trim(sysProperty);
    if (sysCode == new PBString("A"))
    {
        propSys = new PBString("Aquarate");
    }
    else
    {
        if (sysCode == new PBString("C"))
        {
            propSys = new PBString("Community");
        }
        else
        {
            if (sysCode == new PBString("P"))
            {
                propSys = new PBString("Proclaim");
            }
            else
            {
                if (sysCode == new PBString("F") | sysCode == new PBString("Z"))
                {
                    propSys = new PBString("Fujitsu");
                }
                else
                {
                    if (sysCode == new PBString("G"))
                    {
                        propSys = new PBString("Prop.Gov");
                    }
                    else
                    {
                        if (sysCode == new PBString("S"))
                        {
                            propSys = new PBString("Generic");
                        }
                        else
                        {
                            if (sysCode == new PBString("V") | sysCode == new PBString("W"))
                            {
                                propSys = new PBString("Authority");
                            }
                            else
                            {
                                if (sysCode == new PBString("B"))
                                {
                                    propSys = new PBString("Pathway");
                                }
                                else
                                {
                                    if (sysCode == new PBString("D"))
                                    {
                                        propSys = new PBString("Pathway_Oracle");
                                    }
                                    else
                                    {
                                        if (sysCode == new PBString("M"))
                                        {
                                            propSys = new PBString("Council Manager");
                                        }
                                        else
                                        {
                                            if (sysCode == new PBString("L"))
                                            {
                                                propSys = new PBString("Lynx");
                                            }
                                            else
                                            {
                                                    // Unlike the caller's "None" case, an unknown code
                                                    // fails here with -1 before the ini file is read;
                                                    // proptransobj then stays created but not connected.
                                                    return new PBInt(-1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    // Encrypted defaults to N when the key is missing. Only an exact "Y" switches LogID, LogPass
    // and DBParm to decryption, while DBMS, DataBase and ServerName are always read as plain text.
    encrypted = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(iniFile, propSys, new PBString("Encrypted"), new PBString("N"));
    //*******LogID*************************
    iniValue = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(iniFile, propSys, new PBString("LogID"), new PBString(" "));
    if (encrypted == new PBString("Y"))
    {
        //** decrypt string
        proptransobj.LogID = encryptor.of_decrypt(iniValue, key);
    }
    else
    {
        proptransobj.LogID = iniValue;
    }
    //*******LogPass***********************
    iniValue = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(iniFile, propSys, new PBString("LogPass"), new PBString(" "));
    if (encrypted == new PBString("Y"))
    {
        //** decrypt string
        proptransobj.LogPass = encryptor.of_decrypt(iniValue, key);
    }
    else
    {
        proptransobj.LogPass = iniValue;
    }
    //*******DBMS*******************I*****
    proptransobj.DBMS = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(iniFile, propSys, new PBString("DBMS"), new PBString(" "));
    // Missing keys fall back to a single space; ws_set_traveller_propsys_db_connection does not
    // write DataBase or ServerName, so these come from the existing file or that default.
    proptransobj.Database = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(iniFile, propSys, new PBString("DataBase"), new PBString(" "));
    proptransobj.ServerName = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(iniFile, propSys, new PBString("ServerName"), new PBString(" "));
    //*******DBParm***************************
    iniValue = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(iniFile, propSys, new PBString("DBParm"), new PBString(" "));
    if (encrypted == new PBString("Y"))
    {
        //** decrypt string
        proptransobj.DBParm = encryptor.of_decrypt(iniValue, key);
    }
    else
    {
        proptransobj.DBParm = iniValue;
    }
    // Prefixed after decryption so the ODBC driver connects without prompting; the prefix is never
    // stored in the ini file.
    proptransobj.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + proptransobj.DBParm;
    ((IPBSession)(PBSession.CurrentSession)).DestroyObject(encryptor);
    //*******Connect************************
    PBSQL.Start(PBSession.CurrentSession.rtthis, proptransobj, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
    // PBSQL.Start performs the connect, and its outcome is read from SQLCode, 0 on success and -1
    // on failure, then narrowed to PBInt for the return.
    rc = proptransobj.SQLCode;
    return (PBInt)rc;
}
}
