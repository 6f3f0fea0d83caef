/*
 * Looks up one address for a web-service caller and returns it as an address summary, but only
 * after checking the caller's login. The address comes from one of two places. A positive id reads
 * a row straight from sr_new_address; otherwise house number, street, type and locality are
 * matched against the same table, newest id first. An optional property search can replace the
 * property number and supply a match count. The address text is then turned into street, type and
 * locality codes, which pick the sr_street_detail row covering the house number, and
 * code-description lookups turn that row's road codes into text.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{
    /// <summary>
    /// Returns a summary on every path. When the login fails, the summary carries only the status
    /// and message from the login check.
    /// </summary>
    [PBFunction("ws_get_address", PBModifier.None, PBFunctionType.Function)]
    public virtual c__address_summary ws_get_address(PBString user_id, PBString password, PBLong address_id, PBString house_no, PBString street_name, PBString street_type, PBString locality_name, PBBoolean search_property)
    {
        // Locals start at PowerBuilder default values, and the summary is filled from them only at
        // the end. A field that a path never sets reaches the caller with its default; for
        // example, property_count keeps its default unless search_property is true.
        PBLong ws_status = PBLong.DefaultValue;
        PBLong ret_address_id = PBLong.DefaultValue;
        PBLong property_count = PBLong.DefaultValue;
        PBLong house_num = PBLong.DefaultValue;
        PBString ret_street_type = PBString.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBString ret_house_no = PBString.DefaultValue;
        PBString house_suffix = PBString.DefaultValue;
        PBString ret_street_name = PBString.DefaultValue;
        PBString ret_locality = PBString.DefaultValue;
        PBString property_no = PBString.DefaultValue;
        PBString postcode = PBString.DefaultValue;
        PBString sys_property = PBString.DefaultValue;
        PBString road_resp_code = PBString.DefaultValue;
        PBString road_type_code = PBString.DefaultValue;
        PBString road_responsibility = PBString.DefaultValue;
        PBString road_type = PBString.DefaultValue;
        PBString street_code = PBString.DefaultValue;
        PBString type_code = PBString.DefaultValue;
        PBString locality_code = PBString.DefaultValue;
        PBString detail_road_type_code = PBString.DefaultValue;
        PBString detail_road_resp_code = PBString.DefaultValue;
        PBString code_desc = PBString.DefaultValue;
        PBString locality_postcode = PBString.DefaultValue;
        PBString group_code = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        // Only the summary is returned. The other objects are working values for the login check,
        // the property search and the code-description lookups.
        c__address_summary summary = (c__address_summary) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_summary));
        c__login_result result = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__st_rs_addr_help help = (c__st_rs_addr_help) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_addr_help));
        c__st_rs_prop_retn retn = (c__st_rs_prop_retn) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_prop_retn));
        c__st_rs_code_ret ret = (c__st_rs_code_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        c__nvo_name_search search = null;
        DBCursor cursor = null;
        // The login result is cloned, so validated, ws_status and ws_message are read from a copy
        // of what the login check returned.
        result = (c__login_result) PBSystemFunctions.PBClone((PBPowerObject) c__f_check_login.f_check_login(user_id, password));
        validated = result.validated;
        ws_status = result.ws_status;
        ws_message = result.ws_message;
        // On a failed login no database work is done, and the summary holds just the status and
        // message.
        if ((bool) (validated == new PBBoolean(false)))
        {
            summary.ws_status = ws_status;
            summary.ws_message = ws_message;
        }
        else
        {
            // ret_address_id starts as the caller's id. On the name path each cursor fetch
            // overwrites it with the fetched row's id.
            ret_address_id = address_id;
            // Only an id greater than zero reads the address directly. An id of 0 or below falls
            // to the name search, which uses house_no, street_name, street_type and locality_name.
            if ((bool) (address_id > (PBLong) new PBInt(0)))
            {
                // The array order must match the select's column order: house_number goes to
                // ret_house_no, house_no_suffix to house_suffix, and so on through road_type_code.
                // Each value is copied back out of the array after the select.
                IPBValue[] addressValues = new IPBValue[] { ret_house_no, house_suffix, ret_street_name, ret_street_type, ret_locality, property_no, postcode, road_resp_code, road_type_code };
                DBStatement addressStatement = new DBStatement(new DBStatement(new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name,property_no,postcode,road_resp_code,road_type_code     from sr_new_address    where address_id = ", " " }, new IPBValue[] { address_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
                PBSQL.Select(PBSession.CurrentSession.rtthis, addressStatement, new IPBValue[] { address_id }, addressValues, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ret_house_no = (PBString) addressValues[0];
                house_suffix = (PBString) addressValues[1];
                ret_street_name = (PBString) addressValues[2];
                ret_street_type = (PBString) addressValues[3];
                ret_locality = (PBString) addressValues[4];
                property_no = (PBString) addressValues[5];
                postcode = (PBString) addressValues[6];
                road_resp_code = (PBString) addressValues[7];
                road_type_code = (PBString) addressValues[8];
            }
            else
            {
                // A null house number becomes empty text, and the check after the lookup turns
                // that into a house_num of 0.
                ret_house_no = house_no;
                if ((bool) PBSystemFunctions.IsNull((PBAny) ret_house_no))
                {
                    ret_house_no = new PBString("");
                }
                ret_street_name = street_name;
                ret_street_type = street_type;
                ret_locality = locality_name;
                // Street, type and locality are compared without regard to case, and rows come
                // highest address_id first. The house number is compared as given.
                cursor = new DBCursor("__DBVARPrefix_c1", new string[] { "select address_id,property_no,house_no_suffix,postcode,road_resp_code,road_type_code from sr_new_address    where house_number = ", "    and upper (street_name)= upper (", ")   and upper (type_name)= upper (", ")   and upper (locality_name)= upper (", ")   order by address_id desc " }, new IPBValue[] { ret_house_no, street_name, street_type, locality_name }, c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(PBSession.CurrentSession.rtthis, cursor);
                // Fetches until the current row has a non-empty property number or SQLCode is no
                // longer 0. For example, if ids 90 and 85 match and only 85 has a property number,
                // the loop stops holding row 85's values.
                do
                {
                    // Each pass binds the current locals into the array and copies the fetched
                    // values back, so the locals hold the latest row read.
                    IPBValue[] rowValues = new IPBValue[] { ret_address_id, property_no, house_suffix, postcode, road_resp_code, road_type_code };
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration) cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, rowValues);
                    ret_address_id = (PBLong) rowValues[0];
                    property_no = (PBString) rowValues[1];
                    house_suffix = (PBString) rowValues[2];
                    postcode = (PBString) rowValues[3];
                    road_resp_code = (PBString) rowValues[4];
                    road_type_code = (PBString) rowValues[5];
                    if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)) && (bool) !(PBSystemFunctions.IsNull((PBAny) property_no) | property_no == new PBString("")))
                    {
                        break;
                    }
                }
                while ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)));
                // The cursor is closed whether the loop stopped on a row with a property number or
                // on a non-zero SQLCode.
                PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration) cursor);
            }
            // house_num is the numeric house number used in the range match. An empty or null
            // house number gives 0, which later selects the street-wide detail row whose ranges
            // are all zero.
            if ((bool) (PBSystemFunctions.IsNull((PBAny) ret_house_no) | ret_house_no == new PBString("")))
            {
                house_num = (PBLong) new PBInt(0);
            }
            else
            {
                house_num = PBSystemFunctions.Long((PBAny) ret_house_no);
            }
            // When search_property is true, the search result replaces any property number found
            // by the address lookup.
            if ((bool) (search_property == new PBBoolean(true)))
            {
                search = (c__nvo_name_search) this.CreateInstance(typeof(c__nvo_name_search));
                IPBValue[] parameterValues = new IPBValue[] { sys_property };
                // The sys_property setting read from sr_parameters is passed to the search
                // together with the address help structure.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select sys_property     from sr_parameters " }, (IPBValue[]) null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[]) null, parameterValues, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                sys_property = (PBString) parameterValues[0];
                // The search is built from the caller's own arguments, not from values read for
                // address_id. The house number is converted to a long and stored in an int field.
                help.s_house_no = (PBInt) PBSystemFunctions.Long((PBAny) house_no);
                help.s_street = street_name;
                help.s_type = street_type;
                help.s_locality = locality_name;
                retn = (c__st_rs_prop_retn) PBSystemFunctions.PBClone((PBPowerObject) search.of_get_property_no_2(help, sys_property));
                property_count = retn.s_count;
                property_no = retn.s_ass_id;
                // With more than one match only the count is returned. For example, a count of 3
                // gives property_count 3 and an empty property_no.
                if ((bool) (property_count > (PBLong) new PBInt(1)))
                {
                    property_no = new PBString("");
                }
            }
            // The street, type and locality codes come from the address's street name, type and
            // locality (the caller's arguments when searching by name), and the text is matched without regard to case.
            IPBValue[] streetValues = new IPBValue[] { street_code };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select street_code     from sr_unique_street    where upper (street_name)= upper (", ")" }, new IPBValue[] { ret_street_name }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ret_street_name }, streetValues, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            street_code = (PBString) streetValues[0];
            IPBValue[] typeValues = new IPBValue[] { type_code };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select type_code     from sr_street_type    where upper (type_name)= upper (", ")" }, new IPBValue[] { ret_street_type }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ret_street_type }, typeValues, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            type_code = (PBString) typeValues[0];
            // The locality row also supplies a postcode, which is used below only when the address
            // itself had none.
            IPBValue[] localityValues = new IPBValue[] { locality_code, locality_postcode };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select locality_code,postcode     from sr_locality    where upper (locality_name)= upper (", ")" }, new IPBValue[] { ret_locality }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ret_locality }, localityValues, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            locality_code = (PBString) localityValues[0];
            locality_postcode = (PBString) localityValues[1];
            // An empty or null address postcode falls back to the locality's postcode, so a name
            // search that matched no row can still return one.
            if ((bool) (PBSystemFunctions.IsNull((PBAny) postcode) | postcode == new PBString("")))
            {
                postcode = locality_postcode;
            }
            // The street detail lookup runs only when all three codes are non-empty. Otherwise
            // road_responsibility, road_type and the group code keep their defaults in the
            // summary.
            if ((bool) (street_code != new PBString("") & type_code != new PBString("") & locality_code != new PBString("")))
            {
                // A house number of 0 picks the detail row whose four range columns are all zero.
                if ((bool) (house_num == (PBLong) new PBInt(0)))
                {
                    IPBValue[] detailValues = new IPBValue[] { detail_road_type_code, detail_road_resp_code, group_code };
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ", "    and type_code = ", "    and locality_code = ", "    and range_odd_low = 0    and range_odd_high = 0    and range_even_low = 0    and range_even_high = 0 " }, new IPBValue[] { street_code, type_code, locality_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { street_code, type_code, locality_code }, detailValues, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                    detail_road_type_code = (PBString) detailValues[0];
                    detail_road_resp_code = (PBString) detailValues[1];
                    group_code = (PBString) detailValues[2];
                }
                else
                {
                    IPBValue[] detailValues = new IPBValue[] { detail_road_type_code, detail_road_resp_code, group_code };
                    // An odd house number must fall inside the odd range and an even one inside
                    // the even range.
                    PBLong parity = (PBLong) PBSystemFunctions.Mod(house_num, (PBLong) new PBInt(2));
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ", "    and type_code = ", "    and locality_code = ", "    and ((", " = 1 and ", " >= range_odd_low and ", " <= range_odd_high)   or (", " = 0 and ", " >= range_even_low and ", " <= range_even_high))" }, new IPBValue[] { street_code, type_code, locality_code, parity, house_num, house_num, parity, house_num, house_num }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { street_code, type_code, locality_code, parity, house_num, house_num, parity, house_num, house_num }, detailValues, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                    detail_road_type_code = (PBString) detailValues[0];
                    detail_road_resp_code = (PBString) detailValues[1];
                    group_code = (PBString) detailValues[2];
                }
                // One ret object serves three lookups: code number 15 with the road responsibility
                // code, 14 with the road type code and 13 with the group code. s_code_no and
                // s_key1 are both overwritten before each call, so each lookup sees only its own
                // key.
                ret.s_code_no = new PBInt(15);
                ret.s_key1 = detail_road_resp_code;
                code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(ret);
                road_responsibility = code_desc;
                // code_desc is reset to empty before the next lookup reuses it.
                code_desc = new PBString("");
                ret.s_code_no = new PBInt(14);
                ret.s_key1 = detail_road_type_code;
                code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(ret);
                road_type = code_desc;
                code_desc = new PBString("");
                ret.s_code_no = new PBInt(13);
                ret.s_key1 = group_code;
                code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(ret);
            }
            // On the id path address_id is the caller's id. On the name path it is the id of the
            // last row fetched.
            summary.address_id = ret_address_id;
            summary.house_number = ret_house_no;
            summary.house_suffix = house_suffix;
            summary.street_name = ret_street_name;
            summary.street_type = ret_street_type;
            summary.locality = ret_locality;
            summary.property_no = property_no;
            summary.postcode = postcode;
            summary.road_responsibility = road_responsibility;
            summary.road_type = road_type;
            summary.property_count = property_count;
            // area_group receives the group code from sr_street_detail itself, not a description
            // of it.
            summary.area_group = group_code;
        }
        return summary;
    }
}
