/*
 * Builds address rows for the counters that of_stack_cm_addrs leaves in il_tctl, reading their
 * details through proptransobj and appending one row per accepted counter to dw_addr_list. A
 * positive counter is read as a property ID from PR_Property, with street and suburb names looked
 * up by their IDs, while a zero or negative counter is negated into an AddressID read from
 * NA_Address and NA_Suburb. Both branches then share the same casing, street-type lookup and
 * column writes. of_divide_parts hands its result back through the shared fields istr_part1 and
 * istr_part2, which are read right after the call.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_name_search:PBNonVisualObject{

[PBFunction("of_get_cm_addr_dets", PBModifier.Public , PBFunctionType.Local)]public virtual void of_get_cm_addr_dets(){
	PBLong ll_tctl = PBLong.DefaultValue;
	PBLong ll_maxctl = PBLong.DefaultValue;
	PBLong ll_addrctr = PBLong.DefaultValue;
	PBLong ll_streetid = PBLong.DefaultValue;
	PBLong ll_suburbid = PBLong.DefaultValue;
	PBLong ll_rtnsql = PBLong.DefaultValue;
	PBLong ll_row = PBLong.DefaultValue;
	PBUnboundedLongArray lla_row = new PBUnboundedLongArray();
	PBLong ll_house_no = PBLong.DefaultValue;
	PBString lstr_prop_no = PBString.DefaultValue;
	PBString lstr_hsno = PBString.DefaultValue;
	PBString lstr_gf = PBString.DefaultValue;
	PBString lstr_street = PBString.DefaultValue;
	PBString lstr_suburb = PBString.DefaultValue;
	PBString lstr_street_name = PBString.DefaultValue;
	PBString lstr_ltype = PBString.DefaultValue;
	PBString lstr_pcode = PBString.DefaultValue;
	PBString lstr_conf_ind = PBString.DefaultValue;
	PBString lstr_addrl2 = PBString.DefaultValue;
	PBBoolean lb_chk_ret = PBBoolean.DefaultValue;
	// This must run before the bound is read, since il_tctl is the list the loop walks.
	this.of_stack_cm_addrs();
	ll_tctl = 0;
	// The loop visits indexes 1 to the upper bound; if the array is empty the bound is 0 and no
	// rows are added.
	ll_maxctl = PBSystemFunctions.UpperBound(il_tctl);
	while(ll_tctl < ll_maxctl){
		ll_tctl = ll_tctl + 1;
		ll_addrctr = il_tctl[ll_tctl];
		lb_chk_ret = this.of_chk_if_needed(ll_addrctr);
		// A counter that of_chk_if_needed rejects produces no row.
		if(lb_chk_ret != false){
			// The negative branch never sets the property number, so clearing it here gives those
			// rows an empty property_no.
			lstr_prop_no = "";
			// Sign returns 1 only for positive values, so 1234 is read as PropertyID 1234, while
			// -56 and 0 take the else branch.
			if(PBSystemFunctions.Sign(ll_addrctr) == 1){
				IPBValue[] ipbvals_BD1 = new IPBValue[]{
					lstr_prop_no, 
					lstr_hsno, 
					lstr_gf, 
					ll_streetid, 
					ll_suburbid};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{
					"select PropertyNumber,StreetNumber,UnitNumber,StreetID,SuburbID " + 
						"    from PR_Property " + 
						"   where PropertyID = ", 
					"    "}, new IPBValue[]{ll_addrctr}), new DBOutputVarInfo[]{
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false)}), new IPBValue[]{ll_addrctr}, ipbvals_BD1, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long}, proptransobj);
				lstr_prop_no = (PBString) ipbvals_BD1[0];
				lstr_hsno = (PBString) ipbvals_BD1[1];
				lstr_gf = (PBString) ipbvals_BD1[2];
				ll_streetid = (PBLong) ipbvals_BD1[3];
				ll_suburbid = (PBLong) ipbvals_BD1[4];
				// SQLCode 0 means a row was fetched; only then are the street and suburb names
				// looked up.
				ll_rtnsql = proptransobj.SQLCode;
				if(ll_rtnsql == 0){
					if(PBSystemFunctions.IsNull(lstr_prop_no)){
						lstr_prop_no = "";
					}
					// A property with a null or empty number is skipped entirely, and continue
					// moves to the next counter without adding a row.
					if(lstr_prop_no == ""){
						continue;
					}
					IPBValue[] ipbvals_BD2 = new IPBValue[]{
						lstr_street};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{
						"select Name " + 
							"    from PR_Street " + 
							"   where StreetID = ", 
						"    "}, new IPBValue[]{ll_streetid}), new DBOutputVarInfo[]{
						new DBOutputVarInfo(false)}), new IPBValue[]{ll_streetid}, ipbvals_BD2, new PBDataType[]{PBDataType.String}, proptransobj);
					lstr_street = (PBString) ipbvals_BD2[0];
					ll_rtnsql = proptransobj.SQLCode;
					IPBValue[] ipbvals_BD3 = new IPBValue[]{
						lstr_suburb};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{
						"select Name " + 
							"    from PR_Suburb " + 
							"   where SuburbID = ", 
						"    "}, new IPBValue[]{ll_suburbid}), new DBOutputVarInfo[]{
						new DBOutputVarInfo(false)}), new IPBValue[]{ll_suburbid}, ipbvals_BD3, new PBDataType[]{PBDataType.String}, proptransobj);
					lstr_suburb = (PBString) ipbvals_BD3[0];
					ll_rtnsql = proptransobj.SQLCode;
				}
				if(PBSystemFunctions.IsNull(lstr_gf)){
					lstr_gf = "";
				}
				// When UnitNumber is null or empty, the street number is used as the suffix, so a
				// null unit with street number "12" gives house_no_suffix "12".
				if(lstr_gf == ""){
					lstr_gf = lstr_hsno;
				}
				// of_divide_parts splits the street text into istr_part1 (name) and istr_part2
				// (type); if no name part results, the whole street text is kept as the name.
				this.of_divide_parts(lstr_street);
				if(PBSystemFunctions.IsNull(istr_part1) || istr_part1 == ""){
					lstr_street_name = lstr_street;
				}
				else{
					lstr_street_name = istr_part1;
				}
				lstr_ltype = istr_part2;
			}else{
				// Abs turns counter -56 into AddressID 56.
				ll_house_no = (PBLong) PBSystemFunctions.Abs(ll_addrctr);
				IPBValue[] ipbvals_BD4 = new IPBValue[]{
					ll_suburbid, 
					lstr_street, 
					lstr_addrl2};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{
					"select SuburbID,AddressLine1,AddressLine2 " + 
						"    from NA_Address " + 
						"   where AddressID = ", 
					" "}, new IPBValue[]{ll_house_no}), new DBOutputVarInfo[]{
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false)}), new IPBValue[]{ll_house_no}, ipbvals_BD4, new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String}, proptransobj);
				ll_suburbid = (PBLong) ipbvals_BD4[0];
				lstr_street = (PBString) ipbvals_BD4[1];
				lstr_addrl2 = (PBString) ipbvals_BD4[2];
				ll_rtnsql = proptransobj.SQLCode;
				// Suburb name and postcode are fetched only when the address row was found.
				if(ll_rtnsql == 0){
					IPBValue[] ipbvals_BD5 = new IPBValue[]{
						lstr_suburb, 
						lstr_pcode};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{
						"select Name,Postcode " + 
							"    from NA_Suburb " + 
							"   where SuburbID = ", 
						" "}, new IPBValue[]{ll_suburbid}), new DBOutputVarInfo[]{
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false)}), new IPBValue[]{ll_suburbid}, ipbvals_BD5, new PBDataType[]{PBDataType.String, PBDataType.String}, proptransobj);
					lstr_suburb = (PBString) ipbvals_BD5[0];
					lstr_pcode = (PBString) ipbvals_BD5[1];
				}
				if(PBSystemFunctions.IsNull(lstr_addrl2)){
					lstr_addrl2 = "";
				}
				// A non-empty second line is appended after a space, so "12 Main St" and "Unit 3"
				// become "12 Main St Unit 3" before splitting.
				if(lstr_addrl2 != ""){
					lstr_street = lstr_street + " " + lstr_addrl2;
				}
				// of_split_address fills house number, suffix, street name and type through its
				// ref arguments.
				this.of_split_address(lstr_street, ref lstr_hsno, ref lstr_gf, ref lstr_street_name, ref lstr_ltype);
			}
			lstr_street_name = PBSystemFunctions.WordCap(lstr_street_name);
			// The type is upper-cased before f_rs_get_str_type is called, then its result is
			// word-capitalised.
			lstr_ltype = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(lstr_ltype));
			lstr_ltype = PBSystemFunctions.WordCap(lstr_ltype);
			lstr_suburb = PBSystemFunctions.WordCap(lstr_suburb);
			// The new row index is one past the current count, so with 3 rows the values go to row
			// 4.
			ll_row = this.dw_addr_list.RowCount() + 1;
			((PBExtObject) this.dw_addr_list.Object)["house_number", 1, new PBUnboundedLongArray(new PBLong[]{ll_row})] = lstr_hsno;
			((PBExtObject) this.dw_addr_list.Object)["house_no_suffix", 1, new PBUnboundedLongArray(new PBLong[]{ll_row})] = lstr_gf;
			((PBExtObject) this.dw_addr_list.Object)["street_name", 1, new PBUnboundedLongArray(new PBLong[]{ll_row})] = lstr_street_name;
			((PBExtObject) this.dw_addr_list.Object)["type_name", 1, new PBUnboundedLongArray(new PBLong[]{ll_row})] = lstr_ltype;
			((PBExtObject) this.dw_addr_list.Object)["locality_name", 1, new PBUnboundedLongArray(new PBLong[]{ll_row})] = lstr_suburb;
			((PBExtObject) this.dw_addr_list.Object)["postcode", 1, new PBUnboundedLongArray(new PBLong[]{ll_row})] = lstr_pcode;
			((PBExtObject) this.dw_addr_list.Object)["property_no", 1, new PBUnboundedLongArray(new PBLong[]{ll_row})] = lstr_prop_no;
			((PBExtObject) this.dw_addr_list.Object)["address_id", 1, new PBUnboundedLongArray(new PBLong[]{ll_row})] = 0;
			((PBExtObject) this.dw_addr_list.Object)["address_ctr", 1, new PBUnboundedLongArray(new PBLong[]{ll_row})] = ll_addrctr;
			((PBExtObject) this.dw_addr_list.Object)["conf_ind", 1, new PBUnboundedLongArray(new PBLong[]{ll_row})] = lstr_conf_ind;
			((PBExtObject) this.dw_addr_list.Object)["prop_sys", 1, new PBUnboundedLongArray(new PBLong[]{ll_row})] = "M";
			// Extend grows the local array to the row number, so the counter is stored at the same
			// index as its dw_addr_list row.
			lla_row[lla_row.Extend((int) ll_row)] = ll_addrctr;
			((PBExtObject) this.dw_addr_list.Object)["prop_name", 1, new PBUnboundedLongArray(new PBLong[]{ll_row})] = istr_prop_sys_name;
			((PBExtObject) this.dw_addr_list.Object)["order_no", 1, new PBUnboundedLongArray(new PBLong[]{ll_row})] = 2;
		}
	}
}
}
