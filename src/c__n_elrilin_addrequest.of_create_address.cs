/*
 * Creates an address row in sr_new_address, or reuses one that already matches, and returns its
 * address id. The street, type and locality names are first turned into codes where the lookup
 * tables know them, and then resolved to a street id. An existing match may get its property
 * number and counter filled in. Otherwise a new id is taken, street attributes are copied from
 * sr_street_detail, and the row is inserted. Every query runs on the application's shared sqlca
 * transaction, and the code reads the fields istr_prop_sys and ib_db_save.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.ServerControls;


public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
#region "Functions"

/// <summary>
/// Returns the id of the matched or new address, or 0 when the insert fails. The sc_ values keep
/// the raw names for matching and storage, while st, sttype and loc are replaced by codes when a
/// lookup succeeds.
/// </summary>
[PBFunctionAttribute("of_create_address", PBModifier.PRIVATE, PBFunctionType.PBINT)]
private PBLong of_create_address(PBLong a_addr_id, PBLong a_street_id, PBString a_house_no, 
	PBString a_suffix, PBString a_street, PBString a_type, PBString a_locality, PBString a_pcode, 
	PBString a_prop_no, PBString a_road_type, PBString a_x_coord, PBString a_y_coord, PBLong a_address_ctr)
{
	PBLong a_updated_addr_id = PBLong.DefaultValue;
	PBLong street_id = PBLong.DefaultValue;
	PBLong ll_ffid = PBLong.DefaultValue;
	PBLong  ll_proper_ctr = PBLong.DefaultValue;
	PBLong  ll_addrs_ctr = PBLong.DefaultValue;
	PBLong  ll_existing_ctr = PBLong.DefaultValue;
	PBString  ls_sccode = PBString.DefaultValue;
	PBString  ls_sctype = PBString.DefaultValue;
	PBString  ls_sclocality = PBString.DefaultValue;
	PBString  sc_name = PBString.DefaultValue;
	PBString  sc_sttype = PBString.DefaultValue;
	PBString  sc_locality = PBString.DefaultValue;
	PBString  scpostcode = PBString.DefaultValue;
	PBString  municip_code = PBString.DefaultValue;
	PBString  melway_map = PBString.DefaultValue;
	PBString  melway_ref = PBString.DefaultValue;
	PBString  road_resp_code = PBString.DefaultValue;


	// Working copies, so that the code substitutions below leave the raw arguments untouched for
	// the name lookups.
	PBString hn = a_house_no;
	PBString sfx = a_suffix;
	PBString st = a_street;
	PBString sttype = a_type;
	PBString loc = a_locality;
	PBString pcode = a_pcode;
	PBString prop = a_prop_no;
	PBString rtype = a_road_type;
	PBString x = a_x_coord;
    PBString y = a_y_coord;
	
	ll_addrs_ctr = a_address_ctr;
	
	// A null or empty house number becomes "0", which the street id branch below treats as having
	// no house number.
	if( PBSystemFunctions.IsNull(hn) | hn == ""){
			hn = "0";
	}
	if(PBSystemFunctions.IsNull(ll_addrs_ctr)){
		ll_addrs_ctr = 0;
	}
	
			// The raw names are converted here, before st, sttype and loc are overwritten with
			// codes. These values feed the duplicate check and the inserted name columns.
			sc_name = c__f_rs_get_str_name.f_rs_get_str_name(st);
			sc_sttype = c__f_rs_get_str_type.f_rs_get_str_type(sttype);
			sc_locality = c__f_rs_get_str_locality.f_rs_get_str_locality(loc);

			var sqlca = c__traveller.GetCurrentApplication().sqlca;
			IntPtr lp_rtthis = PBSession.CurrentSession.rtthis;

			//look up the street code for the street name
			IPBValue[] lv_in = new IPBValue[] { st };
			IPBValue[] lv_out = new IPBValue[] { ls_sccode };
			PBSQL.Select(lp_rtthis,
				new DBStatement(
					new DBStatement(new string[] { "select street_code     from sr_unique_street    WHERE street_name = ", " " }, lv_in),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.String }, sqlca);
			ls_sccode = (PBString)lv_out[0];
			
			// The code replaces the name only when SQLCode is 0. When no row is found, or the
			// query fails, st keeps the street name, and the lookups that follow receive that
			// name.
			if(sqlca.SQLCode == 0){
				st = PBSystemFunctions.Trim(ls_sccode);
			}

			//look up the type code for the type name
			lv_in = new IPBValue[] { sttype };
			lv_out = new IPBValue[] { ls_sctype };
			PBSQL.Select(lp_rtthis,
				new DBStatement(
					new DBStatement(new string[] { "select type_code     from sr_street_type    WHERE type_name = ", " " }, lv_in),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.String }, sqlca);
			ls_sctype = (PBString)lv_out[0];
			
			if( sqlca.SQLCode == 0 ){
						sttype = PBSystemFunctions.Trim(ls_sctype);
			}
			
			//try to get code
			lv_in = new IPBValue[] { loc };
			lv_out = new IPBValue[] { ls_sclocality };
			PBSQL.Select(lp_rtthis,
				new DBStatement(
					new DBStatement(new string[] { "select locality_code     from sr_locality    WHERE locality_name = ", " " }, lv_in),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.String }, sqlca);
			ls_sclocality = (PBString)lv_out[0];

			if( sqlca.SQLCode == 0 ){
						loc = PBSystemFunctions.Trim(ls_sclocality);
			}

		//look up the street id with a cursor
		if( (istr_prop_sys == "Z" | istr_prop_sys == "S") & hn == "0"){
			
			// All three values must be non-empty, otherwise street_id falls back to 0 without
			// querying.
			if (!(st == "" | sttype == "" | loc == "")){
				DBCursor cur_string_types = new DBCursor("__DBVARPrefix_c1",
					new string[] {
						"   select street_id    from sr_street_detail w    where w.street_code = ",
						"    and ((w.type_code = ",
						")OR (",
						" = ''))   and ((w.locality_code = ",
						")OR (",
						" = ''))" },
					new IPBValue[] { st, sttype, sttype, loc, loc }, sqlca);
				PBSQL.Open(lp_rtthis, cur_string_types);
				IPBValue[] lv_street = new IPBValue[] { street_id };
				PBSQL.Fetch(lp_rtthis, cur_string_types,
					new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next),
					new PBDataType[] { PBDataType.Long }, lv_street);
				street_id = (PBLong)lv_street[0];
				// If the fetch finds no row or fails, street_id becomes 0 rather than keeping the
				// fetched value.
				if( sqlca.SQLCode != 0 ){
						street_id = 0;
				}
				PBSQL.Close(lp_rtthis, cur_string_types);
            	}else{
					street_id = 0;
				}
				
		}else{
		//retrieve street_id

			street_id = c__f_rs_get_street_id.f_rs_get_street_id(st, sttype, loc, "",  hn);
				
			PBSystemFunctions.Integer(hn);
			if( hn == "" ){
				hn = "0";
			}
		}
		
		// Any street id that is zero, negative or unresolved becomes 0, and that makes the insert
		// below skip the street detail lookup.
		if(street_id > 0){
			ll_ffid = street_id;
		}else{
			ll_ffid = 0;
		}
		
		
		//check if an address already exists for the property
		
		if( istr_prop_sys == "S" & x != "" ){
			ll_proper_ctr = 0;
		}else{
			ll_proper_ctr = c__f_rs_chk_addr_all.f_rs_chk_addr_all(hn, sfx, sc_name, sc_sttype, sc_locality);
		}
		
		
		// A positive result is taken as the id of an existing matching address, and that id is
		// returned instead of inserting a new row.
		if( ll_proper_ctr > 0 ){
			a_updated_addr_id = ll_proper_ctr;
			
			// The existing row is only touched when a property number was passed. Its property_no
			// is read into scpostcode.
			if( !(PBSystemFunctions.IsNull(prop) | prop == "" )){
				  lv_in = new IPBValue[] { a_updated_addr_id };
				  lv_out = new IPBValue[] { scpostcode, ll_existing_ctr };
				  PBSQL.Select(lp_rtthis,
						new DBStatement(
							new DBStatement(new string[] { "select property_no,address_ctr     from sr_new_address    where address_id = ", " " }, lv_in),
							new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
						lv_in, lv_out, new PBDataType[] { PBDataType.String, PBDataType.Long }, sqlca);
				  scpostcode = (PBString)lv_out[0];
				  ll_existing_ctr = (PBLong)lv_out[1];
				  
				  	if(PBSystemFunctions.IsNull(ll_existing_ctr)){
						ll_existing_ctr = 0;
					}
				  
				  	if(PBSystemFunctions.IsNull(scpostcode)){
						scpostcode = "";
					}
					
					// If the caller gave no counter but the row already has one, that counter is
					// kept. For example, with an argument of 0 and a stored value of 5,
					// ll_addrs_ctr becomes 5.
					if( ll_addrs_ctr == 0 &  ll_existing_ctr > 0 ){
						ll_addrs_ctr = ll_existing_ctr;
					}

					// The update runs when the stored property number is empty, or when the row
					// has no counter and one is now known. For example, with a stored counter of 0
					// and an argument of 3, the row gets property_no = prop and address_ctr = 3.
					if(  scpostcode == "" | ( ll_existing_ctr == 0 &  ll_addrs_ctr > 0 ) ){	
					
						// With autocommit off, the update is committed or rolled back explicitly
						// according to its SQLCode.
						sqlca.AutoCommit = new PBBoolean(false);

						lv_in = new IPBValue[] { prop, ll_addrs_ctr, a_updated_addr_id };
						PBSQL.Update(lp_rtthis,
							new DBStatement(new string[] { "update sr_new_address    set property_no = ", ",   address_ctr = ", "    where address_id = ", " " }, lv_in),
							lv_in, sqlca);
      					
      					if(sqlca.SQLCode == 0 ){
							PBSQL.Commit(lp_rtthis, sqlca);
						}else{
							PBSQL.Rollback(lp_rtthis, sqlca);
						}
					}
			}


		}else{
			// No match was found, so a fresh address id is taken for the insert.
			a_updated_addr_id = c__f_rs_set_addr_no.f_rs_set_addr_no();
			
			if( ll_ffid > 0 ){
				lv_in = new IPBValue[] { street_id };
				// rtype is overwritten here with the street's road_type_code, which replaces the
				// a_road_type argument.
				lv_out = new IPBValue[] { municip_code, melway_ref, melway_map, rtype, road_resp_code };
				PBSQL.Select(lp_rtthis,
					new DBStatement(
						new DBStatement(new string[] { "select municip_code,melway_ref,melway_map,road_type_code,road_resp_code     from sr_street_detail    where street_id = ", " " }, lv_in),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
					lv_in, lv_out,
					new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, sqlca);
				municip_code = (PBString)lv_out[0];
				melway_ref = (PBString)lv_out[1];
				melway_map = (PBString)lv_out[2];
				rtype = (PBString)lv_out[3];
				road_resp_code = (PBString)lv_out[4];
			}
			
			// The raw names are word-capitalised before they are stored in the name columns.
			sc_name = PBSystemFunctions.WordCap(sc_name);
			sc_sttype = PBSystemFunctions.WordCap(sc_sttype);
			sc_locality = PBSystemFunctions.WordCap(sc_locality);
			
			//Insert the new address
			sqlca.AutoCommit = new PBBoolean(false);
			
			// The bind order must follow the insert's column list. conf_ind is the literal 'N',
			// and municip_code is bound twice, so it fills both municip_code and group_code.
			lv_in = new IPBValue[] { a_updated_addr_id, hn, sfx, ll_ffid, sc_name, sc_sttype, sc_locality, pcode, prop,
				municip_code, melway_map, melway_ref, rtype, road_resp_code, municip_code, x, y, ll_addrs_ctr };
			PBSQL.Insert(lp_rtthis,
				new DBStatement(new string[] {
					"insert INTO sr_new_address (address_id,house_number,house_no_suffix,street_id,street_name,   type_name,locality_name,postcode,property_no,conf_ind,municip_code,melway_map,   melway_ref,road_type_code,road_resp_code,group_code,gis_x_coord,gis_y_coord,address_ctr)   VALUES (",
					",", ",", ",", ",", ",", ",   ", ",", ",", ",'N',", ",", ",", ",   ", ",", ",", ",", ",", ",", ")" }, lv_in),
				lv_in, sqlca);
			// If the insert fails, ib_db_save is cleared and 0 is returned, and the user-defined
			// field step is skipped.
			if( sqlca.SQLCode != 0){
				//set database update status
				ib_db_save = false;
				return 0;
			}
										
			// Runs only after a successful insert, passing the new id with the type "A".
			c__f_rs_create_udfs.f_rs_create_udfs(a_updated_addr_id, "A");
		}
	
	return a_updated_addr_id;
	
}
#endregion

}
