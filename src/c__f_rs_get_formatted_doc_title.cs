/*
 * Builds a document title by filling a template read from the DocMgmt/EDMSDocTitle setting with
 * values about one request. The caller's structure supplies the request id, the document title,
 * the customer name, the location address and the service, request and function codes. When the
 * name or address is blank but its id is positive, it is looked up in sr_new_name or
 * sr_new_address. A loop then hands the working structure back and forth between
 * f_rs_get_event_field, which yields the next field name, and f_rs_get_fld_txt, which takes that
 * field's data in s_data. The loop ends when no field name comes back.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("f_rs_get_formatted_doc_title", (PBGroupType)5, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_formatted_doc_title : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_get_formatted_doc_title", PBModifier.None, (PBFunctionType)4)]
	public static PBString f_rs_get_formatted_doc_title(c__st_rs_set_ret a_param)
	{
		PBString result = PBString.DefaultValue;
		PBString houseNumber = PBString.DefaultValue;
		PBString houseNoSuffix = PBString.DefaultValue;
		PBString streetName = PBString.DefaultValue;
		PBString typeName = PBString.DefaultValue;
		PBString localityName = PBString.DefaultValue;
		PBString propertyNo = PBString.DefaultValue;
		PBString postcode = PBString.DefaultValue;
		PBString surname = PBString.DefaultValue;
		PBString givenNames = PBString.DefaultValue;
		PBString prefTitle = PBString.DefaultValue;

		c__st_rs_enotify_ret notify = (c__st_rs_enotify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_enotify_ret));
		// Every input below is read from this clone rather than from a_param directly.
		c__st_rs_set_ret setRet = (c__st_rs_set_ret)PBSystemFunctions.PBClone((PBPowerObject)a_param);

		PBLong requestId = (PBLong)setRet.s_request_id;
		PBString customerName = setRet.s_other2_ind;
		PBString docTitle = setRet.s_other1_ind;
		PBString locAddress = setRet.s_other3_ind;
		PBLong addressId = (PBLong)setRet.s_address_id;
		PBLong nameId = (PBLong)setRet.s_name_id;
		PBString service = setRet.s_service;
		PBString request = setRet.s_request;
		PBString function = setRet.s_function;

		// An empty default means a missing setting leads straight to an empty result at the check
		// below.
		PBString template = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("EDMSDocTitle"), new PBString(""));
		if ((bool)PBSystemFunctions.IsNull((PBAny)docTitle))
		{
			docTitle = new PBString("");
		}
		// The request id is stored on the working structure before the template check, so it is
		// set on both paths.
		notify.s_req_id.AssignFrom((PBDecimal)requestId);

		if ((bool)(template == new PBString("")))
		{
			result = new PBString("");
		}
		else
		{
			// Scanning begins at position 0 with the whole template as the current text.
			notify.s_from = (PBLong)new PBInt(0);
			PBString finished = new PBString("N");
			notify.s_current_txt = template;

			// A lookup only happens when no address was passed in and the id is a real key; an
			// address given by the caller is used as is.
			if ((bool)(locAddress == new PBString("")) && (bool)(addressId > (PBLong)new PBInt(0)))
			{
				IPBValue[] addressValues = new IPBValue[] { houseNumber, houseNoSuffix, streetName, typeName, localityName, propertyNo, postcode };
				IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				DBStatement addressQuery = new DBStatement(
					new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name,property_no,postcode     from sr_new_address    where address_id = ", " " },
					new IPBValue[] { addressId });
				DBStatement addressSelect = new DBStatement(addressQuery, new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
				});
				PBDataType[] addressTypes = new PBDataType[]
				{
					PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
					PBDataType.String, PBDataType.String, PBDataType.String
				};
				// Output values are filled by position, in the same order as the selected columns,
				// which is why the indexes below follow that column order.
				PBSQL.Select(rtThis, addressSelect, new IPBValue[] { addressId }, addressValues, addressTypes, c__traveller.GetCurrentApplication().sqlca);

				// Null columns become empty strings, because under PowerBuilder rules a null
				// joined into a string makes the whole result null.
				houseNumber = EmptyIfNull((PBString)addressValues[0]);
				houseNoSuffix = EmptyIfNull((PBString)addressValues[1]);
				streetName = EmptyIfNull((PBString)addressValues[2]);
				typeName = EmptyIfNull((PBString)addressValues[3]);
				localityName = EmptyIfNull((PBString)addressValues[4]);
				propertyNo = EmptyIfNull((PBString)addressValues[5]);
				postcode = EmptyIfNull((PBString)addressValues[6]);

				// When a suffix is present it is written in place of the house number, and the
				// number is left out. Example: number "12", no suffix, street "High", type "St",
				// locality "Northtown" gives "12 High St Northtown". Only each part is trimmed, so
				// an empty part leaves a double space.
				if ((bool)(houseNoSuffix == new PBString("")))
				{
					locAddress = PBSystemFunctions.Trim(houseNumber) + new PBString(" ") + PBSystemFunctions.Trim(streetName) + new PBString(" ") + PBSystemFunctions.Trim(typeName) + new PBString(" ") + PBSystemFunctions.Trim(localityName);
				}
				else
				{
					locAddress = PBSystemFunctions.Trim(houseNoSuffix) + new PBString(" ") + PBSystemFunctions.Trim(streetName) + new PBString(" ") + PBSystemFunctions.Trim(typeName) + new PBString(" ") + PBSystemFunctions.Trim(localityName);
				}
			}

			// This follows the same rule as the address: a name passed in by the caller is kept,
			// and a lookup needs a positive id.
			if ((bool)(customerName == new PBString("")) && (bool)(nameId > (PBLong)new PBInt(0)))
			{
				IPBValue[] nameValues = new IPBValue[] { surname, givenNames, prefTitle };
				IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				DBStatement nameQuery = new DBStatement(
					new string[] { "select surname,given_names,pref_title     from sr_new_name    where name_id = ", " " },
					new IPBValue[] { nameId });
				DBStatement nameSelect = new DBStatement(nameQuery, new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
				});
				PBDataType[] nameTypes = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String };
				PBSQL.Select(rtThis, nameSelect, new IPBValue[] { nameId }, nameValues, nameTypes, c__traveller.GetCurrentApplication().sqlca);

				surname = EmptyIfNull((PBString)nameValues[0]);
				givenNames = EmptyIfNull((PBString)nameValues[1]);
				prefTitle = EmptyIfNull((PBString)nameValues[2]);

				// The whole line is trimmed, so a missing title drops its leading space. Example:
				// title "", given "Jo", surname "Doe" gives " Jo Doe", which becomes "Jo Doe".
				customerName = PBSystemFunctions.Trim(prefTitle + new PBString(" ") + givenNames + new PBString(" ") + surname);
			}

			while ((bool)(finished == new PBString("N")))
			{
				PBString fieldData = new PBString("");
				// The structure carries s_current_txt and s_from between calls. The returned copy
				// replaces the working one, and its s_fld_name, s_start and s_end drive the steps
				// below.
				notify = (c__st_rs_enotify_ret)PBSystemFunctions.PBClone((PBPowerObject)c__f_rs_get_event_field.f_rs_get_event_field(notify));
				PBString fieldName = notify.s_fld_name;
				// When no field position is reported (start and end both 0), the new text is reset
				// to the current text, so the result stays the text built so far.
				if ((bool)(notify.s_start == (PBLong)new PBInt(0) & notify.s_end == (PBLong)new PBInt(0)))
				{
					notify.s_new_txt = notify.s_current_txt;
				}

				// An empty field name is the only way out of the loop.
				if ((bool)(fieldName == new PBString("")))
				{
					finished = new PBString("Y");
				}
				else
				{
					if ((bool)(fieldName == new PBString("request_id")) || (bool)(fieldName == new PBString("request id")))
					{
						fieldData = PBSystemFunctions.String((PBAny)requestId);
					}
					else if ((bool)(fieldName == new PBString("document title")))
					{
						fieldData = docTitle;
					}
					else if ((bool)(fieldName == new PBString("customer name")))
					{
						fieldData = customerName;
					}
					else if ((bool)(fieldName == new PBString("loc address")))
					{
						fieldData = locAddress;
					}
					else if ((bool)(fieldName == new PBString("suburb")))
					{
						// This field is only filled when the address lookup above ran. Otherwise
						// it keeps its empty default.
						fieldData = localityName;
					}
					else if ((bool)(fieldName == new PBString("service")))
					{
						// The lookups may return null when no row matches, so each one is wrapped
						// to give "" instead.
						fieldData = EmptyIfNull(c__f_rs_get_service_type.f_rs_get_service_type(service));
					}
					else if ((bool)(fieldName == new PBString("request")))
					{
						fieldData = EmptyIfNull(c__f_rs_get_request_type.f_rs_get_request_type(service, request));
					}
					else if ((bool)(fieldName == new PBString("function")))
					{
						fieldData = EmptyIfNull(c__f_rs_get_function_type.f_rs_get_function_type(service, request, function));
					}
					else
					{
						// An unknown field name is written back as its own text.
						fieldData = fieldName;
					}

					notify.s_data = fieldData;
					notify = (c__st_rs_enotify_ret)PBSystemFunctions.PBClone((PBPowerObject)c__f_rs_get_fld_txt.f_rs_get_fld_txt(notify));
					// Each replacement becomes the base for the next search, so fields are filled
					// one at a time across loop passes.
					notify.s_current_txt = notify.s_new_txt;
				}
			}

			// If nothing produced new text, the current text is returned rather than an empty
			// string.
			if ((bool)(notify.s_new_txt == new PBString("")))
			{
				notify.s_new_txt = notify.s_current_txt;
			}
			result = notify.s_new_txt;
		}
		return result;
	}

	/// <summary>
	/// Turns a null string into "" and returns any other value unchanged.
	/// </summary>
	private static PBString EmptyIfNull(PBString value)
	{
		if ((bool)PBSystemFunctions.IsNull((PBAny)value))
		{
			return new PBString("");
		}
		return value;
	}

	public c__f_rs_get_formatted_doc_title()
	{
	}
}
