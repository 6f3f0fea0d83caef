/*
 * Looks up one customer row by key and returns "title first-name surname", adding a labelled phone
 * number when the instance search string exactly equals one of the row's three phone columns; the
 * result is cut to 500 characters. The lookup reads istr_search_string, so that field must be set
 * before of_get_meldabex_phone_no is called, and the query runs on the object's proptransobj
 * transaction. The rest of the class wires the create and destroy events to the constructor and
 * destructor events, declares the instance search settings, and converts a PBAny back into a
 * c__nvo_search.
 */
using System;
using System.ComponentModel.Design;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
	[PBFunction("of_get_meldabex_phone_no", PBModifier.None, PBFunctionType.userobject)]
	public virtual PBString of_get_meldabex_phone_no(PBLong a_key_id)
	{
		PBLong keyId = PBLong.DefaultValue;
		PBLong rc = PBLong.DefaultValue;
		PBString result = PBString.DefaultValue;
		PBString surname = PBString.DefaultValue;
		PBString firstName = PBString.DefaultValue;
		PBString title = PBString.DefaultValue;
		PBString phone = PBString.DefaultValue;
		PBString workPhone = PBString.DefaultValue;
		PBString mobilePhone = PBString.DefaultValue;
		PBString spare1 = PBString.DefaultValue;
		PBString spare2 = PBString.DefaultValue;
		PBString email = PBString.DefaultValue;
		PBString fullName = PBString.DefaultValue;
		PBString phoneLabel = PBString.DefaultValue;
		PBBoolean found = PBBoolean.DefaultValue;
		keyId = a_key_id;
		IPBValue[] array = new IPBValue[7] { surname, firstName, title, phone, workPhone, mobilePhone, email };
		IntPtr rtthis = PBSession.CurrentSession.rtthis;
		// The statement text is split into two fragments with the one bound value, keyId, placed
		// between them, so the key goes into the where clause as a parameter rather than being
		// written into the text.
		DBStatement dBStatement = new DBStatement(new string[2]
		{
			"select surname,first_name,title,phone,work_phone,mobile_phone,email     from vn_view_elrilin_customers    where customer_id = ",
			"    "
		}, new IPBValue[1] { keyId });
		// There is one output descriptor per selected column, seven in all, matching the seven
		// slots of the output array.
		DBStatement statement = new DBStatement(dBStatement, new DBOutputVarInfo[7]
		{
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false)
		});
		// Every column is fetched as character data, which is why each slot is cast back to
		// PBString below.
		PBDataType[] obj = new PBDataType[7]
		{
			PBDataType.ddte_id_char,
			PBDataType.ddte_id_char,
			PBDataType.ddte_id_char,
			PBDataType.ddte_id_char,
			PBDataType.ddte_id_char,
			PBDataType.ddte_id_char,
			PBDataType.ddte_id_char
		};
		// This fills the output array in place from the matching row and records the outcome on
		// proptransobj.
		PBSQL.Select(rtthis, statement, new IPBValue[1] { keyId }, array, obj, proptransobj);
		// The local variables still hold their original defaults, so each one is rebound here to
		// the value the select wrote into its slot.
		surname = (PBString)array[0];
		firstName = (PBString)array[1];
		title = (PBString)array[2];
		phone = (PBString)array[3];
		workPhone = (PBString)array[4];
		mobilePhone = (PBString)array[5];
		email = (PBString)array[6];
		rc = proptransobj.SQLCode;
		// Null columns are replaced with empty strings because a PowerBuilder string concatenated
		// with null gives null, which would null the whole display name. Only the two name parts
		// are trimmed; title and phone values keep their stored spacing.
		if ((bool)PBSystemFunctions.IsNull(surname))
		{
			surname = new PBString("");
		}
		else
		{
			surname = PBSystemFunctions.Trim(surname);
		}
		if ((bool)PBSystemFunctions.IsNull(firstName))
		{
			firstName = new PBString("");
		}
		else
		{
			firstName = PBSystemFunctions.Trim(firstName);
		}
		// The phone columns are left untrimmed, so any padding stored in the database must also
		// appear in the search string for the exact equality checks below to match.
		if ((bool)PBSystemFunctions.IsNull(phone))
		{
			phone = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(workPhone))
		{
			workPhone = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(mobilePhone))
		{
			mobilePhone = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(spare2))
		{
			spare2 = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(spare1))
		{
			spare1 = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(email))
		{
			email = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(title))
		{
			title = new PBString("");
		}
		// The match flag makes the three phone checks exclusive, so at most one label is applied.
		found = new PBBoolean(false);
		// phoneLabel starts as the raw search string, is compared against each phone column, and
		// is then rewritten in place into the suffix that is appended to the name.
		phoneLabel = istr_search_string;
		if ((bool)PBSystemFunctions.IsNull(phoneLabel))
		{
			phoneLabel = new PBString("");
		}
		// The non-empty test stops an empty search string from matching an empty phone column. For
		// example, a search string "0123" equal to phone gives " (Telephone: 0123)". Landline is
		// tested first, then work, then mobile, so when two columns hold the same number the first
		// one in that order wins.
		if ((bool)(phone != new PBString("")) && (bool)(phoneLabel == phone))
		{
			phoneLabel = new PBString(" (Telephone: ") + phoneLabel + new PBString(")");
			found = new PBBoolean(true);
		}
		if ((bool)(found == new PBBoolean(false)) && (bool)(workPhone != new PBString("")) && (bool)(phoneLabel == workPhone))
		{
			phoneLabel = new PBString(" (Work Phone: ") + phoneLabel + new PBString(")");
			found = new PBBoolean(true);
		}
		if ((bool)(found == new PBBoolean(false)) && (bool)(mobilePhone != new PBString("")) && (bool)(phoneLabel == mobilePhone))
		{
			phoneLabel = new PBString(" (Mobile: ") + phoneLabel + new PBString(")");
			found = new PBBoolean(true);
		}
		// With no match there is no suffix, so the result is just the name.
		if ((bool)(found == new PBBoolean(false)))
		{
			phoneLabel = new PBString("");
		}
		result = new PBString("");
		// Trim only strips the ends. With title "", first name "Ann", surname "Lee" and no label,
		// "  Ann Lee" becomes "Ann Lee". A missing middle part still leaves a double space inside,
		// as in "Dr  Lee".
		fullName = PBSystemFunctions.Trim(title + new PBString(" ") + firstName + new PBString(" ") + surname + phoneLabel);
		result += fullName;
		// rc is reused here to hold the string length.
		rc = PBSystemFunctions.Len(result);
		// Mid from position 1 for 500 characters keeps the first 500 characters, so a
		// 520-character result loses its last 20, which may cut into the phone label.
		if ((bool)(rc > new PBInt(500)))
		{
			result = PBSystemFunctions.Mid(result, new PBInt(1), new PBInt(500));
		}
		return result;
	}

	/// <summary>
	/// The base creation runs first so the object is fully built before the constructor event
	/// handlers fire.
	/// </summary>
	[PBEvent("create")]
	public override void create()
	{
		base.create();
		TriggerEvent(new PBString("constructor"));
	}

	/// <summary>
	/// The destructor event fires before the base teardown, so its handlers still run against a
	/// complete object.
	/// </summary>
	[PBEvent("destroy")]
	public override void destroy()
	{
		TriggerEvent(new PBString("destructor"));
		base.destroy();
	}

	[PBVariable(VariableTypeKind.Instance, "il_limit", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBLong il_limit = PBLong.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "il_prop_connect", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBLong il_prop_connect = PBLong.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "il_part_cnt", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBLong il_part_cnt = PBLong.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "istr_property_sys", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBString istr_property_sys = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "istr_part1", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBString istr_part1 = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "istr_part2", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBString istr_part2 = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "istr_part3", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBString istr_part3 = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "istr_part4", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBString istr_part4 = PBString.DefaultValue;
	/// <summary>
	/// of_get_meldabex_phone_no reads this value and compares it with the customer's phone columns.
	/// A null value there is treated as empty.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "istr_search_string", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBString istr_search_string = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "istr_data_group", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBString istr_data_group = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "istr_provider", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBString istr_provider = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_req_id", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_req_id = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_act_id", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_act_id = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_name_id", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_name_id = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_addr_id", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_addr_id = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_fac_id", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_fac_id = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_phone_no", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_phone_no = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_ref_no", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_ref_no = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_prop_no", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_prop_no = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_fac_no", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_fac_no = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_bin_no", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_bin_no = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_work_no", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_work_no = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_udf", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_udf = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_cust_name", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_cust_name = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_user_name", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_user_name = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_prov_name", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_prov_name = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_addr_name", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_addr_name = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_rap_name", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_rap_name = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_rap_addr", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_rap_addr = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_num_ind", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_num_ind = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_all_data", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_all_data = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_provider_ind", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_provider_ind = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_like1", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_like1 = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_like2", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_like2 = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_like3", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_like3 = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_like4", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_like4 = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_date1", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_date1 = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_date2", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_date2 = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_date3", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_date3 = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_date4", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_date4 = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_numb1", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_numb1 = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_numb2", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_numb2 = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_numb3", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_numb3 = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_numb4", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_numb4 = PBBoolean.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_match", null, "nvo_search", null, null, PBModifier.None, "")]
	public PBBoolean ib_match = PBBoolean.DefaultValue;
	/// <summary>
	/// This is created through the current session when the field is initialised, so every
	/// c__nvo_search instance gets its own search list object.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "ist_search_list", null, "nvo_search", null, null, PBModifier.None, "")]
	public c__search_list ist_search_list = (c__search_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_list));

	/// <summary>
	/// _init runs after the field initialisers above, so the search list already exists by the time
	/// it runs.
	/// </summary>
	public c__nvo_search()
	{
		_init();
	}

	/// <summary>
	/// When the PBAny wraps an unbounded any array, a new object is built and filled from it.
	/// Otherwise the wrapped value is cast directly, which passes a null through and throws
	/// InvalidCastException for any other type.
	/// </summary>
	public static explicit operator c__nvo_search(PBAny v)
	{
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray pBUnboundedAnyArray = (PBUnboundedAnyArray)v.Value;
			c__nvo_search nvoSearch = new c__nvo_search();
			// A non-positive result from FromUnboundedAnyArray means the fill did not succeed, and
			// the conversion then returns null instead of a partly filled object.
			if ((int)nvoSearch.FromUnboundedAnyArray(pBUnboundedAnyArray) > 0)
			{
				return nvoSearch;
			}
			return null;
		}
		return (c__nvo_search)v.Value;
	}
}
