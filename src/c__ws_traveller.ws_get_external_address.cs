/*
 * Looks up an address for a caller-supplied external number and returns it as a c__address_details
 * result that carries a status and message. Credentials are checked first through f_check_login,
 * and a failed check returns only the status and message. The external number is then matched as
 * an address counter in sr_new_address; if any rows already use it, the method returns status -1
 * with the highest matching address id. Otherwise the configured property system ("P" or "G")
 * supplies the address. When that gives a positive address id, the local sr_new_address row is
 * read, street, type and locality codes are resolved, the matching sr_street_detail row is picked
 * by house number, and code descriptions come from f_rs_get_code_desc.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject {
/// <summary>
/// external_id is converted with Long twice: once as the local address_ctr filter and again as the
/// argument passed to the property system lookups.
/// </summary>
[PBFunctionAttribute("ws_get_external_address", PBModifier.PUBLIC, PBFunctionType.FUNCTION)]
public virtual c__address_details ws_get_external_address(PBString user_id, PBString password, PBString external_id) {
    // Declarations
    PBLong ws_status = PBLong.DefaultValue, addr_id = PBLong.DefaultValue, addr_ctr = PBLong.DefaultValue, address_count = PBLong.DefaultValue, addr_ctr_check = PBLong.DefaultValue, ll_house_no = PBLong.DefaultValue;
    PBString house_no = PBString.DefaultValue, house_suffix = PBString.DefaultValue, street_name = PBString.DefaultValue, street_type = PBString.DefaultValue, locality = PBString.DefaultValue, postcode = PBString.DefaultValue, melway_ref = PBString.DefaultValue, melway_map = PBString.DefaultValue, gis_x_coord = PBString.DefaultValue, gis_y_coord = PBString.DefaultValue, propert_no = PBString.DefaultValue, conf_ind = PBString.DefaultValue, group_code = PBString.DefaultValue, municip_code = PBString.DefaultValue, road_type_code = PBString.DefaultValue, road_resp_code = PBString.DefaultValue, district_code = PBString.DefaultValue, ls_postcode = PBString.DefaultValue, ls_type_code = PBString.DefaultValue, ls_street_code = PBString.DefaultValue, ls_road_type = PBString.DefaultValue, ls_road_resp = PBString.DefaultValue, ls_group_code = PBString.DefaultValue, ls_msg = PBString.DefaultValue;
    PBBoolean validated = PBBoolean.DefaultValue;
    c__address_details addr_dets;
    c__login_result ws_login_result;
    c__db_connection_result ws_db_connection_result;
    c__st_rs_code_ret st_code;
    // Declare local instances of 'InternalVisualTypes'
    ws_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
    ws_db_connection_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
    st_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
    addr_dets = (c__address_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_details));
    // The login result supplies validated, ws_status and ws_message; the status and message are
    // passed back unchanged when validation fails.
    ws_login_result =(c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
    validated =ws_login_result.validated;
    ws_status =ws_login_result.ws_status;
    ls_msg =ws_login_result.ws_message;
    //  No traveller should use this without logging in last login needed now
    if ((Boolean)(validated == new PBBoolean(false))) {
        // On a failed login only ws_status and ws_message are set, and the address fields of
        // addr_dets keep their defaults.
        addr_dets.ws_status =ws_status;
        addr_dets.ws_message =ls_msg;
        return addr_dets;
    }
    // The external id becomes the address counter; if the local row is read later, addr_ctr is
    // overwritten with the address_ctr stored for the resolved address id.
    addr_ctr =PBSystemFunctions.Long((PBAny)(external_id));
    // Count and max run over the same filter with no grouping, so the query yields a single row:
    // when no address uses this counter, the count is 0 and the max is null.
    DBStatement count_stmt = new DBStatement(new DBStatement(new string[] { "select count (address_ctr),max (address_id)    from sr_new_address    where address_ctr = ", " " }, new IPBValue[] { addr_ctr }), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
    // Despite the names, addr_ctr_check receives the row count and address_count receives the
    // highest address_id; this output order must match the select list.
    IPBValue[] count_out = new IPBValue[] { addr_ctr_check, address_count };
    PBSQL.Select(PBSession.CurrentSession.rtthis, count_stmt, new IPBValue[] { addr_ctr }, count_out, new PBDataType[] { PBDataType.LONG, PBDataType.LONG }, c__traveller.GetCurrentApplication().sqlca);
    addr_ctr_check = (PBLong)count_out[0];
    address_count = (PBLong)count_out[1];
    // Zero rows means the counter is new, so the address is fetched from the property system.
    // Example: two rows with counter 500 and address ids 10 and 14 give a count of 2 and a max of
    // 14, so the caller gets status -1 and address id 14.
    if ((Boolean)(addr_ctr_check == (PBLong)new PBInt(0))) {
        // Traveller Property address connections
        ws_db_connection_result =(c__db_connection_result)PBSystemFunctions.PBClone((PBPowerObject)ws_connect_prop_sys());
        ws_status =ws_db_connection_result.ws_status;
        if ((Boolean)(ws_status == (PBLong)new PBInt(0))) {
            // istr_property_sys selects the source: "P" calls ws_get_p_address_dets and "G" calls
            // ws_get_propgov_address, both with the external id as a long, and the result replaces
            // addr_dets.
            if ((Boolean)(istr_property_sys == new PBString("P"))) {
                // Get Property address
                addr_dets =(c__address_details)PBSystemFunctions.PBClone((PBPowerObject)ws_get_p_address_dets(PBSystemFunctions.Long((PBAny)(external_id))));
            } else if ((Boolean)(istr_property_sys == new PBString("G"))) {
                // Get Grants address data
                addr_dets =(c__address_details)PBSystemFunctions.PBClone((PBPowerObject)ws_get_propgov_address(PBSystemFunctions.Long((PBAny)(external_id))));
            }
        } else {
            // After a connection failure the pre-created addr_dets is kept, with the connection
            // status and message copied into it.
            addr_dets.ws_status =ws_status;
            addr_dets.ws_message =ws_db_connection_result.ws_message;
        }
        // If the connection failed, addr_dets carries the connection status and message; if it failed
        // or istr_property_sys is neither "P" nor "G", address_id keeps its default and no local lookup runs.
        addr_id =addr_dets.address_id;
        // ls_msg is reused below for code descriptions, so the external lookup's message reaches
        // the caller only through addr_dets.ws_message.
        ws_status =addr_dets.ws_status;
        ls_msg =addr_dets.ws_message;
        // Only a positive address id from the property system triggers local enrichment; zero or a
        // negative id returns addr_dets as the external call left it.
        if ((Boolean)(addr_id > (PBLong)new PBInt(0))) {
            // The address id returned by the property system is the key into the local
            // sr_new_address table, which supplies the displayed fields and the codes used by the
            // lookups below.
            DBStatement address_stmt = new DBStatement(new DBStatement(new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,   melway_ref,melway_map,gis_x_coord,gis_y_coord,property_no,address_ctr,   conf_ind,group_code,municip_code,road_type_code,road_resp_code     from sr_new_address    where address_id = ", " " }, new IPBValue[] { addr_id }), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
            // The array order must match the seventeen selected columns; index 11 (address_ctr) is
            // the only long, and every other column is a string.
            IPBValue[] address_out = new IPBValue[] { house_no, house_suffix, street_name, street_type, locality, postcode, melway_ref, melway_map, gis_x_coord, gis_y_coord, propert_no, addr_ctr, conf_ind, group_code, municip_code, road_type_code, road_resp_code };
            PBSQL.Select(PBSession.CurrentSession.rtthis, address_stmt, new IPBValue[] { addr_id }, address_out, new PBDataType[] { PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.LONG, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
            // Results are read back from the array by position rather than from the original
            // locals.
            house_no = (PBString)address_out[0];
            house_suffix = (PBString)address_out[1];
            street_name = (PBString)address_out[2];
            street_type = (PBString)address_out[3];
            locality = (PBString)address_out[4];
            postcode = (PBString)address_out[5];
            melway_ref = (PBString)address_out[6];
            melway_map = (PBString)address_out[7];
            gis_x_coord = (PBString)address_out[8];
            gis_y_coord = (PBString)address_out[9];
            propert_no = (PBString)address_out[10];
            addr_ctr = (PBLong)address_out[11];
            conf_ind = (PBString)address_out[12];
            group_code = (PBString)address_out[13];
            municip_code = (PBString)address_out[14];
            road_type_code = (PBString)address_out[15];
            road_resp_code = (PBString)address_out[16];
            // postcode is not copied here because it is set after the locality lookup, which may
            // fill it in when blank; area group, road type and road responsibility are filled
            // later from street detail descriptions.
            addr_dets.address_id =addr_id;
            addr_dets.house_number =house_no;
            addr_dets.house_suffix =house_suffix;
            addr_dets.street_name =street_name;
            addr_dets.street_type =street_type;
            addr_dets.locality =locality;
            addr_dets.melway_ref =melway_ref;
            addr_dets.melway_map =melway_map;
            addr_dets.gis_x_coord =gis_x_coord;
            addr_dets.gis_y_coord =gis_y_coord;
            addr_dets.address_ctr =addr_ctr;
            addr_dets.property_no =propert_no;
            //  Confidential flag
            if ((Boolean)(PBSystemFunctions.IsNull((PBAny)(conf_ind))|conf_ind==new PBString(""))) {
                // A null or empty confidential indicator is reported as "N", and any stored value
                // passes through unchanged.
                conf_ind =new PBString("N");
            }
            addr_dets.confidential =conf_ind;
            //  Municipality code
            st_code.s_code_no=new PBInt(12);
            // Code table 12 maps the municipality code to its description. st_code is reused for
            // each later lookup, so both s_code_no and s_key1 must be set before every call.
            st_code.s_key1=municip_code;
            // use local structure to get code
            ls_msg =c__f_rs_get_code_desc.f_rs_get_code_desc(st_code);
            // A null description is replaced with an empty string, so the municipality field is
            // not null after this step.
            if ((Boolean)PBSystemFunctions.IsNull((PBAny)(ls_msg))) {
                ls_msg =new PBString("");
            }
            addr_dets.municipality =ls_msg;
            //  District Code from unique_street code (spatial data)
            DBStatement street_stmt = new DBStatement(new DBStatement(new string[] { "select street_code     from sr_unique_street    where upper (street_name)= upper (", ")" }, new IPBValue[] { street_name }), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
            IPBValue[] street_out = new IPBValue[] {district_code};
            PBSQL.Select(PBSession.CurrentSession.rtthis, street_stmt, new IPBValue[] { street_name }, street_out, new PBDataType[] { PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
            district_code = (PBString)street_out[0];
            // Get Street Type Code
            DBStatement type_stmt = new DBStatement(new DBStatement(new string[] { "select type_code     from sr_street_type    where upper (type_name)= upper (", ")" }, new IPBValue[] { street_type }), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
            // The street type name is matched case-insensitively to its type_code in
            // sr_street_type.
            IPBValue[] type_out = new IPBValue[] {ls_type_code};
            PBSQL.Select(PBSession.CurrentSession.rtthis, type_stmt, new IPBValue[] { street_type }, type_out, new PBDataType[] { PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
            ls_type_code = (PBString)type_out[0];
            // Get Locality Code and Postcode if necessary
            DBStatement locality_stmt = new DBStatement(new DBStatement(new string[] { "select locality_code,postcode     from sr_locality    where upper (locality_name)= upper (", ")" }, new IPBValue[] { locality }), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
            // locality_code goes into ls_street_code and is later used as the locality_code
            // filter; the locality's postcode is kept separately as a fallback.
            IPBValue[] locality_out = new IPBValue[] { ls_street_code, ls_postcode };
            PBSQL.Select(PBSession.CurrentSession.rtthis, locality_stmt, new IPBValue[] { locality }, locality_out, new PBDataType[] { PBDataType.STRING, PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
            ls_street_code = (PBString)locality_out[0];
            ls_postcode = (PBString)locality_out[1];
            // The address's own postcode takes priority, and the locality postcode is used only
            // when the stored one is null or empty.
            if ((Boolean)(PBSystemFunctions.IsNull((PBAny)(postcode))|postcode==new PBString(""))) {
                postcode =ls_postcode;
            }
            addr_dets.postcode =postcode;
            //  Unique search for parameters for group etc
            if ((Boolean)(district_code != new PBString("")&ls_type_code != new PBString("")&ls_street_code != new PBString(""))) {
                // The house number string is converted to a long to choose between the zero-range
                // query and the odd/even range query.
                ll_house_no =PBSystemFunctions.Long((PBAny)(house_no));
                // A house number of 0 matches only the sr_street_detail row whose four range
                // bounds are all zero.
                if ((Boolean)(ll_house_no == (PBLong)new PBInt(0))) {
                    DBStatement detail_stmt = new DBStatement(new DBStatement(new string[] { "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ", "    and type_code = ", "    and locality_code = ", "    and range_odd_low = 0    and range_odd_high = 0    and range_even_low = 0    and range_even_high = 0 " }, new IPBValue[] { district_code, ls_type_code, ls_street_code }), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
                    IPBValue[] detail_out = new IPBValue[] { ls_road_type, ls_road_resp, ls_group_code };
                    PBSQL.Select(PBSession.CurrentSession.rtthis, detail_stmt, new IPBValue[] { district_code, ls_type_code, ls_street_code }, detail_out, new PBDataType[] { PBDataType.STRING, PBDataType.STRING, PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
                    ls_road_type = (PBString)detail_out[0];
                    ls_road_resp = (PBString)detail_out[1];
                    ls_group_code = (PBString)detail_out[2];
                } else {
                    // An odd house number matches only the odd range and an even house number only
                    // the even range.
                    PBLong ll_parity = (PBLong)PBSystemFunctions.Mod(ll_house_no, (PBLong)new PBInt(2));
                    // Example: house 17 gives parity 1, so only the odd clause can hold, and the
                    // row needs range_odd_low <= 17 <= range_odd_high; house 24 gives parity 0 and
                    // is tested against the even bounds. Parity and house number are each bound
                    // more than once, so the argument list repeats them in placeholder order.
                    DBStatement range_stmt = new DBStatement(new DBStatement(new string[] { "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ", "    and type_code = ", "    and locality_code = ", "    and ((", " = 1 and ", " >= range_odd_low and ", " <= range_odd_high)   or (", " = 0 and ", " >= range_even_low and ", " <= range_even_high))" }, new IPBValue[] { district_code, ls_type_code, ls_street_code, ll_parity, ll_house_no, ll_house_no, ll_parity, ll_house_no, ll_house_no }), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
                    // Both queries fill the same three locals, so the description lookups below
                    // work the same whichever query ran.
                    IPBValue[] range_out = new IPBValue[] { ls_road_type, ls_road_resp, ls_group_code };
                    PBSQL.Select(PBSession.CurrentSession.rtthis, range_stmt, new IPBValue[] { district_code, ls_type_code, ls_street_code, ll_parity, ll_house_no, ll_house_no, ll_parity, ll_house_no, ll_house_no }, range_out, new PBDataType[] { PBDataType.STRING, PBDataType.STRING, PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
                    ls_road_type = (PBString)range_out[0];
                    ls_road_resp = (PBString)range_out[1];
                    ls_group_code = (PBString)range_out[2];
                }
            }
            //  get description for the codes
            // Area Group
            st_code.s_code_no=new PBInt(13);
            // If the street detail lookup did not run, ls_group_code, ls_road_type and
            // ls_road_resp keep their initial values, and code tables 13, 14 and 15 are queried
            // with those values.
            st_code.s_key1=ls_group_code;
            ls_msg =c__f_rs_get_code_desc.f_rs_get_code_desc(st_code);
            if ((Boolean)PBSystemFunctions.IsNull((PBAny)(ls_msg))) {
                ls_msg =new PBString("");
            }
            addr_dets.area_group =ls_msg;
            // Road Type
            st_code.s_code_no=new PBInt(14);
            st_code.s_key1=ls_road_type;
            ls_msg =c__f_rs_get_code_desc.f_rs_get_code_desc(st_code);
            if ((Boolean)PBSystemFunctions.IsNull((PBAny)(ls_msg))) {
                ls_msg =new PBString("");
            }
            addr_dets.road_type =ls_msg;
            // Road responsibility
            st_code.s_code_no=new PBInt(15);
            st_code.s_key1=ls_road_resp;
            ls_msg =c__f_rs_get_code_desc.f_rs_get_code_desc(st_code);
            if ((Boolean)PBSystemFunctions.IsNull((PBAny)(ls_msg))) {
                ls_msg =new PBString("");
            }
            addr_dets.road_responsibility =ls_msg;
        }
    } else {
        // Address parameters exist, return incomplete
        addr_dets.ws_status =(PBLong)new PBInt(-1);
        // When the counter already exists locally, no external lookup is made; the caller is told
        // to use the address id, which carries the highest matching address_id from the count
        // query.
        addr_dets.ws_message =new PBString("Address ctr already exists in Elrilin, use address id instead");
        addr_dets.address_id =address_count;
    }
    // Every path except the failed login returns here, whether or not the enrichment ran.
    return addr_dets;
}
}
