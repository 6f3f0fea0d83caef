/*
 * Fetches the attribute records attached to one address and returns them as a list of label/value
 * pairs for a web service caller. The caller's login is checked first. Then the user's security
 * group is read and a permission check decides whether any data is read. When it passes, the
 * address is mapped to a property number and a property-system connection is made. When that
 * system is flagged "P", a cursor walks the matching attribute rows, and each row's populated
 * date, numeric and text fields are packed into up to 30 numbered slots of a detail record that is
 * appended to the result. Login or connection failures come back through ws_status and ws_message
 * on the returned list.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{
    /// <summary>
    /// Returns a c__attrib_det_list whose address_id always echoes the input, with one
    /// attrib_det_det entry per fetched row. type_txt filters attribute_type and status_ind filters
    /// status in the cursor. ws_status and ws_message are assigned only on a failed login or a
    /// failed connection. The permission-denied path, the non-"P" path and the normal path leave
    /// them as the list was created.
    /// </summary>
    [PBFunction("ws_get_attrib_dets", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__attrib_det_list ws_get_attrib_dets(PBString user_id, PBString password, PBLong address_id, PBString type_txt, PBString type_desc, PBLong type_cnt, PBString type_key, PBString status_ind, PBLong type_code)
    {
        // pbvar_name and pbvar_group receive the two columns of the sr_responsible lookup.
        // pbvar_name is the one passed to the permission check.
        PBString pbvar_group = PBString.DefaultValue;
        PBLong Localresponsibility_code = PBLong.DefaultValue;
        PBLong Localadd_det_ctr = PBLong.DefaultValue;
        PBLong LocalNC = PBLong.DefaultValue;
        PBLong Localattrib_ptr = PBLong.DefaultValue;
        // Lower_bound is the loop limit for copying packed slots into the detail record. Att_count
        // is first the running slot count while packing and then the loop index while copying.
        PBLong Lower_bound = PBLong.DefaultValue;
        PBLong Att_count = PBLong.DefaultValue;
        PBLong attrib_ctr = PBLong.DefaultValue;
        PBLong Localdd_ctr = PBLong.DefaultValue;
        PBLong Localtable_no = PBLong.DefaultValue;
        PBString Localtable_txt = PBString.DefaultValue;
        PBString Localattribute_type_txt = PBString.DefaultValue;
        PBString Localstatus_ind = PBString.DefaultValue;
        PBString pbvar_name = PBString.DefaultValue;
        PBString Localdesc_txt = PBString.DefaultValue;
        PBString Localstyle_txt = PBString.DefaultValue;
        PBString pbvar_temp_value = PBString.DefaultValue;
        PBString Localmessage = PBString.DefaultValue;
        // Each of these ten-slot arrays is indexed 1 to 10, one slot per numbered field group in
        // the cursor, and every fetch refills all of them.
        PBBoundedStringArray Localfld_txt = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1, 10}));
        PBBoundedStringArray Localdate_ref = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1, 10}));
        PBBoundedStringArray Localfld_data = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1, 10}));
        PBBoundedStringArray Localfld_data_type = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1, 10}));
        PBBoundedStringArray Localfld_label = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1, 10}));
        PBBoundedStringArray Localfld_desc_type = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1, 10}));
        // Lfield_text and Lfield_data are indexed 1 to 30 because a row can contribute at most 10
        // date, 10 numeric and 10 text fields. That total matches fld_01 to fld_30 on the detail
        // record.
        PBBoundedStringArray Lfield_data = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1, 30}));
        PBBoundedStringArray Lfield_text = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1, 30}));
        // Lemptyarray is never filled. It serves only as the source assigned into the two 30-slot
        // arrays before each row is packed.
        PBUnboundedStringArray Lemptyarray = new PBUnboundedStringArray();
        PBString Lformatdata = PBString.DefaultValue;
        PBDateTime Localdate_created = PBDateTime.DefaultValue;
        PBBoundedDateTimeArray Localdate_ref_value = new PBBoundedDateTimeArray(new PBArray.ArrayBounds(new int[]{1, 10}));
        PBDate today = PBDate.DefaultValue;
        // Receives value1 to value10 from each fetch. These are printed with two decimals when
        // packed.
        PBBoundedDecimalArray Localnumeric_ref_value = new PBBoundedDecimalArray(new PBArray.ArrayBounds(new int[]{1, 10}), 2);
        PBBoolean Localvalidated = PBBoolean.DefaultValue;
        // A separate transaction built from sqlca settings. It is started after the login check
        // and stopped before each later return.
        PBTransaction Localproperty_trans = null;
        // Structureattrib_det_list is returned on every path. Structureattrib_det_detail is one
        // scratch record, refilled per row and stored into the list after each successful fetch.
        c__attrib_det_list Structureattrib_det_list = (c__attrib_det_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__attrib_det_list));
        c__attrib_det_details Structureattrib_det_detail = (c__attrib_det_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__attrib_det_details));
        c__login_result Structurelogin_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__db_connection_result Structureconnection_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
        // The IPBValue, DBOutputVarInfo and PBDataType arrays carry bind and output values for the
        // embedded SQL calls. They are rebuilt for each statement.
        DBCursor Redeclarecur_address = null;
        IPBValue[] Lresponsible_values = null;
        IPBValue[] Laddress_values = null;
        IPBValue[] Lfetch_values = null;
        DBOutputVarInfo[] Lfetch_info = null;
        PBDataType[] Lfetch_types = null;
        // The login result is passed through PBClone, and only validated, ws_status and ws_message
        // are read from it. ws_status doubles as the code handed back when validation fails.
        Structurelogin_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        Localvalidated = Structurelogin_result.validated;
        Localresponsibility_code = Structurelogin_result.ws_status;
        Localmessage = Structurelogin_result.ws_message;
        // address_id is set before the first return, so every response, including a failed login,
        // names the address it answers.
        Structureattrib_det_list.address_id = address_id;
        // On a failed login no database work happens. The list carries only the login status and
        // message, and no details.
        if (Localvalidated == false)
        {
            Structureattrib_det_list.ws_status = Localresponsibility_code;
            Structureattrib_det_list.ws_message = Localmessage;
            return Structureattrib_det_list;
        }
        // The new transaction copies DBMS, Database, ServerName and DBParm from the application's
        // sqlca and is started here. The two single-row selects that follow name sqlca, while the
        // attribute cursor runs on proptransobj.
        Localproperty_trans = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
        Localproperty_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        Localproperty_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        Localproperty_trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
        Localproperty_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        PBSQL.Start(PBSession.CurrentSession.rtthis, Localproperty_trans, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
        // Case-insensitive lookup of the caller in sr_responsible: upper() on both sides lets a
        // user_id in any letter case match. The output order is pbvar_name then pbvar_group. So
        // the first column, security_group, lands in pbvar_name, and responsible_code lands in
        // pbvar_group.
        Lresponsible_values = new IPBValue[]{pbvar_name, pbvar_group};
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, Lresponsible_values, new PBDataType[]{PBDataType.STRING_TYPE, PBDataType.STRING_TYPE}, c__traveller.GetCurrentApplication().sqlca);
        pbvar_name = (PBString)Lresponsible_values[0];
        pbvar_group = (PBString)Lresponsible_values[1];
        PBSystemFunctions.String(address_id);
        // Permission check for the ADDRESS / ADDRSUM5 / ATTRIB triple, using the security group
        // just read, and it overwrites Localvalidated. On failure control skips to the final
        // stop-and-return, so the list comes back with attrib_det_det empty.
        Localvalidated = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("ADDRESS"), new PBString("ADDRSUM5"), new PBString("ATTRIB"), pbvar_name);
        if (Localvalidated == true)
        {
            // Resolves the address to its property. property_no is read as a string into
            // Localtable_txt and becomes the cursor's table_no filter. address_ctr goes into
            // Localattrib_ptr.
            Laddress_values = new IPBValue[]{Localtable_txt, Localattrib_ptr};
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select property_no,address_ctr     from sr_new_address    where address_id = ", " "}, new IPBValue[]{address_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{address_id}, Laddress_values, new PBDataType[]{PBDataType.STRING_TYPE, PBDataType.LONG_TYPE}, c__traveller.GetCurrentApplication().sqlca);
            Localtable_txt = (PBString)Laddress_values[0];
            Localattrib_ptr = (PBLong)Laddress_values[1];
            // Connects to the property system. A ws_status of 0 is the only value treated as
            // success; any other value is passed back with its message in the else branch.
            Structureconnection_result = (c__db_connection_result)PBSystemFunctions.PBClone(ws_connect_prop_sys());
            Localresponsibility_code = Structureconnection_result.ws_status;
            if (Localresponsibility_code == 0)
            {
                // istr_property_sys is instance state of this object, read right after the
                // connection call. Only "P" leads to the attribute query; any other value returns
                // the list with no details.
                if (istr_property_sys == "P")
                {
                    // The cursor binds these locals, not the parameters: type_txt becomes the
                    // attribute_type filter and status_ind becomes the status filter.
                    pbvar_temp_value = type_txt;
                    Localstyle_txt = status_ind;
                    Att_count = 0;
                    Localdd_ctr = 0;
                    // The cursor inner-joins nucAttribute to nucAttributeControl, which supplies
                    // the description and each numbered field's label. Ten left outer joins to
                    // nucdescriptor let a text value with no matching descriptor still return its
                    // row, with a null description. The three placeholders bind table_no,
                    // attribute_type and status in that order, and rows come back ordered by
                    // table_no then attribute_type. The select list has 86 columns: 6 leading, 10
                    // date label/value pairs, 10 value label/value pairs, and 10 text groups of
                    // label, value, descriptor type and descriptor description.
                    Redeclarecur_address = new DBCursor("__DBVARPrefix_c1", new string[]{"   select table_no = nucAttribute.table_no,ctr = nucAttribute.attribute_ctr,nucAttribute.attribute_type,attribute_description = c.description   ,attribute_status = nucAttribute.status,attribute_created = nucAttribute.date_created   ,date1_label = c.date1_label,date1_value = nucAttribute.date1   ,date2_label = c.date2_label,date2_value = nucAttribute.date2   ,date3_label = c.date3_label,date3_value = nucAttribute.date3   ,date4_label = c.date4_label,date4_value = nucAttribute.date4   ,date5_label = c.date5_label,date5_value = nucAttribute.date5   ,date6_label = c.date6_label,date6_value = nucAttribute.date6   ,date7_label = c.date7_label,date7_value = nucAttribute.date7   ,date8_label = c.date8_label,date8_value = nucAttribute.date8   ,date9_label = c.date9_label,date9_value = nucAttribute.date9   ,date10_label = c.date10_label,date10_value = nucAttribute.date10   ,value1_label = c.value1_label,value1_value = nucAttribute.value1   ,value2_label = c.value2_label,value2_value = nucAttribute.value2   ,value3_label = c.value3_label,value3_value = nucAttribute.value3   ,value4_label = c.value4_label,value4_value = nucAttribute.value4   ,value5_label = c.value5_label,value5_value = nucAttribute.value5   ,value6_label = c.value6_label,value6_value = nucAttribute.value6   ,value7_label = c.value7_label,value7_value = nucAttribute.value7   ,value8_label = c.value8_label,value8_value = nucAttribute.value8   ,value9_label = c.value9_label,value9_value = nucAttribute.value9   ,value10_label = c.value10_label,value10_value = nucAttribute.value10   ,text1_label = c.text1_label,text1_value = nucAttribute.text1,text1_desc_type = c.text1_desc_type,text1_desc_value = d1.description   ,text2_label = c.text2_label,text2_value = nucAttribute.text2,text2_desc_type = c.text2_desc_type,text2_desc_value = d2.description   ,text3_label = c.text3_label,text3_value = nucAttribute.text3,text3_desc_type = c.text3_desc_type,text3_desc_value = d3.description   ,text4_label = c.text4_label,text4_value = nucAttribute.text4,text4_desc_type = c.text4_desc_type,text4_desc_value = d4.description   ,text5_label = c.text5_label,text5_value = nucAttribute.text5,text5_desc_type = c.text5_desc_type,text5_desc_value = d5.description   ,text6_label = c.text6_label,text6_value = nucAttribute.text6,text6_desc_type = c.text6_desc_type,text6_desc_value = d6.description   ,text7_label = c.text7_label,text7_value = nucAttribute.text7,text7_desc_type = c.text7_desc_type,text7_desc_value = d7.description   ,text8_label = c.text8_label,text8_value = nucAttribute.text8,text8_desc_type = c.text8_desc_type,text8_desc_value = d8.description   ,text9_label = c.text9_label,text9_value = nucAttribute.text9,text9_desc_type = c.text9_desc_type,text9_desc_value = d9.description   ,text10_label = c.text10_label,text10_value = nucAttribute.text10,text10_desc_type = c.text10_desc_type,text10_desc_value = d10.description    FROM nucAttribute    JOIN nucAttributeControl c ON nucAttribute.attribute_type = c.attribute_type    LEFT OUTER JOIN nucdescriptor d1 ON d1.descriptor_type = c.text1_desc_type AND d1.descriptor_value = nucAttribute.text1    LEFT OUTER JOIN nucdescriptor d2 ON d2.descriptor_type = c.text2_desc_type AND d2.descriptor_value = nucAttribute.text2    LEFT OUTER JOIN nucdescriptor d3 ON d3.descriptor_type = c.text3_desc_type AND d3.descriptor_value = nucAttribute.text3    LEFT OUTER JOIN nucdescriptor d4 ON d4.descriptor_type = c.text4_desc_type AND d4.descriptor_value = nucAttribute.text4    LEFT OUTER JOIN nucdescriptor d5 ON d5.descriptor_type = c.text5_desc_type AND d5.descriptor_value = nucAttribute.text5    LEFT OUTER JOIN nucdescriptor d6 ON d6.descriptor_type = c.text6_desc_type AND d6.descriptor_value = nucAttribute.text6    LEFT OUTER JOIN nucdescriptor d7 ON d7.descriptor_type = c.text7_desc_type AND d7.descriptor_value = nucAttribute.text7    LEFT OUTER JOIN nucdescriptor d8 ON d8.descriptor_type = c.text8_desc_type AND d8.descriptor_value = nucAttribute.text8    LEFT OUTER JOIN nucdescriptor d9 ON d9.descriptor_type = c.text9_desc_type AND d9.descriptor_value = nucAttribute.text9    LEFT OUTER JOIN nucdescriptor d10 ON d10.descriptor_type = c.text10_desc_type AND d10.descriptor_value = nucAttribute.text10    WHERE nucAttribute.table_no = ", "    and nucAttribute.attribute_type = ", "    and nucAttribute.status = ", "    order by nucAttribute.table_no,nucAttribute.attribute_type    "}, new IPBValue[]{Localtable_txt, pbvar_temp_value, Localstyle_txt}, proptransobj);
                    if (Redeclarecur_address == null)
                    {
                        Redeclarecur_address = new DBCursor("__DBVARPrefix_c1", new string[]{"   select table_no = nucAttribute.table_no,ctr = nucAttribute.attribute_ctr,nucAttribute.attribute_type,attribute_description = c.description   ,attribute_status = nucAttribute.status,attribute_created = nucAttribute.date_created   ,date1_label = c.date1_label,date1_value = nucAttribute.date1   ,date2_label = c.date2_label,date2_value = nucAttribute.date2   ,date3_label = c.date3_label,date3_value = nucAttribute.date3   ,date4_label = c.date4_label,date4_value = nucAttribute.date4   ,date5_label = c.date5_label,date5_value = nucAttribute.date5   ,date6_label = c.date6_label,date6_value = nucAttribute.date6   ,date7_label = c.date7_label,date7_value = nucAttribute.date7   ,date8_label = c.date8_label,date8_value = nucAttribute.date8   ,date9_label = c.date9_label,date9_value = nucAttribute.date9   ,date10_label = c.date10_label,date10_value = nucAttribute.date10   ,value1_label = c.value1_label,value1_value = nucAttribute.value1   ,value2_label = c.value2_label,value2_value = nucAttribute.value2   ,value3_label = c.value3_label,value3_value = nucAttribute.value3   ,value4_label = c.value4_label,value4_value = nucAttribute.value4   ,value5_label = c.value5_label,value5_value = nucAttribute.value5   ,value6_label = c.value6_label,value6_value = nucAttribute.value6   ,value7_label = c.value7_label,value7_value = nucAttribute.value7   ,value8_label = c.value8_label,value8_value = nucAttribute.value8   ,value9_label = c.value9_label,value9_value = nucAttribute.value9   ,value10_label = c.value10_label,value10_value = nucAttribute.value10   ,text1_label = c.text1_label,text1_value = nucAttribute.text1,text1_desc_type = c.text1_desc_type,text1_desc_value = d1.description   ,text2_label = c.text2_label,text2_value = nucAttribute.text2,text2_desc_type = c.text2_desc_type,text2_desc_value = d2.description   ,text3_label = c.text3_label,text3_value = nucAttribute.text3,text3_desc_type = c.text3_desc_type,text3_desc_value = d3.description   ,text4_label = c.text4_label,text4_value = nucAttribute.text4,text4_desc_type = c.text4_desc_type,text4_desc_value = d4.description   ,text5_label = c.text5_label,text5_value = nucAttribute.text5,text5_desc_type = c.text5_desc_type,text5_desc_value = d5.description   ,text6_label = c.text6_label,text6_value = nucAttribute.text6,text6_desc_type = c.text6_desc_type,text6_desc_value = d6.description   ,text7_label = c.text7_label,text7_value = nucAttribute.text7,text7_desc_type = c.text7_desc_type,text7_desc_value = d7.description   ,text8_label = c.text8_label,text8_value = nucAttribute.text8,text8_desc_type = c.text8_desc_type,text8_desc_value = d8.description   ,text9_label = c.text9_label,text9_value = nucAttribute.text9,text9_desc_type = c.text9_desc_type,text9_desc_value = d9.description   ,text10_label = c.text10_label,text10_value = nucAttribute.text10,text10_desc_type = c.text10_desc_type,text10_desc_value = d10.description    FROM nucAttribute    JOIN nucAttributeControl c ON nucAttribute.attribute_type = c.attribute_type    LEFT OUTER JOIN nucdescriptor d1 ON d1.descriptor_type = c.text1_desc_type AND d1.descriptor_value = nucAttribute.text1    LEFT OUTER JOIN nucdescriptor d2 ON d2.descriptor_type = c.text2_desc_type AND d2.descriptor_value = nucAttribute.text2    LEFT OUTER JOIN nucdescriptor d3 ON d3.descriptor_type = c.text3_desc_type AND d3.descriptor_value = nucAttribute.text3    LEFT OUTER JOIN nucdescriptor d4 ON d4.descriptor_type = c.text4_desc_type AND d4.descriptor_value = nucAttribute.text4    LEFT OUTER JOIN nucdescriptor d5 ON d5.descriptor_type = c.text5_desc_type AND d5.descriptor_value = nucAttribute.text5    LEFT OUTER JOIN nucdescriptor d6 ON d6.descriptor_type = c.text6_desc_type AND d6.descriptor_value = nucAttribute.text6    LEFT OUTER JOIN nucdescriptor d7 ON d7.descriptor_type = c.text7_desc_type AND d7.descriptor_value = nucAttribute.text7    LEFT OUTER JOIN nucdescriptor d8 ON d8.descriptor_type = c.text8_desc_type AND d8.descriptor_value = nucAttribute.text8    LEFT OUTER JOIN nucdescriptor d9 ON d9.descriptor_type = c.text9_desc_type AND d9.descriptor_value = nucAttribute.text9    LEFT OUTER JOIN nucdescriptor d10 ON d10.descriptor_type = c.text10_desc_type AND d10.descriptor_value = nucAttribute.text10    WHERE nucAttribute.table_no = ", "    and nucAttribute.attribute_type = ", "    and nucAttribute.status = ", "    order by nucAttribute.table_no,nucAttribute.attribute_type    "}, new IPBValue[]{Localtable_txt, pbvar_temp_value, Localstyle_txt}, proptransobj);
                    }
                    // Opening runs the query with the filter values held by the bound locals at
                    // this moment.
                    PBSQL.Open(PBSession.CurrentSession.rtthis, Redeclarecur_address);
                    // Localresponsibility_code is reused to hold each fetch's SQLCode, and zeroing
                    // it lets the loop make its first fetch. Localadd_det_ctr counts stored rows
                    // and gives the next list position.
                    Localresponsibility_code = 0;
                    Localdd_ctr = 0;
                    Localadd_det_ctr = 0;
                    while (Localresponsibility_code == 0)
                    {
                        // Every one of the 86 slots defaults to string. The exceptions are then
                        // set: slots 0 and 1 (table_no, ctr) become long, and slot 5
                        // (date_created) becomes datetime.
                        Lfetch_info = new DBOutputVarInfo[86];
                        Lfetch_types = new PBDataType[86];
                        for (int Lslot = 0; Lslot < 86; Lslot++)
                        {
                            Lfetch_info[Lslot] = new DBOutputVarInfo(false);
                            Lfetch_types[Lslot] = PBDataType.STRING_TYPE;
                        }
                        Lfetch_types[0] = PBDataType.LONG_TYPE;
                        Lfetch_types[1] = PBDataType.LONG_TYPE;
                        Lfetch_types[5] = PBDataType.DATETIME_TYPE;
                        // Marks the value halves of the date and numeric pairs. For k = 1, slot 7
                        // (date1_value) becomes datetime and slot 27 (value1_value) becomes
                        // decimal. For k = 10, the slots are 25 and 45. Label slots 6, 8 … 24 and
                        // 26, 28 … 44 stay string.
                        for (int Lslot = 1; Lslot <= 10; Lslot++)
                        {
                            Lfetch_types[5 + 2 * Lslot] = PBDataType.DATETIME_TYPE;
                            Lfetch_types[25 + 2 * Lslot] = PBDataType.DECIMAL_TYPE;
                        }
                        // Slot i receives select-list column i, so this order must match the SQL
                        // exactly. Adding or reordering a column means changing the select text,
                        // the type table, this list and the copy-back formulas together.
                        Lfetch_values = new IPBValue[]{Localtable_no, attrib_ctr, Localattribute_type_txt, Localdesc_txt, Localstatus_ind, Localdate_created, (PBString)Localdate_ref[1], (PBDateTime)Localdate_ref_value[1], (PBString)Localdate_ref[2], (PBDateTime)Localdate_ref_value[2], (PBString)Localdate_ref[3], (PBDateTime)Localdate_ref_value[3], (PBString)Localdate_ref[4], (PBDateTime)Localdate_ref_value[4], (PBString)Localdate_ref[5], (PBDateTime)Localdate_ref_value[5], (PBString)Localdate_ref[6], (PBDateTime)Localdate_ref_value[6], (PBString)Localdate_ref[7], (PBDateTime)Localdate_ref_value[7], (PBString)Localdate_ref[8], (PBDateTime)Localdate_ref_value[8], (PBString)Localdate_ref[9], (PBDateTime)Localdate_ref_value[9], (PBString)Localdate_ref[10], (PBDateTime)Localdate_ref_value[10], (PBString)Localfld_txt[1], (PBDecimal)Localnumeric_ref_value[1], (PBString)Localfld_txt[2], (PBDecimal)Localnumeric_ref_value[2], (PBString)Localfld_txt[3], (PBDecimal)Localnumeric_ref_value[3], (PBString)Localfld_txt[4], (PBDecimal)Localnumeric_ref_value[4], (PBString)Localfld_txt[5], (PBDecimal)Localnumeric_ref_value[5], (PBString)Localfld_txt[6], (PBDecimal)Localnumeric_ref_value[6], (PBString)Localfld_txt[7], (PBDecimal)Localnumeric_ref_value[7], (PBString)Localfld_txt[8], (PBDecimal)Localnumeric_ref_value[8], (PBString)Localfld_txt[9], (PBDecimal)Localnumeric_ref_value[9], (PBString)Localfld_txt[10], (PBDecimal)Localnumeric_ref_value[10], (PBString)Localfld_data[1], (PBString)Localfld_data_type[1], (PBString)Localfld_label[1], (PBString)Localfld_desc_type[1], (PBString)Localfld_data[2], (PBString)Localfld_data_type[2], (PBString)Localfld_label[2], (PBString)Localfld_desc_type[2], (PBString)Localfld_data[3], (PBString)Localfld_data_type[3], (PBString)Localfld_label[3], (PBString)Localfld_desc_type[3], (PBString)Localfld_data[4], (PBString)Localfld_data_type[4], (PBString)Localfld_label[4], (PBString)Localfld_desc_type[4], (PBString)Localfld_data[5], (PBString)Localfld_data_type[5], (PBString)Localfld_label[5], (PBString)Localfld_desc_type[5], (PBString)Localfld_data[6], (PBString)Localfld_data_type[6], (PBString)Localfld_label[6], (PBString)Localfld_desc_type[6], (PBString)Localfld_data[7], (PBString)Localfld_data_type[7], (PBString)Localfld_label[7], (PBString)Localfld_desc_type[7], (PBString)Localfld_data[8], (PBString)Localfld_data_type[8], (PBString)Localfld_label[8], (PBString)Localfld_desc_type[8], (PBString)Localfld_data[9], (PBString)Localfld_data_type[9], (PBString)Localfld_label[9], (PBString)Localfld_desc_type[9], (PBString)Localfld_data[10], (PBString)Localfld_data_type[10], (PBString)Localfld_label[10], (PBString)Localfld_desc_type[10]};
                        // Fetches the next row into Lfetch_values, using the type table for each
                        // slot. Results are read back out of that array afterwards.
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, Redeclarecur_address, new DBStatement(Lfetch_info, DBFetchDirection.Next), Lfetch_types, Lfetch_values);
                        Localtable_no = (PBLong)Lfetch_values[0];
                        attrib_ctr = (PBLong)Lfetch_values[1];
                        Localattribute_type_txt = (PBString)Lfetch_values[2];
                        Localdesc_txt = (PBString)Lfetch_values[3];
                        Localstatus_ind = (PBString)Lfetch_values[4];
                        Localdate_created = (PBDateTime)Lfetch_values[5];
                        // Copy-back of the repeating groups, with Lslot as the field number k.
                        // Date pair k sits at 4+2k and 5+2k (k = 1 gives 6 and 7), and value pair
                        // k at 24+2k and 25+2k (26 and 27). Text group k spans 42+4k to 45+4k (46
                        // to 49). It stores the text label in Localfld_data, the text value in
                        // Localfld_data_type, the descriptor type in Localfld_label and the
                        // descriptor description in Localfld_desc_type.
                        for (int Lslot = 1; Lslot <= 10; Lslot++)
                        {
                            Localdate_ref[Lslot] = (PBString)Lfetch_values[4 + 2 * Lslot];
                            Localdate_ref_value[Lslot] = (PBDateTime)Lfetch_values[5 + 2 * Lslot];
                            Localfld_txt[Lslot] = (PBString)Lfetch_values[24 + 2 * Lslot];
                            Localnumeric_ref_value[Lslot] = (PBDecimal)Lfetch_values[25 + 2 * Lslot];
                            Localfld_data[Lslot] = (PBString)Lfetch_values[42 + 4 * Lslot];
                            Localfld_data_type[Lslot] = (PBString)Lfetch_values[43 + 4 * Lslot];
                            Localfld_label[Lslot] = (PBString)Lfetch_values[44 + 4 * Lslot];
                            Localfld_desc_type[Lslot] = (PBString)Lfetch_values[45 + 4 * Lslot];
                        }
                        // SQLCode is read from proptransobj, the transaction the cursor runs on. 0
                        // means a row arrived. Any other value (PowerBuilder uses 100 for no more
                        // rows and negatives for errors) ends the loop after this pass without
                        // storing a detail.
                        Localresponsibility_code = proptransobj.SQLCode;
                        if (Localresponsibility_code == 0)
                        {
                            // Slots are filled by a running count rather than by field number, so
                            // both arrays are reassigned and Att_count restarts at 0 before each
                            // row.
                            Lfield_text.AssignFrom(Lemptyarray);
                            Lfield_data.AssignFrom(Lemptyarray);
                            Att_count = 0;
                            LocalNC = 0;
                            Localdd_ctr = Localdd_ctr + 1;
                            // Date fields take the first slots. A field is kept only when its
                            // label is neither null nor empty. The value is cut to its date part
                            // and printed as dd-mmm-yyyy.
                            for (LocalNC = 1; LocalNC <= 10; LocalNC = LocalNC + 1)
                            {
                                if (!(PBSystemFunctions.IsNull((PBString)Localdate_ref[LocalNC]) || (PBString)Localdate_ref[LocalNC] == ""))
                                {
                                    Att_count = Att_count + 1;
                                    Lfield_text[Att_count] = (PBString)Localdate_ref[LocalNC];
                                    // The value is tested separately from the label. A labelled
                                    // field with a null date still takes a slot, with empty data.
                                    if ((bool)PBSystemFunctions.IsNull((PBDateTime)Localdate_ref_value[LocalNC]))
                                    {
                                        Lformatdata = "";
                                    }
                                    else
                                    {
                                        today = PBSystemFunctions.Date((PBDateTime)Localdate_ref_value[LocalNC]);
                                        Lformatdata = PBSystemFunctions.String(today, new PBString("dd-mmm-yyyy"));
                                    }
                                    Lfield_data[Att_count] = (PBString)Lformatdata;
                                }
                            }

                            // Numeric fields follow the dates under the same label rule. A
                            // non-null value is printed with format 0.00, so 12.5 becomes "12.50"
                            // and 3 becomes "3.00"; a null value gives empty data.
                            for (LocalNC = 1; LocalNC <= 10; LocalNC = LocalNC + 1)
                            {
                                if (!(PBSystemFunctions.IsNull((PBString)Localfld_txt[LocalNC]) || (PBString)Localfld_txt[LocalNC] == ""))
                                {
                                    Att_count = Att_count + 1;
                                    Lfield_text[Att_count] = (PBString)Localfld_txt[LocalNC];
                                    if ((bool)PBSystemFunctions.IsNull((PBDecimal)Localnumeric_ref_value[LocalNC]))
                                    {
                                        Lformatdata = "";
                                    }
                                    else
                                    {
                                        Lformatdata = PBSystemFunctions.String((PBDecimal)Localnumeric_ref_value[LocalNC], new PBString("0.00"));
                                    }
                                    Lfield_data[Att_count] = (PBString)Lformatdata;
                                }
                            }

                            // Text fields come last, and here Localfld_data holds the text label.
                            // Example: a text field with value X and no matching descriptor row
                            // shows X; with a match, the descriptor's description is shown
                            // instead.
                            for (LocalNC = 1; LocalNC <= 10; LocalNC = LocalNC + 1)
                            {
                                if (!(PBSystemFunctions.IsNull((PBString)Localfld_data[LocalNC]) || (PBString)Localfld_data[LocalNC] == ""))
                                {
                                    Att_count = Att_count + 1;
                                    Lfield_text[Att_count] = (PBString)Localfld_data[LocalNC];
                                    Lformatdata = "";
                                    // A null or empty descriptor description falls back to the raw
                                    // text value.
                                    if (PBSystemFunctions.IsNull((PBString)Localfld_desc_type[LocalNC]) || (PBString)Localfld_desc_type[LocalNC] == "")
                                    {
                                        Lformatdata = (PBString)Localfld_data_type[LocalNC];
                                    }
                                    else
                                    {
                                        Lformatdata = (PBString)Localfld_desc_type[LocalNC];
                                    }
                                    Lfield_data[Att_count] = (PBString)Lformatdata;
                                }
                            }

                            // attrib_ctr comes from the cursor's ctr column and desc_txt from the
                            // control table's description. Example: a row labelling date1, date3,
                            // value2 and text1 has packed those into slots 1 to 4 in that order.
                            Structureattrib_det_detail.attrib_ctr = attrib_ctr;
                            Structureattrib_det_detail.desc_txt = Localdesc_txt;
                            // Lower_bound takes whatever UpperBound reports for Lfield_text, so
                            // the copy loop's range does not depend on Att_count. Slot numbers
                            // above 30 match no branch below.
                            Lower_bound = PBSystemFunctions.UpperBound(Lfield_text);
                            for (Att_count = 1; Att_count <= Lower_bound; Att_count = Att_count + 1)
                            {
                                // Each branch copies slot n's label and data into the matching
                                // pair, fld_nn_txt and fld_nn_data.
                                if (Att_count == 1)
                                {
                                    Structureattrib_det_detail.fld_01_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_01_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 2)
                                {
                                    Structureattrib_det_detail.fld_02_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_02_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 3)
                                {
                                    Structureattrib_det_detail.fld_03_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_03_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 4)
                                {
                                    Structureattrib_det_detail.fld_04_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_04_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 5)
                                {
                                    Structureattrib_det_detail.fld_05_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_05_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 6)
                                {
                                    Structureattrib_det_detail.fld_06_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_06_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 7)
                                {
                                    Structureattrib_det_detail.fld_07_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_07_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 8)
                                {
                                    Structureattrib_det_detail.fld_08_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_08_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 9)
                                {
                                    Structureattrib_det_detail.fld_09_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_09_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 10)
                                {
                                    Structureattrib_det_detail.fld_10_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_10_data = (PBString)Lfield_data[Att_count];
                                }

                                // Slots 11 and up are reached only when a row labels more than ten
                                // fields across the three groups, since each group alone supplies
                                // at most ten.
                                if (Att_count == 11)
                                {
                                    Structureattrib_det_detail.fld_11_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_11_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 12)
                                {
                                    Structureattrib_det_detail.fld_12_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_12_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 13)
                                {
                                    Structureattrib_det_detail.fld_13_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_13_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 14)
                                {
                                    Structureattrib_det_detail.fld_14_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_14_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 15)
                                {
                                    Structureattrib_det_detail.fld_15_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_15_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 16)
                                {
                                    Structureattrib_det_detail.fld_16_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_16_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 17)
                                {
                                    Structureattrib_det_detail.fld_17_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_17_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 18)
                                {
                                    Structureattrib_det_detail.fld_18_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_18_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 19)
                                {
                                    Structureattrib_det_detail.fld_19_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_19_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 20)
                                {
                                    Structureattrib_det_detail.fld_20_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_20_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 21)
                                {
                                    Structureattrib_det_detail.fld_21_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_21_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 22)
                                {
                                    Structureattrib_det_detail.fld_22_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_22_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 23)
                                {
                                    Structureattrib_det_detail.fld_23_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_23_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 24)
                                {
                                    Structureattrib_det_detail.fld_24_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_24_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 25)
                                {
                                    Structureattrib_det_detail.fld_25_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_25_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 26)
                                {
                                    Structureattrib_det_detail.fld_26_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_26_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 27)
                                {
                                    Structureattrib_det_detail.fld_27_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_27_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 28)
                                {
                                    Structureattrib_det_detail.fld_28_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_28_data = (PBString)Lfield_data[Att_count];
                                }

                                if (Att_count == 29)
                                {
                                    Structureattrib_det_detail.fld_29_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_29_data = (PBString)Lfield_data[Att_count];
                                }

                                // Slot 30 is reached only when all ten date, ten numeric and ten
                                // text labels are set.
                                if (Att_count == 30)
                                {
                                    Structureattrib_det_detail.fld_30_txt = (PBString)Lfield_text[Att_count];
                                    Structureattrib_det_detail.fld_30_data = (PBString)Lfield_data[Att_count];
                                }
                            }
                            // The count is raised first, so the first stored row goes to position
                            // 1. Extend grows attrib_det_det to that count, and the detail, passed
                            // through PBClone, is written at the index Extend returns.
                            Localadd_det_ctr = Localadd_det_ctr + 1;
                            ((PBArray)Structureattrib_det_list.attrib_det_det)[Structureattrib_det_list.attrib_det_det.Extend((int)Localadd_det_ctr)] = (c__attrib_det_details)PBSystemFunctions.PBClone(Structureattrib_det_detail);
                        }
                    }
                    // Closed after the loop sees a nonzero SQLCode, on the same branch that opened
                    // the cursor.
                    PBSQL.Close(PBSession.CurrentSession.rtthis, Redeclarecur_address);
                }
            }
            else
            {
                // On connection failure, the connection's status and message are handed back
                // unchanged and no attribute query runs.
                Structureattrib_det_list.ws_status = Structureconnection_result.ws_status;
                Structureattrib_det_list.ws_message = Structureconnection_result.ws_message;
            }
            // Stops the transaction started after the login check before returning.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, Localproperty_trans);
            return Structureattrib_det_list;
        }
        // Reached only when the permission check fails. The started transaction is stopped and the
        // list returns with attrib_det_det empty.
        PBSQL.Stop(PBSession.CurrentSession.rtthis, Localproperty_trans);
        return Structureattrib_det_list;
    }

}
