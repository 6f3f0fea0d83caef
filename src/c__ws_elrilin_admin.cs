/*
 * Exposes a web-service function that checks a user's login and, when it passes, returns that
 * user's security group and the permission rows stored for it. The function first runs the
 * credential check. It then reads the user's responsible code and security group from
 * sr_responsible, and walks a cursor over sr_sys_funct_data for that group. Each fetched row is
 * copied into a details structure and appended to the returned roles object. Failures are reported
 * through the returned object's ws_status and ws_message rather than thrown, and all SQL runs on
 * the application's shared sqlca transaction.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("ws_elrilin_admin", PBGroupType.Web, @"c:\devt\elrilin\belnenor\elrilin_admin_ws.pbl", null)]
public partial class c__ws_elrilin_admin : PBNonVisualObject
{

    /// <summary>
    /// Returns a roles object on every path: with status and message set on failure, or with the
    /// security group and one details entry per fetched permission row on success. The roles array
    /// can be empty when the group has no permission rows.
    /// </summary>
    [PBFunctionAttribute("ws_get_elrilin_roles", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__officer_roles ws_get_elrilin_roles(PBString user_id, PBString password)
    {
        // i_counter counts the entries appended so far and gives each new entry its position, so
        // the first fetched row goes to position 1.
        PBLong i_counter = PBLong.DefaultValue;
        PBLong ws_status = PBLong.DefaultValue;
        PBLong order_no = PBLong.DefaultValue;
        PBLong parent_long_id = PBLong.DefaultValue;
        PBString default_role = PBString.DefaultValue;
        PBString user_role = PBString.DefaultValue;
        PBString sys_code = PBString.DefaultValue;
        PBString function_code = PBString.DefaultValue;
        PBString avail_ind = PBString.DefaultValue;
        PBString add_ind = PBString.DefaultValue;
        PBString modify_ind = PBString.DefaultValue;
        PBString delete_ind = PBString.DefaultValue;
        PBString other1_ind = PBString.DefaultValue;
        PBString other2_ind = PBString.DefaultValue;
        PBString other3_ind = PBString.DefaultValue;
        PBString other4_ind = PBString.DefaultValue;
        PBString other5_ind = PBString.DefaultValue;
        PBString gen_code = PBString.DefaultValue;
        PBString wb_code = PBString.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        c__officer_roles local_elrilin_roles;
        // Created up front so that every branch, including a failed login, has an object to
        // return.
        local_elrilin_roles = (c__officer_roles)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_roles));
        c__officer_role_details local_elrilin_roles1;
        // A single details object that serves as a buffer, overwritten for every fetched row.
        local_elrilin_roles1 = (c__officer_role_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_role_details));
        c__login_result llogresult;
        llogresult = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor dcur_1 = null;
 //******
 //******    Service:  ws_get_elrilin_roles
 //******
 //******    Description: Function returns an array of role type structures for
 //******                 the passed user_id and password.
 //******
 //******    Parameter List:
 //******         ARGUMENT   NAME:         DESCRIPTION:
 //******       value - PB_String          user_id - User Id
 //******         value - PB_String          password - Password


        llogresult = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        // Only the login result's flag, status and message are used. ws_message is kept because
        // the closing "database" test reads it on every path.
        validated = llogresult.validated;
        ws_status = llogresult.ws_status;
        ws_message = llogresult.ws_message;

        if (validated == false)
        {
            // On a failed login the status and message come straight from the login check, and no
            // query is run.
            local_elrilin_roles.ws_status = ws_status;
            local_elrilin_roles.ws_message = ws_message;
        }
        else
        {
            // The select fills this array, and its values are read back into the locals after the
            // call.
            IPBValue[] select_outputs = new IPBValue[] { user_role, default_role };
            // user_id is the only bound parameter. The first column lands in user_role, and the
            // second, security_group, lands in default_role, which drives the permission lookup.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code,security_group     from sr_responsible    where user_id = ", " " }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, select_outputs, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            user_role = (PBString)select_outputs[0];
            default_role = (PBString)select_outputs[1];
            // A null or empty security group counts as no default role, which sets status -1 and
            // an error message instead of opening the cursor.
            if (!(PBSystemFunctions.IsNull(default_role) || default_role == new PBString("")))
            {
                dcur_1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select sys_code,function_code,order_no,avail_ind,add_ind,modify_ind,delete_ind,   other1_ind,other2_ind,other3_ind,other4_ind,other5_ind,gen_code,wb_code    from sr_sys_funct_data where security_group = ", " " }, new IPBValue[] { default_role }, c__traveller.GetCurrentApplication().sqlca);
                if (dcur_1 == null)
                {
                    dcur_1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select sys_code,function_code,order_no,avail_ind,add_ind,modify_ind,delete_ind,   other1_ind,other2_ind,other3_ind,other4_ind,other5_ind,gen_code,wb_code    from sr_sys_funct_data where security_group = ", " " }, new IPBValue[] { default_role }, c__traveller.GetCurrentApplication().sqlca);
                }
                PBSQL.Open(PBSession.CurrentSession.rtthis, dcur_1);
                // The do-while fetches before testing SQLCode. The loop ends on the first fetch
                // that leaves SQLCode non-zero, such as end of data, and that last fetch appends
                // nothing.
                do
                {
                    IPBValue[] fetch_values = new IPBValue[] { sys_code, function_code, order_no, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind, other4_ind, other5_ind, gen_code, wb_code };
                    // The fourteen output types follow the cursor's column order; only the third
                    // column, order_no, is a long.
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, dcur_1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, fetch_values);
                    sys_code = (PBString)fetch_values[0];
                    function_code = (PBString)fetch_values[1];
                    order_no = (PBLong)fetch_values[2];
                    avail_ind = (PBString)fetch_values[3];
                    add_ind = (PBString)fetch_values[4];
                    modify_ind = (PBString)fetch_values[5];
                    delete_ind = (PBString)fetch_values[6];
                    other1_ind = (PBString)fetch_values[7];
                    other2_ind = (PBString)fetch_values[8];
                    other3_ind = (PBString)fetch_values[9];
                    other4_ind = (PBString)fetch_values[10];
                    other5_ind = (PBString)fetch_values[11];
                    gen_code = (PBString)fetch_values[12];
                    wb_code = (PBString)fetch_values[13];
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
                    {
                        i_counter = i_counter + 1;
                        local_elrilin_roles1.sys_code = sys_code;
                        local_elrilin_roles1.function_code = function_code;
                        local_elrilin_roles1.order_no = order_no;
                        local_elrilin_roles1.avail_ind = avail_ind;
                        local_elrilin_roles1.add_ind = add_ind;
                        local_elrilin_roles1.modify_ind = modify_ind;
                        local_elrilin_roles1.delete_ind = delete_ind;
                        local_elrilin_roles1.other1_ind = other1_ind;
                        local_elrilin_roles1.other2_ind = other2_ind;
                        local_elrilin_roles1.other3_ind = other3_ind;
                        local_elrilin_roles1.other4_ind = other4_ind;
                        local_elrilin_roles1.other5_ind = other5_ind;
                        local_elrilin_roles1.gen_code = gen_code;
                        local_elrilin_roles1.wb_code = wb_code;
                        ((PBArray)local_elrilin_roles.elrilin_roles)[local_elrilin_roles.elrilin_roles.Extend((int)i_counter)] = (object)((c__officer_role_details)PBSystemFunctions.PBClone(local_elrilin_roles1));
                        // security_group is set only once at least one row has been fetched. A
                        // group with no permission rows leaves it unset, and the status keeps its
                        // default.
                        local_elrilin_roles.security_group = default_role;
                    }
                } while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));
                // The cursor is closed once the loop ends, whether or not any rows were appended.
                PBSQL.Close(PBSession.CurrentSession.rtthis, dcur_1);
            }
            else
            {
                local_elrilin_roles.ws_status = new PBLong(-1);
                local_elrilin_roles.ws_message = new PBString("Error - User doesn't have a default role!");
            }
        }
        // parent_long_id holds the position of "database" in the login message, or 0 when the word
        // is absent.
        parent_long_id = PBSystemFunctions.Pos(ws_message, new PBString("database"));
        // The transaction is stopped only when the message does not mention "database". A message
        // that contains the word leaves sqlca as it is.
        if (parent_long_id == new PBLong(0))
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return local_elrilin_roles;
    }

}
