/*
 * Saves the map points, names, addresses and facilities held in this object's instance arrays for
 * request il_req_id, then records which of them are the request's main name, address and location.
 * Points are written first. Each non-blank name is then either kept by its positive id or created
 * through of_new_name, and its stored contact details are compared with the entered ones; when
 * they differ, the row is updated, committed and audited. Addresses follow: facility entries are
 * linked directly, and other entries are created through of_new_address when they have no id and
 * collected for linking. Finally every kept name is inserted into sr_req_names and linked in
 * sr_name_addrs to each collected address it is not yet linked to.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.Interop;
using Sybase.PowerBuilder.DB;

public partial class c__n_elrilin_addrequest : PBNonVisualObject {

    [PBFunction(
    "of_process_nas", 
    PBModifier.Protected,
    PBFunctionType.Instance)]
    private void of_process_nas() {
        // name_ctr_max counts the names kept so far and is the index used to grow
        // insert_array_name and insert_array_name_type together.
        PBLong name_ctr = PBLong.DefaultValue, name_ctr_max = PBLong.DefaultValue;
        // insert_array_name and insert_array_name_type are parallel lists of kept name ids and
        // their types; insert_array_name_id collects address ids to link to names.
        PBUnboundedLongArray insert_array_name = new PBUnboundedLongArray(), insert_array_name_id = new PBUnboundedLongArray();
        PBLong ctr = PBLong.DefaultValue, ctr_max = PBLong.DefaultValue, addr_idx = PBLong.DefaultValue;
        PBLong ctr_index = PBLong.DefaultValue;
        PBLong name_id = PBLong.DefaultValue, found_name_id = PBLong.DefaultValue, req_id = PBLong.DefaultValue;
        PBLong address_id = PBLong.DefaultValue, sqlcode = PBLong.DefaultValue, address_ctr_max = PBLong.DefaultValue, facility_id = PBLong.DefaultValue;
        PBUnboundedStringArray insert_array_name_type = new PBUnboundedStringArray();
        // new_name_id, new_addr_id and new_loc_id start at 0 and take the first id of the default
        // name, address or location type; 0 means none was found yet.
        PBLong new_name_id = PBLong.DefaultValue, new_loc_id = PBLong.DefaultValue, new_addr_id = PBLong.DefaultValue, fac_addr_count = PBLong.DefaultValue;
        // The wk_sr_ strings receive the contact details stored in sr_new_name for the current
        // name, so they can be compared with the entered sl_ values.
        PBString sl_surname = PBString.DefaultValue, sl_given = PBString.DefaultValue, sl_init = PBString.DefaultValue, sl_title = PBString.DefaultValue, sl_phone = PBString.DefaultValue, sl_work = PBString.DefaultValue, sl_mobile = PBString.DefaultValue, sl_fax = PBString.DefaultValue, sl_email = PBString.DefaultValue, sl_comp = PBString.DefaultValue, sl_nme_typ = PBString.DefaultValue, wk_sr_tel = PBString.DefaultValue, wk_sr_work = PBString.DefaultValue, wk_sr_mob = PBString.DefaultValue, wk_sr_email = PBString.DefaultValue, wk_sr_comp = PBString.DefaultValue, wk_off_code = PBString.DefaultValue, sl_x = PBString.DefaultValue, sl_y = PBString.DefaultValue, hno = PBString.DefaultValue, h_suffix = PBString.DefaultValue, strt = PBString.DefaultValue, strt_typ = PBString.DefaultValue, locn = PBString.DefaultValue, pcde = PBString.DefaultValue, desc = PBString.DefaultValue, sl_type = PBString.DefaultValue, ls_status = PBString.DefaultValue;
        PBString addr_extra_1 = PBString.DefaultValue, addr_extra_2 = PBString.DefaultValue, wk_officer = PBString.DefaultValue, wk_name_id = PBString.DefaultValue;
        // is_changed turns true when any compared contact field differs from the stored one, which
        // triggers the update and audit.
        PBBoolean is_changed = PBBoolean.DefaultValue;

        req_id = il_req_id;
        new_name_id = (PBLong)new PBInt(0);
        // ls_status is passed unchanged as the status of every request address row written below.
        ls_status = new PBString("A");

        ctr = (PBLong)new PBInt(1);
        // Each point's y, address and description are read at the same index as its x, so
        // istr_point_y, istr_point_addr and istr_point_desc need at least as many entries as
        // istr_point_x.
        for (; (bool)(ctr <= PBSystemFunctions.UpperBound((PBAny)(PBArray)istr_point_x)); ctr = ctr + (PBLong)1)
        {
            this.wf_write_req_point(req_id, (PBString)(object)((PBArray)istr_point_x)[ctr], (PBString)(object)((PBArray)istr_point_y)[ctr], (PBString)(object)((PBArray)istr_point_addr)[ctr], (PBString)(object)((PBArray)istr_point_desc)[ctr]);
        }

        // The surname array sets the loop length; the other name arrays, il_name_ctr, il_name_id
        // and istr_off_code are read at the same index.
        ctr_max = PBSystemFunctions.UpperBound((PBAny)(PBArray)istr_surname);
        ctr = (PBLong)new PBInt(1);
        for (; (bool)(ctr <= ctr_max); ctr = ctr + (PBLong)1)
        {
            sl_surname = (PBString)(object)((PBArray)istr_surname)[ctr];
            sl_given = (PBString)(object)((PBArray)istr_given)[ctr];
            sl_init = (PBString)(object)((PBArray)istr_init)[ctr];
            sl_title = (PBString)(object)((PBArray)istr_title)[ctr];
            sl_phone = (PBString)(object)((PBArray)istr_phone)[ctr];
            sl_work = (PBString)(object)((PBArray)istr_work)[ctr];
            sl_mobile = (PBString)(object)((PBArray)istr_mobile)[ctr];
            sl_fax = (PBString)(object)((PBArray)istr_fax)[ctr];
            sl_email = (PBString)(object)((PBArray)istr_email)[ctr];
            sl_comp = (PBString)(object)((PBArray)istr_company)[ctr];
            sl_nme_typ = (PBString)(object)((PBArray)istr_name_type)[ctr];
            name_ctr = (PBLong)(object)((PBArray)il_name_ctr)[ctr];
            name_id = (PBLong)(object)((PBArray)il_name_id)[ctr];
            wk_off_code = (PBString)(object)((PBArray)istr_off_code)[ctr];
            // Null text fields become empty strings, so the blank test and the later comparisons
            // with stored values treat null and empty alike.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)sl_surname))) {
                sl_surname = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)sl_given))) {
                sl_given = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)sl_init))) {
                sl_init = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)sl_title))) {
                sl_title = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)sl_phone))) {
                sl_phone = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)sl_work))) {
                sl_work = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)sl_mobile))) {
                sl_mobile = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)sl_fax))) {
                sl_fax = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)sl_email))) {
                sl_email = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)sl_comp))) {
                sl_comp = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)wk_off_code))) {
                wk_off_code = new PBString("");
            }
            // A name is processed only if at least one of the ten text fields is non-empty;
            // wk_off_code does not count toward this test.
            if (!(bool)(((((((((((sl_surname == new PBString("")) & (sl_given == new PBString(""))) & (sl_init == new PBString(""))) & (sl_title == new PBString(""))) & (sl_phone == new PBString(""))) & (sl_work == new PBString(""))) & (sl_mobile == new PBString(""))) & (sl_fax == new PBString(""))) & (sl_email == new PBString(""))) & (sl_comp == new PBString(""))))) {
                // A positive name_id is an existing name and is kept as it is; otherwise
                // of_new_name supplies the id.
                if ((bool)(name_id > (PBLong)new PBInt(0))) {
                    name_ctr_max = name_ctr_max + (PBLong)new PBInt(1);
                    ((PBArray)insert_array_name)[((PBUnboundedArray)insert_array_name).Extend((int)name_ctr_max)] = (object)name_id;
                    ((PBArray)insert_array_name_type)[((PBUnboundedArray)insert_array_name_type).Extend((int)name_ctr_max)] = (object)sl_nme_typ;
                    // Only the first kept name whose type equals istr_def_ntype becomes
                    // new_name_id; later matches fail the zero check.
                    if (((bool)(sl_nme_typ == istr_def_ntype)) & (bool)(new_name_id == (PBLong)new PBInt(0))) {
                        new_name_id = name_id;
                    }
                }
                else {
                    // of_new_name gets the current name_id, the entered details, the name counter
                    // and the officer code, and its return value replaces name_id for the rest of
                    // this iteration.
                    name_id = (PBLong)(object)this.of_new_name(name_id, sl_surname, sl_given, sl_init, sl_title, sl_phone, sl_work, sl_mobile, sl_fax, sl_email, sl_comp, name_ctr, wk_off_code);
                    name_ctr_max = name_ctr_max + (PBLong)new PBInt(1);
                    ((PBArray)insert_array_name)[((PBUnboundedArray)insert_array_name).Extend((int)name_ctr_max)] = (object)name_id;
                    ((PBArray)insert_array_name_type)[((PBUnboundedArray)insert_array_name_type).Extend((int)name_ctr_max)] = (object)sl_nme_typ;
                    if (((bool)(sl_nme_typ == istr_def_ntype)) & (bool)(new_name_id == (PBLong)new PBInt(0))) {
                        new_name_id = name_id;
                    }
                }
            }
            else {
                // A fully blank name is skipped, so it is neither kept nor checked against
                // sr_new_name.
                continue;
            }

            // The five output slots are passed to the select so it can fill them with the stored
            // columns; they are copied back into the wk_sr_ strings afterwards.
            IPBValue[] sr_values = new IPBValue[5];
            sr_values[0] = wk_sr_tel;
            sr_values[1] = wk_sr_work;
            sr_values[2] = wk_sr_mob;
            sr_values[3] = wk_sr_email;
            sr_values[4] = wk_sr_comp;
            // The SQL text is split around the placeholder, and name_id is bound between the
            // fragments.
            DBStatement name_stmt = new DBStatement(
                new string[] {
                    "select telephone,work_phone,mobile_no,email_address,company_name " +
                    "    from sr_new_name" +
                    "    where name_id = ",
                    " " },
                new IPBValue[] { name_id });
            // The wrapper declares five output columns, matching the five selected fields and the
            // five slots in sr_values.
            DBStatement name_query = new DBStatement(name_stmt, new DBOutputVarInfo[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false) });
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                         name_query,
                         new IPBValue[] { name_id },
                         sr_values,
                         new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
                         c__traveller.GetCurrentApplication().sqlca);
            wk_sr_tel = (PBString)(object)sr_values[0];
            wk_sr_work = (PBString)(object)sr_values[1];
            wk_sr_mob = (PBString)(object)sr_values[2];
            wk_sr_email = (PBString)(object)sr_values[3];
            wk_sr_comp = (PBString)(object)sr_values[4];
            // Stored nulls become empty strings so that a null column and an empty entry compare
            // equal.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)wk_sr_tel))) {
                wk_sr_tel = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)wk_sr_work))) {
                wk_sr_work = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)wk_sr_mob))) {
                wk_sr_mob = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)wk_sr_email))) {
                wk_sr_email = new PBString("");
            }
            if ((bool)(PBSystemFunctions.IsNull((PBAny)wk_sr_comp))) {
                wk_sr_comp = new PBString("");
            }
            // The checks run in order telephone, work phone, mobile, email, company, and each
            // later check runs only while is_changed is still false.
            if ((bool)(sl_phone != wk_sr_tel)) {
                is_changed = new PBBoolean(true);
            }
            if ((bool)(is_changed == new PBBoolean(false))) {
                if ((bool)(sl_work != wk_sr_work)) {
                    is_changed = new PBBoolean(true);
                }
            }
            if ((bool)(is_changed == new PBBoolean(false))) {
                if ((bool)(sl_mobile != wk_sr_mob)) {
                    is_changed = new PBBoolean(true);
                }
            }
            if ((bool)(is_changed == new PBBoolean(false))) {
                if ((bool)(sl_email != wk_sr_email)) {
                    is_changed = new PBBoolean(true);
                }
            }
            if ((bool)(is_changed == new PBBoolean(false))) {
                if ((bool)(sl_comp != wk_sr_comp)) {
                    is_changed = new PBBoolean(true);
                }
            }
            if ((bool)(is_changed == new PBBoolean(true))) {
                // AutoCommit is switched off so the update is kept only by the explicit commit
                // below, or undone by the rollback.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                IPBValue[] update_values = new IPBValue[] {
                    sl_phone,
                    sl_work,
                    sl_mobile,
                    sl_email,
                    sl_comp,
                    name_id };
                // The six values are bound between the fragments in order: the five contact fields
                // in the set clause, then name_id in the where clause.
                DBStatement update_stmt = new DBStatement(
                    new string[] {
                        "update sr_new_name" +
                        "    set telephone = ",
                        ",   work_phone = ",
                        ",   mobile_no = ",
                        ",   email_address = ",
                        ",   company_name = ",
                        "    where name_id = ",
                        " " },
                    update_values);
                PBSQL.Update(PBSession.CurrentSession.rtthis,
                             update_stmt,
                             new IPBValue[] {
                                 sl_phone,
                                 sl_work,
                                 sl_mobile,
                                 sl_email,
                                 sl_comp,
                                 name_id },
                             c__traveller.GetCurrentApplication().sqlca);

                // SQLCode 0 means the update succeeded; it is then committed and each changed
                // field is audited.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    wk_officer = istr_inp_officer;
                    // The audit entry takes the name id as a string; for example, id 42 becomes
                    // "42".
                    wk_name_id = PBSystemFunctions.String((PBAny)name_id);
                    // Each audit entry records officer, "NAME", "DETAIL", the field label, "M",
                    // the name id, the stored value and the entered value; company name changes
                    // are updated but get no audit entry.
                    if ((bool)(wk_sr_tel != sl_phone)) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref wk_officer, new PBString("NAME"), new PBString("DETAIL"), new PBString("TELEPHONE"), new PBString("M"), wk_name_id, wk_sr_tel, sl_phone);
                    }
                    if ((bool)(wk_sr_mob != sl_mobile)) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref wk_officer, new PBString("NAME"), new PBString("DETAIL"), new PBString("MOBILE NO"), new PBString("M"), wk_name_id, wk_sr_mob, sl_mobile);
                    }
                    if ((bool)(wk_sr_work != sl_work)) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref wk_officer, new PBString("NAME"), new PBString("DETAIL"), new PBString("WORK PHONE"), new PBString("M"), wk_name_id, wk_sr_work, sl_work);
                    }
                    if ((bool)(wk_sr_email != sl_email)) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref wk_officer, new PBString("NAME"), new PBString("DETAIL"), new PBString("EMAIL ADDRESS"), new PBString("M"), wk_name_id, wk_sr_email, sl_email);
                    }
                }
                else {
                    // Any non-zero SQLCode rolls the update back, so sr_new_name keeps its stored
                    // values and no audit entries are written.
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
            }
        }

        ((PBArray)il_name_id).AssignFrom((PBArray)insert_array_name);
        // If no kept name had the default name type, the first kept name becomes the main name;
        // for example, kept ids [15, 22] with no default-type match give new_name_id 15.
        if ((bool)((PBSystemFunctions.UpperBound((PBAny)(PBArray)insert_array_name) >= (PBLong)new PBInt(1)) & (new_name_id == (PBLong)new PBInt(0)))) {
            new_name_id = (PBLong)(object)((PBArray)insert_array_name)[(PBLong)new PBInt(1)];
        }
        new_loc_id = (PBLong)new PBInt(0);
        // ctr is reused here to count the entries of insert_array_name_id, the addresses to be
        // linked to names.
        ctr = (PBLong)new PBInt(0);
        // istr_house_no sets the address loop length; the other address arrays, il_address_ctr,
        // il_facility_id and il_address_id are read at the same index.
        ctr_max = PBSystemFunctions.UpperBound((PBAny)(PBArray)istr_house_no);
        addr_idx = (PBLong)new PBInt(1);
        for (; (bool)(addr_idx <= ctr_max); addr_idx = addr_idx + (PBLong)1)
        {
            hno = (PBString)(object)((PBArray)istr_house_no)[addr_idx];
            h_suffix = (PBString)(object)((PBArray)istr_house_suff)[addr_idx];
            strt = (PBString)(object)((PBArray)istr_street)[addr_idx];
            strt_typ = (PBString)(object)((PBArray)istr_street_type)[addr_idx];
            locn = (PBString)(object)((PBArray)istr_locality)[addr_idx];
            pcde = (PBString)(object)((PBArray)istr_pcode)[addr_idx];
            desc = (PBString)(object)((PBArray)istr_addr_desc)[addr_idx];
            sl_type = (PBString)(object)((PBArray)istr_addr_type)[addr_idx];
            sl_x = (PBString)(object)((PBArray)istr_x)[addr_idx];
            sl_y = (PBString)(object)((PBArray)istr_y)[addr_idx];
            name_ctr = (PBLong)(object)((PBArray)il_address_ctr)[addr_idx];
            facility_id = (PBLong)(object)((PBArray)il_facility_id)[addr_idx];
            address_id = (PBLong)(object)((PBArray)il_address_id)[addr_idx];
            // An entry is skipped only when all its text fields are empty and both facility_id and
            // address_id are 0; a non-zero id alone is enough to process it.
            if (!(bool)((((((((((((hno == new PBString("")) & (h_suffix == new PBString(""))) & (strt == new PBString(""))) & (strt_typ == new PBString(""))) & (locn == new PBString(""))) & (pcde == new PBString(""))) & (desc == new PBString(""))) & (addr_extra_1 == new PBString(""))) & (addr_extra_2 == new PBString(""))) & (facility_id == (PBLong)new PBInt(0))) & (address_id == (PBLong)new PBInt(0))))) {
                // A non-zero facility_id takes the facility path: its address, if any, is written
                // to the request but not collected for name linking.
                if ((bool)(facility_id != (PBLong)new PBInt(0))) {
                    if ((bool)(address_id != (PBLong)new PBInt(0))) {
                        if (((bool)(sl_type == istr_def_atype)) & (bool)(new_addr_id == (PBLong)new PBInt(0))) {
                            new_addr_id = address_id;
                        }
                        if (((bool)(sl_type == istr_def_ltype)) & (bool)(new_loc_id == (PBLong)new PBInt(0))) {
                            new_loc_id = address_id;
                        }
                        this.of_write_req_addr(req_id, address_id, sl_type, ls_status, desc);
                    }
                    // The facility is linked to the request with 0 as the third argument, whether
                    // or not it has an address id.
                    this.wf_write_req_fac(req_id, facility_id, (PBLong)new PBInt(0));
                }
                else {
                    // An entry with no address id, whether 0 or null, gets one from
                    // of_new_address, starting from id 0 and a facility address count of 0.
                    if ((bool)((address_id == (PBLong)new PBInt(0)) | (PBSystemFunctions.IsNull((PBAny)address_id)))) {
                        address_id = (PBLong)new PBInt(0);
                        fac_addr_count = (PBLong)new PBInt(0);
                        address_id = (PBLong)(object)this.of_new_address(address_id, fac_addr_count, hno, h_suffix, strt, strt_typ, locn, pcde, addr_extra_1, addr_extra_2, sl_x, sl_y, name_ctr);
                    }
                    // Addresses of the default location type are not collected, so they are never
                    // linked to names in sr_name_addrs.
                    if ((bool)(sl_type != istr_def_ltype)) {
                        ctr = ctr + (PBLong)new PBInt(1);
                        ((PBArray)insert_array_name_id)[((PBUnboundedArray)insert_array_name_id).Extend((int)ctr)] = (object)address_id;
                    }
                    // As with names, the first address of the default address type becomes
                    // new_addr_id and the first of the default location type becomes new_loc_id.
                    if (((bool)(sl_type == istr_def_atype)) & (bool)(new_addr_id == (PBLong)new PBInt(0))) {
                        new_addr_id = address_id;
                    }
                    if (((bool)(sl_type == istr_def_ltype)) & (bool)(new_loc_id == (PBLong)new PBInt(0))) {
                        new_loc_id = address_id;
                    }
                    // The address is written to the request with its type, status "A" and
                    // description, whether it was found or newly created.
                    this.of_write_req_addr(req_id, address_id, sl_type, ls_status, desc);
                }
            }
        }

        // address_ctr_max holds the number of kept names, which sets how many times the outer loop
        // runs.
        address_ctr_max = PBSystemFunctions.UpperBound((PBAny)(PBArray)insert_array_name);
        ctr_index = (PBLong)new PBInt(0);
        while ((bool)(ctr_index < address_ctr_max))
        {
            ctr_index = ctr_index + (PBLong)new PBInt(1);
            name_id = (PBLong)(object)((PBArray)insert_array_name)[ctr_index];
            sl_nme_typ = (PBString)(object)((PBArray)insert_array_name_type)[ctr_index];
            // Each request-name insert runs with AutoCommit off and is committed right away, after
            // which AutoCommit is switched back on.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            DBStatement req_name_stmt = new DBStatement(
                new string[] {
                    "insert INTO sr_req_names" +
                    "    (request_id,   name_id,   name_type)" +
                    "   VALUES (",
                    ",   ",
                    ",   ",
                    ")" },
                new IPBValue[] { req_id, name_id, sl_nme_typ });
            PBSQL.Insert(PBSession.CurrentSession.rtthis,
                         req_name_stmt,
                         new IPBValue[] { req_id, name_id, sl_nme_typ },
                         c__traveller.GetCurrentApplication().sqlca);
            // SQLCode is read after the insert and again after the commit, and each read replaces
            // sqlcode.
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);

            // For each name, every collected address is checked; for example, two names and three
            // collected addresses give six link checks.
            ctr_max = PBSystemFunctions.UpperBound((PBAny)(PBArray)insert_array_name_id);
            ctr = (PBLong)new PBInt(0);
            while ((bool)(ctr < ctr_max))
            {
                ctr = ctr + (PBLong)new PBInt(1);
                address_id = (PBLong)(object)((PBArray)insert_array_name_id)[ctr];
                IPBValue[] found_values = new IPBValue[] { found_name_id };
                DBStatement link_stmt = new DBStatement(
                    new string[] {
                        "select name_id " +
                        "    from sr_name_addrs" +
                        "    where name_id = ",
                        "    and address_id = ",
                        " " },
                    new IPBValue[] { name_id, address_id });
                // The wrapper declares one output column, the name_id read back into found_values.
                DBStatement link_query = new DBStatement(link_stmt, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                             link_query,
                             new IPBValue[] { name_id, address_id },
                             found_values,
                             new PBDataType[] { PBDataType.Long },
                             c__traveller.GetCurrentApplication().sqlca);
                found_name_id = (PBLong)(object)found_values[0];
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // Any non-zero SQLCode from the lookup, including the no-row case, leads to
                // inserting the name-address link.
                if ((bool)(sqlcode != (PBLong)new PBInt(0))) {
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                    DBStatement name_addr_stmt = new DBStatement(
                        new string[] {
                            "insert INTO sr_name_addrs" +
                            "    (name_id,   address_id)" +
                            "   VALUES (",
                            ",   ",
                            ")" },
                        new IPBValue[] { name_id, address_id });
                    // The new link pairs the current name with the current address and is
                    // committed on its own, as the request-name insert is.
                    PBSQL.Insert(PBSession.CurrentSession.rtthis,
                                 name_addr_stmt,
                                 new IPBValue[] { name_id, address_id },
                                 c__traveller.GetCurrentApplication().sqlca);
                    sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
                }
            }
        }

        // The chosen main name, address and location ids are stored on the instance; each stays 0
        // when no candidate was found.
        this.il_req_name_id = new_name_id;
        this.il_req_address_id = new_addr_id;
        this.il_req_location_id = new_loc_id;
    }
}
