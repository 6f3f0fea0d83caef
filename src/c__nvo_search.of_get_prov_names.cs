/*
 * Builds provider search results by matching provider names against the upper-cased search text as
 * a prefix pattern, collecting distinct provider numbers through a cursor, then selecting each
 * provider's full record and appending a one-line description to ist_search_list.search_dets. When
 * ib_provider_ind is true the match is also restricted to the provider number in istr_provider.
 * The detail selects run only after the cursor has been closed. The instance fields
 * istr_search_string, istr_provider, ib_provider_ind and il_limit are read, and entries already in
 * the result list are kept rather than cleared.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
	#region Methods
	[PBFunction("of_get_prov_names", PBFunctionType.USER)]
	public virtual void of_get_prov_names()
	{
		// pblv_p_start is reused in turn as the fetch loop's stop flag, as the SQLCode holder and
		// finally as the description length.
		PBLong pblv_p_start = PBLong.DefaultValue;
		PBLong pblv_p_cnt = PBLong.DefaultValue;
		PBLong pblv_p_maxrows = PBLong.DefaultValue;
		PBLong pblv_p_count = PBLong.DefaultValue;
		PBString pblv_details = PBString.DefaultValue;
		PBString pblv_description = PBString.DefaultValue;
		PBString srv_wh = PBString.DefaultValue;
		PBUnboundedStringArray provider_list = new PBUnboundedStringArray();
		PBString provider_no = PBString.DefaultValue;
		PBString db_provider_no = PBString.DefaultValue;
		PBString prov_name = PBString.DefaultValue;
		PBString addr_line_1 = PBString.DefaultValue;
		PBString addr_line_2 = PBString.DefaultValue;
		PBString postcode = PBString.DefaultValue;
		PBString bh_telephone = PBString.DefaultValue;
		PBString ah_telephone = PBString.DefaultValue;
		PBString contact_name = PBString.DefaultValue;
		PBString contact_phone = PBString.DefaultValue;
		PBString contact_mobile = PBString.DefaultValue;
		// A single details object is filled and overwritten for every provider, so it is cloned
		// before each append further down.
		c__search_details pbjp_search_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		DBCursor dbc_get_provs = null;
		DBCursor dbc_get_provs1 = null;

		pblv_details = new PBString("Provider");

		// Trimming, upper-casing and appending "%" turns the input into a prefix pattern, for
		// example " smi " becomes "SMI%".
		srv_wh = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_search_string)) + new PBString("%");
		if (ib_provider_ind == new PBBoolean(true))
		{
			dbc_get_provs = new DBCursor("__DBVARPrefix_c8", new string[] { "   select distinct provider_no    from sr_providers    where provider_no = ", "    and Upper (provider_name)like ", " " }, new IPBValue[] { istr_provider, srv_wh }, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);

			PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_get_provs);
			pblv_p_cnt = new PBLong(0);
			pblv_p_start = new PBLong(0);
			// Fetching stops on any nonzero SQLCode, which covers both end of rows and an error.
			while (pblv_p_start == new PBLong(0))
			{
				IPBValue[] fetch_out = new IPBValue[] { provider_no };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_get_provs, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.STRING }, fetch_out);
				provider_no = (PBString)fetch_out[0];
				pblv_p_start = ((c__traveller)PBApplication.GetCurrentApplication()).sqlca.SQLCode;
				if (pblv_p_start == new PBLong(0))
				{
					pblv_p_cnt += new PBLong(1);
					// The row that crosses the limit is still stored below, so up to il_limit + 1
					// providers are collected; with il_limit = 50 the loop ends after keeping the
					// 51st.
					if (pblv_p_cnt > il_limit)
					{
						pblv_p_start = new PBLong(1);
					}

					// Extend grows the array to pblv_p_cnt entries, so each provider lands at the
					// next 1-based index.
					provider_list[provider_list.Extend((int)pblv_p_cnt)] = provider_no;
				}
			}

			PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_get_provs);
		}
		else
		{
			// As in the branch above, provider_name is upper-cased here before the upper-cased
			// pattern is matched against it.
			dbc_get_provs1 = new DBCursor("__DBVARPrefix_c9", new string[] { "   select distinct provider_no    from sr_providers    where Upper (provider_name)like ", " " }, new IPBValue[] { srv_wh }, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);

			PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_get_provs1);
			pblv_p_cnt = new PBLong(0);
			pblv_p_start = new PBLong(0);
			while (pblv_p_start == new PBLong(0))
			{
				IPBValue[] fetch_out = new IPBValue[] { provider_no };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_get_provs1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.STRING }, fetch_out);
				provider_no = (PBString)fetch_out[0];
				pblv_p_start = ((c__traveller)PBApplication.GetCurrentApplication()).sqlca.SQLCode;
				if (pblv_p_start == new PBLong(0))
				{
					pblv_p_cnt += new PBLong(1);
					// The limit check matches the other branch, so again up to il_limit + 1
					// providers are kept.
					if (pblv_p_cnt > il_limit)
					{
						pblv_p_start = new PBLong(1);
					}

					provider_list[provider_list.Extend((int)pblv_p_cnt)] = provider_no;
				}
			}

			PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_get_provs1);
		}

		// pblv_p_maxrows is zero when no provider matched, and the detail loop is then skipped.
		pblv_p_maxrows = PBSystemFunctions.UpperBound((PBAny)provider_list);
		pblv_p_cnt = new PBLong(0);
		while (pblv_p_cnt < pblv_p_maxrows)
		{
			// The counter is advanced before the select, so the continue below cannot repeat the
			// same provider.
			pblv_p_cnt += new PBLong(1);
			provider_no = (PBString)provider_list[pblv_p_cnt];
			IPBValue[] select_out = new IPBValue[] { db_provider_no, prov_name, addr_line_1, addr_line_2, postcode, bh_telephone, ah_telephone, contact_name, contact_phone, contact_mobile };
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select provider_no,provider_name,address_line_1,address_line_2,postcode,bh_telephone,ah_telephone,   contact_name,contact_phone,contact_mobile     from sr_providers    where provider_no = ", " " }, new IPBValue[] { provider_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { provider_no }, select_out, new PBDataType[] { PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING }, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);
			db_provider_no = (PBString)select_out[0];
			prov_name = (PBString)select_out[1];
			addr_line_1 = (PBString)select_out[2];
			addr_line_2 = (PBString)select_out[3];
			postcode = (PBString)select_out[4];
			bh_telephone = (PBString)select_out[5];
			ah_telephone = (PBString)select_out[6];
			contact_name = (PBString)select_out[7];
			contact_phone = (PBString)select_out[8];
			contact_mobile = (PBString)select_out[9];
			pblv_p_start = ((c__traveller)PBApplication.GetCurrentApplication()).sqlca.SQLCode;
			// A provider whose detail select fails or returns no row is skipped and adds no
			// result.
			if (pblv_p_start != new PBLong(0))
			{
				continue;
			}

			// Nulls are replaced with empty strings because concatenating a null in PowerBuilder
			// yields null, which would blank the whole description.
			if (PBSystemFunctions.IsNull((PBAny)prov_name))
			{
				prov_name = new PBString("");
			}

			if (PBSystemFunctions.IsNull((PBAny)addr_line_1))
			{
				addr_line_1 = new PBString("");
			}

			if (PBSystemFunctions.IsNull((PBAny)addr_line_2))
			{
				addr_line_2 = new PBString("");
			}

			if (PBSystemFunctions.IsNull((PBAny)postcode))
			{
				postcode = new PBString("");
			}

			if (PBSystemFunctions.IsNull((PBAny)bh_telephone))
			{
				bh_telephone = new PBString("");
			}

			if (PBSystemFunctions.IsNull((PBAny)ah_telephone))
			{
				ah_telephone = new PBString("");
			}

			if (PBSystemFunctions.IsNull((PBAny)contact_name))
			{
				contact_name = new PBString("");
			}

			if (PBSystemFunctions.IsNull((PBAny)contact_phone))
			{
				contact_phone = new PBString("");
			}

			if (PBSystemFunctions.IsNull((PBAny)contact_mobile))
			{
				contact_mobile = new PBString("");
			}

			// key_id takes the number from the collected list rather than the db_provider_no value
			// read back by the select.
			pbjp_search_details.key_id = provider_no;
			pbjp_search_details.result_type = pblv_details;
			pblv_description = prov_name + new PBString(" ");

			// Trimming after each append keeps empty fields from leaving extra spaces: with name
			// "Acme", an empty first address line and second line "Leeds", the text goes "Acme"
			// and then "Acme Leeds".
			pblv_description = PBSystemFunctions.Trim(pblv_description + new PBString(" ") + addr_line_1);
			pblv_description = PBSystemFunctions.Trim(pblv_description + new PBString(" ") + addr_line_2);
			pblv_description = PBSystemFunctions.Trim(pblv_description + new PBString(" ") + postcode);
			// Only one phone is shown, the business-hours number if present, otherwise the
			// after-hours one, which may itself be empty.
			if (bh_telephone != new PBString(""))
			{
				pblv_description = PBSystemFunctions.Trim(pblv_description + new PBString(" ") + bh_telephone);
			}
			else
			{
				pblv_description = PBSystemFunctions.Trim(pblv_description + new PBString(" ") + ah_telephone);
			}

			// Contact details are added only when a contact name exists, with its phone preferred
			// over the mobile.
			if (contact_name != new PBString(""))
			{
				pblv_description = PBSystemFunctions.Trim(pblv_description + new PBString(" Contact: ") + contact_name);
				if (contact_phone != new PBString(""))
				{
					pblv_description = PBSystemFunctions.Trim(pblv_description + new PBString(" ") + contact_phone);
				}
				else
				{
					pblv_description = PBSystemFunctions.Trim(pblv_description + new PBString(" ") + contact_mobile);
				}
			}

			pblv_p_start = PBSystemFunctions.Len(pblv_description);
			// Descriptions are cut to their first 100 characters, so a 130-character text keeps
			// characters 1 to 100.
			if (pblv_p_start > new PBLong(100))
			{
				pblv_description = PBSystemFunctions.Mid(pblv_description, new PBLong(1), new PBLong(100));
			}

			pbjp_search_details.description = pblv_description;
			// Counting from the list's current upper bound appends after existing entries, so
			// results from earlier calls remain in the list.
			pblv_p_count = PBSystemFunctions.UpperBound((PBAny)ist_search_list.search_dets);
			pblv_p_count++;
			ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)pblv_p_count)] = (c__search_details)PBSystemFunctions.PBClone((PBPowerObject)pbjp_search_details);
		}
	}
	#endregion
}
