/*
 * Looks up the properties linked to the name held in il_name_ctr and adds each one whose status is
 * C or P as a new row at the end of dw_addr_list. A cursor of four UNIONed queries runs on
 * proptransobj, binding il_name_ctr once per query, and returns rows ordered by street, suburb and
 * property number. For each fetched row, null address parts become empty strings and a unit/house
 * label is built. of_divide_parts then splits the street and passes the pieces back through the
 * instance fields istr_part1 and istr_part2. The cursor is opened, fetched until SQLCode is
 * non-zero, and then closed.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_name_search : PBNonVisualObject
{
	/// <summary>
	/// Returns nothing: results go only into dw_addr_list, which grows by one row per accepted
	/// property, and existing rows are left alone.
	/// </summary>
	[PBFunction("of_get_pathway_addr_dets", PBModifier.None, PBFunctionType.function)]
	public virtual void of_get_pathway_addr_dets()
	{
		PBLong li_sqlcode = PBLong.DefaultValue;
		PBLong ll_rows = PBLong.DefaultValue;
		PBString ls_pro_no = PBString.DefaultValue;
		PBString ls_unit = PBString.DefaultValue;
		PBString ls_tmp = PBString.DefaultValue;
		PBString ls_house = PBString.DefaultValue;
		PBString ls_street = PBString.DefaultValue;
		PBString ls_bit = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_pcode = PBString.DefaultValue;
		PBString ls_prkey = PBString.DefaultValue;
		PBString ls_conf = PBString.DefaultValue;
		PBString ls_prop = PBString.DefaultValue;

		// Each of the first four fragments ends in "Name_Key = " and is followed by one of the
		// four il_name_ctr values. The four branches reach property through LPA links with roles
		// 0, 1 or 6, through LRA rate assessments with role 0, through LRA rate beneficiaries with
		// role 3, and through LAP application locations with any role. UNION drops a property
		// found by more than one branch.
		DBCursor c__DBVARPrefix_c1 = new DBCursor(
			"__DBVARPrefix_c1",
			new string[]
			{
				"   SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM Infodbo.Names,Infodbo.Names_Applications,infodbo.property    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.role in (0,1,6)and    Infodbo.Names_Applications.Application in ('LPA')and    Infodbo.Names_Applications.TFKAPPL = Infodbo.property.TPKLPAPROP and    Infodbo.Names.Name_Key = ",
				"    union    SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM infodbo.Names,infodbo.Names_Applications,infodbo.property,infodbo.rate_assessment    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.role = 0 and    Infodbo.Names_Applications.Application in ('LRA')and    Infodbo.Names_Applications.TFKAPPL = Infodbo.rate_assessment.TFKLRAASSM and    infodbo.property.TPKLPAPROP = Infodbo.rate_assessment.TFKLPAPROP and    Infodbo.Names.Name_Key = ",
				"    union    SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM Infodbo.Names,Infodbo.Names_Applications,infodbo.property,infodbo.rate_assessment,infodbo.rate_beneficiary_facts    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.role = 3 and    Infodbo.Names_Applications.Application in ('LRA')and    Infodbo.Names_Applications.TFKAPPL = infodbo.rate_beneficiary_facts.TFKLRABENF and    infodbo.rate_assessment.assessment_key = infodbo.rate_beneficiary_facts.assessment_key and    infodbo.property.TPKLPAPROP = infodbo.rate_assessment.TFKLPAPROP and    Infodbo.Names.Name_Key = ",
				"    union    SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM Infodbo.Names,Infodbo.Names_Applications,infodbo.property,infodbo.application_facts,infodbo.application_Locations    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.Application in ('LAP')and    Infodbo.Names_Applications.TFKAPPL = infodbo.application_facts.TPKLAPAPPL and    Infodbo.application_Locations.application_facts_key = infodbo.application_facts.application_facts_key and    Infodbo.property.property_key = infodbo.application_Locations.property_key and    Infodbo.Names.Name_Key = ",
				"    order by infodbo.property.street,infodbo.property.suburb,infodbo.property.TPKLPAPROP    ",
			},
			new IPBValue[] { il_name_ctr, il_name_ctr, il_name_ctr, il_name_ctr },
			proptransobj
		);

		PBSQL.Open(PBSession.CurrentSession.rtthis, c__DBVARPrefix_c1);
		// Seeds the loop condition so that the first fetch runs; after that, only the SQLCode from
		// each fetch controls the loop.
		li_sqlcode = new PBInt(0);
		while ((li_sqlcode == new PBInt(0)))
		{
			// The order here must match the SELECT column order: TPKLPAPROP, unit, house, street,
			// suburb, postcode, property_key, status. Every column is fetched as a string.
			IPBValue[] lv_fetch_vars = new IPBValue[]
			{
				ls_pro_no,
				ls_unit,
				ls_tmp,
				ls_street,
				ls_locality,
				ls_pcode,
				ls_prkey,
				ls_bit
			};
			PBSQL.Fetch(
				PBSession.CurrentSession.rtthis,
				c__DBVARPrefix_c1,
				new DBStatement(
					new DBOutputVarInfo[]
					{
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)
					},
					DBFetchDirection.Next
				),
				new PBDataType[]
				{
					PBDataType.TypeOfString,
					PBDataType.TypeOfString,
					PBDataType.TypeOfString,
					PBDataType.TypeOfString,
					PBDataType.TypeOfString,
					PBDataType.TypeOfString,
					PBDataType.TypeOfString,
					PBDataType.TypeOfString
				},
				lv_fetch_vars
			);
			// The fetched values are read back from the array rather than from the locals that
			// seeded it.
			ls_pro_no = (PBString)lv_fetch_vars[0];
			ls_unit = (PBString)lv_fetch_vars[1];
			ls_tmp = (PBString)lv_fetch_vars[2];
			ls_street = (PBString)lv_fetch_vars[3];
			ls_locality = (PBString)lv_fetch_vars[4];
			ls_pcode = (PBString)lv_fetch_vars[5];
			ls_prkey = (PBString)lv_fetch_vars[6];
			ls_bit = (PBString)lv_fetch_vars[7];
			// Any non-zero code, such as end of rows or an error, skips this row and ends the
			// loop.
			li_sqlcode = proptransobj.SQLCode;
			if ((li_sqlcode == new PBInt(0)))
			{
				// Only the address parts are blanked; ls_pro_no, ls_prkey and ls_bit keep a null
				// if the database returns one.
				if (PBSystemFunctions.IsNull(ls_unit))
				{
					ls_unit = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_tmp))
				{
					ls_tmp = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_street))
				{
					ls_street = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_locality))
				{
					ls_locality = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_pcode))
				{
					ls_pcode = new PBString("");
				}
				// A unit of "" or "0" counts as no unit. For example, unit "3" with house "12"
				// gives "3/12", while unit "0" with house "12" gives "12".
				if ((ls_unit != new PBString("") & ls_unit != new PBString("0")))
				{
					ls_house = ls_unit + new PBString("/") + ls_tmp;
				}
				else
				{
					ls_house = ls_tmp;
				}
				// The double negation is true only when ls_bit is "C" or "P"; rows with any other
				// status are fetched but not added.
				if (!((ls_bit != new PBString("C") & ls_bit != new PBString("P"))))
				{
					ls_prop = ls_street;
					// of_divide_parts returns its result through istr_part1 (street name) and
					// istr_part2 (street type), so those fields must be read straight after this
					// call.
					of_divide_parts(ls_prop);
					ls_street = istr_part1;
					ls_street = PBSystemFunctions.WordCap(ls_street);
					ls_type = istr_part2;
					// The type text is upper-cased before the lookup, and the result is then
					// word-capitalised for display.
					ls_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(ls_type));
					ls_type = PBSystemFunctions.WordCap(ls_type);
					ls_locality = PBSystemFunctions.WordCap(ls_locality);
					// The target row is one past the current row count, so each accepted property
					// is written after every row already in the list.
					ll_rows = dw_addr_list.RowCount() + new PBInt(1);
					dw_addr_list.Object[new PBString("house_number"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_tmp;
					dw_addr_list.Object[new PBString("house_no_suffix"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_house;
					dw_addr_list.Object[new PBString("street_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_street;
					dw_addr_list.Object[new PBString("type_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_type;
					dw_addr_list.Object[new PBString("locality_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_locality;
					dw_addr_list.Object[new PBString("postcode"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_pcode;
					dw_addr_list.Object[new PBString("property_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_pro_no;
					dw_addr_list.Object[new PBString("address_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = new PBInt(0);
					// The property key is fetched as text and converted to a number here;
					// address_id is fixed at 0.
					dw_addr_list.Object[new PBString("address_ctr"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = PBSystemFunctions.Long(ls_prkey);
					dw_addr_list.Object[new PBString("conf_ind"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_conf;
					// Every row added here gets prop_sys "B", the name held in istr_prop_sys_name
					// and order_no 2.
					dw_addr_list.Object[new PBString("prop_sys"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = new PBString("B");
					dw_addr_list.Object[new PBString("prop_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = istr_prop_sys_name;
					dw_addr_list.Object[new PBString("order_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = new PBInt(2);
				}
			}
		}
		// Runs after the fetch loop ends, whether it ended at the last row or on an error code.
		PBSQL.Close(PBSession.CurrentSession.rtthis, c__DBVARPrefix_c1);
	}
}
