/*
 * Configures and connects the application's shared sqlca from the ini file. The section name comes
 * from the db1 entry of the Databases section. That section supplies the login, DBMS, database,
 * server and DBParm values, with LogID, LogPass and DBParm decrypted when its Encrypted flag is
 * "Y". The connection stays open, and sqlca's SQLCode after connecting is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_setup_transaction", (PBGroupType)5, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_setup_transaction : PBFunction_Object
{
    [PBFunctionAttribute("f_setup_transaction", PBModifier.None, (PBFunctionType)4)]
    public static PBInt f_setup_transaction()
    {
        c__vl_cst_encryptor local_vl_cst_encryptor = null;
        PBString local_ls_ini_section = PBString.DefaultValue;
        PBString local_ls_ini_file = PBString.DefaultValue;
        PBString local_ls_password = PBString.DefaultValue;
        PBString local_ls_encrypted = PBString.DefaultValue;
        PBString local_ls_key = PBString.DefaultValue;

        // Create Encryption Object
        local_vl_cst_encryptor = (c__vl_cst_encryptor)((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(c__vl_cst_encryptor));

        // Decode validation
        local_ls_key = new PBString("ENCRYPTION_KEY_PLACEHOLDER");

        // Auto-commit is turned off before connecting and stays off after this returns, so later
        // updates through sqlca need an explicit commit unless a caller sets it again.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        local_ls_ini_file = new PBString("c:\\visiondb.ini");

        // Get section details from ini file
        local_ls_ini_section = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, new PBString("Databases"), new PBString("db1"), new PBString(" "));

        // Get Encryption indicator
        local_ls_encrypted = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("Encrypted"), new PBString("N"));

        // Get data access settings, decrypt if required.
        local_ls_password = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("LogID"), new PBString(" "));
        // Only an exact "Y" decrypts, and any other value, including the default "N", leaves the
        // entries as read.
        if ((bool)(local_ls_encrypted == new PBString("Y")))
        {
            c__traveller.GetCurrentApplication().sqlca.LogID = local_vl_cst_encryptor.of_decrypt(local_ls_password, local_ls_key);
        }
        else
        {
            c__traveller.GetCurrentApplication().sqlca.LogID = local_ls_password;
        }

        // local_ls_password is reused for each raw entry, so LogPass overwrites the LogID text
        // read above.
        local_ls_password = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("LogPass"), new PBString(" "));
        if ((bool)(local_ls_encrypted == new PBString("Y")))
        {
            c__traveller.GetCurrentApplication().sqlca.LogPass = local_vl_cst_encryptor.of_decrypt(local_ls_password, local_ls_key);
        }
        else
        {
            c__traveller.GetCurrentApplication().sqlca.LogPass = local_ls_password;
        }

        // These three settings are never decrypted, and a missing key leaves a single space.
        c__traveller.GetCurrentApplication().sqlca.DBMS = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("DBMS"), new PBString(" "));
        c__traveller.GetCurrentApplication().sqlca.Database = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("DataBase"), new PBString(" "));
        c__traveller.GetCurrentApplication().sqlca.ServerName = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("ServerName"), new PBString(" "));
        local_ls_password = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("DBParm"), new PBString(" "));
        if ((bool)(local_ls_encrypted == new PBString("Y")))
        {
            c__traveller.GetCurrentApplication().sqlca.DBParm = local_vl_cst_encryptor.of_decrypt(local_ls_password, local_ls_key);
        }
        else
        {
            c__traveller.GetCurrentApplication().sqlca.DBParm = local_ls_password;
        }

        // The connect option is prepended after the decrypt step, so an encrypted DBParm must not
        // include it.
        c__traveller.GetCurrentApplication().sqlca.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + c__traveller.GetCurrentApplication().sqlca.DBParm;

        // Destroy the encryption object
        ((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(local_vl_cst_encryptor);

        // Connect to the database.
        PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);

        // The SQLCode from the connect is returned, with 0 meaning connected. Unlike the test in
        // f_setup_propsys_transaction, the connection is not stopped here.
        return (PBInt)c__traveller.GetCurrentApplication().sqlca.SQLCode;
    }

    public c__f_setup_transaction()
    {
    }
}
