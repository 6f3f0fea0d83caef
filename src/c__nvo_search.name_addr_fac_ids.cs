/*
 * Turns a search string holding a numeric id into one display row for a name, an address or a
 * facility, and appends it to the shared list ist_search_list.search_dets. Each method parses
 * istr_search_string as a long and reads one row by that id through the application's sqlca
 * transaction. It returns without adding anything if SQLCode is not zero. Otherwise null columns
 * become empty strings, and a description is built with trimming so empty parts leave no stray
 * spaces. The description is cut to 100 characters and stored with the id as key_id and a fixed
 * result_type, so each call appends at most one entry.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Adds a "Name" entry from sr_new_name; the description is the company name, if any, followed
	/// by title, given names and surname.
	/// </summary>
	[PBFunctionAttribute("of_get_name_ids", PBModifier.None, (PBFunctionType) 4)]
	public virtual void of_get_name_ids()
	{
		PBLong result = PBLong.DefaultValue;
		PBLong nameId = PBLong.DefaultValue;
		PBLong nextIndex = PBLong.DefaultValue;
		PBString fullName = PBString.DefaultValue;
		PBString resultType = PBString.DefaultValue;
		PBString description = PBString.DefaultValue;
		PBString surname = PBString.DefaultValue;
		PBString givenNames = PBString.DefaultValue;
		PBString prefTitle = PBString.DefaultValue;
		PBString telephone = PBString.DefaultValue;
		PBString workPhone = PBString.DefaultValue;
		PBString mobileNo = PBString.DefaultValue;
		PBString companyName = PBString.DefaultValue;
		// details is filled field by field, and a clone of it is what lands in the list.
		c__search_details details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		resultType = "Name";
		nameId = PBSystemFunctions.Long(istr_search_string);
		nint rtthis = PBSession.CurrentSession.rtthis;
		// PBSQL.Select writes the fetched columns into these slots in select-list order, which is
		// why the locals are read back from args after the call.
		IPBValue[] args = new IPBValue[7] { surname, givenNames, prefTitle, telephone, workPhone, mobileNo,
			companyName };
		DBStatement statement = new DBStatement(new DBStatement(new string[2] { "select surname,given_names,pref_title,telephone,work_phone,mobile_no,company_name     from sr_new_name    where name_id = ", " " }, new IPBValue[1] { nameId }), new DBOutputVarInfo[7]
		{
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false)
		});
		// The id is passed again as the bind value for the where clause, and all seven output
		// columns are fetched as strings.
		PBSQL.Select(rtthis, statement, new IPBValue[1] { nameId }, args, new PBDataType[7]
		{
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String
		}, c__traveller.GetCurrentApplication().sqlca);
		surname = (PBString)args[0];
		givenNames = (PBString)args[1];
		prefTitle = (PBString)args[2];
		telephone = (PBString)args[3];
		workPhone = (PBString)args[4];
		mobileNo = (PBString)args[5];
		companyName = (PBString)args[6];
		// SQLCode 0 means a row was found; a not-found result or an error leaves the list
		// unchanged.
		result = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(result != (PBLong)(PBInt)0))
		{
			return;
		}
		// Blanking nulls first matters because concatenating a null string yields null, which
		// would null the whole description below.
		if ((bool)PBSystemFunctions.IsNull(surname))
		{
			surname = "";
		}
		if ((bool)PBSystemFunctions.IsNull(givenNames))
		{
			givenNames = "";
		}
		if ((bool)PBSystemFunctions.IsNull(prefTitle))
		{
			prefTitle = "";
		}
		if ((bool)PBSystemFunctions.IsNull(telephone))
		{
			telephone = "";
		}
		if ((bool)PBSystemFunctions.IsNull(workPhone))
		{
			workPhone = "";
		}
		if ((bool)PBSystemFunctions.IsNull(mobileNo))
		{
			mobileNo = "";
		}
		if ((bool)PBSystemFunctions.IsNull(companyName))
		{
			companyName = "";
		}
		// On an empty list UpperBound is 0, so the first entry goes to index 1.
		nextIndex = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
		nextIndex = (PBLong)(nextIndex + 1);
		details.key_id = PBSystemFunctions.String(nameId);
		details.result_type = resultType;
		// Example: company "Co", title "Dr", given "A", surname "B" gives "Co Dr A B"; with no
		// company and no title, Trim(" A B") leaves "A B".
		if ((bool)(companyName != ""))
		{
			description = companyName + " ";
		}
		else
		{
			description = "";
		}
		fullName = PBSystemFunctions.Trim(prefTitle + " " + givenNames + " " + surname);
		description = description + fullName;
		// Mid is 1-based, so this keeps the first 100 characters and drops the rest.
		result = PBSystemFunctions.Len(description);
		if ((bool)(result > (PBLong)(PBInt)100))
		{
			description = PBSystemFunctions.Mid(description, (PBLong)(PBInt)1, (PBLong)(PBInt)100);
		}
		details.description = description;
		// The clone is written at the index Extend returns for nextIndex, which is one past the
		// previous end of the list.
		ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)nextIndex)] = (c__search_details)PBSystemFunctions.PBClone(details);
	}

	/// <summary>
	/// Adds an "Address" entry from sr_new_address, made of house number and suffix, street, type,
	/// locality, postcode and a confidential marker.
	/// </summary>
	[PBFunctionAttribute("of_get_addr_ids", PBModifier.None, (PBFunctionType) 4)]
	public virtual void of_get_addr_ids()
	{
		PBLong result = PBLong.DefaultValue;
		PBLong addressId = PBLong.DefaultValue;
		PBLong nextIndex = PBLong.DefaultValue;
		PBString description = PBString.DefaultValue;
		PBString resultType = PBString.DefaultValue;
		PBString confidentialText = PBString.DefaultValue;
		PBString houseNumber = PBString.DefaultValue;
		PBString houseNoSuffix = PBString.DefaultValue;
		PBString streetName = PBString.DefaultValue;
		PBString typeName = PBString.DefaultValue;
		PBString localityName = PBString.DefaultValue;
		PBString postcode = PBString.DefaultValue;
		PBString confInd = PBString.DefaultValue;
		c__search_details details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		resultType = "Address";
		addressId = PBSystemFunctions.Long(istr_search_string);
		nint rtthis = PBSession.CurrentSession.rtthis;
		IPBValue[] args = new IPBValue[7] { houseNumber, houseNoSuffix, streetName, typeName, localityName, postcode,
			confInd };
		DBStatement statement = new DBStatement(new DBStatement(new string[2] { "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,conf_ind     from sr_new_address    where address_id = ", " " }, new IPBValue[1] { addressId }), new DBOutputVarInfo[7]
		{
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false)
		});
		PBSQL.Select(rtthis, statement, new IPBValue[1] { addressId }, args, new PBDataType[7]
		{
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String
		}, c__traveller.GetCurrentApplication().sqlca);
		houseNumber = (PBString)args[0];
		houseNoSuffix = (PBString)args[1];
		streetName = (PBString)args[2];
		typeName = (PBString)args[3];
		localityName = (PBString)args[4];
		postcode = (PBString)args[5];
		confInd = (PBString)args[6];
		result = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(result != (PBLong)(PBInt)0))
		{
			return;
		}
		if ((bool)PBSystemFunctions.IsNull(houseNumber))
		{
			houseNumber = "";
		}
		if ((bool)PBSystemFunctions.IsNull(houseNoSuffix))
		{
			houseNoSuffix = "";
		}
		if ((bool)PBSystemFunctions.IsNull(streetName))
		{
			streetName = "";
		}
		if ((bool)PBSystemFunctions.IsNull(typeName))
		{
			typeName = "";
		}
		if ((bool)PBSystemFunctions.IsNull(localityName))
		{
			localityName = "";
		}
		if ((bool)PBSystemFunctions.IsNull(postcode))
		{
			postcode = "";
		}
		// A missing or empty conf_ind counts as "N", so only an explicit other value marks the
		// address confidential.
		if ((bool)(PBSystemFunctions.IsNull(confInd) | confInd == ""))
		{
			confInd = "N";
		}
		details.key_id = PBSystemFunctions.String(addressId);
		details.result_type = resultType;
		// Equal number and suffix print once, so "12"/"12" gives "12", while "12"/"A" gives "12
		// A"; if both are empty the description starts empty.
		if ((bool)(houseNumber == houseNoSuffix))
		{
			description = houseNumber;
		}
		else
		{
			description = PBSystemFunctions.Trim(houseNumber + " " + houseNoSuffix);
		}
		// Trimming after each join drops the space an empty part would add, so "12 A" plus an
		// empty street stays "12 A" before the type is appended.
		description = PBSystemFunctions.Trim(description + " " + streetName);
		description = PBSystemFunctions.Trim(description + " " + typeName);
		description = PBSystemFunctions.Trim(description + " " + localityName);
		description = PBSystemFunctions.Trim(description + " " + postcode);
		if ((bool)(confInd != "N"))
		{
			confidentialText = "(Condifential)";
		}
		else
		{
			confidentialText = "";
		}
		// With confidentialText empty the trim removes the trailing space, so a non-confidential
		// description ends with the postcode.
		description = PBSystemFunctions.Trim(description + " " + confidentialText);
		result = PBSystemFunctions.Len(description);
		if ((bool)(result > (PBLong)(PBInt)100))
		{
			description = PBSystemFunctions.Mid(description, (PBLong)(PBInt)1, (PBLong)(PBInt)100);
		}
		details.description = description;
		// Here the next index is read only after the description is complete; nothing in between
		// touches the list, so the position matches the name method's.
		nextIndex = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
		nextIndex = (PBLong)(nextIndex + 1);
		ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)nextIndex)] = (c__search_details)PBSystemFunctions.PBClone(details);
	}

	/// <summary>
	/// Adds a "Facility" entry from sr_new_facility whose description starts with the text found
	/// for facility_type in code table 37, followed by the name and the facility description.
	/// </summary>
	[PBFunctionAttribute("of_get_fac_ids", PBModifier.None, (PBFunctionType) 4)]
	public virtual void of_get_fac_ids()
	{
		PBLong result = PBLong.DefaultValue;
		PBLong facilityId = PBLong.DefaultValue;
		PBLong nextIndex = PBLong.DefaultValue;
		PBString resultType = PBString.DefaultValue;
		PBString activeInd = PBString.DefaultValue;
		PBString description = PBString.DefaultValue;
		PBString facilityType = PBString.DefaultValue;
		PBString facilityName = PBString.DefaultValue;
		PBString facilityDesc = PBString.DefaultValue;
		c__search_details details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		c__st_rs_code_ret codeRet = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		resultType = "Facility";
		facilityId = PBSystemFunctions.Long(istr_search_string);
		nint rtthis = PBSession.CurrentSession.rtthis;
		IPBValue[] args = new IPBValue[4] { facilityType, facilityName, facilityDesc, activeInd };
		DBStatement statement = new DBStatement(new DBStatement(new string[2] { "select facility_type,facility_name,facility_desc,active_ind     from sr_new_facility    where facility_id = ", " " }, new IPBValue[1] { facilityId }), new DBOutputVarInfo[4]
		{
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false)
		});
		PBSQL.Select(rtthis, statement, new IPBValue[1] { facilityId }, args, new PBDataType[4]
		{
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String
		}, c__traveller.GetCurrentApplication().sqlca);
		facilityType = (PBString)args[0];
		facilityName = (PBString)args[1];
		facilityDesc = (PBString)args[2];
		activeInd = (PBString)args[3];
		result = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(result != (PBLong)(PBInt)0))
		{
			return;
		}
		// Only the name and description are blanked; facility_type goes straight into the code
		// lookup below.
		if ((bool)PBSystemFunctions.IsNull(facilityName))
		{
			facilityName = "";
		}
		if ((bool)PBSystemFunctions.IsNull(facilityDesc))
		{
			facilityDesc = "";
		}
		details.key_id = PBSystemFunctions.String(facilityId);
		details.result_type = resultType;
		// s_code_no selects code table 37 and s_key1 the code within it, and the text returned by
		// f_rs_get_code_desc starts the description.
		codeRet.s_code_no = 37;
		codeRet.s_key1 = facilityType;
		description = c__f_rs_get_code_desc.f_rs_get_code_desc(codeRet);
		// Example: code text "Pool", name "Main" and an empty facilityDesc give "Pool - Main"; an
		// empty code text would leave "- Main" after the trim.
		description = PBSystemFunctions.Trim(description + " - " + facilityName);
		description = PBSystemFunctions.Trim(description + " " + facilityDesc);
		result = PBSystemFunctions.Len(description);
		if ((bool)(result > (PBLong)(PBInt)100))
		{
			description = PBSystemFunctions.Mid(description, (PBLong)(PBInt)1, (PBLong)(PBInt)100);
		}
		details.description = description;
		// As in the other methods, the new entry goes one past the current upper bound of
		// search_dets.
		nextIndex = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
		nextIndex = (PBLong)(nextIndex + 1);
		ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)nextIndex)] = (c__search_details)PBSystemFunctions.PBClone(details);
	}
}
