/*
 * Sets up the application's shared database transaction from an INI profile, and fills a request
 * record from this object's input fields. of_setup_transaction reads the name of a database
 * section, then reads login, server and driver settings from that section. It decrypts LogID,
 * LogPass and DBParm when the section's Encrypted flag is "Y", then connects and returns the
 * resulting SQLCode. of_init_vars picks the request number and copies the caller's values, some
 * with case changes, into ist_sr_close_opts. It returns -1 if no new number could be obtained and
 * 0 otherwise.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;



    [PBGroupAttribute("n_elrilin_addrequest", PBGroupType.User, "c:\\devt\\elrilin\\belnenor\\elrilin_request_ws.pbl", null)]
    public partial class c__n_elrilin_addrequest : PBNonVisualObject
    {
        
        [PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "proptransobj", null, "n_elrilin_addrequest", null, null, Sybase.PowerBuilder.PBModifier.Private, "")]
        protected PBTransaction proptransobj;
        
        /// <summary>
        /// Returns the transaction's SQLCode straight after connecting, so 0 means the connection
        /// succeeded and a negative value means it failed.
        /// </summary>
        [PBFunctionAttribute("of_setup_transaction", Sybase.PowerBuilder.PBModifier.Private, Sybase.PowerBuilder.PBFunctionType.UserEvent)]
        private PBInt of_setup_transaction()
        {
            
            c__vl_cst_encryptor lvot_ini_encryption = null;
            PBString lv_db = PBString.DefaultValue;
            PBString lv_inifile = PBString.DefaultValue;
            PBString lv_dummy = PBString.DefaultValue;
            PBString lv_isencrypted = PBString.DefaultValue;
            PBString lv_password = PBString.DefaultValue;
            PBLong sqlcode_success = PBLong.DefaultValue;
            ib_db_connection = new PBBoolean(false);
            lvot_ini_encryption = (c__vl_cst_encryptor)CreateInstance(typeof(c__vl_cst_encryptor));
            lv_password = new PBString("<ini-encryption-key>");
            // With AutoCommit off, statements run on the shared transaction stay inside a
            // transaction until they are explicitly committed or rolled back.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            lv_inifile = new PBString("c:\\devt\\addrequest\\visiondb.ini");
            // The db1 key under Databases names the section that every later lookup reads. If the
            // key is missing, the section name falls back to a single space.
            lv_db = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(lv_inifile, new PBString("Databases"), new PBString("db1"), new PBString(" "));
            // Decryption applies only when the value is exactly "Y", and the default is "N". DBMS,
            // Database and ServerName are always read as plain text.
            lv_isencrypted = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(lv_inifile, lv_db, new PBString("Encrypted"), new PBString("N"));
            // lv_dummy is reused as the scratch value for each setting that may need decrypting
            // before it is assigned.
            lv_dummy = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(lv_inifile, lv_db, new PBString("LogID"), new PBString(" "));
            if ((bool)(lv_isencrypted == new PBString("Y")))
            {
                c__traveller.GetCurrentApplication().sqlca.LogID = lvot_ini_encryption.of_decrypt(lv_dummy, lv_password);
            }
            else
            {
                c__traveller.GetCurrentApplication().sqlca.LogID = lv_dummy;
            }
            lv_dummy = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(lv_inifile, lv_db, new PBString("LogPass"), new PBString(" "));
            if ((bool)(lv_isencrypted == new PBString("Y")))
            {
                c__traveller.GetCurrentApplication().sqlca.LogPass = lvot_ini_encryption.of_decrypt(lv_dummy, lv_password);
            }
            else
            {
                c__traveller.GetCurrentApplication().sqlca.LogPass = lv_dummy;
            }
            c__traveller.GetCurrentApplication().sqlca.DBMS = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(lv_inifile, lv_db, new PBString("DBMS"), new PBString(" "));
            c__traveller.GetCurrentApplication().sqlca.Database = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(lv_inifile, lv_db, new PBString("DataBase"), new PBString(" "));
            c__traveller.GetCurrentApplication().sqlca.ServerName = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(lv_inifile, lv_db, new PBString("ServerName"), new PBString(" "));
            lv_dummy = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(lv_inifile, lv_db, new PBString("DBParm"), new PBString(" "));
            if ((bool)(lv_isencrypted == new PBString("Y")))
            {
                // The ConnectOption is appended after decryption, so an encrypted DBParm never has
                // to hold it. SQL_DRIVER_NOPROMPT tells the ODBC driver not to show a login
                // dialog, which matters when no user can answer one.
                c__traveller.GetCurrentApplication().sqlca.DBParm = lvot_ini_encryption.of_decrypt(lv_dummy, lv_password) + new PBString(",ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT'");
            }
            else
            {
                c__traveller.GetCurrentApplication().sqlca.DBParm = lv_dummy + new PBString(",ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT'");
            }
            ((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lvot_ini_encryption);
            // Connects using the settings assigned above. The outcome is read only through SQLCode
            // on the next line.
            PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
            sqlcode_success = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            return (PBInt)sqlcode_success;
        }
        
        [PBFunctionAttribute("of_init_vars", Sybase.PowerBuilder.PBModifier.Private, Sybase.PowerBuilder.PBFunctionType.UserEvent)]
        private PBInt of_init_vars()
        {
            // A request_id of 0 asks for a new number from f_rs_set_next_no. If that call also
            // returns 0, the method returns -1 before any field of ist_sr_close_opts is written.
            if ((bool)(request_id == (PBLong)new PBInt(0)))
            {
                il_req_id = c__f_rs_set_next_no.f_rs_set_next_no();
                if ((bool)(il_req_id == (PBLong)new PBInt(0)))
                {
                    return new PBInt(-1);
                }
            }
            else
            {
                il_req_id = request_id;
            }
            // The address and name values are copied as given except for case: street_type and
            // initials are upper-cased, and names and title are word-capitalised. For example,
            // "mary ann" becomes "Mary Ann" and "rd" becomes "RD".
            ist_sr_close_opts.s_req_id = il_req_id;
            ist_sr_close_opts.s_service = servicecode;
            ist_sr_close_opts.s_request = requestcode;
            ist_sr_close_opts.s_function = functioncode;
            ist_sr_close_opts.s_house_no = house_no;
            ist_sr_close_opts.s_house_suffix = house_suffix;
            ist_sr_close_opts.s_street_code = street_name;
            ist_sr_close_opts.s_street_type = Sybase.PowerBuilder.PBSystemFunctions.Upper(street_type);
            ist_sr_close_opts.s_suburb_code = locality;
            ist_sr_close_opts.s_postcode = postcode;
            ist_sr_close_opts.s_addr_desc = address_desc;
            ist_sr_close_opts.s_property_no = property_id;
            // The address, other and name ids start at 0 and the account number starts empty,
            // because none of them comes from this object's input fields.
            ist_sr_close_opts.s_address_id = (PBLong)new PBInt(0);
            ist_sr_close_opts.s_other_id = (PBLong)new PBInt(0);
            ist_sr_close_opts.s_surname = Sybase.PowerBuilder.PBSystemFunctions.WordCap(surname);
            ist_sr_close_opts.s_given_name = Sybase.PowerBuilder.PBSystemFunctions.WordCap(given_name);
            ist_sr_close_opts.s_initials = Sybase.PowerBuilder.PBSystemFunctions.Upper(initials);
            ist_sr_close_opts.s_pref_title = Sybase.PowerBuilder.PBSystemFunctions.WordCap(pref_title);
            ist_sr_close_opts.s_phone_no = phone;
            ist_sr_close_opts.s_name_type = nametype;
            ist_sr_close_opts.s_name_id = (PBLong)new PBInt(0);
            ist_sr_close_opts.s_who_code = rec_by;
            ist_sr_close_opts.s_where_code = centrecode;
            ist_sr_close_opts.s_how_code = received_via;
            ist_sr_close_opts.s_account_no = new PBString("");
            ist_sr_close_opts.s_reference = reference;
            ist_sr_close_opts.s_priority_code = priority;
            return new PBInt(0);
        }
    }

