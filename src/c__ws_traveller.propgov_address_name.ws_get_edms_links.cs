/*
 * Reads a property address or an owner name by id through proptransobj, cleans up the fields, and
 * returns them in a details object; the public entry point checks a login and forwards a document
 * request to whichever document-management integration the INI settings name. Both lookups follow
 * the same path: a single-row select into a results array, an SQLCode check that returns the
 * object with status -1 on failure, null and length cleanup, then a call to ws_new_address or
 * ws_new_name whose result is cloned and returned. The address path first asks for an existing
 * address id, by property number or by address fields depending on istr_property_sys, and builds a
 * new address only when none is returned. The document path ends by passing the application's
 * SQLCA to PBSQL.Stop unless the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject {

#region Instance functions

	/// <summary>
	/// Maps one address row, selected by assessment id, onto a c__address_details. On a select
	/// failure it returns status -1 with the SQL error text. Otherwise it returns either an
	/// existing address id or the result of ws_new_address.
	/// </summary>
	[PBFunctionAttribute("ws_get_propgov_address", PBModifier.Private, PBFunctionType.ObjectFunction)]
	private  c__address_details ws_get_propgov_address(PBLong address_ctr)
	{
		PBLong sql_code = PBLong.DefaultValue;
		PBLong house_nbr_1 = PBLong.DefaultValue;
		PBLong pos_det = PBLong.DefaultValue;
		PBLong street_id = PBLong.DefaultValue;
		PBLong address_id = PBLong.DefaultValue;
		PBLong temp_id = PBLong.DefaultValue;
		PBLong assess_nbr = PBLong.DefaultValue;
		PBDecimal assess_nbr_dec = new PBDecimal(0m, 6);
		PBString add_num = PBString.DefaultValue;
		PBString add_num_1 = PBString.DefaultValue;
		PBString house_no = PBString.DefaultValue;
		PBString str_type_name = PBString.DefaultValue;
		PBString str_name = PBString.DefaultValue;
		PBString loc_name = PBString.DefaultValue;
		PBString postcode = PBString.DefaultValue;
		PBString str_abbr = PBString.DefaultValue;
		PBString prop_no = PBString.DefaultValue;
		PBString councilName = PBString.DefaultValue;
		c__address_details sAddr;

		sAddr = (c__address_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_details));

		// Output variables must stay in the same order as the select columns and the type array in
		// the PBSQL.Select call; a change to one needs the same change to all three.
		IPBValue[] results = new IPBValue[] { assess_nbr, assess_nbr_dec, house_nbr_1, add_num, str_name, str_type_name, loc_name, postcode, str_abbr };
		DBStatement query = new DBStatement(
			new DBStatement(new string[] { "select Assessment_id,Assess_Number,Addr_House_Number_1,Addr_House_Number,Street_NameX,Street_Type_Name,Locality_name, locality_postcode,street_type_abbreviation     from Elrilin_Property_Addresses    where assessment_id = ", " " }, new IPBValue[] { address_ctr }),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, query, new IPBValue[] { address_ctr }, results, new PBDataType[] { PBDataType.LongType, PBDataType.DecimalType, PBDataType.LongType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType }, proptransobj);

        // Values are read back from the results array by position, matching the column order of
        // the select.
        assess_nbr = (PBLong)results[0];
        assess_nbr_dec = (PBDecimal)results[1];
        house_nbr_1 = (PBLong)results[2];
        add_num = (PBString)results[3];
        str_name = (PBString)results[4];
        str_type_name = (PBString)results[5];
        loc_name = (PBString)results[6];
        postcode = (PBString)results[7];
        str_abbr = (PBString)results[8];

        // Any nonzero SQLCode, including 100 for no row found, ends the method before the row
        // values are used.
        sql_code = proptransobj.SQLCode;
        if (sql_code != new PBLong(0))
        {
            sAddr.ws_status = new PBLong(-1);
            sAddr.ws_message = new PBString("Error reading address details ") + proptransobj.SQLErrText;
            return sAddr;
        }
        // The house number comes from the numeric column when it is present; otherwise the text
        // column is used only if it is wholly numeric. For example, null with "12" gives "12", and
        // null with "12A" gives "".
        if (PBSystemFunctions.IsNull((PBAny)house_nbr_1))
        {
            if (PBSystemFunctions.IsNumber(add_num))
            {
                house_no = add_num;
            }
            else
            {
                house_no = new PBString("");
            }
        }
        else
        {
            house_no = PBSystemFunctions.String((PBAny)house_nbr_1);
        }
        if (!(PBSystemFunctions.IsNull((PBAny)str_abbr) | str_abbr == new PBString("")))
        {
            // For "Main St" (7 chars) and abbreviation "St" (2), pos_det is 5 and Mid(str_name, 5,
            // 3) is " St", so the suffix test matches. A name no longer than the abbreviation
            // gives pos_det <= 0 and is left as is.
            pos_det = PBSystemFunctions.Len(str_name) - PBSystemFunctions.Len(str_abbr);
            if (pos_det > new PBLong(0) & PBSystemFunctions.Mid(str_name, pos_det, PBSystemFunctions.Len(str_abbr) + new PBLong(1)) == new PBString(" ") + str_abbr)
            {
                // Keeps the text before the abbreviation when it ends the name as a separate word,
                // trimmed. For "Main St" with abbreviation "St", Mid(1, 5) gives "Main".
                str_name = PBSystemFunctions.Trim(PBSystemFunctions.Mid(str_name, new PBLong(1), pos_det));
            }
        }
        str_name = PBSystemFunctions.WordCap(str_name);
        // The street type is upper-cased before the lookup through f_rs_get_str_type, then
        // word-capitalised again for output.
        str_type_name = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(str_type_name));
        str_type_name = PBSystemFunctions.WordCap(str_type_name);
        loc_name = PBSystemFunctions.WordCap(loc_name);
        // The raw text house number is kept unchanged and sent out as the house suffix, both for
        // the lookups and for a new address.
        add_num_1 = add_num;
        street_id = new PBLong(0);

        // check council
        councilName = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("Customer"), new PBString(""));

        // The property number format depends on the Customer value in the INI APPLICATION section.
        // Two council values use the decimal assessment number as is, one uses the long value, and
        // all others pad the decimal to eight digits, so 1234 becomes "00001234".
        if (councilName == new PBString("Northvale Borough") || councilName == new PBString("Eastmere Borough"))
        {
            prop_no = PBSystemFunctions.String((PBAny)assess_nbr_dec);
        }
        else if (councilName == new PBString("Highfield Borough"))
        {
            prop_no = PBSystemFunctions.String((PBAny)assess_nbr);
        }
        else
        {
            prop_no = PBSystemFunctions.String((PBAny)assess_nbr_dec, new PBString("00000000"));
        }

        // A null assessment number gives a null string here; turning it into "" lets the next test
        // send the lookup to the address-field check.
        if (PBSystemFunctions.IsNull((PBAny)prop_no))
        {
            prop_no = new PBString("");
        }
        // The lookup by property number runs only when istr_property_sys is "G" and a property
        // number exists. Otherwise the address is matched on house number, suffix, street, type
        // and locality.
        if (istr_property_sys == new PBString("G") & prop_no != new PBString(""))
        {

            sAddr.house_number = house_no;
            sAddr.house_suffix = add_num_1;
            sAddr.street_name = str_name;
            sAddr.street_type = str_type_name;
            sAddr.locality = loc_name;
            sAddr.property_no = prop_no;

            // Check for same property no

            temp_id = c__f_rs_chk_propno_all.f_rs_chk_propno_all(sAddr);
        }
        else
        {
            temp_id = c__f_rs_chk_addr_all.f_rs_chk_addr_all(house_no, add_num_1, str_name, str_type_name, loc_name);
        }
        // A positive id from either check means the address already exists. Only its id and the
        // incoming counter are set; any fields filled for the property-number lookup also stay on
        // the returned object.
        if (temp_id > new PBLong(0))
        {
            // Existing Address
            address_id = temp_id;
            sAddr.address_id = address_id;
            sAddr.address_ctr = address_ctr;
        }
        else
        {
            // New Address

            sAddr.house_number = house_no;
            sAddr.house_suffix = add_num_1;
            sAddr.street_name = str_name;
            sAddr.street_type = str_type_name;
            sAddr.locality = loc_name;
            sAddr.postcode = postcode;
            sAddr.property_no = prop_no;
            sAddr.confidential = new PBString("N");
            sAddr.street_id = street_id;
            sAddr.address_ctr = address_ctr;

            // The new-address path fills every field, with confidential "N" and street_id 0, and
            // replaces sAddr with a clone of what ws_new_address returns.
            sAddr = (c__address_details)PBSystemFunctions.PBClone(ws_new_address(sAddr));

        }
        return sAddr;
	}

#endregion
#region Private and nonaccessible instance functions

	/// <summary>
	/// Reads one name row by entity name-address id into a c__name_details and cuts fields to fixed
	/// widths. It then chooses between a person name and a company name and returns a clone of
	/// ws_new_name's result. On a select failure it returns status -1 with the SQL error text.
	/// </summary>
	[PBFunctionAttribute("ws_get_propgov_name", PBModifier.Private, PBFunctionType.ObjectFunction)]
	private  c__name_details ws_get_propgov_name(PBLong name_ctr)
	{
		PBString surname = PBString.DefaultValue;
		PBString given_names = PBString.DefaultValue;
		PBString title = PBString.DefaultValue;
		PBString entity_type = PBString.DefaultValue;
		PBString tel_no = PBString.DefaultValue;
		PBString tel_bus = PBString.DefaultValue;
		PBString mobile = PBString.DefaultValue;
		PBString fax = PBString.DefaultValue;
		PBString email = PBString.DefaultValue;
		PBLong length = PBLong.DefaultValue;
		PBLong sql_code = PBLong.DefaultValue;
		PBString init_ch = PBString.DefaultValue;
		PBString company = PBString.DefaultValue;
		c__name_details sName;

		sName = (c__name_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_details));

		IPBValue[] results = new IPBValue[] { surname, given_names, title, tel_no, tel_bus, mobile, fax, email };
		DBStatement query = new DBStatement(
			new DBStatement(new string[] { "select ENA_Surname,ENA_Given_Names,ENA_Title,Entity_Phone_number_Private,Entity_Phone_Number_Business,   Entity_Phone_Number_Mobile,Entity_Fax_Number,Entity_Email_Address     from Elrilin_Names    where Entity_Name_Address_Id = ", "    " }, new IPBValue[] { name_ctr }),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, query, new IPBValue[] { name_ctr }, results, new PBDataType[] { PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType }, proptransobj);

        surname = (PBString)results[0];
        given_names = (PBString)results[1];
        title = (PBString)results[2];
        tel_no = (PBString)results[3];
        tel_bus = (PBString)results[4];
        mobile = (PBString)results[5];
        fax = (PBString)results[6];
        email = (PBString)results[7];

        sql_code = proptransobj.SQLCode;
        if (sql_code != new PBLong(0))
        {
            sName.ws_status = new PBLong(-1);
            sName.ws_message = new PBString("Error reading name ") + proptransobj.SQLErrText;
            return sName;
        }
        if (PBSystemFunctions.IsNull((PBAny)surname))
        {
            surname = new PBString("");
        }
        // company takes the surname before it is cut to 50 characters, so the company name is not
        // shortened here.
        company = surname;

        // Lengths are measured on the trimmed value, but Mid cuts the untrimmed one, so leading
        // spaces count toward the 50 characters kept.
        length = PBSystemFunctions.Len(PBSystemFunctions.Trim(surname));
        if (length > new PBLong(50))
        {
            surname = PBSystemFunctions.Mid(surname, new PBLong(1), new PBLong(50));
        }
        if (PBSystemFunctions.IsNull((PBAny)given_names))
        {
            given_names = new PBString("");
        }
        length = PBSystemFunctions.Len(PBSystemFunctions.Trim(given_names));
        // Given names over 50 trimmed characters are cut to 35, not 50; values of 36 to 50
        // characters pass through unchanged.
        if (length > new PBLong(50))
        {
            given_names = PBSystemFunctions.Mid(given_names, new PBLong(1), new PBLong(35));
        }
        // The initial is the first character of given_names, which can be a space when the value
        // has leading blanks.
        length = PBSystemFunctions.Len(PBSystemFunctions.Trim(given_names));
        if (length > new PBLong(0))
        {
            init_ch = PBSystemFunctions.Mid(given_names, new PBLong(1), new PBLong(1));
        }
        else
        {
            init_ch = new PBString("");
        }
        if (PBSystemFunctions.IsNull((PBAny)init_ch))
        {
            init_ch = new PBString("");
        }

        if (PBSystemFunctions.IsNull((PBAny)title))
        {
            title = new PBString("");
        }
        if (PBSystemFunctions.IsNull((PBAny)tel_no))
        {
            tel_no = new PBString("");
        }
        // Each phone and fax value is limited to 15 characters by the same trimmed-length test, so
        // "0123 456 789 0123" (17 chars) keeps its first 15.
        length = PBSystemFunctions.Len(PBSystemFunctions.Trim(tel_no));
        if (length > new PBLong(15))
        {
            tel_no = PBSystemFunctions.Mid(tel_no, new PBLong(1), new PBLong(15));
        }

        if (PBSystemFunctions.IsNull((PBAny)tel_bus))
        {
            tel_bus = new PBString("");
        }
        length = PBSystemFunctions.Len(PBSystemFunctions.Trim(tel_bus));
        if (length > new PBLong(15))
        {
            tel_bus = PBSystemFunctions.Mid(tel_bus, new PBLong(1), new PBLong(15));
        }

        if (PBSystemFunctions.IsNull((PBAny)mobile))
        {
            mobile = new PBString("");
        }
        length = PBSystemFunctions.Len(PBSystemFunctions.Trim(mobile));
        if (length > new PBLong(15))
        {
            mobile = PBSystemFunctions.Mid(mobile, new PBLong(1), new PBLong(15));
        }

        if (PBSystemFunctions.IsNull((PBAny)fax))
        {
            fax = new PBString("");
        }
        length = PBSystemFunctions.Len(PBSystemFunctions.Trim(fax));
        if (length > new PBLong(15))
        {
            fax = PBSystemFunctions.Mid(fax, new PBLong(1), new PBLong(15));
        }

        if (PBSystemFunctions.IsNull((PBAny)entity_type))
        {
            entity_type = new PBString("");
        }
        else
        {
            entity_type = PBSystemFunctions.Trim(entity_type);
        }
        if (PBSystemFunctions.IsNull((PBAny)email))
        {
            email = new PBString("");
        }

        // A trimmed entity type of "BUS" or "CMP" keeps the untruncated surname as the company
        // name and blanks the surname; any other value, including "", blanks the company name.
        if (entity_type == new PBString("BUS") | entity_type == new PBString("CMP"))
        {
            if (PBSystemFunctions.IsNull((PBAny)company))
            {
                company = new PBString("");
            }
            surname = new PBString("");
        }
        else
        {
            company = new PBString("");
        }

        sName.surname = surname;
        sName.given_names = given_names;
        sName.initials = init_ch;
        sName.pref_title = title;
        sName.company_name = company;
        sName.telephone = tel_no;
        sName.work_phone = tel_bus;
        sName.mobile_no = mobile;
        sName.fax_no = fax;
        sName.email_address = email;

        // name_ctr is copied into the existing decimal field with AssignFrom rather than replacing
        // the field.
        sName.name_ctr.AssignFrom((PBDecimal)name_ctr);

        sName = (c__name_details)PBSystemFunctions.PBClone(ws_new_name(sName));

			return sName;
	}

#endregion
#region Exposed Functions

	/// <summary>
	/// Public entry point that checks the user id and password with f_check_login. On failure it
	/// copies the login status and message into the returned list; on success it asks the
	/// configured integration for the documents linked to request_id.
	/// </summary>
	[PBFunctionAttribute("ws_get_edms_links", PBModifier.Public, PBFunctionType.ObjectFunction)]
	public virtual c__document_list ws_get_edms_links(PBString user_id, PBString password, PBString request_id)
	{
		PBString system = PBString.DefaultValue;
		PBString sql_code = PBString.DefaultValue;
		PBLong sql_code_len = PBLong.DefaultValue;
		PBBoolean valid_login = PBBoolean.DefaultValue;
		c__nvo_infoxpert edms;
		c__nvo_trim tc;
		c__nvo_dataworks dw;
		c__document_list docs;
		c__login_result login;
		PBLong status_int = PBLong.DefaultValue;

		docs = (c__document_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
		login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

		login = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        valid_login = login.validated;
        status_int = login.ws_status;
        // sql_code holds the login message text, not a code; it is searched for "database" at the
        // end.
        sql_code = login.ws_message;

        if (valid_login == new PBBoolean(false))
        {
            docs.ws_status = status_int;
            docs.ws_message = sql_code;
        }
        else
        {
            PBString inuse = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("InUse"), new PBString("N"));
            // The DocMgmt System setting, default "None", selects one of three integration
            // objects. The chosen object is created on this object, and its of_get_linked_docs
            // result is cloned into docs.
            system = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
			PBString choice_1 = system;
			if (choice_1 == new PBString("InfoXpert"))
			{
                edms = (c__nvo_infoxpert)this.CreateInstance(typeof(c__nvo_infoxpert));
                docs = (c__document_list)PBSystemFunctions.PBClone(edms.of_get_linked_docs(user_id, request_id));
            }
            else if (choice_1 == new PBString("TrimContext6"))
			{
                tc = (c__nvo_trim)this.CreateInstance(typeof(c__nvo_trim));
                docs = (c__document_list)PBSystemFunctions.PBClone(tc.of_get_linked_docs(user_id, request_id));
            }
            else if (choice_1 == new PBString("Dataworks"))
			{
                dw = (c__nvo_dataworks)this.CreateInstance(typeof(c__nvo_dataworks));
                docs = (c__document_list)PBSystemFunctions.PBClone(dw.of_get_linked_docs(user_id, request_id));
            }
            else
			{
                // Any other value, including the default "None", returns status 0 with a message
                // rather than an error status.
                docs.ws_message = new PBString("Integration not enabled");
                docs.ws_status = new PBLong(0);
            }
        }
        // at end
        sql_code_len = PBSystemFunctions.Pos(sql_code, new PBString("database"));
        if (sql_code_len == new PBLong(0))
        {
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return docs;
	}

#endregion
}
