/*
 * Creates an address record, or reuses one that already matches, and returns a c__ws_result whose
 * ws_status holds the address id and whose ws_message holds "success" or the database error text.
 * Street, type and locality text are turned into codes by lookups against sr_unique_street,
 * sr_street_type and sr_locality. Those codes are then resolved to a street id, either with a
 * local cursor over sr_street_detail or through f_rs_get_street_id, depending on the sr_parameters
 * setting and the house number. A duplicate check may return an existing address id. Otherwise a
 * new id is allocated, street attributes are copied in, and a row is inserted into sr_new_address
 * with explicit commit or rollback. Every query runs on the application's shared sqlca
 * transaction, so its SQLCode is read straight after each statement.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_create_new_address", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_create_new_address : PBFunction_Object
{
    public c__f_create_new_address()
    {
    }

    /// <summary>
    /// Returns ws_status = address id with "success" when a match is reused or the insert succeeds.
    /// Returns -1 with the database error text when the insert fails.
    /// </summary>
    [PBFunction("f_create_new_address", PBModifier.Public, PBFunctionType.ObjectFunction)]
    public static c__ws_result f_create_new_address(PBLong a_street_id, PBString a_house_no, PBString a_suffix, PBString a_street, PBString a_type, PBString a_locality, PBString a_pcode, PBString a_prop_no, PBString a_road_type, PBString a_x_coord, PBString a_y_coord)
    {
        PBLong v_add_id = PBLong.DefaultValue;
        PBLong v_street_id = PBLong.DefaultValue;
        PBLong v_long_street_id = PBLong.DefaultValue;
        PBLong v_add_id_old = PBLong.DefaultValue;
        PBLong v_cnt = PBLong.DefaultValue;
        PBString v_streetname = PBString.DefaultValue;
        PBString v_typename = PBString.DefaultValue;
        PBString v_localityname = PBString.DefaultValue;
        PBString v_typecode = PBString.DefaultValue;
        PBString v_prop_no = PBString.DefaultValue;
        PBString v_roadtypecode = PBString.DefaultValue;
        PBString v_houseno = PBString.DefaultValue;
        PBString v_suffix = PBString.DefaultValue;
        PBString v_strname = PBString.DefaultValue;
        PBString v_strtype = PBString.DefaultValue;
        PBString v_strlocality = PBString.DefaultValue;
        PBString v_pcode = PBString.DefaultValue;
        PBString v_muncode = PBString.DefaultValue;
        PBString v_melwayref = PBString.DefaultValue;
        PBString v_melwaymap = PBString.DefaultValue;
        PBString v_roadrespcode = PBString.DefaultValue;
        PBString v_x_coord = PBString.DefaultValue;
        PBString v_y_coord = PBString.DefaultValue;
        PBString v_old_prop_no = PBString.DefaultValue;
        PBString v_sys_property = PBString.DefaultValue;
        // The result object is created through the current session rather than with new, so it is
        // a runtime-managed PowerBuilder object.
        c__ws_result l_ws_result = (c__ws_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__ws_result));
        DBCursor cursor = null;
        v_houseno = a_house_no;
        v_suffix = a_suffix;
        v_strname = a_street;
        v_strtype = a_type;
        v_strlocality = a_locality;
        v_pcode = a_pcode;
        v_prop_no = a_prop_no;
        v_roadtypecode = a_road_type;
        v_x_coord = a_x_coord;
        v_y_coord = a_y_coord;
        // A null or empty house number becomes "0". Later, "0" is what sends the code down the
        // street-cursor branch, so a blank input and an explicit "0" behave the same.
        if (PBSystemFunctions.IsNull((PBAny)v_houseno) | v_houseno == (PBString)"")
        {
            v_houseno = (PBString)"0";
        }
        IPBValue[] sys_property_values = new IPBValue[] { v_sys_property };
        // Single-row select of sys_property. Its values "Z" and "S" decide how the street id is
        // found and whether the duplicate check runs.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select sys_property     from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), 
            null, sys_property_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        v_sys_property = (PBString) sys_property_values[0];
        // The display names are resolved from the raw inputs before the lookups below replace
        // v_strname, v_strtype and v_strlocality with codes. The display names feed the duplicate
        // check and the inserted row.
        v_streetname = c__f_rs_get_str_name.f_rs_get_str_name(v_strname);
        v_typename = c__f_rs_get_str_type.f_rs_get_str_type(v_strtype);
        v_localityname = c__f_rs_get_str_locality.f_rs_get_str_locality(v_strlocality);
        IPBValue[] street_code_values = new IPBValue[] { v_typecode };
        // v_typecode serves as scratch space for all three lookups. The name is replaced by the
        // trimmed code only when SQLCode is 0. If no row is found (SQLCode 100), v_strname keeps
        // the text that was passed in.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select street_code     from sr_unique_street    WHERE street_name = ", " " }, new IPBValue[] { v_strname }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { v_strname }, street_code_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        v_typecode = (PBString) street_code_values[0];
        v_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if (v_cnt == (PBLong)(PBInt)0)
        {
            v_strname = PBSystemFunctions.Trim(v_typecode);
        }
        IPBValue[] type_code_values = new IPBValue[] { v_typecode };
        // Same pattern as the street lookup: the type name becomes its trimmed type_code only when
        // a row is found.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select type_code     from sr_street_type    WHERE type_name = ", " " }, new IPBValue[] { v_strtype }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { v_strtype }, type_code_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        v_typecode = (PBString) type_code_values[0];
        v_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if (v_cnt == (PBLong)(PBInt)0)
        {
            v_strtype = PBSystemFunctions.Trim(v_typecode);
        }
        IPBValue[] locality_code_values = new IPBValue[] { v_typecode };
        // Same pattern for locality. After this line, the three variables hold codes where lookups
        // succeeded and the original text where they did not.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select locality_code     from sr_locality    WHERE locality_name = ", " " }, new IPBValue[] { v_strlocality }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { v_strlocality }, locality_code_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        v_typecode = (PBString) locality_code_values[0];
        v_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if (v_cnt == (PBLong)(PBInt)0)
        {
            v_strlocality = PBSystemFunctions.Trim(v_typecode);
        }
        // With sys_property "Z" or "S" and house number "0", the street id comes from the cursor
        // below. Every other case goes through f_rs_get_street_id.
        if ((v_sys_property == (PBString)"Z" | v_sys_property == (PBString)"S") & v_houseno == (PBString)"0")
        {
            // If any of the three values is empty, no cursor is opened and the street id is 0.
            if (!(v_strname == (PBString)"" | v_strtype == (PBString)"" | v_strlocality == (PBString)""))
            {
                string street_cursor_name = "__DBVARPrefix_c1";
                // Each "OR (code = '')" clause lets a blank type or locality match any row.
                // Because the guard above already rules out blanks, in practice all three must
                // match. Only the first fetched row is used.
                string[] street_sql = new string[] {
                    "   select street_id    from sr_street_detail w    where w.street_code = ", "    and ((w.type_code = ", ")OR (", " = ''))   and ((w.locality_code = ", ")OR (", 
                    " = ''))"};
                IPBValue[] street_sql_args = new IPBValue[] { v_strname, v_strtype, v_strtype, v_strlocality, v_strlocality };
                cursor = new DBCursor(street_cursor_name, street_sql, street_sql_args, c__traveller.GetCurrentApplication().sqlca);
                if (cursor == null)
                {
                    string street_retry_cursor_name = "__DBVARPrefix_c1";
                    string[] street_retry_sql = new string[] {
                        "   select street_id    from sr_street_detail w    where w.street_code = ", "    and ((w.type_code = ", ")OR (", " = ''))   and ((w.locality_code = ", ")OR (", 
                        " = ''))"};
                    IPBValue[] street_retry_sql_args = new IPBValue[] { v_strname, v_strtype, v_strtype, v_strlocality, v_strlocality };
                    cursor = new DBCursor(street_retry_cursor_name, street_retry_sql, street_retry_sql_args, c__traveller.GetCurrentApplication().sqlca);
                }
                // The cursor is opened, fetched once and closed. The close must happen before
                // sqlca is reused by later statements.
                PBSQL.Open(PBSession.CurrentSession.rtthis, cursor);
                IPBValue[] street_id_values = new IPBValue[] { v_long_street_id };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, street_id_values);
                v_long_street_id = (PBLong) street_id_values[0];
                // Any non-zero SQLCode, including 100 for no rows, leaves the street id at 0.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(PBInt)0)
                {
                    v_long_street_id = (PBLong)(PBInt)0;
                }
                PBSQL.Close(PBSession.CurrentSession.rtthis, cursor);
            }
            else
            {
                v_long_street_id = (PBLong)(PBInt)0;
            }
        }
        else
        {
            v_long_street_id = c__f_rs_get_street_id.f_rs_get_street_id(v_strname, v_strtype, v_strlocality, (PBString)"", v_houseno);
            PBSystemFunctions.Integer((PBAny)v_houseno);
            if (v_houseno == (PBString)"")
            {
                v_houseno = (PBString)"0";
            }
        }
        // Negative or zero ids collapse to 0. For example, -1 from the helper becomes 0, and that
        // later skips the street-detail select.
        if (v_long_street_id > (PBLong)(PBInt)0)
        {
            v_street_id = v_long_street_id;
        }
        else
        {
            v_street_id = (PBLong)(PBInt)0;
        }
        // When sys_property is "S" and an x coordinate is supplied, the duplicate check is
        // bypassed by forcing 0, so a new row is always inserted. Otherwise f_rs_chk_addr_all is
        // called with the un-capitalized display names.
        if (v_sys_property == (PBString)"S" & v_x_coord != (PBString)"")
        {
            v_add_id_old = (PBLong)(PBInt)0;
        }
        else
        {
            v_add_id_old = c__f_rs_chk_addr_all.f_rs_chk_addr_all(v_houseno, v_suffix, v_streetname, v_typename, v_localityname);
        }
        // Reuse path. A supplied property number is written only when the stored one is null or
        // empty, so an existing property number is never overwritten.
        if (v_add_id_old > (PBLong)(PBInt)0)
        {
            v_add_id = v_add_id_old;
            if (!(PBSystemFunctions.IsNull((PBAny)v_prop_no) | v_prop_no == (PBString)""))
            {
                IPBValue[] old_prop_no_values = new IPBValue[] { v_old_prop_no };
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select property_no     from sr_new_address    where address_id = ", " " }, new IPBValue[] { v_add_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { v_add_id }, old_prop_no_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                v_old_prop_no = (PBString) old_prop_no_values[0];
                if (PBSystemFunctions.IsNull((PBAny)v_old_prop_no) | v_old_prop_no == (PBString)"")
                {
                    // AutoCommit is turned off so the update takes effect only through the Commit
                    // or Rollback below.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                    PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_new_address    set property_no = ", "    where address_id = ", " " }, new IPBValue[] { v_prop_no, v_add_id }), new IPBValue[] { v_prop_no, v_add_id }, c__traveller.GetCurrentApplication().sqlca);
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(PBInt)0)
                    {
                        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    else
                    {
                        PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
            }
            // The reuse path returns the existing id with "success" and never reaches the insert.
            l_ws_result.ws_status = v_add_id;
            l_ws_result.ws_message = (PBString)"success";
            return l_ws_result;
        }
        // The new id is allocated before the insert is attempted.
        v_add_id = c__f_rs_set_addr_no.f_rs_set_addr_no();
        // Street attributes are copied only for a positive street id. With 0, municipality and
        // Melway fields stay at their defaults and road type stays as a_road_type was passed.
        if (v_street_id > (PBLong)(PBInt)0)
        {
            IPBValue[] street_detail_values = new IPBValue[] { v_muncode, v_melwayref, v_melwaymap, v_roadtypecode, v_roadrespcode };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select municip_code,melway_ref,melway_map,road_type_code,road_resp_code     from sr_street_detail    where street_id = ", " " }, new IPBValue[] { v_street_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { v_street_id }, street_detail_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            v_muncode = (PBString) street_detail_values[0];
            v_melwayref = (PBString) street_detail_values[1];
            v_melwaymap = (PBString) street_detail_values[2];
            v_roadtypecode = (PBString) street_detail_values[3];
            v_roadrespcode = (PBString) street_detail_values[4];
        }
        // Names are stored word-capitalized. The duplicate check above compared the forms before
        // this capitalization.
        v_streetname = PBSystemFunctions.WordCap(v_streetname);
        v_typename = PBSystemFunctions.WordCap(v_typename);
        v_localityname = PBSystemFunctions.WordCap(v_localityname);
        // AutoCommit is off again so the insert is committed or rolled back explicitly below.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        // The insert covers eighteen columns: seventeen bound values plus the literal 'N' for
        // conf_ind. v_muncode is bound twice, once to municip_code and once to group_code, so both
        // columns receive the same value.
        PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_new_address (address_id,house_number,house_no_suffix,street_id,street_name,   type_name,locality_name,postcode,property_no,conf_ind,municip_code,melway_map,   melway_ref,road_type_code,road_resp_code,group_code,gis_x_coord,gis_y_coord)   VALUES (", 
            ",", ",", ",", ",", ",", ",   ", ",", ",", ",'N',", ",", 
            ",", ",   ", ",", ",", ",", ",", ")"}, new IPBValue[] { v_add_id, v_houseno, v_suffix, v_street_id, v_streetname, v_typename, v_localityname, v_pcode, v_prop_no, v_muncode, v_melwaymap, 
            v_melwayref, v_roadtypecode, v_roadrespcode, v_muncode, v_x_coord, v_y_coord }), new IPBValue[] { v_add_id, v_houseno, v_suffix, v_street_id, v_streetname, v_typename, v_localityname, 
            v_pcode, v_prop_no, v_muncode, v_melwaymap, v_melwayref, v_roadtypecode, v_roadrespcode, v_muncode, 
            v_x_coord, v_y_coord }, c__traveller.GetCurrentApplication().sqlca);
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(PBInt)0)
        {
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            l_ws_result.ws_status = v_add_id;
            l_ws_result.ws_message = (PBString)"success";
        }
        else
        {
            // SQLErrText is read before the Rollback, so the message reflects the insert error.
            l_ws_result.ws_status = (PBLong)(PBInt)(-1);
            l_ws_result.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // f_rs_create_udfs runs with the allocated id and "A" whether the insert committed or
        // rolled back.
        c__f_rs_create_udfs.f_rs_create_udfs(v_add_id, (PBString)"A");
        return l_ws_result;
    }
}
