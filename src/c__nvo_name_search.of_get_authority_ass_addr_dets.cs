/*
 * Lists the properties whose owner matches il_name_ctr by reading av_property through a cursor on
 * proptransobj, and appends one formatted row per distinct result row to dw_addr_list. The cursor
 * is opened, fetched row by row until SQLCode is nonzero, and then closed, so that open, fetch
 * loop and close order must be kept. For each row, the unit, house and end numbers are joined into
 * one short address text, and the text columns are trimmed and word-capitalised. Fixed id, system
 * code and order values are written with the shared istr_prop_sys_name, and rows already in
 * dw_addr_list are kept.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_name_search: PBNonVisualObject
{
/// <summary>
/// Only inserts rows and never clears dw_addr_list, so calling it twice for the same owner lists
/// each property twice.
/// </summary>
[PBFunction("of_get_authority_ass_addr_dets", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_get_authority_ass_addr_dets() {
		PBLong ll_house_num = PBLong.DefaultValue;
		PBLong ll_ret = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_addr_num = PBLong.DefaultValue;
		PBLong ll_unit_num = PBLong.DefaultValue;
		PBLong ll_assess_no = PBLong.DefaultValue;
		PBString ls_addr = PBString.DefaultValue;
		PBString ls_street = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_house_num = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_assess_no = PBString.DefaultValue;
		PBString ls_conf_ind = PBString.DefaultValue;
		PBString ls_house_num_suffix = PBString.DefaultValue;
		PBString ls_house_end_num_suffix = PBString.DefaultValue;
		PBString ls_prop_num = PBString.DefaultValue;
		IPBValue[] lv_fetch;
		Sybase.PowerBuilder.DB.DBCursor c1 = null;
		// The SQL is given as text pieces with il_name_ctr bound between them, so the owner filter
		// is passed as a value rather than spliced into the text; the cursor runs on proptransobj,
		// whose SQLCode the loop reads.
		c1 = new  Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "   select distinct (assessment),house_number,house_alpha,house_end_number,house_end_alpha,unit_number,   street_name,street_type_desc,suburb,postcode    from av_property    where owner_nar = ", " "}, new IPBValue[] { this.il_name_ctr }, proptransobj);
		if  ( c1 == null ) {
			c1 = new  Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "   select distinct (assessment),house_number,house_alpha,house_end_number,house_end_alpha,unit_number,   street_name,street_type_desc,suburb,postcode    from av_property    where owner_nar = ", " "}, new IPBValue[] { this.il_name_ctr }, proptransobj);
		}
		// The cursor must be open before the first Fetch, and it is closed again at the end of the
		// method.
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
		// Starting at 0 makes the loop run at least once; any nonzero SQLCode after a fetch, such
		// as 100 for no more rows or -1 for an error, ends it.
		ll_ret = new Sybase.PowerBuilder.PBInt(0);
		while ( ll_ret == new Sybase.PowerBuilder.PBInt(0) ) {
			// The fetch array is rebuilt from the current variables each pass, and its order must
			// match both the select column order and the type list in the Fetch call.
			lv_fetch = new IPBValue[] { 	ll_assess_no, ll_house_num, ls_house_num_suffix, ll_addr_num, ls_house_end_num_suffix, ll_unit_num, ls_street, ls_type, ls_locality, ls_postcode};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) } , Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.LongType, Sybase.PowerBuilder.PBDataType.LongType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.LongType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.LongType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType } , lv_fetch);
			// Values come back by position, so reordering the select columns means changing the
			// type list, the array and these ten assignments together.
			ll_assess_no = (PBLong) 	lv_fetch[0];
			ll_house_num = (PBLong) 	lv_fetch[1];
			ls_house_num_suffix = (PBString) 	lv_fetch[2];
			ll_addr_num = (PBLong) 	lv_fetch[3];
			ls_house_end_num_suffix = (PBString) 	lv_fetch[4];
			ll_unit_num = (PBLong) 	lv_fetch[5];
			ls_street = (PBString) 	lv_fetch[6];
			ls_type = (PBString) 	lv_fetch[7];
			ls_locality = (PBString) 	lv_fetch[8];
			ls_postcode = (PBString) 	lv_fetch[9];
			// The status is checked before the fetched values are used, because a failed or
			// exhausted fetch does not yield a row.
			ll_ret = this.proptransobj.SQLCode;
			if ( ll_ret == new Sybase.PowerBuilder.PBInt(0) ) {
				// These two are reset for every row, so a unit or end number from the previous
				// property cannot leak into this one.
				ls_addr = new Sybase.PowerBuilder.PBString("");
				ls_prop_num = new Sybase.PowerBuilder.PBString("");
				// A null house number becomes "" so the joins below and the house_number column
				// get empty text instead of null.
				if ( Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_house_num) ) {
					ls_house_num = new Sybase.PowerBuilder.PBString("");
				} else {
					ls_house_num = Sybase.PowerBuilder.PBSystemFunctions.String(ll_house_num);
				}
				// ls_prop_num holds the end of a number range, e.g. house_end_number 14 gives
				// "14"; if it is null, the text stays "".
				if ( !(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_addr_num)) ) {
					ls_prop_num = Sybase.PowerBuilder.PBSystemFunctions.String(ll_addr_num);
				}
				// The end suffix is appended only when it has text, e.g. "14" and "A" give "14A".
				if ( !(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_house_end_num_suffix) | ls_house_end_num_suffix == new Sybase.PowerBuilder.PBString("")) ) {
					ls_prop_num = ls_prop_num + ls_house_end_num_suffix;
				}
				// A unit gives "unit/house", e.g. unit 3 and house 12 give "3/12".
				if ( !(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_unit_num)) ) {
					ls_addr = Sybase.PowerBuilder.PBSystemFunctions.String(ll_unit_num) + new Sybase.PowerBuilder.PBString("/") + ls_house_num;
				}
				// The end number joins with a hyphen. For "3/12" with end number 14 and suffix
				// "A", this gives "3/12-14A". If there is no unit, ls_addr is still "" here, so
				// the house number is used before the hyphen instead, e.g. "12-14A".
				if ( !(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_prop_num) | ls_prop_num == new Sybase.PowerBuilder.PBString("")) ) {
					if ( ls_addr == new Sybase.PowerBuilder.PBString("") ) {
						ls_addr = ls_house_num;
					}
					ls_addr = ls_addr + new Sybase.PowerBuilder.PBString("-") + ls_prop_num;
				}
				// If the row has no unit and no end number, ls_addr falls back to the plain house
				// number, e.g. "12", which may itself be "". Otherwise the built text is cut to
				// its first 25 characters.
				if ( Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_addr) | ls_addr == new Sybase.PowerBuilder.PBString("") ) {
					ls_addr = ls_house_num;
				} else {
					ls_addr = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_addr, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(25));
				}
				// The null street, type, locality and postcode are replaced with "" before Trim
				// and WordCap are applied to them.
				if ( Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_street) ) {
					ls_street = new Sybase.PowerBuilder.PBString("");
				}
				if ( Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_type) ) {
					ls_type = new Sybase.PowerBuilder.PBString("");
				}
				if ( Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_locality) ) {
					ls_locality = new Sybase.PowerBuilder.PBString("");
				}
				if ( Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_postcode) ) {
					ls_postcode = new Sybase.PowerBuilder.PBString("");
				}
				// Trimming runs before WordCap, e.g. "  MAIN STREET " becomes "Main Street"; the
				// postcode is trimmed but keeps its case.
				ls_street = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_street);
				ls_type = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_type);
				ls_locality = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_locality);
				ls_postcode = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_postcode);
				// The assessment number is kept in two forms: this text goes to property_no, and
				// the numeric value goes to address_ctr.
				ls_assess_no = Sybase.PowerBuilder.PBSystemFunctions.String(ll_assess_no);
				ls_street = Sybase.PowerBuilder.PBSystemFunctions.WordCap(ls_street);
				ls_type = Sybase.PowerBuilder.PBSystemFunctions.WordCap(ls_type);
				ls_locality = Sybase.PowerBuilder.PBSystemFunctions.WordCap(ls_locality);
				// Each fetched row is inserted at the end of the list, and the columns below are
				// then set on that new row.
				ll_row = this.dw_addr_list.InsertRow(new Sybase.PowerBuilder.PBInt(0));
				((Sybase.PowerBuilder.PBExtObject)this.dw_addr_list.Object)["house_number", new PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray( new PBLong[] { ll_row} )] = ls_house_num;
				((Sybase.PowerBuilder.PBExtObject)this.dw_addr_list.Object)["house_no_suffix", new PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray( new PBLong[] { ll_row} )] = ls_addr;
				((Sybase.PowerBuilder.PBExtObject)this.dw_addr_list.Object)["street_name", new PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray( new PBLong[] { ll_row} )] = ls_street;
				((Sybase.PowerBuilder.PBExtObject)this.dw_addr_list.Object)["type_name", new PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray( new PBLong[] { ll_row} )] = ls_type;
				((Sybase.PowerBuilder.PBExtObject)this.dw_addr_list.Object)["locality_name", new PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray( new PBLong[] { ll_row} )] = ls_locality;
				((Sybase.PowerBuilder.PBExtObject)this.dw_addr_list.Object)["postcode", new PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray( new PBLong[] { ll_row} )] = ls_postcode;
				((Sybase.PowerBuilder.PBExtObject)this.dw_addr_list.Object)["property_no", new PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray( new PBLong[] { ll_row} )] = ls_assess_no;
				((Sybase.PowerBuilder.PBExtObject)this.dw_addr_list.Object)["address_id", new PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray( new PBLong[] { ll_row} )] = new Sybase.PowerBuilder.PBInt(0);
				((Sybase.PowerBuilder.PBExtObject)this.dw_addr_list.Object)["address_ctr", new PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray( new PBLong[] { ll_row} )] = ll_assess_no;
				((Sybase.PowerBuilder.PBExtObject)this.dw_addr_list.Object)["conf_ind", new PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray( new PBLong[] { ll_row} )] = ls_conf_ind;
				((Sybase.PowerBuilder.PBExtObject)this.dw_addr_list.Object)["prop_sys", new PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray( new PBLong[] { ll_row} )] = new Sybase.PowerBuilder.PBString("W");
				((Sybase.PowerBuilder.PBExtObject)this.dw_addr_list.Object)["prop_name", new PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray( new PBLong[] { ll_row} )] = this.istr_prop_sys_name;
				((Sybase.PowerBuilder.PBExtObject)this.dw_addr_list.Object)["order_no", new PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray( new PBLong[] { ll_row} )] = new Sybase.PowerBuilder.PBInt(2);
			}
		}
		// The cursor is closed after the loop, whether the loop ended because no rows were left or
		// because of an error; the method returns no status to the caller.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
	}
}
