/*
 * Returns the service types a user may see, as a c__service_types_list, after checking the login
 * through c__f_check_login. A valid login leads to three database steps on the application's
 * sqlca. First it reads the user's security group from sr_responsible, then that group's data
 * group code from sr_sys_funct_data. Last, a cursor reads sr_service_types joined to
 * sr_data_service for that data group, ordered by service name. Each fetched row fills one shared
 * details object, which is cloned into the list. A failed login instead puts the login status and
 * message on the list and runs no queries.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_admin : PBNonVisualObject
{
    #region Constructors and Destructors
    #endregion //Constructors and Destructors

    #region Member Variables
    #endregion //Member Variables

    #region Properties
    #endregion //Properties

    #region Methods

    [PBFunction("ws_get_wb_service_types", PBModifier.empty, PBFunctionType.userObject)]
    public virtual c__service_types_list ws_get_wb_service_types(PBString user_id, PBString password, PBString role)
    {
        // Local variables

        PBLong rc = PBLong.DefaultValue;
        PBLong my_rc = PBLong.DefaultValue;
        // Counts the rows appended so far and is the size passed to Extend for each new entry.
        PBLong work_ctr = PBLong.DefaultValue;
        PBString my_service_code = PBString.DefaultValue;
        PBString my_service_name = PBString.DefaultValue;
        PBString my_service_note = PBString.DefaultValue;
        PBString my_message = PBString.DefaultValue;
        PBString my_active_ind = PBString.DefaultValue;
        PBString my_security_group = PBString.DefaultValue;
        PBString my_data_group = PBString.DefaultValue;
        PBString my_service_auto_help_notes = PBString.DefaultValue;
        PBBoolean my_validated = PBBoolean.DefaultValue;

        c__service_types_list my_service_types_list;
        // The list is returned on every path, including a failed login.
        my_service_types_list = (c__service_types_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__service_types_list));
        c__service_types_details my_service_types_details;
        // A single scratch details object that is refilled for every fetched row.
        my_service_types_details = (c__service_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__service_types_details));
        c__login_result login_result;
        login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // Stays null unless a data group is found, since only that path opens the cursor.
        DBCursor db__shwhr = null;
        IntPtr rt_this = PBSession.CurrentSession.rtthis;

        // Code for function: ws_get_wb_service_types of c__ws_elrilin_admin.

        login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

        // The login message is kept past the queries because the final Pos check reads it on both
        // paths.
        my_validated = login_result.validated;
        my_rc = login_result.ws_status;
        my_message = login_result.ws_message;
        // On a failed login only the status and message are copied onto the list, so the caller
        // gets an empty list together with the reason.
        if (my_validated == new PBBoolean(false))
        {
            my_service_types_list.ws_status = my_rc;
            my_service_types_list.ws_message = my_message;
        }
        else
        {
            role = new PBString("");
            if ((PBSystemFunctions.IsNull(role) | (role == new PBString(""))))
            {
                // PBSQL.Select writes its result into security_into, which is read back into
                // my_security_group on the following assignment.
                IPBValue[] security_args = new IPBValue[] { user_id };
                IPBValue[] security_into = new IPBValue[] { my_security_group };
                DBStatement security_sql = new DBStatement(
                    new DBStatement(new string[] { "select security_group     from sr_responsible    where upper (user_id)= upper (", ")" }, security_args),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                PBSQL.Select(rt_this, security_sql, security_args, security_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                my_security_group = (PBString)security_into[0];

                // Only a found row, with SQLCode 0, becomes the role. Otherwise the role stays
                // empty and the data group query below is skipped.
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
                {
                    role = my_security_group;
                }

            }

            if (!(PBSystemFunctions.IsNull(role) | (role == new PBString(""))))
            {
                IPBValue[] group_args = new IPBValue[] { role };
                IPBValue[] group_into = new IPBValue[] { my_data_group };
                DBStatement group_sql = new DBStatement(
                    new DBStatement(new string[] { "select wb_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' " }, group_args),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                // The data group is taken from group_into after the select. The test below skips
                // the cursor when it is null or empty.
                PBSQL.Select(rt_this, group_sql, group_args, group_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                my_data_group = (PBString)group_into[0];

            }

            // If no data group was found, no cursor is opened and the list is returned with no
            // details.
            if (!(PBSystemFunctions.IsNull(my_data_group) | (my_data_group == new PBString(""))))
            {
                db__shwhr = new DBCursor("__DBVARPrefix_c1",
                    new string[] { "select distinct (a.service_code),a.service_name,a.service_note,a.active_ind,a.service_regular    from sr_service_types a,sr_data_service b    where a.service_code = b.service_code    and b.data_group = ", " order by a.service_name " },
                    new IPBValue[] { my_data_group }, c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(rt_this, db__shwhr);

                // Fetches until SQLCode is nonzero. The fetch that ends the loop appends nothing
                // because of the SQLCode check inside. With three matching rows there are four
                // fetches, and work_ctr ends at 3.
                do
                {
                    // The into-array is rebuilt on each pass from the current variables, and the
                    // fetched values are copied back out of it afterwards.
                    IPBValue[] fetch_into = new IPBValue[] { my_service_code, my_service_name, my_service_note, my_active_ind, my_service_auto_help_notes };
                    DBStatement fetch_sql = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next);
                    PBSQL.Fetch(rt_this, db__shwhr, fetch_sql, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, fetch_into);
                    my_service_code = (PBString)fetch_into[0];
                    my_service_name = (PBString)fetch_into[1];
                    my_service_note = (PBString)fetch_into[2];
                    my_active_ind = (PBString)fetch_into[3];
                    // The cursor's fifth column, service_regular, is stored as
                    // service_auto_help_notes.
                    my_service_auto_help_notes = (PBString)fetch_into[4];
                    if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
                    {
                        work_ctr = work_ctr + new PBLong(1);
                        my_service_types_details.service_code = my_service_code;
                        my_service_types_details.service_name = my_service_name;
                        my_service_types_details.service_note = my_service_note;
                        my_service_types_details.active_ind = my_active_ind;
                        my_service_types_details.service_auto_help_notes = my_service_auto_help_notes;
                        // The list receives a PBClone of the shared details object at the index
                        // Extend returns for work_ctr.
                        my_service_types_list.service_types_det[my_service_types_list.service_types_det.Extend((int)(work_ctr))] = (c__service_types_details)PBSystemFunctions.PBClone(my_service_types_details);
                    }

                } while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));

                // The cursor is closed only on the path that opened it.
                PBSQL.Close(rt_this, db__shwhr);
            }

        }

        // Pos returns 0 when "database" does not appear in the login message. In that case the
        // application's transaction is stopped before returning, whether or not the login
        // succeeded.
        rc = PBSystemFunctions.Pos(my_message, new PBString("database"));
        if ((rc == new PBLong(0)))
        {
            PBSQL.Stop(rt_this, c__traveller.GetCurrentApplication().sqlca);
        }

        return my_service_types_list;
    }
    #endregion //Methods
}
