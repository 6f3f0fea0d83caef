/*
 * Two search routines turn the search string istr_search_string into result entries appended to
 * ist_search_list.search_dets. of_get_bin_nos treats the trimmed string as a prefix of bin serial
 * numbers and collects matching address ids and serial numbers through a cursor. It then reads
 * each address and builds a one-line description of at most 100 characters. of_get_work_nos turns
 * the string into a long and collects the rel_no values of sr_wor_batch rows with that wko_id. It
 * then reads each batch row and describes it by its request id. Both stop the cursor once il_limit
 * rows are kept and append clones of one reused c__search_details instance.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;



	public partial class c__nvo_search : PBNonVisualObject
	{
		/// <summary>
		/// Runs in two phases: a cursor pass fills two parallel arrays, and once the cursor is
		/// closed, one singleton select per kept row fills each result entry.
		/// </summary>
		[ PBFunction( "of_get_bin_nos", FunctionType = PBFunctionType.User )  ]
		public virtual void of_get_bin_nos() {
			PBLong ll_count=PBLong.DefaultValue;

			PBLong ll_found=PBLong.DefaultValue;

			PBLong ll_rc=PBLong.DefaultValue;

			PBLong ll_index=PBLong.DefaultValue;

			PBLong ll_rowcount=PBLong.DefaultValue;

			PBUnboundedLongArray lla_bin_nos=new PBUnboundedLongArray();

			PBLong ll_address_id=PBLong.DefaultValue;

			PBString ls_result_type=PBString.DefaultValue;

			PBString ls_like=PBString.DefaultValue;

			PBString ls_street=PBString.DefaultValue;

			PBString ls_conf_ind=PBString.DefaultValue;

			PBString ls_bin_no=PBString.DefaultValue;

			PBUnboundedStringArray lsa_bin_nos=new PBUnboundedStringArray();

			PBString ls_house_no=PBString.DefaultValue;

			PBString ls_house_suffix=PBString.DefaultValue;

			PBString ls_street_name=PBString.DefaultValue;

			PBString ls_type_name=PBString.DefaultValue;

			PBString ls_locality_name=PBString.DefaultValue;

			PBString ls_postcode=PBString.DefaultValue;

			PBString ls_conf=PBString.DefaultValue;

			PBString ls_prop_no=PBString.DefaultValue;

			// Created once and refilled for every row; each append stores PBClone(lnv_search)
			// rather than the instance itself.
			c__search_details lnv_search=(c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
			DBCursor lc_cursor = null;

			
			ls_result_type=(PBString)"Address";
			
			// Builds a LIKE prefix pattern: a search string of " AB12 " becomes "AB12%", matching
			// every serial number that starts with AB12.
			ls_like=PBSystemFunctions.Trim(istr_search_string)+(PBString)"%";
			
			// DISTINCT removes duplicate address and serial pairs that the join through
			// sr_bin_share and sr_bin_service could produce; ls_like is bound between the two SQL
			// fragments.
			lc_cursor=new DBCursor("__DBVARPrefix_c9",new string[]{
"   select distinct sr_new_address.address_id,sr_bin_stock.bin_serial_no    from sr_new_address,sr_bin_stock,sr_bin_service,sr_bin_share    where ((sr_bin_stock.bin_id = sr_bin_share.bin_id and sr_bin_share.service_id = sr_bin_service.service_id and sr_bin_service.address_id = sr_new_address.address_id)   and sr_bin_stock.bin_serial_no like "
,")"
},new IPBValue[]{ls_like},c__traveller.GetCurrentApplication().sqlca);

			PBSQL.Open(PBSession.CurrentSession.rtthis, lc_cursor);

			ll_count=(PBLong)(new PBInt(0));

			ll_rc=(PBLong)(new PBInt(0));

			// The loop runs while SQLCode is 0, so the first failed or past-the-end fetch ends it.
			// Setting ll_rc to 1 at il_limit also ends it: with il_limit 3, the third row is still
			// stored and then the loop exits.
			while ((bool)(ll_rc==(PBLong)(new PBInt(0)))) {
				// Fetch writes into this array; the values are copied back into the locals just
				// after the call.
				IPBValue[] lva_fetch=new IPBValue[]{ll_index,ls_bin_no};

				DBOutputVarInfo[] lva_fetch_spec=new DBOutputVarInfo[]{
				new DBOutputVarInfo(false)
				,new DBOutputVarInfo(false)
				};

				PBSQL.Fetch(PBSession.CurrentSession.rtthis,(DBDeclaration)lc_cursor,new DBStatement(lva_fetch_spec,DBFetchDirection.Next),new PBDataType[]{
PBDataType.Long,PBDataType.String}
,lva_fetch);

				ll_index=(PBLong)lva_fetch[0];
				ls_bin_no=(PBString)lva_fetch[1];
				ll_rc=c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(ll_rc==(PBLong)(new PBInt(0)))) {
					ll_count++;
					if ((bool)(ll_count==il_limit)) {
						ll_rc=(PBLong)(new PBInt(1));
					}
				
					((PBArray)lla_bin_nos)[lla_bin_nos.Extend((int)ll_count)]=ll_index;

					((PBArray)lsa_bin_nos)[lsa_bin_nos.Extend((int)ll_count)]=ls_bin_no;

				}
			}

			// The cursor is closed before the per-row selects below reuse the same transaction.
			PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)lc_cursor);

			
			// If nothing matched, this is 0, the loop is skipped and nothing is appended.
			ll_rowcount=PBSystemFunctions.UpperBound((PBAny)(PBArray)lla_bin_nos);

			ll_count=(PBLong)(new PBInt(0));

			while ((bool)(ll_count<ll_rowcount)) {
				ll_count++;

				// lla_bin_nos holds address ids from the first query column, not bin numbers.
				ll_address_id=(PBLong)((PBArray)lla_bin_nos)[ll_count];

				ls_bin_no=(PBString)((PBArray)lsa_bin_nos)[ll_count];

				IPBValue[] lva_address=new IPBValue[]{ls_house_no,ls_house_suffix,ls_street_name,ls_type_name,ls_locality_name,ls_postcode,ls_conf,ls_prop_no};

				DBStatement lst_select=new DBStatement(new string[]{
"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,conf_ind,property_no     from sr_new_address    where address_id = "
," "
},new IPBValue[]{ll_address_id});

				DBStatement lst_select_into=new DBStatement(lst_select,new DBOutputVarInfo[]{
				new DBOutputVarInfo(false)
				,new DBOutputVarInfo(false)
				,new DBOutputVarInfo(false)
				,new DBOutputVarInfo(false)
				,new DBOutputVarInfo(false)
				,new DBOutputVarInfo(false)
				,new DBOutputVarInfo(false)
				,new DBOutputVarInfo(false)
				});

				PBSQL.Select(PBSession.CurrentSession.rtthis,lst_select_into,new IPBValue[]{ll_address_id},lva_address,new PBDataType[]{
PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}
,c__traveller.GetCurrentApplication().sqlca);

				ls_house_no=(PBString)lva_address[0];
				ls_house_suffix=(PBString)lva_address[1];
				ls_street_name=(PBString)lva_address[2];
				ls_type_name=(PBString)lva_address[3];
				ls_locality_name=(PBString)lva_address[4];
				ls_postcode=(PBString)lva_address[5];
				ls_conf=(PBString)lva_address[6];
				ls_prop_no=(PBString)lva_address[7];
				ll_rc=c__traveller.GetCurrentApplication().sqlca.SQLCode;

				// A non-zero SQLCode (no row or an error) ends the method at once; entries already
				// appended for earlier rows stay in search_dets and later rows are skipped.
				if ((bool)(ll_rc!=(PBLong)(new PBInt(0)))) {
					return;
				}
			
				// Nulls are replaced with empty strings because a null operand would make the
				// whole PowerBuilder string concatenation below null.
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_no)) {
					ls_house_no=(PBString)"";
				}
			
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_suffix)) {
					ls_house_suffix=(PBString)"";
				}
			
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name)) {
					ls_street_name=(PBString)"";
				}
			
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_type_name)) {
					ls_type_name=(PBString)"";
				}
			
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality_name)) {
					ls_locality_name=(PBString)"";
				}
			
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode)) {
					ls_postcode=(PBString)"";
				}
			
				// A null or empty flag counts as "N"; any other value marks the entry
				// confidential.
				if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_conf)|ls_conf==(PBString)"")) {
					ls_conf=(PBString)"N";
				}
			
				lnv_search.key_id=PBSystemFunctions.String((PBAny)ll_address_id);

				lnv_search.result_type=(PBString)ls_result_type;

				// Equal values (for example both empty) avoid repeating the number; "12" and "A"
				// give "12 A".
				if ((bool)(ls_house_no==ls_house_suffix)) {
					ls_street=ls_house_no;
				} else {
					ls_street=PBSystemFunctions.Trim(ls_house_no+(PBString)" "+ls_house_suffix);
				}
			
				// Trimming after each append drops the extra space left by an empty part. With
				// "12", "", "Main", "St", "", "3000", flag "N" and bin "B7", the result is "12
				// Main St 3000 (Bin No:B7)".
				ls_street=PBSystemFunctions.Trim(ls_street+(PBString)" "+ls_street_name);

				ls_street=PBSystemFunctions.Trim(ls_street+(PBString)" "+ls_type_name);

				ls_street=PBSystemFunctions.Trim(ls_street+(PBString)" "+ls_locality_name);

				ls_street=PBSystemFunctions.Trim(ls_street+(PBString)" "+ls_postcode);

				if ((bool)(ls_conf!=(PBString)"N")) {
					ls_conf_ind=(PBString)"(Confidential)";
				} else {
					ls_conf_ind=(PBString)"";
				}
			
				ls_street=PBSystemFunctions.Trim(ls_street+(PBString)" "+ls_conf_ind);

				ls_street=PBSystemFunctions.Trim(ls_street+(PBString)" (Bin No:"+ls_bin_no+(PBString)")");

				ll_rc=PBSystemFunctions.Len(ls_street);

				// Descriptions are cut to their first 100 characters, which can drop the bin
				// number suffix from long addresses.
				if ((bool)(ll_rc>(PBLong)(new PBInt(100)))) {

					ls_street=PBSystemFunctions.Mid(ls_street,(PBLong)(new PBInt(1)),(PBLong)(new PBInt(100)));
				}
			
				lnv_search.description=(PBString)ls_street;

				// New entries go at UpperBound + 1, after whatever the list already holds; this
				// method never clears it.
				ll_found=PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);

				ll_found++;

				
				((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_found)]=(c__search_details)PBSystemFunctions.PBClone(lnv_search);
			}
		}


		/// <summary>
		/// Same two-phase shape as of_get_bin_nos, but it matches the work order id exactly instead
		/// of by prefix.
		/// </summary>
		[ PBFunction( "of_get_work_nos", FunctionType = PBFunctionType.User )  ]
		public virtual void of_get_work_nos() {
			PBLong ll_count=PBLong.DefaultValue;

			PBLong ll_found=PBLong.DefaultValue;

			PBLong ll_rel_no=PBLong.DefaultValue;

			PBLong ll_index=PBLong.DefaultValue;

			PBLong ll_rowcount=PBLong.DefaultValue;

			PBUnboundedLongArray lla_wko_ids=new PBUnboundedLongArray();

			PBLong ll_wko_id=PBLong.DefaultValue;

			PBLong ll_request_id=PBLong.DefaultValue;

			PBLong ll_action_id=PBLong.DefaultValue;

			PBLong ll_rc=PBLong.DefaultValue;

			PBString ls_result_type=PBString.DefaultValue;

			PBString ls_finalised_ind=PBString.DefaultValue;

			PBString ls_text=PBString.DefaultValue;

			PBDateTime ldt_date_created=PBDateTime.DefaultValue;

			c__search_details lnv_search=(c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
			DBCursor lc_cursor = null;

			
			ls_result_type=(PBString)"WorkOrder";
			
			// The search string is converted to a long and compared with wko_id for equality.
			ll_wko_id=PBSystemFunctions.Long((PBAny)istr_search_string);

			lc_cursor=new DBCursor("__DBVARPrefix_c9",new string[]{
"   select rel_no    from sr_wor_batch    where wko_id = "
," "
},new IPBValue[]{ll_wko_id},c__traveller.GetCurrentApplication().sqlca);

			PBSQL.Open(PBSession.CurrentSession.rtthis, lc_cursor);

			ll_count=(PBLong)(new PBInt(0));

			ll_rc=(PBLong)(new PBInt(0));

			// Same stop rules as the bin cursor: a non-zero SQLCode or reaching il_limit kept rows
			// ends the fetch loop.
			while ((bool)(ll_rc==(PBLong)(new PBInt(0)))) {
				IPBValue[] lva_fetch=new IPBValue[]{ll_index};

				DBOutputVarInfo[] lva_fetch_spec=new DBOutputVarInfo[]{
				new DBOutputVarInfo(false)
				};

				PBSQL.Fetch(PBSession.CurrentSession.rtthis,(DBDeclaration)lc_cursor,new DBStatement(lva_fetch_spec,DBFetchDirection.Next),new PBDataType[]{
PBDataType.Long}
,lva_fetch);

				ll_index=(PBLong)lva_fetch[0];
				ll_rc=c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(ll_rc==(PBLong)(new PBInt(0)))) {
					ll_count++;
					if ((bool)(ll_count==il_limit)) {
						ll_rc=(PBLong)(new PBInt(1));
					}
				
					((PBArray)lla_wko_ids)[lla_wko_ids.Extend((int)ll_count)]=ll_index;

				}
			}

			PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)lc_cursor);

			
			// An empty cursor result leaves this at 0, so the loop below is skipped and nothing is
			// appended.
			ll_rowcount=PBSystemFunctions.UpperBound((PBAny)(PBArray)lla_wko_ids);

			ll_count=(PBLong)(new PBInt(0));

			while ((bool)(ll_count<ll_rowcount)) {
				ll_count++;

				// lla_wko_ids holds rel_no values; each one is used as the key for the singleton
				// select below.
				ll_rel_no=(PBLong)((PBArray)lla_wko_ids)[ll_count];

				IPBValue[] lva_batch=new IPBValue[]{ll_request_id,ll_action_id,ldt_date_created,ls_finalised_ind};

				DBStatement lst_select=new DBStatement(new string[]{
"select request_id,action_id,date_created,finalised_ind     from sr_wor_batch    where rel_no = "
," "
},new IPBValue[]{ll_rel_no});

				DBStatement lst_select_into=new DBStatement(lst_select,new DBOutputVarInfo[]{
				new DBOutputVarInfo(false)
				,new DBOutputVarInfo(false)
				,new DBOutputVarInfo(false)
				,new DBOutputVarInfo(false)
				});

				// All four columns are read, but only request_id goes into the description;
				// action_id, date_created and finalised_ind are fetched and left unused.
				PBSQL.Select(PBSession.CurrentSession.rtthis,lst_select_into,new IPBValue[]{ll_rel_no},lva_batch,new PBDataType[]{
PBDataType.Long,PBDataType.Long,PBDataType.DateTime,PBDataType.String}
,c__traveller.GetCurrentApplication().sqlca);

				ll_request_id=(PBLong)lva_batch[0];
				ll_action_id=(PBLong)lva_batch[1];
				ldt_date_created=(PBDateTime)lva_batch[2];
				ls_finalised_ind=(PBString)lva_batch[3];
				ll_rc=c__traveller.GetCurrentApplication().sqlca.SQLCode;

				// A failed or empty select ends the method, keeping the entries already appended.
				if ((bool)(ll_rc!=(PBLong)(new PBInt(0)))) {
					return;
				}
			
				lnv_search.key_id=PBSystemFunctions.String((PBAny)ll_rel_no);

				lnv_search.result_type=(PBString)ls_result_type;

				// Builds a description such as "For Request 42", keyed by the rel_no rather than
				// the searched wko_id.
				ls_text=new PBString("For Request ")+PBSystemFunctions.String((PBAny)ll_request_id);

				ll_rc=PBSystemFunctions.Len(ls_text);

				if ((bool)(ll_rc>(PBLong)(new PBInt(100)))) {

					ls_text=PBSystemFunctions.Mid(ls_text,(PBLong)(new PBInt(1)),(PBLong)(new PBInt(100)));
				}
			
				lnv_search.description=(PBString)ls_text;

				// Appends after existing entries, as of_get_bin_nos does, so results of both
				// searches can sit in the same list.
				ll_found=PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);

				ll_found++;

				
				((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_found)]=(c__search_details)PBSystemFunctions.PBClone(lnv_search);
			}
		}
	}

