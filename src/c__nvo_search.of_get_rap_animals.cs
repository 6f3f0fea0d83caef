/*
 * Adds animal search results for one key to the object's shared ist_search_list.search_dets array,
 * each tagged with the result type "Property&Rating Animals". The key is tried three ways, in this
 * order: as an animaster counter (only when numeric), as a chip number and as a licence number.
 * For each matched animaster row, the method builds a description. It turns the breed and colour
 * codes into nucDescriptor text, joins them with the other fields and appends a clone of one
 * reused c__search_details object. All database work runs through the proptransobj transaction,
 * and each step decides what to do by reading its SQLCode. Existing entries in the array are kept,
 * so results from earlier calls remain ahead of the new ones.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


#pragma warning disable SYBASE001
public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Returns nothing. The caller sees the results only as new elements at the end of
	/// ist_search_list.search_dets. A key that matches nothing adds no entries. There is no check
	/// against entries already in the array, so an animal found both by counter and by chip gets
	/// one entry per match.
	/// </summary>
	[PBFunction("of_get_rap_animals", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_get_rap_animals(PBString a_key_id)
	{
		PBLong animal_ctr = PBLong.DefaultValue;
		PBLong count = PBLong.DefaultValue;
		PBLong rand = PBLong.DefaultValue;
		PBLong taller_ctr = PBLong.DefaultValue;
		PBString key_id = PBString.DefaultValue;
		PBString animal_type = PBString.DefaultValue;
		PBString breed = PBString.DefaultValue;
		PBString colour = PBString.DefaultValue;
		PBString description = PBString.DefaultValue;
		PBString animal_name = PBString.DefaultValue;
		PBString result_type = PBString.DefaultValue;
		PBString search_desc = PBString.DefaultValue;
		PBUnboundedStringArray chip_no_array = new PBUnboundedStringArray();
		PBString chip_no = PBString.DefaultValue;
		PBString breed_desc = PBString.DefaultValue;
		PBString colour_desc = PBString.DefaultValue;
		PBUnboundedStringArray licence_no_array = new PBUnboundedStringArray();
		PBString licence_no = PBString.DefaultValue;
		// This single instance is filled in again for every match. Each stored entry is a clone of
		// it, so overwriting these fields later does not change rows already appended.
		c__search_details search_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));

		// Both cursors are declared here but created later. Each one is opened, fetched until
		// SQLCode is nonzero and closed before its matches are looked up.
		DBCursor chip_cursor = null;

		DBCursor licence_cursor = null;

		key_id = a_key_id;
		result_type = new PBString("Property&Rating Animals");
		// Only a numeric key is tried as an animal counter. A non-numeric key skips this block but
		// still goes through the chip and licence searches below.
		if ((bool)PBSystemFunctions.IsNumber((PBAny)key_id))
		{
			animal_ctr = PBSystemFunctions.Long((PBAny)key_id);
			// These six locals serve as the output slots for the select. PBSQL.Select writes the
			// fetched columns into this array, which is why they are copied back into the
			// variables just after the call.
			IPBValue[] nativeBindValArray = new IPBValue[] { animal_type, breed, colour, description, animal_name, chip_no };
			nint rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			// The SQL is split into fragments around the bound value, so animal_ctr is passed as a
			// bind variable between the two pieces and not pasted into the text.
			string[] nativeStatement = new string[] { "select animal_type,breed_desc,colour_desc,description,animal_name,chip_no" + "     from animaster" + "    where animal_ctr = ", " " };
			IPBValue[] nativeBindVarArray = new IPBValue[] { animal_ctr };
			DBStatement nativeDynamicStatement = new DBStatement(new DBStatement(nativeStatement, nativeBindVarArray), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
			IPBValue[] nativeBindValArray_Select = new IPBValue[] { animal_ctr };
			IPBValue[] nativeFetchIntoArray_Select = nativeBindValArray;
			PBDataType[] nativeDefaultArray_Select = new PBDataType[6]
			{
				PBDataType.PBSTRING,
				PBDataType.PBSTRING,
				PBDataType.PBSTRING,
				PBDataType.PBSTRING,
				PBDataType.PBSTRING,
				PBDataType.PBSTRING
			};
			PBSQL.Select(rtThis, nativeDynamicStatement, nativeBindValArray_Select, nativeFetchIntoArray_Select, nativeDefaultArray_Select, proptransobj);
			animal_type = (PBString)nativeBindValArray[0];
			breed = (PBString)nativeBindValArray[1];
			colour = (PBString)nativeBindValArray[2];
			description = (PBString)nativeBindValArray[3];
			animal_name = (PBString)nativeBindValArray[4];
			chip_no = (PBString)nativeBindValArray[5];
			// Null columns become empty strings so that the empty-string tests and the
			// concatenation below work on plain text. This happens before the SQLCode check, but
			// IsNull makes no database call, so SQLCode still reflects the select.
			if ((bool)PBSystemFunctions.IsNull((PBAny)animal_type))
			{
				animal_type = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)breed))
			{
				breed = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)colour))
			{
				colour = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)description))
			{
				description = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)animal_name))
			{
				animal_name = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)chip_no))
			{
				chip_no = new PBString("");
			}
			// A nonzero SQLCode means no row was found for the counter or the select failed. In
			// either case nothing is added for this step.
			if ((bool)(proptransobj.SQLCode == 0))
			{
				// The key is stored as the counter converted back to a string. For a key of "007",
				// that is "7", not the text that was passed in.
				search_details.key_id = PBSystemFunctions.String((PBAny)animal_ctr);
				search_details.result_type = result_type;
				breed_desc = new PBString("");
				// The descriptor lookup runs only when the animal has a breed code. An empty code,
				// or a code with no description, leaves breed_desc empty, so the "Breed: " label
				// is never shown without a value.
				if ((bool)(breed != new PBString("")))
				{
					IPBValue[] nativeBindValArray2 = new IPBValue[] { breed_desc };
					nint rtThis2 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					string[] nativeStatement2 = new string[] { "select description" + "     from nucDescriptor" + "    where descriptor_type = '#ANIBRD'" + "    and descriptor_value = ", " " };
					IPBValue[] nativeBindVarArray2 = new IPBValue[] { breed };
					DBStatement nativeDynamicStatement2 = new DBStatement(new DBStatement(nativeStatement2, nativeBindVarArray2), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
					IPBValue[] nativeBindValArray_Select2 = new IPBValue[] { breed };
					PBDataType[] nativeDefaultArray2 = new PBDataType[1] { PBDataType.PBSTRING };
					PBSQL.Select(rtThis2, nativeDynamicStatement2, nativeBindValArray_Select2, nativeBindValArray2, nativeDefaultArray2, proptransobj);
					breed_desc = (PBString)nativeBindValArray2[0];
					if ((bool)PBSystemFunctions.IsNull((PBAny)breed_desc))
					{
						breed_desc = new PBString("");
					}
					else
					{
						// The label is added only when a description row was returned. The colour
						// lookup below follows the same pattern with "Colour: ".
						breed_desc = new PBString("Breed: ") + breed_desc;
					}
				}
				colour_desc = new PBString("");
				if ((bool)(colour != new PBString("")))
				{
					IPBValue[] nativeBindValArray3 = new IPBValue[] { colour_desc };
					nint rtThis3 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					string[] nativeStatement3 = new string[] { "select description" + "     from nucDescriptor" + "    where descriptor_type = '#ANICLR'" + "    and descriptor_value = ", " " };
					IPBValue[] nativeBindVarArray3 = new IPBValue[] { colour };
					DBStatement nativeDynamicStatement3 = new DBStatement(new DBStatement(nativeStatement3, nativeBindVarArray3), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
					IPBValue[] nativeBindValArray_Select3 = new IPBValue[] { colour };
					PBDataType[] nativeDefaultArray3 = new PBDataType[1] { PBDataType.PBSTRING };
					PBSQL.Select(rtThis3, nativeDynamicStatement3, nativeBindValArray_Select3, nativeBindValArray3, nativeDefaultArray3, proptransobj);
					colour_desc = (PBString)nativeBindValArray3[0];
					if ((bool)PBSystemFunctions.IsNull((PBAny)colour_desc))
					{
						colour_desc = new PBString("");
					}
					else
					{
						colour_desc = new PBString("Colour: ") + colour_desc;
					}
				}
				// The "Chip No: " label is added only to a non-empty chip number. It is added
				// after the description lookups, so the labelled value is used only in the text
				// built next.
				if ((bool)(chip_no != new PBString("")))
				{
					chip_no = new PBString("Chip No: ") + chip_no;
				}
				// Fields are trimmed and joined with "/ ". In this step, colour and description
				// are separated by a single space. Example: Dog, "Breed: Lab", "Colour: Black",
				// Friendly, Rex, "Chip No: 12" gives "Dog/ Breed: Lab/ Colour: Black Friendly/
				// Rex/Chip No: 12". If every field is empty, the slashes remain: "/ /  / /".
				search_desc = PBSystemFunctions.Trim(PBSystemFunctions.Trim(animal_type) + new PBString("/ ") + PBSystemFunctions.Trim(breed_desc) + new PBString("/ ") + PBSystemFunctions.Trim(colour_desc) + new PBString(" ") + PBSystemFunctions.Trim(description) + new PBString("/ ") + PBSystemFunctions.Trim(animal_name + new PBString("/") + chip_no));
				search_details.description = search_desc;
				// The new element goes one past the current upper bound. An empty array has upper
				// bound 0, so the first result lands at index 1.
				taller_ctr = PBSystemFunctions.UpperBound((PBAny)ist_search_list.search_dets);
				taller_ctr++;
				// Extend grows the array to the new size, and the clone is stored there. Storing
				// search_details itself would leave every entry pointing at the one object this
				// method keeps overwriting.
				ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)taller_ctr)] = (c__search_details)PBSystemFunctions.PBClone((PBPowerObject)search_details);
			}
		}
		// taller_ctr is reset and reused as the index into chip_no_array. The first fetched chip
		// number goes to index 1.
		taller_ctr = new PBInt(0);
		string name_2 = "__DBVARPrefix_c1";
		IPBValue[] nativeBindVarArray_Cursor = new IPBValue[] { key_id };
		// This cursor matches chip_no against the raw key, including a numeric key. Every
		// animaster row whose chip number equals the key yields one row.
		chip_cursor = new DBCursor(name_2, new string[] { "select chip_no from animaster where chip_no = ", " " }, nativeBindVarArray_Cursor, proptransobj);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, chip_cursor);
		// The loop always fetches at least once and continues while SQLCode is 0. With two
		// matching rows, the third fetch returns a nonzero code and the loop stops with two stored
		// entries. An error ends the loop the same way.
		do
		{
			IPBValue[] chip_fetch_array = new IPBValue[] { chip_no };
			nint rtThis4 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			DBOutputVarInfo[] nativeOutVarArray_Fetch = new DBOutputVarInfo[1] { new DBOutputVarInfo(false) };
			PBSQL.Fetch(rtThis4, chip_cursor, new DBStatement(nativeOutVarArray_Fetch, DBFetchDirection.PBNext), new PBDataType[1] { PBDataType.PBSTRING }, chip_fetch_array);
			chip_no = (PBString)chip_fetch_array[0];
			// Only a successful fetch is stored. The final fetch that ends the loop sets chip_no
			// but adds nothing to the array.
			if ((bool)(proptransobj.SQLCode == 0))
			{
				taller_ctr++;
				chip_no_array[chip_no_array.Extend((int)taller_ctr)] = chip_no;
			}
		}
		while ((bool)!(proptransobj.SQLCode != 0));
		// Matches are collected into the array and the cursor is closed before any per-row select
		// runs. That keeps the cursor from being open while the same transaction runs the other
		// queries.
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, chip_cursor);
		if ((bool)(PBSystemFunctions.UpperBound((PBAny)chip_no_array) > new PBInt(0)))
		{
			count = new PBInt(1);
			while ((bool)(count <= PBSystemFunctions.UpperBound((PBAny)chip_no_array)))
			{
				// Each collected chip number is looked up again, this time to read the full
				// animaster row. The row's animal_ctr is read into rand, which becomes the
				// result's key.
				chip_no = chip_no_array[count];
				// The sixth output slot is rand, a PBLong. It matches the PBLONG type set for
				// animal_ctr in the default-type array below.
				IPBValue[] nativeBindValArray4 = new IPBValue[] { animal_type, breed, colour, description, animal_name, rand };
				nint rtThis5 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				string[] nativeStatement4 = new string[] { "select animal_type,breed_desc,colour_desc,description,animal_name,animal_ctr" + "     from animaster" + "    where chip_no = ", " " };
				IPBValue[] nativeBindVarArray4 = new IPBValue[] { chip_no };
				DBStatement nativeDynamicStatement4 = new DBStatement(new DBStatement(nativeStatement4, nativeBindVarArray4), new DBOutputVarInfo[6] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
				IPBValue[] nativeBindValArray_Select4 = new IPBValue[] { chip_no };
				PBDataType[] nativeDefaultArray4 = new PBDataType[6]
				{
					PBDataType.PBSTRING,
					PBDataType.PBSTRING,
					PBDataType.PBSTRING,
					PBDataType.PBSTRING,
					PBDataType.PBSTRING,
					PBDataType.PBLONG
				};
				PBSQL.Select(rtThis5, nativeDynamicStatement4, nativeBindValArray_Select4, nativeBindValArray4, nativeDefaultArray4, proptransobj);
				animal_type = (PBString)nativeBindValArray4[0];
				breed = (PBString)nativeBindValArray4[1];
				colour = (PBString)nativeBindValArray4[2];
				description = (PBString)nativeBindValArray4[3];
				animal_name = (PBString)nativeBindValArray4[4];
				// chip_no is not refreshed from this select. It keeps the array value, which is
				// the key the cursor matched.
				rand = (PBLong)nativeBindValArray4[5];
				if ((bool)PBSystemFunctions.IsNull((PBAny)animal_type))
				{
					animal_type = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)breed))
				{
					breed = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)colour))
				{
					colour = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)description))
				{
					description = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)animal_name))
				{
					animal_name = new PBString("");
				}
				// If this select does not return SQLCode 0, the chip number is skipped and the
				// loop moves on to the next one.
				if ((bool)(proptransobj.SQLCode == 0))
				{
					// The result key here is the matched row's counter, not the chip number the
					// search used.
					search_details.key_id = PBSystemFunctions.String((PBAny)rand);
					search_details.result_type = result_type;
					breed_desc = new PBString("");
					if ((bool)(breed != new PBString("")))
					{
						IPBValue[] nativeBindValArray5 = new IPBValue[] { breed_desc };
						nint rtThis6 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
						string[] nativeStatement5 = new string[] { "select description" + "     from nucDescriptor" + "    where descriptor_type = '#ANIBRD'" + "    and descriptor_value = ", " " };
						IPBValue[] nativeBindVarArray5 = new IPBValue[] { breed };
						DBStatement nativeDynamicStatement5 = new DBStatement(new DBStatement(nativeStatement5, nativeBindVarArray5), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
						IPBValue[] nativeBindValArray_Select5 = new IPBValue[] { breed };
						PBDataType[] nativeDefaultArray5 = new PBDataType[1] { PBDataType.PBSTRING };
						PBSQL.Select(rtThis6, nativeDynamicStatement5, nativeBindValArray_Select5, nativeBindValArray5, nativeDefaultArray5, proptransobj);
						breed_desc = (PBString)nativeBindValArray5[0];
						if ((bool)PBSystemFunctions.IsNull((PBAny)breed_desc))
						{
							breed_desc = new PBString("");
						}
						else
						{
							breed_desc = new PBString("Breed: ") + breed_desc;
						}
					}
					colour_desc = new PBString("");
					if ((bool)(colour != new PBString("")))
					{
						IPBValue[] nativeBindValArray6 = new IPBValue[] { colour_desc };
						nint rtThis7 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
						string[] nativeStatement6 = new string[] { "select description" + "     from nucDescriptor" + "    where descriptor_type = '#ANICLR'" + "    and descriptor_value = ", " " };
						IPBValue[] nativeBindVarArray6 = new IPBValue[] { colour };
						DBStatement nativeDynamicStatement6 = new DBStatement(new DBStatement(nativeStatement6, nativeBindVarArray6), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
						IPBValue[] nativeBindValArray_Select6 = new IPBValue[] { colour };
						PBDataType[] nativeDefaultArray6 = new PBDataType[1] { PBDataType.PBSTRING };
						PBSQL.Select(rtThis7, nativeDynamicStatement6, nativeBindValArray_Select6, nativeBindValArray6, nativeDefaultArray6, proptransobj);
						colour_desc = (PBString)nativeBindValArray6[0];
						if ((bool)PBSystemFunctions.IsNull((PBAny)colour_desc))
						{
							colour_desc = new PBString("");
						}
						else
						{
							colour_desc = new PBString("Colour: ") + colour_desc;
						}
					}
					if ((bool)(chip_no != new PBString("")))
					{
						chip_no = new PBString("Chip No: ") + chip_no;
					}
					// Same join as the counter step, except that colour and description are also
					// separated by "/ ". Example: with every field empty, the result is "/ / / /
					// /".
					search_desc = PBSystemFunctions.Trim(PBSystemFunctions.Trim(animal_type) + new PBString("/ ") + PBSystemFunctions.Trim(breed_desc) + new PBString("/ ") + PBSystemFunctions.Trim(colour_desc) + new PBString("/ ") + PBSystemFunctions.Trim(description) + new PBString("/ ") + PBSystemFunctions.Trim(animal_name + new PBString("/") + chip_no));
					search_details.description = search_desc;
					// Results are appended after everything already in search_dets, including
					// entries added earlier in this call.
					taller_ctr = PBSystemFunctions.UpperBound((PBAny)ist_search_list.search_dets);
					taller_ctr++;
					ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)taller_ctr)] = (c__search_details)PBSystemFunctions.PBClone((PBPowerObject)search_details);
				}
				count++;
			}
		}
		// The counter is reset for the same reason as before the chip cursor, now to index
		// licence_no_array from 1.
		taller_ctr = new PBInt(0);
		string name_3 = "__DBVARPrefix_c2";
		IPBValue[] nativeBindVarArray_Cursor2 = new IPBValue[] { key_id };
		// The same fetch-then-close pattern as the chip cursor, now matching licence_no against
		// the raw key.
		licence_cursor = new DBCursor(name_3, new string[] { "select licence_no from animaster where licence_no = ", " " }, nativeBindVarArray_Cursor2, proptransobj);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, licence_cursor);
		do
		{
			IPBValue[] licence_fetch_array = new IPBValue[] { licence_no };
			nint rtThis8 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			DBOutputVarInfo[] nativeOutVarArray_Fetch2 = new DBOutputVarInfo[1] { new DBOutputVarInfo(false) };
			PBSQL.Fetch(rtThis8, licence_cursor, new DBStatement(nativeOutVarArray_Fetch2, DBFetchDirection.PBNext), new PBDataType[1] { PBDataType.PBSTRING }, licence_fetch_array);
			licence_no = (PBString)licence_fetch_array[0];
			if ((bool)(proptransobj.SQLCode == 0))
			{
				taller_ctr++;
				licence_no_array[licence_no_array.Extend((int)taller_ctr)] = licence_no;
			}
		}
		while ((bool)!(proptransobj.SQLCode != 0));
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, licence_cursor);
		// An empty licence_no_array has upper bound 0, so the per-licence lookups are skipped
		// entirely.
		if ((bool)(PBSystemFunctions.UpperBound((PBAny)licence_no_array) > new PBInt(0)))
		{
			count = new PBInt(1);
			while ((bool)(count <= PBSystemFunctions.UpperBound((PBAny)licence_no_array)))
			{
				licence_no = licence_no_array[count];
				IPBValue[] nativeBindValArray7 = new IPBValue[] { animal_type, breed, colour, description, animal_name, rand };
				nint rtThis9 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				// This is the same row lookup as the chip step, keyed by licence number. chip_no
				// is neither selected nor reset here, so it still holds whatever value the earlier
				// steps left in it.
				string[] nativeStatement7 = new string[] { "select animal_type,breed_desc,colour_desc,description,animal_name,animal_ctr" + "     from animaster" + "    where licence_no = ", " " };
				IPBValue[] nativeBindVarArray7 = new IPBValue[] { licence_no };
				DBStatement nativeDynamicStatement7 = new DBStatement(new DBStatement(nativeStatement7, nativeBindVarArray7), new DBOutputVarInfo[6] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
				IPBValue[] nativeBindValArray_Select7 = new IPBValue[] { licence_no };
				PBDataType[] nativeDefaultArray7 = new PBDataType[6]
				{
					PBDataType.PBSTRING,
					PBDataType.PBSTRING,
					PBDataType.PBSTRING,
					PBDataType.PBSTRING,
					PBDataType.PBSTRING,
					PBDataType.PBLONG
				};
				PBSQL.Select(rtThis9, nativeDynamicStatement7, nativeBindValArray_Select7, nativeBindValArray7, nativeDefaultArray7, proptransobj);
				animal_type = (PBString)nativeBindValArray7[0];
				breed = (PBString)nativeBindValArray7[1];
				colour = (PBString)nativeBindValArray7[2];
				description = (PBString)nativeBindValArray7[3];
				animal_name = (PBString)nativeBindValArray7[4];
				rand = (PBLong)nativeBindValArray7[5];
				if ((bool)PBSystemFunctions.IsNull((PBAny)animal_type))
				{
					animal_type = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)breed))
				{
					breed = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)colour))
				{
					colour = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)description))
				{
					description = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)animal_name))
				{
					animal_name = new PBString("");
				}
				// Only a found row produces a result. Its key_id again comes from the row's
				// animal_ctr held in rand.
				if ((bool)(proptransobj.SQLCode == 0))
				{
					search_details.key_id = PBSystemFunctions.String((PBAny)rand);
					search_details.result_type = result_type;
					breed_desc = new PBString("");
					if ((bool)(breed != new PBString("")))
					{
						IPBValue[] nativeBindValArray8 = new IPBValue[] { breed_desc };
						nint rtThis10 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
						string[] nativeStatement8 = new string[] { "select description" + "     from nucDescriptor" + "    where descriptor_type = '#ANIBRD'" + "    and descriptor_value = ", " " };
						IPBValue[] nativeBindVarArray8 = new IPBValue[] { breed };
						DBStatement nativeDynamicStatement8 = new DBStatement(new DBStatement(nativeStatement8, nativeBindVarArray8), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
						IPBValue[] nativeBindValArray_Select8 = new IPBValue[] { breed };
						PBDataType[] nativeDefaultArray8 = new PBDataType[1] { PBDataType.PBSTRING };
						PBSQL.Select(rtThis10, nativeDynamicStatement8, nativeBindValArray_Select8, nativeBindValArray8, nativeDefaultArray8, proptransobj);
						breed_desc = (PBString)nativeBindValArray8[0];
						if ((bool)PBSystemFunctions.IsNull((PBAny)breed_desc))
						{
							breed_desc = new PBString("");
						}
						else
						{
							breed_desc = new PBString("Breed: ") + breed_desc;
						}
					}
					colour_desc = new PBString("");
					if ((bool)(colour != new PBString("")))
					{
						IPBValue[] nativeBindValArray9 = new IPBValue[] { colour_desc };
						nint rtThis11 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
						string[] nativeStatement9 = new string[] { "select description" + "     from nucDescriptor" + "    where descriptor_type = '#ANICLR'" + "    and descriptor_value = ", " " };
						IPBValue[] nativeBindVarArray9 = new IPBValue[] { colour };
						DBStatement nativeDynamicStatement9 = new DBStatement(new DBStatement(nativeStatement9, nativeBindVarArray9), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
						IPBValue[] nativeBindValArray_Select9 = new IPBValue[] { colour };
						PBDataType[] nativeDefaultArray9 = new PBDataType[1] { PBDataType.PBSTRING };
						PBSQL.Select(rtThis11, nativeDynamicStatement9, nativeBindValArray_Select9, nativeBindValArray9, nativeDefaultArray9, proptransobj);
						colour_desc = (PBString)nativeBindValArray9[0];
						if ((bool)PBSystemFunctions.IsNull((PBAny)colour_desc))
						{
							colour_desc = new PBString("");
						}
						else
						{
							colour_desc = new PBString("Colour: ") + colour_desc;
						}
					}
					if ((bool)(chip_no != new PBString("")))
					{
						chip_no = new PBString("Chip No: ") + chip_no;
					}
					// The description is built exactly as in the chip step, so results found by
					// chip and by licence look the same in the list.
					search_desc = PBSystemFunctions.Trim(PBSystemFunctions.Trim(animal_type) + new PBString("/ ") + PBSystemFunctions.Trim(breed_desc) + new PBString("/ ") + PBSystemFunctions.Trim(colour_desc) + new PBString("/ ") + PBSystemFunctions.Trim(description) + new PBString("/ ") + PBSystemFunctions.Trim(animal_name + new PBString("/") + chip_no));
					search_details.description = search_desc;
					taller_ctr = PBSystemFunctions.UpperBound((PBAny)ist_search_list.search_dets);
					taller_ctr++;
					// This is the final append. After it, the search list holds every counter,
					// chip and licence match for the key, in that order.
					ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)taller_ctr)] = (c__search_details)PBSystemFunctions.PBClone((PBPowerObject)search_details);
				}
				count++;
			}
		}
	}
}
#pragma warning restore SYBASE001
