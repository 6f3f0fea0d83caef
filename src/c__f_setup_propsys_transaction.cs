/*
 * Tests whether the connection settings for the current system can connect. It reads sys_property
 * from sr_parameters through the application's sqlca, so that sqlca must already be connected. The
 * trimmed value is mapped to an ini section, and that section supplies the login, DBMS, database,
 * server and DBParm values. Those flagged as encrypted are decrypted, and all of them are copied
 * onto a separate transaction object. That object is connected, its SQLCode is kept, and it is
 * disconnected, so the code is the only result; -1 means the property matched no known section.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_setup_propsys_transaction", (PBGroupType)5, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_setup_propsys_transaction : PBFunction_Object
{
    [PBFunctionAttribute("f_setup_propsys_transaction", PBModifier.None, (PBFunctionType)4)]
    public static PBInt f_setup_propsys_transaction()
    {
        c__vl_cst_encryptor local_vl_cst_encryptor = null;
        PBString local_ls_ini_section = PBString.DefaultValue;
        PBString local_ls_ini_file = PBString.DefaultValue;
        PBString local_ls_password = PBString.DefaultValue;
        PBString local_ls_encrypted = PBString.DefaultValue;
        PBString local_ls_key = PBString.DefaultValue;
        PBString local_sys_property = PBString.DefaultValue;
        PBLong local_ll_code = PBLong.DefaultValue;
        PBTransaction local_ll_sqlca = null;

        // Create Encryption Object
        local_vl_cst_encryptor = (c__vl_cst_encryptor)((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(c__vl_cst_encryptor));

        // This is a new transaction object, kept apart from the application's sqlca. It is a local
        // variable, so only the connect result is handed back and it is disconnected before the return.
        local_ll_sqlca = (PBTransaction)((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(PBTransaction));

        // Decode validation
        local_ls_key = new PBString("ENCRYPTION_KEY_PLACEHOLDER");

        // Auto-commit is set on the new transaction object only, and the application's sqlca is
        // left unchanged.
        local_ll_sqlca.AutoCommit = new PBBoolean(false);
        local_ls_ini_file = new PBString("c:\\visiondb.ini");

        // Get system code
        IPBValue[] local_select_into = new IPBValue[] { local_sys_property };
        IntPtr local_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // The query has no where clause and no input values, which is why the argument arrays are
        // null.
        DBStatement local_select_base = new DBStatement(new string[] { "select sys_property     from sr_parameters " }, (IPBValue[])null);
        DBStatement local_select_stmt = new DBStatement(local_select_base, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
        PBDataType[] local_select_types = new PBDataType[] { PBDataType.String };
        PBSQL.Select(local_rtthis, local_select_stmt, (IPBValue[])null, local_select_into, local_select_types, c__traveller.GetCurrentApplication().sqlca);
        local_sys_property = (PBString)local_select_into[0];

        // Trimming lets a padded value such as "A " match the one-letter codes below.
        local_sys_property = Sybase.PowerBuilder.PBSystemFunctions.Trim(local_sys_property);

        // Get section details from ini file
        if ((bool)(local_sys_property == new PBString("A")))
        {
            local_ls_ini_section = new PBString("Aquarate");
        }
        else if ((bool)(local_sys_property == new PBString("C")))
        {
            local_ls_ini_section = new PBString("Community");
        }
        else if ((bool)(local_sys_property == new PBString("P")))
        {
            local_ls_ini_section = new PBString("Proclaim");
        }
        else if ((bool)(local_sys_property == new PBString("F") || local_sys_property == new PBString("Z")))
        {
            // "F" and "Z" share one section, as "V" and "W" do further down.
            local_ls_ini_section = new PBString("Fujitsu");
        }
        else if ((bool)(local_sys_property == new PBString("G")))
        {
            local_ls_ini_section = new PBString("Prop.Gov");
        }
        else if ((bool)(local_sys_property == new PBString("S")))
        {
            local_ls_ini_section = new PBString("Generic");
        }
        else if ((bool)(local_sys_property == new PBString("V") || local_sys_property == new PBString("W")))
        {
            local_ls_ini_section = new PBString("Authority");
        }
        else if ((bool)(local_sys_property == new PBString("B")))
        {
            local_ls_ini_section = new PBString("Pathway");
        }
        else if ((bool)(local_sys_property == new PBString("D")))
        {
            local_ls_ini_section = new PBString("Pathway_Oracle");
        }
        else if ((bool)(local_sys_property == new PBString("M")))
        {
            local_ls_ini_section = new PBString("Council Manager");
        }
        else if ((bool)(local_sys_property == new PBString("L")))
        {
            local_ls_ini_section = new PBString("Lynx");
        }
        else
        {
            // Any other value, including an empty one, returns -1 before the ini file is read or a
            // connection is tried.
            return new PBInt(-1);
        }

        // Get Encryption indicator
        local_ls_encrypted = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("Encrypted"), new PBString("N"));

        // Get data access settings, decrypt if required.
        local_ls_password = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("LogID"), new PBString(" "));
        // The "Encrypted" entry defaults to "N", and only an exact "Y" triggers decryption. This
        // one flag governs LogID, LogPass and DBParm.
        if ((bool)(local_ls_encrypted == new PBString("Y")))
        {
            // local_ls_password serves as a scratch holder for each raw entry in turn, not only
            // for the password.
            local_ll_sqlca.LogID = local_vl_cst_encryptor.of_decrypt(local_ls_password, local_ls_key);
        }
        else
        {
            local_ll_sqlca.LogID = local_ls_password;
        }

        local_ls_password = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("LogPass"), new PBString(" "));
        if ((bool)(local_ls_encrypted == new PBString("Y")))
        {
            local_ll_sqlca.LogPass = local_vl_cst_encryptor.of_decrypt(local_ls_password, local_ls_key);
        }
        else
        {
            local_ll_sqlca.LogPass = local_ls_password;
        }

        // DBMS, Database and ServerName are always taken as plain text, and a missing key yields a
        // single space.
        local_ll_sqlca.DBMS = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("DBMS"), new PBString(" "));
        local_ll_sqlca.Database = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("DataBase"), new PBString(" "));
        local_ll_sqlca.ServerName = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("ServerName"), new PBString(" "));
        local_ls_password = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_ini_file, local_ls_ini_section, new PBString("DBParm"), new PBString(" "));
        if ((bool)(local_ls_encrypted == new PBString("Y")))
        {
            local_ll_sqlca.DBParm = local_vl_cst_encryptor.of_decrypt(local_ls_password, local_ls_key);
        }
        else
        {
            local_ll_sqlca.DBParm = local_ls_password;
        }

        // The driver connect option is prepended after decryption, so the stored DBParm does not
        // need it. A stored "<p>" becomes
        // "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',<p>".
        local_ll_sqlca.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + local_ll_sqlca.DBParm;

        ((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(local_vl_cst_encryptor);

        // Connect to the database.
        PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, local_ll_sqlca, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
        // SQLCode is captured before the disconnect, because the disconnect sets its own SQLCode
        // on the same object.
        local_ll_code = local_ll_sqlca.SQLCode;
        PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, local_ll_sqlca);

        // 0 means the settings connected, and any other value is the connect error code narrowed
        // to an integer.
        return (PBInt)local_ll_code;
    }

    public c__f_setup_propsys_transaction()
    {
    }
}
