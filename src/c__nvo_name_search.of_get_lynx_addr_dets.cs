/*
 * Loads the address lines for one client, identified by il_name_ctr, into the dw_addr_list
 * DataWindow through the proptransobj transaction. It first opens a cursor over every property
 * linked to the client through propertyclient and appends one row per property, with a display
 * number and an address string built from unit and street numbers. It then closes the cursor,
 * reads the client's own mailing address with a single select, and appends one more row built the
 * same way. Both kinds of row are tagged prop_sys "L", prop_name from istr_prop_sys_name and
 * order_no 2. Within one call, the property rows come before the client row.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.Interop;

[PBGroup("nvo_name_search", PBGroupType.NonVisual, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public partial class c__nvo_name_search : PBNonVisualObject {


    /// <summary>
    /// Takes no arguments and returns nothing. Its inputs are the instance fields il_name_ctr,
    /// proptransobj and istr_prop_sys_name, and its only output is the rows it writes into
    /// dw_addr_list. It adds rows after any that are already there and does not clear the list, so
    /// calling it twice for the same client adds the rows a second time.
    /// </summary>
    [PBFunction("of_get_lynx_addr_dets", PBModifier.Public, PBFunctionType.Object)]
    public virtual void of_get_lynx_addr_dets() {
        // Holds the SQLCode after each fetch or select. A value of 0 means a row came back; any
        // other value ends the fetch loop or skips the client row.
        PBLong ll_row_no = PBLong.DefaultValue;
        PBLong ll_client = PBLong.DefaultValue;
        PBLong ll_rows = PBLong.DefaultValue;
        PBUnboundedLongArray lla_prop = new PBUnboundedLongArray();
        PBString lstr_property_no = PBString.DefaultValue;
        PBString lstr_prop_unit = PBString.DefaultValue;
        PBString lstr_prop_sfrom = PBString.DefaultValue;
        PBString lstr_prop_sto = PBString.DefaultValue;
        PBString lstr_prop_street = PBString.DefaultValue;
        PBString lstr_prop_type = PBString.DefaultValue;
        PBString lstr_prop_locality = PBString.DefaultValue;
        PBString lstr_prop_postcode = PBString.DefaultValue;
        PBString lstr_addr = PBString.DefaultValue;
        PBString lstr_num_str = PBString.DefaultValue;
        PBString lstr_bag = PBString.DefaultValue;
        PBString lstr_mail_type = PBString.DefaultValue;
        PBString lstr_conf_ind = PBString.DefaultValue;
        DBCursor lds_addrdets = null;
        // The client number is bound between the two pieces of SQL text as the value of pc.client.
        // The distinct and order by return each property once, sorted by street name, street type,
        // locality and then property.
        lds_addrdets = new DBCursor("__DBVARPrefix_c1", new string[2] {"   select distinct p.property,p.unitno,p.streetnofrom,p.streetnoto,s.Name,t.Type,l.locality,l.postcode    from propertys p,streets s,localities l,streettype t,propertyclient pc    where p.streetid = s.id and    s.type = t.id and    s.locality = l.id and    pc.client = ", " and    pc.property = p.property    order by s.name,t.type,l.locality,p.property    "}, new IPBValue[1] {il_name_ctr}, proptransobj);
        if (lds_addrdets == null) {
            lds_addrdets = new DBCursor("__DBVARPrefix_c1", new string[2] { "   select distinct p.property,p.unitno,p.streetnofrom,p.streetnoto,s.Name,t.Type,l.locality,l.postcode    from propertys p,streets s,localities l,streettype t,propertyclient pc    where p.streetid = s.id and    s.type = t.id and    s.locality = l.id and    pc.client = ", " and    pc.property = p.property    order by s.name,t.type,l.locality,p.property    " }, new IPBValue[1] { il_name_ctr }, proptransobj);
        }
        // Opens the cursor; the loop below then pulls rows from it one at a time, moving forward
        // with DBFetchDirection.Next.
        PBSQL.Open(PBSession.CurrentSession.rtthis, lds_addrdets);
        // Set to 0 first so that the while test passes and the first fetch runs.
        ll_row_no = (PBLong)new PBInt(0);
        while ((bool)(ll_row_no == (PBLong)new PBInt(0))) {
            // The fetch targets are packed into a new array on each pass and copied back into the
            // locals straight after the fetch.
            IPBValue[] lva_fetch = new IPBValue[8] {lstr_property_no, lstr_prop_unit, lstr_prop_sfrom, lstr_prop_sto, lstr_prop_street, lstr_prop_type, lstr_prop_locality, lstr_prop_postcode};
            // All eight columns are fetched as strings, including the property number and the
            // street numbers, so numbers arrive as text and are compared as text below.
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_addrdets, new DBStatement(new DBOutputVarInfo[8] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[8] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lva_fetch);
            lstr_property_no = (PBString)lva_fetch[0];
            lstr_prop_unit = (PBString)lva_fetch[1];
            lstr_prop_sfrom = (PBString)lva_fetch[2];
            lstr_prop_sto = (PBString)lva_fetch[3];
            lstr_prop_street = (PBString)lva_fetch[4];
            lstr_prop_type = (PBString)lva_fetch[5];
            lstr_prop_locality = (PBString)lva_fetch[6];
            lstr_prop_postcode = (PBString)lva_fetch[7];
            // This is checked before any fetched value is used. At end of data or on an error the
            // code is nonzero, so that pass writes nothing and the loop stops.
            ll_row_no = proptransobj.SQLCode;
            if ((bool)(ll_row_no == (PBLong)new PBInt(0))) {
                lstr_addr = new PBString("");
                lstr_num_str = new PBString("");
                // Null columns become empty strings so that the comparisons and joins below treat
                // a missing value as blank.
                if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_unit)) {
                    lstr_prop_unit = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_sfrom)) {
                    lstr_prop_sfrom = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_sto)) {
                    lstr_prop_sto = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_street)) {
                    lstr_prop_street = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_type)) {
                    lstr_prop_type = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_locality)) {
                    lstr_prop_locality = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_postcode)) {
                    lstr_prop_postcode = new PBString("");
                }
                // The house number is the "from" number, or the "to" number when "from" is blank.
                // For example, from blank and to 8 gives 8; from 12 and to 16 gives 12.
                if ((bool)(lstr_prop_sfrom == new PBString(""))) {
                    if ((bool)(lstr_prop_sto != new PBString(""))) {
                        lstr_num_str = lstr_prop_sto;
                    } else {
                        lstr_num_str = new PBString("");
                    }
                } else {
                    lstr_num_str = lstr_prop_sfrom;
                }
                // A unit goes in front, followed by a slash: unit 3 with number 12 gives "3/12".
                // With no unit, the address starts with the number alone.
                if ((bool)(lstr_prop_unit != new PBString(""))) {
                    lstr_addr = lstr_prop_unit + new PBString("/") + lstr_num_str;
                } else {
                    lstr_addr = lstr_num_str;
                }
                // The range end is added only when it is not blank and differs from the chosen
                // number. So from blank and to 8 stays "8" rather than "8-8", and from 12 and to
                // 16 becomes "12-16".
                if ((bool)(lstr_prop_sto != new PBString("") & lstr_prop_sto != lstr_num_str)) {
                    lstr_addr = lstr_addr + new PBString("-") + lstr_prop_sto;
                }
                // WordCap turns the first letter of each word to upper case and the rest to lower
                // case. The street type is upper-cased before it is passed to f_rs_get_str_type,
                // and that function's result is word-capped as well.
                lstr_prop_street = PBSystemFunctions.WordCap(lstr_prop_street);
                lstr_prop_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(lstr_prop_type));
                lstr_prop_type = PBSystemFunctions.WordCap(lstr_prop_type);
                lstr_prop_locality = PBSystemFunctions.WordCap(lstr_prop_locality);
                // The target row is one past the current row count, read again on each pass, so
                // every property goes onto its own new trailing row; with 3 rows already in the
                // list, this pass writes row 4. Property rows carry their property number and 0 in
                // both address_id and address_ctr.
                ll_rows = dw_addr_list.RowCount() + (PBLong)new PBInt(1);
                ((PBExtObject)dw_addr_list.Object)[new PBString("house_number"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_num_str;
                ((PBExtObject)dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_addr;
                ((PBExtObject)dw_addr_list.Object)[new PBString("street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_prop_street;
                ((PBExtObject)dw_addr_list.Object)[new PBString("type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_prop_type;
                ((PBExtObject)dw_addr_list.Object)[new PBString("locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_prop_locality;
                ((PBExtObject)dw_addr_list.Object)[new PBString("postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_prop_postcode;
                ((PBExtObject)dw_addr_list.Object)[new PBString("property_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_property_no;
                ((PBExtObject)dw_addr_list.Object)[new PBString("address_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)new PBInt(0);
                ((PBExtObject)dw_addr_list.Object)[new PBString("address_ctr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)new PBInt(0);
                ((PBExtObject)dw_addr_list.Object)[new PBString("conf_ind"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_conf_ind;
                ((PBExtObject)dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)new PBString("L");
                ((PBExtObject)dw_addr_list.Object)[new PBString("prop_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)istr_prop_sys_name;
                ((PBExtObject)dw_addr_list.Object)[new PBString("order_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)new PBInt(2);
            }
        }
        // The cursor is closed before the single select below runs on the same proptransobj
        // transaction.
        PBSQL.Close(PBSession.CurrentSession.rtthis, lds_addrdets);
        // Output targets for the nine selected columns, all read as strings. Because of the inner
        // joins to mailtype and streettype, a client whose mailing type or street type has no
        // match returns no row.
        IPBValue[] lva_select = new IPBValue[9] {lstr_mail_type, lstr_bag, lstr_prop_unit, lstr_prop_sfrom, lstr_prop_sto, lstr_prop_street, lstr_prop_type, lstr_prop_locality, lstr_prop_postcode};
        // Reads the client's own address, with il_name_ctr bound as c.client.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] {"select m.abbrev,c.bagboxno,c.unitno,c.streetnofrom,c.streetnoto,c.streetname,t.type,c.locality,c.postcode     from clients c,mailtype m,streettype t    where c.mailingtype = m.id and    c.streettype = t.id and    c.client = ", "    "}, new IPBValue[1] {il_name_ctr}), new DBOutputVarInfo[9] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[1] {il_name_ctr}, lva_select, new PBDataType[9] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
        lstr_mail_type = (PBString)lva_select[0];
        lstr_bag = (PBString)lva_select[1];
        lstr_prop_unit = (PBString)lva_select[2];
        lstr_prop_sfrom = (PBString)lva_select[3];
        lstr_prop_sto = (PBString)lva_select[4];
        lstr_prop_street = (PBString)lva_select[5];
        lstr_prop_type = (PBString)lva_select[6];
        lstr_prop_locality = (PBString)lva_select[7];
        lstr_prop_postcode = (PBString)lva_select[8];
        // The code is 0 only when the select found a row. Otherwise no client row is added and the
        // method ends.
        ll_row_no = proptransobj.SQLCode;
        if ((bool)(ll_row_no == (PBLong)new PBInt(0))) {
            lstr_addr = new PBString("");
            lstr_num_str = new PBString("");
            // The same null-to-empty step as for property rows, also covering the mail type and
            // the bag or box number.
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_mail_type)) {
                lstr_mail_type = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_bag)) {
                lstr_bag = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_unit)) {
                lstr_prop_unit = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_sfrom)) {
                lstr_prop_sfrom = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_sto)) {
                lstr_prop_sto = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_street)) {
                lstr_prop_street = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_type)) {
                lstr_prop_type = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_locality)) {
                lstr_prop_locality = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_prop_postcode)) {
                lstr_prop_postcode = new PBString("");
            }
            // With no "from" number, the line is built from the mail type abbreviation and the bag
            // or box number joined by a space, so "PO" and "45" give "PO 45", and the house number
            // stays empty. If either part is blank, the address text is empty, but the row is
            // still written with street, locality and postcode.
            if ((bool)(lstr_prop_sfrom == new PBString(""))) {
                if ((bool)(lstr_mail_type != new PBString("") & lstr_bag != new PBString(""))) {
                    lstr_addr = lstr_mail_type + new PBString(" ") + lstr_bag;
                    lstr_num_str = new PBString("");
                } else {
                    lstr_addr = new PBString("");
                }
            } else {
                // As for the property rows, a "from" number without a unit starts the line. For
                // example, from 12, to 16, no unit gives "12-16". Unit 3, from 12, to 16 gives
                // "3/12-16".
                if ((bool)(lstr_prop_unit != new PBString(""))) {
                    lstr_addr = lstr_prop_unit + new PBString("/") + lstr_prop_sfrom;
                } else {
                    lstr_addr = lstr_prop_sfrom;
                }
                // Unlike property rows, the house number here is only ever "from", and "-to" is
                // added whenever "to" is not blank, even when it equals "from": from 12 and to 12
                // gives "12-12".
                lstr_num_str = lstr_prop_sfrom;
                if ((bool)(lstr_prop_sto != new PBString(""))) {
                    lstr_addr = lstr_addr + new PBString("-") + lstr_prop_sto;
                }
            }
            // Street, type and locality get the same case formatting and type lookup as the
            // property rows.
            lstr_prop_street = PBSystemFunctions.WordCap(lstr_prop_street);
            lstr_prop_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(lstr_prop_type));
            lstr_prop_type = PBSystemFunctions.WordCap(lstr_prop_type);
            lstr_prop_locality = PBSystemFunctions.WordCap(lstr_prop_locality);
            // The client row goes after all the property rows. It has a blank property_no, and
            // address_ctr holds the client number where property rows hold 0.
            ll_rows = dw_addr_list.RowCount() + (PBLong)new PBInt(1);
            ((PBExtObject)dw_addr_list.Object)[new PBString("house_number"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_num_str;
            ((PBExtObject)dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_addr;
            ((PBExtObject)dw_addr_list.Object)[new PBString("street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_prop_street;
            ((PBExtObject)dw_addr_list.Object)[new PBString("type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_prop_type;
            ((PBExtObject)dw_addr_list.Object)[new PBString("locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_prop_locality;
            ((PBExtObject)dw_addr_list.Object)[new PBString("postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_prop_postcode;
            ((PBExtObject)dw_addr_list.Object)[new PBString("property_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)new PBString("");
            ((PBExtObject)dw_addr_list.Object)[new PBString("address_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)new PBInt(0);
            ((PBExtObject)dw_addr_list.Object)[new PBString("address_ctr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)il_name_ctr;
            ((PBExtObject)dw_addr_list.Object)[new PBString("conf_ind"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)lstr_conf_ind;
            ((PBExtObject)dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)new PBString("L");
            ((PBExtObject)dw_addr_list.Object)[new PBString("prop_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)istr_prop_sys_name;
            ((PBExtObject)dw_addr_list.Object)[new PBString("order_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] {ll_rows})] = (PBAny)new PBInt(2);
            lla_prop[lla_prop.Extend((int)ll_rows)] = ll_client;
        }
    }
}
