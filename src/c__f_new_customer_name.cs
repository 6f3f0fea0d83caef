/*
 * Records a contact name and its phone, email and company details in sr_new_name. It returns a
 * c__ws_result whose status is the name id on success or -1 on a database error. A zero id means
 * the caller has none yet, so an existing matching row is looked up through f_rs_chk_name_all; if
 * none is found, a new id from f_rs_set_name_no is inserted. A non-zero id loads the stored row
 * first: a changed surname or given name sends the call down the same look-up-or-insert path,
 * while other field changes are audited one by one through f_rs_write_audit_entry and then written
 * in a single update. Every insert and update runs on the application's shared sqlca transaction
 * with autocommit off, ended by an explicit commit or rollback.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;
using System.ComponentModel;

#nullable enable
[PBGroup("f_new_customer_name", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_new_customer_name : PBFunction_Object
{
    /// <summary>
    /// Takes the name id to resolve (0 for none), the ten detail values and the officer whose id
    /// goes on audit entries. The returned object's status and message are set only where an insert
    /// or update is attempted.
    /// </summary>
    [PBFunction("f_new_customer_name", PBModifier.Public, PBFunctionType.PBFunction)]
    public static c__ws_result f_new_customer_name(PBLong a_name_id, PBString a_surname, PBString a_given, PBString a_initials, PBString a_title, PBString a_phone, PBString a_work, PBString a_mobile, PBString a_fax, PBString a_email, PBString a_company, PBString officer)
    {
        // Working copies of the arguments; the prev_ values hold the row stored for the id and are
        // compared against the incoming values.
        PBLong name_id = PBLong.DefaultValue;
        PBLong prev_id = PBLong.DefaultValue;
        PBString surname = PBString.DefaultValue;
        PBString given = PBString.DefaultValue;
        PBString initials = PBString.DefaultValue;
        PBString title = PBString.DefaultValue;
        PBString phone = PBString.DefaultValue;
        PBString work = PBString.DefaultValue;
        PBString mobile = PBString.DefaultValue;
        PBString fax = PBString.DefaultValue;
        PBString email = PBString.DefaultValue;
        PBString company = PBString.DefaultValue;
        PBString prev_surname = PBString.DefaultValue;
        PBString prev_given = PBString.DefaultValue;
        PBString prev_initials = PBString.DefaultValue;
        PBString prev_title = PBString.DefaultValue;
        PBString prev_phone = PBString.DefaultValue;
        PBString prev_work = PBString.DefaultValue;
        PBString prev_mobile = PBString.DefaultValue;
        PBString prev_fax = PBString.DefaultValue;
        PBString prev_email = PBString.DefaultValue;
        PBString prev_company = PBString.DefaultValue;
        PBString user_id = PBString.DefaultValue;
        PBString action = PBString.DefaultValue;
        PBString category = PBString.DefaultValue;
        PBString component = PBString.DefaultValue;
        PBString det = PBString.DefaultValue;
        PBString field_name = PBString.DefaultValue;
        PBString old_value = PBString.DefaultValue;
        PBString new_value = PBString.DefaultValue;
        PBBoolean changed = PBBoolean.DefaultValue;
        // Created through the current PowerBuilder session. Its fields keep the values they had at
        // creation on any path that runs no insert or update, such as reusing a matched name.
        c__ws_result ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        name_id = a_name_id;
        surname = a_surname;
        given = a_given;
        initials = a_initials;
        title = a_title;
        phone = a_phone;
        work = a_work;
        mobile = a_mobile;
        fax = a_fax;
        email = a_email;
        company = a_company;
        // Zero marks a caller without an id, so the details alone decide which row to use.
        if ((bool)(name_id == new PBInt(0)))
        {
            // Searches for a stored name matching all ten values; a positive result is reused
            // instead of inserting another row.
            prev_id = c__f_rs_chk_name_all.f_rs_chk_name_all(surname, given, initials, title, phone, work, mobile, fax, email, company);

            if ((bool)(prev_id > new PBInt(0)))
            {
                name_id = prev_id;
            }
            else
            {
                // Obtains the next name number; a result of zero or less skips the insert and
                // leaves ws_result untouched.
                name_id = c__f_rs_set_name_no.f_rs_set_name_no();
                if ((bool)(name_id > new PBInt(0)))
                {
                    // Autocommit is switched off so the insert stays open until the commit or
                    // rollback chosen by SQLCode below.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

                    // Values are bound in the same order as the column list, eleven in all;
                    // reordering either side would store details in the wrong columns.
                    PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,   work_phone,mobile_no,fax_no,email_address,company_name)   VALUES (", ",", ",", ",", ",", ",", ",", ",   ", ",", ",", ",", ")" }, new IPBValue[] { name_id, surname, given, initials, title, phone, work, mobile, fax, email, company }), new IPBValue[] { name_id, surname, given, initials, title, phone, work, mobile, fax, email, company }, c__traveller.GetCurrentApplication().sqlca);

                    // SQLCode 0 means the insert succeeded, and the new id then becomes the status
                    // the caller receives.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
                    {
                        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

                        ws_result.ws_status = name_id;
                        ws_result.ws_message = new PBString("success");
                    }
                    else
                    {
                        // On failure the status is -1 and the message carries the database error
                        // text, taken from sqlca before the rollback issues another statement on
                        // the same transaction object.
                        ws_result.ws_status = new PBInt(-1);
                        ws_result.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;

                        PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
            }
        }
        else
        {

            // Select output lands in this array by position, so the ten slots must match the ten
            // selected columns in order.
            IPBValue[] name_values = new IPBValue[] { prev_surname, prev_given, prev_initials, prev_title, prev_phone, prev_work, prev_mobile, prev_fax, prev_email, prev_company };

            // Loads the stored details for the given id, one output per selected column, into the
            // slots of name_values.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,fax_no,   email_address,company_name     from sr_new_name    where name_id = ", " " }, new IPBValue[] { name_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { name_id }, name_values, new PBDataType[] { PBDataType.ANY_TYPE, PBDataType.ANY_TYPE, PBDataType.ANY_TYPE, PBDataType.ANY_TYPE, PBDataType.ANY_TYPE, PBDataType.ANY_TYPE, PBDataType.ANY_TYPE, PBDataType.ANY_TYPE, PBDataType.ANY_TYPE, PBDataType.ANY_TYPE }, c__traveller.GetCurrentApplication().sqlca);

            // Each slot is copied back into its prev_ variable, because the array, not the
            // variables themselves, received the selected values.
            prev_surname = (PBString)name_values[0];

            prev_given = (PBString)name_values[1];

            prev_initials = (PBString)name_values[2];

            prev_title = (PBString)name_values[3];

            prev_phone = (PBString)name_values[4];

            prev_work = (PBString)name_values[5];

            prev_mobile = (PBString)name_values[6];

            prev_fax = (PBString)name_values[7];

            prev_email = (PBString)name_values[8];

            prev_company = (PBString)name_values[9];
            // Null database columns become empty strings so the Upper comparisons below compare
            // text rather than null.
            if ((bool)PBSystemFunctions.IsNull(prev_surname))
            {
                prev_surname = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(prev_given))
            {
                prev_given = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(prev_initials))
            {
                prev_initials = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(prev_title))
            {
                prev_title = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(prev_phone))
            {
                prev_phone = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(prev_work))
            {
                prev_work = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(prev_mobile))
            {
                prev_mobile = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(prev_fax))
            {
                prev_fax = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(prev_email))
            {
                prev_email = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(prev_company))
            {
                prev_company = new PBString("");
            }
            // Surname and given name are compared case-insensitively. For example, a stored SMITH
            // with input smith counts as the same person, while Smyth sends the call to the
            // look-up-or-insert path instead of editing the stored row.
            if ((bool)((PBSystemFunctions.Upper(surname) != PBSystemFunctions.Upper(prev_surname)) | (PBSystemFunctions.Upper(given) != PBSystemFunctions.Upper(prev_given))))
            {

                // Looks for another stored name matching all ten incoming values before a new one
                // is created.
                prev_id = c__f_rs_chk_name_all.f_rs_chk_name_all(surname, given, initials, title, phone, work, mobile, fax, email, company);


                // Any non-zero result from the look-up is taken as the id for this call.
                if ((bool)(prev_id != new PBInt(0)))
                {
                    name_id = prev_id;
                }
                else
                {
                    // A new number is allocated and the row inserted exactly as in the zero-id
                    // branch, with the same commit and rollback handling.
                    name_id = c__f_rs_set_name_no.f_rs_set_name_no();
                    if ((bool)(name_id > new PBInt(0)))
                    {
                        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

                        PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,   work_phone,mobile_no,fax_no,email_address,company_name)   VALUES (", ",", ",", ",", ",", ",", ",", ",   ", ",", ",", ",", ")" }, new IPBValue[] { name_id, surname, given, initials, title, phone, work, mobile, fax, email, company }), new IPBValue[] { name_id, surname, given, initials, title, phone, work, mobile, fax, email, company }, c__traveller.GetCurrentApplication().sqlca);

                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
                        {

                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);


                            ws_result.ws_status = name_id;
                            ws_result.ws_message = new PBString("success");
                        }
                        else
                        {
                            ws_result.ws_status = new PBInt(-1);
                            ws_result.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;

                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                }
            }
            else
            {
                // Surname and given name matched, so the stored row is kept and the other fields
                // are edited in place. Each audit entry records the officer, category M, component
                // NAME, detail DETAIL and the name id as text.
                user_id = officer;
                action = PBSystemFunctions.String(name_id);
                category = new PBString("M");
                component = new PBString("NAME");
                det = new PBString("DETAIL");
                // Set by any field whose new value differs from the stored one; it alone decides
                // whether the update runs.
                changed = new PBBoolean(false);

                // An empty argument means no change is requested. The stored value is copied in so
                // the update, if another field triggers it, writes it back unchanged.
                if ((bool)(initials == new PBString("")))
                {
                    initials = prev_initials;
                }
                else
                {
                    // Case-only differences are ignored: with stored j and input J no audit entry
                    // is written and changed stays false. J is still the value written if another
                    // field later triggers the update.
                    if ((bool)(PBSystemFunctions.Upper(initials) != PBSystemFunctions.Upper(prev_initials)))
                    {

                        changed = new PBBoolean(true);

                        field_name = new PBString("INITIALS");
                        old_value = prev_initials;
                        new_value = initials;

                        // user_id is passed by reference, so whatever f_rs_write_audit_entry
                        // leaves in it is what the later fields' audit calls receive.
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, component, det, field_name, category, action, old_value, new_value);
                    }
                }
                // Title, and each field after it, repeats the initials pattern with its own audit
                // field name.
                if ((bool)(title == new PBString("")))
                {
                    title = prev_title;
                }
                else
                {
                    if ((bool)(PBSystemFunctions.Upper(title) != PBSystemFunctions.Upper(prev_title)))
                    {

                        changed = new PBBoolean(true);

                        field_name = new PBString("TITLE");
                        old_value = prev_title;
                        new_value = title;

                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, component, det, field_name, category, action, old_value, new_value);
                    }
                }
                // For example, stored 123 and input 456 write a TELEPHONE audit entry with old 123
                // and new 456, and set changed.
                if ((bool)(phone == new PBString("")))
                {
                    phone = prev_phone;
                }
                else
                {
                    if ((bool)(PBSystemFunctions.Upper(phone) != PBSystemFunctions.Upper(prev_phone)))
                    {

                        changed = new PBBoolean(true);

                        field_name = new PBString("TELEPHONE");
                        old_value = prev_phone;
                        new_value = phone;

                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, component, det, field_name, category, action, old_value, new_value);
                    }
                }
                if ((bool)(work == new PBString("")))
                {
                    work = prev_work;
                }
                else
                {
                    if ((bool)(PBSystemFunctions.Upper(work) != PBSystemFunctions.Upper(prev_work)))
                    {

                        changed = new PBBoolean(true);

                        field_name = new PBString("WORK PHONE");
                        old_value = prev_work;
                        new_value = work;

                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, component, det, field_name, category, action, old_value, new_value);
                    }
                }
                if ((bool)(mobile == new PBString("")))
                {
                    mobile = prev_mobile;
                }
                else
                {
                    if ((bool)(PBSystemFunctions.Upper(mobile) != PBSystemFunctions.Upper(prev_mobile)))
                    {

                        changed = new PBBoolean(true);

                        field_name = new PBString("MOBILE NO");
                        old_value = prev_mobile;
                        new_value = mobile;

                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, component, det, field_name, category, action, old_value, new_value);
                    }
                }
                if ((bool)(fax == new PBString("")))
                {
                    fax = prev_fax;
                }
                else
                {
                    if ((bool)(PBSystemFunctions.Upper(fax) != PBSystemFunctions.Upper(prev_fax)))
                    {

                        changed = new PBBoolean(true);

                        field_name = new PBString("FAX NO");
                        old_value = prev_fax;
                        new_value = fax;

                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, component, det, field_name, category, action, old_value, new_value);
                    }
                }
                if ((bool)(email == new PBString("")))
                {
                    email = prev_email;
                }
                else
                {
                    if ((bool)(PBSystemFunctions.Upper(email) != PBSystemFunctions.Upper(prev_email)))
                    {

                        changed = new PBBoolean(true);

                        field_name = new PBString("EMAIL ADDR");
                        old_value = prev_email;
                        new_value = email;

                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, component, det, field_name, category, action, old_value, new_value);
                    }
                }
                // Company is the last of the eight editable fields. Surname and given names are
                // neither audited nor updated on this path because they already matched.
                if ((bool)(company == new PBString("")))
                {
                    company = prev_company;
                }
                else
                {
                    if ((bool)(PBSystemFunctions.Upper(company) != PBSystemFunctions.Upper(prev_company)))
                    {

                        changed = new PBBoolean(true);

                        field_name = new PBString("COMPANY NAME");
                        old_value = prev_company;
                        new_value = company;

                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, component, det, field_name, category, action, old_value, new_value);
                    }
                }

                //	write new name data to SR_NEW_NAME
                if ((bool)(changed == new PBBoolean(true)))
                {
                    // Autocommit is turned off so the update is committed or rolled back
                    // explicitly according to SQLCode.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

                    // Writes all eight editable columns at once, including unchanged ones carried
                    // over from the stored row. Bind values follow the SET order, with name_id
                    // last for the WHERE clause.
                    PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_new_name    SET initials = ", ",   pref_title = ", ",   telephone = ", ",   work_phone = ", ",   mobile_no = ", ",   fax_no = ", ",   email_address = ", ",   company_name = ", "    WHERE (name_id = ", ")" }, new IPBValue[] { initials, title, phone, work, mobile, fax, email, company, name_id }), new IPBValue[] { initials, title, phone, work, mobile, fax, email, company, name_id }, c__traveller.GetCurrentApplication().sqlca);

                    // A zero SQLCode commits and returns the existing id as the status.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
                    {
                        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);


                        ws_result.ws_status = name_id;
                        ws_result.ws_message = new PBString("success");
                    }
                    else
                    {
                        ws_result.ws_status = new PBInt(-1);
                        ws_result.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;

                        PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
            }
        }

        // When no field changed, or a matching id was reused, ws_result is returned with the
        // values it had when it was created.
        return ws_result;
    }
}
