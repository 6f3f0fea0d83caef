/*
 * Builds address rows for the name identified by il_name_ctr and appends them to dw_addr_list. A
 * cursor over a UNION ALL query returns the name's property-location addresses first, because
 * their effective date is NULL. Its mailing addresses follow, newest first. Each fetched row is
 * cleaned up and filtered: repeated addresses, older mailing addresses and property numbers
 * already in the list are skipped. Each row that passes is inserted with prop_sys set to "D" or
 * "DA". A second pass then re-reads every "D" row in dw_addr_list and fills its house number, and
 * its address_ctr where a property number exists, from the property address tables or from
 * of_get_house_no.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_name_search : PBNonVisualObject
{
	
	// of_get_pathway_addr_dets_talvovex
	[PBFunction("of_get_pathway_addr_dets_talvovex", PBModifier.None, PBFunctionType.User)]
	public virtual void of_get_pathway_addr_dets_talvovex()
	{
		// (No Arguments)
		
		// Return value; (No Return Value)
		
		// Local Variable Declarations
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_row_prop = PBLong.DefaultValue;
		PBLong ll_namekey = PBLong.DefaultValue;
		PBLong ll_prop_id = PBLong.DefaultValue;
		PBString ls_prop_ref_no = PBString.DefaultValue;
		PBString lstr_house_number_prop = PBString.DefaultValue;
		PBString ls_suffix = PBString.DefaultValue;
		PBString lstr_prop_locality = PBString.DefaultValue;
		PBString lstr_prop_street = PBString.DefaultValue;
		PBString lstr_prop_street_type = PBString.DefaultValue;
		PBString lstr_prop_postcode = PBString.DefaultValue;
		PBString lstr_conf_ind = PBString.DefaultValue;
		PBString lstr_roll_no = PBString.DefaultValue;
		PBString lstr_address_id = PBString.DefaultValue;
		PBString lstr_prev_house_no = PBString.DefaultValue;
		PBString lstr_prev_street = PBString.DefaultValue;
		PBString lstr_prev_stype = PBString.DefaultValue;
		PBString lstr_prev_locality = PBString.DefaultValue;
		PBString lstr_address_type = PBString.DefaultValue;
		PBString lstr_effective_date = PBString.DefaultValue;
		PBString ls_max_effective_date = new PBString("");
		PBString lstr_effective_date_save = PBString.DefaultValue;
		PBString lstr_po_detail = PBString.DefaultValue;
		PBString lstr_prev_address_type = PBString.DefaultValue;
		PBString ls_house_no_full = PBString.DefaultValue;
		PBString ls_tmp = PBString.DefaultValue;
		PBBoolean lb_lastrow = new PBBoolean(false);
		
		// get addresses
		DBCursor dbc_name_addr_search1 = null;
		// The query binds il_name_ctr into both halves of the union. Property rows yield a NULL
		// effective date, and mailing rows yield DATEEFFECT as a YYYYMMDD string such as 20210315.
		// Sorting descending with NULLS FIRST puts every property row ahead of the mailing rows,
		// and the mailing rows come newest first. The date-based filtering further down depends on
		// this order.
		dbc_name_addr_search1 = new DBCursor("__DBVARPrefix_c1", new string[] { "   SELECT DISTINCT N.TPKCNAIDTY \"NameKey\",   'Property Location' AddressType,   xt.tfklpaprop \"PropertyId\",   CAST (a.strhousnum AS VARCHAR2 (10))   || CAST (a.STRHOUSSFX AS VARCHAR2 (10))\"HouseNumber\",   null \"PODetail\",   INITCAP (ST.STREETNAME)\"Street\",   INITCAP (paq.descr)\"StreetType\",   INITCAP (sb.suburbname)\"Suburb\",   pc.descr \"PCode\",   NULL EffectiveDate    FROM CNAROLE X    LEFT OUTER JOIN lpaprti xt ON XT.TFKLPATITL = X.TFKAPPL    INNER JOIN CNAIDTY N ON N.TPKCNAIDTY = X.TFKCNAIDTY    INNER JOIN cnaidta xa ON n.tpkcnaidty = xa.tfkcnaidty    LEFT OUTER JOIN cnapers p ON p.tfkcnaidty = n.tpkcnaidty AND IsPrivate <> 'T'    LEFT OUTER JOIN CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    LEFT OUTER JOIN lpaprop pr ON xt.tfklpaprop = pr.tpklpaprop AND pr.STATUS = 'C'    LEFT OUTER JOIN lpaadpr xad ON pr.tpklpaprop = xad.tfklpaprop AND xad.issystem = 'T'    LEFT OUTER JOIN lpaaddr a ON xad.tfklpaaddr = a.tpklpaaddr AND a.addrtype = 'P'    LEFT OUTER JOIN LPASTRT ST ON a.TFKLPASTRT = ST.TPKLPASTRT    LEFT OUTER JOIN CNACOMP SC ON ST.TFKCNACOMP = SC.TPKCNACOMP    INNER JOIN CNAQUAL paq ON sc.TFKCNAQUAL = paq.TPKCNAQUAL    LEFT OUTER JOIN lpasubr sb ON a.tfklpasubr = sb.tpklpasubr    LEFT OUTER JOIN lpasbpc sbp ON sb.tpklpasubr = sbp.tfklpasubr    LEFT OUTER JOIN CNACOMP PC ON SBP.TFKCNACOMP = PC.TPKCNACOMP    LEFT OUTER JOIN lpaward w ON pr.tfklpaward = w.tpklpaward    WHERE N.TPKCNAIDTY = ", "    AND X.STATUS = 'C'    AND x.fkcnarolta = 'LPA'    AND x.fkcnaroltn = 0    UNION ALL    SELECT DISTINCT N.tpkcnaidty \"NameKey\",   'Mailing Address' AddressTYpe,   NULL \"PropertyId\",   ad.houseid \"HouseNumber\",   AD.PREFIX2ADR \"PODetail\",   INITCAP (AD.COMPONENT1 || ' ' || AQ.DESCR)\"Street\",   INITCAP (AQ.DESCR)\"StreetType\",   INITCAP (AD.COMPONENT2)\"Suburb\",   ad.component5 \"PCode\",   TO_CHAR (XA.DATEEFFECT,'YYYY')   || TO_CHAR (XA.DATEEFFECT,'MM')   || TO_CHAR (XA.DATEEFFECT,'DD')AS EFFECTIVEDATE    FROM CNAROLE X    INNER JOIN CNAIDTY N ON N.TPKCNAIDTY = X.TFKCNAIDTY    INNER JOIN cnaidta xa ON n.tpkcnaidty = xa.tfkcnaidty    LEFT OUTER JOIN cnapers p ON p.tfkcnaidty = n.tpkcnaidty AND IsPrivate <> 'T'    LEFT OUTER JOIN CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    INNER JOIN cnaaddr ad ON xa.tfkcnaaddr = ad.tpkcnaaddr    INNER JOIN CNAADRL AL ON AD.TPKCNAADDR = AL.TFKCNAADDR    LEFT OUTER JOIN CNACOMP AC ON AL.TFKCNACOMP = AC.TPKCNACOMP AND AC.TFKCNACMPT = 7    LEFT OUTER JOIN CNAQUAL AQ ON AC.TFKCNAQUAL = AQ.TPKCNAQUAL    WHERE N.tpkcnaidty = ", "    AND X.STATUS = 'C'    AND    (   AD.PREFIX2ADR    || AQ.DESCR   )   IS NOT NULL    ORDER BY EFFECTIVEDATE DESC NULLS FIRST    " }, new IPBValue[] { il_name_ctr, il_name_ctr } ,proptransobj);
		if (dbc_name_addr_search1 == null) {
			dbc_name_addr_search1 = new DBCursor("__DBVARPrefix_c1", new string[] { "   SELECT DISTINCT N.TPKCNAIDTY \"NameKey\",   'Property Location' AddressType,   xt.tfklpaprop \"PropertyId\",   CAST (a.strhousnum AS VARCHAR2 (10))   || CAST (a.STRHOUSSFX AS VARCHAR2 (10))\"HouseNumber\",   null \"PODetail\",   INITCAP (ST.STREETNAME)\"Street\",   INITCAP (paq.descr)\"StreetType\",   INITCAP (sb.suburbname)\"Suburb\",   pc.descr \"PCode\",   NULL EffectiveDate    FROM CNAROLE X    LEFT OUTER JOIN lpaprti xt ON XT.TFKLPATITL = X.TFKAPPL    INNER JOIN CNAIDTY N ON N.TPKCNAIDTY = X.TFKCNAIDTY    INNER JOIN cnaidta xa ON n.tpkcnaidty = xa.tfkcnaidty    LEFT OUTER JOIN cnapers p ON p.tfkcnaidty = n.tpkcnaidty AND IsPrivate <> 'T'    LEFT OUTER JOIN CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    LEFT OUTER JOIN lpaprop pr ON xt.tfklpaprop = pr.tpklpaprop AND pr.STATUS = 'C'    LEFT OUTER JOIN lpaadpr xad ON pr.tpklpaprop = xad.tfklpaprop AND xad.issystem = 'T'    LEFT OUTER JOIN lpaaddr a ON xad.tfklpaaddr = a.tpklpaaddr AND a.addrtype = 'P'    LEFT OUTER JOIN LPASTRT ST ON a.TFKLPASTRT = ST.TPKLPASTRT    LEFT OUTER JOIN CNACOMP SC ON ST.TFKCNACOMP = SC.TPKCNACOMP    INNER JOIN CNAQUAL paq ON sc.TFKCNAQUAL = paq.TPKCNAQUAL    LEFT OUTER JOIN lpasubr sb ON a.tfklpasubr = sb.tpklpasubr    LEFT OUTER JOIN lpasbpc sbp ON sb.tpklpasubr = sbp.tfklpasubr    LEFT OUTER JOIN CNACOMP PC ON SBP.TFKCNACOMP = PC.TPKCNACOMP    LEFT OUTER JOIN lpaward w ON pr.tfklpaward = w.tpklpaward    WHERE N.TPKCNAIDTY = ", "    AND X.STATUS = 'C'    AND x.fkcnarolta = 'LPA'    AND x.fkcnaroltn = 0    UNION ALL    SELECT DISTINCT N.tpkcnaidty \"NameKey\",   'Mailing Address' AddressTYpe,   NULL \"PropertyId\",   ad.houseid \"HouseNumber\",   AD.PREFIX2ADR \"PODetail\",   INITCAP (AD.COMPONENT1 || ' ' || AQ.DESCR)\"Street\",   INITCAP (AQ.DESCR)\"StreetType\",   INITCAP (AD.COMPONENT2)\"Suburb\",   ad.component5 \"PCode\",   TO_CHAR (XA.DATEEFFECT,'YYYY')   || TO_CHAR (XA.DATEEFFECT,'MM')   || TO_CHAR (XA.DATEEFFECT,'DD')AS EFFECTIVEDATE    FROM CNAROLE X    INNER JOIN CNAIDTY N ON N.TPKCNAIDTY = X.TFKCNAIDTY    INNER JOIN cnaidta xa ON n.tpkcnaidty = xa.tfkcnaidty    LEFT OUTER JOIN cnapers p ON p.tfkcnaidty = n.tpkcnaidty AND IsPrivate <> 'T'    LEFT OUTER JOIN CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    INNER JOIN cnaaddr ad ON xa.tfkcnaaddr = ad.tpkcnaaddr    INNER JOIN CNAADRL AL ON AD.TPKCNAADDR = AL.TFKCNAADDR    LEFT OUTER JOIN CNACOMP AC ON AL.TFKCNACOMP = AC.TPKCNACOMP AND AC.TFKCNACMPT = 7    LEFT OUTER JOIN CNAQUAL AQ ON AC.TFKCNAQUAL = AQ.TPKCNAQUAL    WHERE N.tpkcnaidty = ", "    AND X.STATUS = 'C'    AND    (   AD.PREFIX2ADR    || AQ.DESCR   )   IS NOT NULL    ORDER BY EFFECTIVEDATE DESC NULLS FIRST    " }, new IPBValue[] { il_name_ctr, il_name_ctr } ,proptransobj);
		}
		
		// The cursor runs on proptransobj, so the SQLCode read after each fetch comes from that
		// same transaction.
		PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_name_addr_search1);
		
		// The loop runs for as long as the last fetch returned SQLCode 0. A return of 100 at the
		// end of the rows, or any error code, stops the loop with no message, leaving whatever
		// rows were already inserted.
		ll_count = (PBLong)new PBInt(0);
		while ((bool)(ll_count == (PBLong)new PBInt(0)))
		{
			IPBValue[] lv_fetch_vars = new IPBValue[] { ll_namekey, lstr_address_type, ll_prop_id, lstr_house_number_prop, lstr_po_detail, lstr_prop_street, lstr_prop_street_type, lstr_prop_locality, lstr_prop_postcode, lstr_effective_date };
			// The ten variables receive the ten select columns by position: NameKey, AddressType,
			// PropertyId, HouseNumber, PODetail, Street, StreetType, Suburb, PCode, EffectiveDate.
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_name_addr_search1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.kPBLong, PBDataType.kPBString, PBDataType.kPBLong, PBDataType.kPBString, PBDataType.kPBString, PBDataType.kPBString, PBDataType.kPBString, PBDataType.kPBString, PBDataType.kPBString, PBDataType.kPBString }, lv_fetch_vars);
			ll_namekey = (PBLong)lv_fetch_vars[0];
			lstr_address_type = (PBString)lv_fetch_vars[1];
			ll_prop_id = (PBLong)lv_fetch_vars[2];
			lstr_house_number_prop = (PBString)lv_fetch_vars[3];
			lstr_po_detail = (PBString)lv_fetch_vars[4];
			lstr_prop_street = (PBString)lv_fetch_vars[5];
			lstr_prop_street_type = (PBString)lv_fetch_vars[6];
			lstr_prop_locality = (PBString)lv_fetch_vars[7];
			lstr_prop_postcode = (PBString)lv_fetch_vars[8];
			lstr_effective_date = (PBString)lv_fetch_vars[9];
			// The fetch status also serves as the loop condition, so a failed fetch ends
			// processing before a row is inserted.
			ll_count = proptransobj.SQLCode;

			if ((bool)(ll_count == (PBLong)new PBInt(0)))
			{
				if (PBSystemFunctions.IsNull(lstr_roll_no)) {
					lstr_roll_no = new PBString("");
				}
				
				// Nulls from the outer joins become empty strings. In PowerBuilder, comparisons
				// and concatenations involving null give null, which would break the duplicate
				// test and the Find expression below.
				if (PBSystemFunctions.IsNull(lstr_house_number_prop)) {
					lstr_house_number_prop = new PBString("");
				}
				
				if (PBSystemFunctions.IsNull(lstr_prop_street)) {
					lstr_prop_street = new PBString("");
				}
				
				if (PBSystemFunctions.IsNull(lstr_prop_street_type)) {
					lstr_prop_street_type = new PBString("");
				}
				
				if (PBSystemFunctions.IsNull(lstr_prop_locality)) {
					lstr_prop_locality = new PBString("");
				}
				
				if (PBSystemFunctions.IsNull(lstr_prop_postcode)) {
					lstr_prop_postcode = new PBString("");
				}
				
				if (PBSystemFunctions.IsNull(lstr_po_detail)) {
					lstr_po_detail = new PBString("");
				}
				
				if (PBSystemFunctions.IsNull(lstr_address_type)) {
					lstr_address_type = new PBString("");
				}
				
				// Mailing rows carry a NULL PropertyId, so converting it gives null here, and the
				// check below turns that into "". An empty ls_prop_ref_no is how later steps tell
				// that a row has no property number.
				ls_prop_ref_no = PBSystemFunctions.String(ll_prop_id);
				
				if (PBSystemFunctions.IsNull(ls_prop_ref_no)) {
					ls_prop_ref_no = new PBString("");
				}
				
				lstr_prop_street = PBSystemFunctions.Trim(lstr_prop_street);
				lstr_prop_street_type = PBSystemFunctions.Trim(lstr_prop_street_type);
				lstr_prop_locality = PBSystemFunctions.Trim(lstr_prop_locality);
				
				// The mailing street is built in SQL as COMPONENT1, a space and the street type.
				// Where the type text appears inside the street, the type is removed so it is not
				// shown twice. For example, "Main Street" with type "Street" leaves "Main ".
				if (PBSystemFunctions.Pos(lstr_prop_street, lstr_prop_street_type) > (PBLong)new PBInt(0)) {
					lstr_prop_street = c__f_global_replace.f_global_replace(lstr_prop_street, lstr_prop_street_type, new PBString(""));
				}
				
				lstr_prop_street = PBSystemFunctions.WordCap(lstr_prop_street);
				
				// The type is upper-cased before the f_rs_get_str_type lookup, and WordCap is
				// applied to the result afterwards.
				lstr_prop_street_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(lstr_prop_street_type));
				
				lstr_prop_street_type = PBSystemFunctions.WordCap(lstr_prop_street_type);
				
				lstr_prop_locality = PBSystemFunctions.WordCap(lstr_prop_locality);
				
				lstr_address_type = PBSystemFunctions.Trim(lstr_address_type);
				
				// A row with a property number always passes. A row without one passes only if its
				// house number, street, type, locality or address type differs from the last row
				// accepted. This drops back-to-back repeats, for example the same mailing address
				// returned twice through different joins.
				if (!(PBSystemFunctions.IsNull(ls_prop_ref_no) | ls_prop_ref_no == new PBString("")) || !(lstr_prev_house_no == lstr_house_number_prop & lstr_prev_street == lstr_prop_street & lstr_prev_stype == lstr_prop_street_type & lstr_prev_locality == lstr_prop_locality & lstr_prev_address_type == lstr_address_type)) {
					// The prop sys flags are determined by checking the effective 
					// date of mailing address & ignoring any prior entries added to 
					// the datastore
					
					if (PBSystemFunctions.Upper(lstr_address_type) == new PBString("MAILING ADDRESS")) {
						// Rows arrive newest first, so the first mailing row exceeds the saved
						// date and sets ls_max_effective_date. For the order 20200101 and then
						// 20190505: the first row sets the max to 20200101, is not below it, and
						// gets lb_lastrow true. The second row is below 20200101 and is skipped.
						if (PBSystemFunctions.Long(lstr_effective_date) > PBSystemFunctions.Long(lstr_effective_date_save)) {
							ls_max_effective_date = lstr_effective_date;
						}
						
						lstr_effective_date_save = lstr_effective_date;
						
						
						// A mailing row dated earlier than the newest one is skipped before the
						// lstr_prev_ fields are updated, so it does not affect the duplicate test
						// for later rows. Rows tied with the newest date are kept.
						if (PBSystemFunctions.Long(lstr_effective_date) < PBSystemFunctions.Long(ls_max_effective_date)) {
							lb_lastrow = new PBBoolean(false);
							continue;
						}
						else {
							lb_lastrow = new PBBoolean(true);
						}
					}
					
					// These values become the comparison baseline for the next fetched row in the
					// duplicate test above.
					lstr_prev_house_no = lstr_house_number_prop;
					lstr_prev_street = lstr_prop_street;
					lstr_prev_stype = lstr_prop_street_type;
					lstr_prev_locality = lstr_prop_locality;
					lstr_prev_address_type = lstr_address_type;
					
					// dw_addr_list is searched over all its rows, including rows placed there
					// before this method ran. A property number already listed is not added again.
					if (ls_prop_ref_no != new PBString("")) {
						// Identify & Ignore duplicate prop ref numbers
						
						ll_row_prop = dw_addr_list.Find(new PBString("property_no='") + ls_prop_ref_no + new PBString("'"), (PBLong)new PBInt(1), dw_addr_list.RowCount());
						if (ll_row_prop > (PBLong)new PBInt(0)) {
							continue;
							// duplicate found
						}
					}
					
					
					// ls_house_no_full keeps the original text, such as "12A", for
					// house_no_suffix. lstr_house_number_prop is replaced only when
					// of_strip_house_no yields something numeric, so a value that cannot be
					// reduced to a number is kept as it stands.
					ls_house_no_full = lstr_house_number_prop;
					// Strip off any suffix from house number for numeric search
					if ((bool)!PBSystemFunctions.IsNumber(lstr_house_number_prop)) {
						ls_tmp = of_strip_house_no(lstr_house_number_prop);
						if (PBSystemFunctions.IsNumber(ls_tmp)) {
							lstr_house_number_prop = ls_tmp;
						}
					}
					
					
					// InsertRow with 0 appends at the end, so the new rows follow any existing
					// rows and keep the cursor's order.
					ll_row = dw_addr_list.InsertRow((PBLong)new PBInt(0));
					((PBExtObject)dw_addr_list.Object)[new PBString("house_number"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)lstr_house_number_prop;
					
					((PBExtObject)dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)ls_house_no_full;
					
					((PBExtObject)dw_addr_list.Object)[new PBString("street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)lstr_prop_street;
					
					((PBExtObject)dw_addr_list.Object)[new PBString("type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)lstr_prop_street_type;
					
					((PBExtObject)dw_addr_list.Object)[new PBString("locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)lstr_prop_locality;
					
					((PBExtObject)dw_addr_list.Object)[new PBString("postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)lstr_prop_postcode;
					
					((PBExtObject)dw_addr_list.Object)[new PBString("property_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)ls_prop_ref_no;
					
					((PBExtObject)dw_addr_list.Object)[new PBString("address_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)new PBInt(0);
					
					((PBExtObject)dw_addr_list.Object)[new PBString("conf_ind"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)lstr_conf_ind;
					
					// lb_lastrow is set only on mailing rows and is never reset by property rows.
					// Property rows come first in the sort, so they see the initial false and are
					// marked "D". Mailing rows that pass the date test are marked "DA".
					if (lb_lastrow == new PBBoolean(true)) {
						((PBExtObject)dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)new PBString("DA");
						((PBExtObject)dw_addr_list.Object)[new PBString("prop_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)istr_prop_sys_name;
						// For a mailing address that has no house number but has a postal-box
						// style detail, that detail is shown in house_no_suffix in place of the
						// empty house number.
						if (lstr_house_number_prop == new PBString("") && lstr_po_detail != new PBString("")) {
							((PBExtObject)dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)lstr_po_detail;
						}
						
					}
					else {
						((PBExtObject)dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)new PBString("D");
						((PBExtObject)dw_addr_list.Object)[new PBString("prop_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)istr_prop_sys_name;
					}
					
					((PBExtObject)dw_addr_list.Object)[new PBString("order_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)new PBInt(2);
				}
				
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_name_addr_search1);
		
		// For deeds records only - get property address details, which
		// are more complete for names with leases, encumberance records
		ll_row = (PBLong)new PBInt(1);
		// RowCount is re-evaluated on each pass, and the loop covers every row in dw_addr_list,
		// not only the rows added above.
		for (; ll_row <= dw_addr_list.RowCount(); ll_row += (PBLong)1) {
			
			// The test is an exact match on "D", so rows marked "DA" are left unchanged.
			if ((PBString)((PBExtObject)dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row}), PBBoolean.True] == new PBString("D")) {
				ls_prop_ref_no = (PBString)((PBExtObject)dw_addr_list.Object)[new PBString("property_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row}), PBBoolean.True];
				
				if (ls_prop_ref_no != new PBString("")) {
					// Get details of the deeds address record
					IPBValue[] lv_select_vars = new IPBValue[] { lstr_house_number_prop, ls_suffix, lstr_address_id };
					// This is a single-row select on proptransobj for the property's address:
					// house number, suffix and address key. The fetched suffix goes into ls_suffix
					// and is not written to the row.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select a.STRHOUSNUM,a.STRHOUSSFX,a.TPKLPAADDR     from LPAPROP p    inner join LPAADPR pa ON p.tpklpaprop = pa.tfklpaprop    inner join LPAADDR a ON pa.tfklpaaddr = a.TPKLPAADDR    WHERE tpklpaprop = ", " " }, new IPBValue[] { ls_prop_ref_no }), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] { ls_prop_ref_no }, lv_select_vars, new PBDataType[] { PBDataType.kPBString, PBDataType.kPBString, PBDataType.kPBString } ,proptransobj);
					
					lstr_house_number_prop = (PBString)lv_select_vars[0];
					ls_suffix = (PBString)lv_select_vars[1];
					lstr_address_id = (PBString)lv_select_vars[2];
					
					// The row is updated only when the select succeeded. On any other SQLCode, the
					// house number set during the first pass stays in place.
					if (proptransobj.SQLCode == (PBLong)new PBInt(0)) {
						((PBExtObject)dw_addr_list.Object)[new PBString("address_ctr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)PBSystemFunctions.Long(lstr_address_id);
						
						((PBExtObject)dw_addr_list.Object)[new PBString("house_number"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)lstr_house_number_prop;
						
					}
					
				}
				else {
					// If there is a deeds record that has no associated ref number
					// then get the house number from the deeds record
					ls_suffix = (PBString)((PBExtObject)dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row}), PBBoolean.True];
					// A row without a property number gets its house number derived by
					// of_get_house_no from the full house text stored earlier in house_no_suffix.
					lstr_house_number_prop = of_get_house_no(ls_suffix);
					
					((PBExtObject)dw_addr_list.Object)[new PBString("house_number"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_row})] = (PBAny)lstr_house_number_prop;
					
				}
				
			}
			
		}
		
	}
}
