using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_name_search : PBNonVisualObject
{
	/// <summary>
	/// Looks up the property number and house suffix for an address, returning them through the
	/// by-reference arguments together with a property list. Types A and F also need a house
	/// number; the other listed types need only a street, type or locality. Any other type is
	/// rejected.
	/// </summary>
	[PBFunctionAttribute("of_get_property_no", PBModifier.None, (PBFunctionType)4)]
	public virtual c__property_list of_get_property_no(PBLong a_house_number, PBString a_street_name, PBString a_street_type, PBString a_locality, ref PBString a_propertyno, ref PBString a_house_suffix, PBBoolean a_getmax)
	{
		// Working structures are created through the session so they are live PowerBuilder
		// objects. The method returns vl_property_list on every path, with ws_status -1 and a
		// message on failure.
		c__st_rs_addr_help lst_rs_addr_help = (c__st_rs_addr_help)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_addr_help));
		c__st_rs_prop_retn lst_rs_prop_retn = (c__st_rs_prop_retn)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_prop_retn));
		c__property_list vl_property_list = (c__property_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__property_list));
		PBLong il_count = PBLong.DefaultValue;
		PBLong ll_prop_count = PBLong.DefaultValue;
		PBInt li_house_no = PBInt.DefaultValue;
		PBInt li_pos = PBInt.DefaultValue;
		PBString ls_null = PBString.DefaultValue;
		PBString ls_null_type = PBString.DefaultValue;
		PBString ls_null_locality = PBString.DefaultValue;
		PBString ls_house_text = PBString.DefaultValue;
		PBString ls_prefix = PBString.DefaultValue;
		PBString ls_suffix = PBString.DefaultValue;
		PBString ls_work = PBString.DefaultValue;
		PBString ls_http_address = PBString.DefaultValue;
		PBString is_prop_type = PBString.DefaultValue;
		/************************************************/
		/*Get the Client to Locate Property number       */
		/************************************************/
		IPBValue[] la_select_into = new IPBValue[1];
		// The array slot is the output target for the SELECT. The value is read back from the slot
		// after the call.
		la_select_into[0] = is_prop_type;
		nint ll_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// Reads the configured property system code through the application transaction. This
		// assumes sr_parameters holds one row. The code decides which validation and suffix rules
		// apply below.
		PBSQL.Select(ll_rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select sys_property     from sr_parameters "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, la_select_into, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		is_prop_type = (PBString)la_select_into[0];
		// The code is trimmed because the column may be padded, and the equality checks below
		// compare against single letters.
		is_prop_type = PBSystemFunctions.Trim(is_prop_type);
		// The caller's value is replaced here. From this point a_getmax is always false inside
		// this method.
		a_getmax = new PBBoolean(false);
		// Null address parts are turned into empty strings so the all-empty check below can
		// compare with "". A comparison with null would give null, not true.
		if ((bool)PBSystemFunctions.IsNull(a_street_name))
		{
			a_street_name = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(a_street_type))
		{
			a_street_type = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(a_locality))
		{
			a_locality = new PBString("");
		}
		//TRACE: ifthen is_prop_type = 'A' or   is_prop_type = 'F'
		if ((bool)(is_prop_type == new PBString("A") | is_prop_type == new PBString("F")))
		{
			//TRACE: ifthen a_street_name = '' and a_street_type = '' and a_locality = ''  or  isnull(a_house_number)
			if ((bool)(a_street_name == new PBString("") & a_street_type == new PBString("") & a_locality == new PBString("") | PBSystemFunctions.IsNull(a_house_number)))
			{
				//TRACE: vl_property_list.ws_status = -1
				vl_property_list.ws_status = new PBInt(-1);
				//TRACE: vl_property_list.ws_message = 'Error - No address to search property number on'
				vl_property_list.ws_message = new PBString("Error - No address to search property number on");
				//TRACE: return vl_property_list
				return vl_property_list;
				//TRACE: end if
			}
		}
		else
		{
			//TRACE: ifthen is_prop_type = 'C' or  is_prop_type = 'G'  or  is_prop_type = 'Z' or is_prop_type = 'P' or is_prop_type = 'S' or is_prop_type = 'V' or is_prop_type = 'B' or is_prop_type = 'M' or is_prop_type = 'L' or is_prop_type = 'D' or is_prop_type = 'W' or is_prop_type = 'X'
			if ((bool)(is_prop_type == new PBString("C") | is_prop_type == new PBString("G") | is_prop_type == new PBString("Z") | is_prop_type == new PBString("P") | is_prop_type == new PBString("S") | is_prop_type == new PBString("V") | is_prop_type == new PBString("B") | is_prop_type == new PBString("M") | is_prop_type == new PBString("L") | is_prop_type == new PBString("D") | is_prop_type == new PBString("W") | is_prop_type == new PBString("X")))
			{
				//TRACE: ifthen a_street_name = '' and a_street_type = '' and a_locality = ''
				if ((bool)(a_street_name == new PBString("") & a_street_type == new PBString("") & a_locality == new PBString("")))
				{
					//TRACE: vl_property_list.ws_status = -1
					vl_property_list.ws_status = new PBInt(-1);
					//TRACE: vl_property_list.ws_message = 'Error - No address to search property number on'
					vl_property_list.ws_message = new PBString("Error - No address to search property number on");
					//TRACE: return vl_property_list
					return vl_property_list;
					//TRACE: end if
				}
			}
			else
			{
				//TRACE: vl_property_list.ws_status = -1
				vl_property_list.ws_status = new PBInt(-1);
				//TRACE: vl_property_list.ws_message = 'Error - Not supported by this function ' + is_prop_type
				vl_property_list.ws_message = new PBString("Error - Not supported by this function ") + is_prop_type;
				//TRACE: return vl_property_list
				return vl_property_list;
				//TRACE: end if
			}
		}
		//TRACE: li_house_no = integer(a_house_number)
		li_house_no = PBSystemFunctions.Integer(a_house_number);
		//TRACE: if isnull(li_house_no) then li_house_no = 0
		if ((bool)PBSystemFunctions.IsNull(li_house_no))
		{
			// A null or non-integer house number becomes 0. Later rules treat 0 as "no house
			// number" when building the suffix text.
			li_house_no = new PBInt(0);
		}
		//TRACE: lst_rs_addr_help.s_l_house_no = 0
		lst_rs_addr_help.s_l_house_no = new PBInt(0);
		//TRACE: lst_rs_addr_help.s_house_no = li_house_no
		lst_rs_addr_help.s_house_no = li_house_no;
		//TRACE: lst_rs_addr_help.s_street = ls_null
		lst_rs_addr_help.s_street = ls_null;
		//TRACE: lst_rs_addr_help.s_type = ls_null_type
		lst_rs_addr_help.s_type = ls_null_type;
		//TRACE: lst_rs_addr_help.s_locality = ls_null_locality
		lst_rs_addr_help.s_locality = ls_null_locality;
		//TRACE: lst_rs_prop_retn = of_get_property_no_2(lst_rs_addr_help, is_prop_type)
		lst_rs_prop_retn = (c__st_rs_prop_retn)PBSystemFunctions.PBClone(of_get_property_no_2(lst_rs_addr_help, is_prop_type));
		//TRACE: ifthen isnull(lst_rs_prop_retn)
		if ((bool)PBSystemFunctions.IsNull((PBPowerObject)lst_rs_prop_retn))
		{
			//TRACE: a_propertyno = ''
			a_propertyno = new PBString("");
			//TRACE: a_house_suffix = ''
			a_house_suffix = new PBString("");
			//TRACE: vl_property_list.property_dets[upperbound(vl_property_list.property_dets) + 1].property_no = a_propertyno
			((c__property_details)((PBArray)vl_property_list.property_dets)[vl_property_list.property_dets.Extend((int)(PBLong)new PBInt(1))]).property_no = a_propertyno;
			//TRACE: vl_property_list.property_dets[upperbound(vl_property_list.property_dets) + 1].house_suffix = a_house_suffix
			((c__property_details)((PBArray)vl_property_list.property_dets)[vl_property_list.property_dets.Extend((int)(PBLong)new PBInt(1))]).house_suffix = a_house_suffix;
			//TRACE: return vl_property_list
			return vl_property_list;
			//TRACE: end if
		}
		//TRACE: choose case lst_rs_prop_retn.s_count
		ll_prop_count = lst_rs_prop_retn.s_count;
		//TRACE: case 1
		if ((bool)(ll_prop_count == (PBLong)new PBInt(1)))
		{
			//TRACE: a_propertyno = lst_rs_prop_retn.s_ass_id
			a_propertyno = lst_rs_prop_retn.s_ass_id;
			//TRACE: a_house_suffix = string(li_house_no)
			a_house_suffix = PBSystemFunctions.String(li_house_no);
			//TRACE: ifthen is_prop_type <> 'S'
			if (!(bool)(is_prop_type == new PBString("S")))
			{
				//TRACE: ifthen is_prop_type = 'C'  or is_prop_type = 'G'
				if ((bool)(is_prop_type == new PBString("C") | is_prop_type == new PBString("G")))
				{
					//TRACE: a_house_suffix = lst_rs_prop_retn.s_use
					a_house_suffix = lst_rs_prop_retn.s_use;
				}
				else
				{
					//TRACE: elseif is_prop_type = 'P' and li_house_no = 0
					if ((bool)(is_prop_type == new PBString("P") & li_house_no == new PBInt(0)))
					{
						//TRACE: lst_rs_addr_help.s_house_no = li_house_no
						lst_rs_addr_help.s_house_no = li_house_no;
						//TRACE: lst_rs_addr_help.s_street = ls_null
						lst_rs_addr_help.s_street = ls_null;
						//TRACE: lst_rs_addr_help.s_type = ls_null_type
						lst_rs_addr_help.s_type = ls_null_type;
						//TRACE: lst_rs_addr_help.s_locality = ls_null_locality
						lst_rs_addr_help.s_locality = ls_null_locality;
						//TRACE: lst_rs_addr_help = message.PowerObjectParm
						lst_rs_addr_help = (c__st_rs_addr_help)PBSystemFunctions.PBClone(c__traveller.GetCurrentApplication().message.PowerObjectParm);
						//TRACE: ls_http_address = lst_rs_addr_help.s_use_prop
						ls_http_address = lst_rs_addr_help.s_use_prop;
						//TRACE: ifthen ls_http_address = 'Y'
						if ((bool)(ls_http_address == new PBString("Y")))
						{
							//TRACE: a_propertyno = lst_rs_addr_help.s_property_no
							a_propertyno = lst_rs_addr_help.s_property_no;
							//TRACE: a_house_suffix = ''
							a_house_suffix = new PBString("");
							//TRACE: ls_prefix = lst_rs_addr_help.s_prefix
							ls_prefix = lst_rs_addr_help.s_prefix;
							//TRACE: ls_suffix = lst_rs_addr_help.s_suffix
							ls_suffix = lst_rs_addr_help.s_suffix;
							//TRACE: ifthen Isnull(ls_prefix) or ls_prefix = '0' or trim(ls_prefix) = ''
							if ((bool)(PBSystemFunctions.IsNull(ls_prefix) | ls_prefix == new PBString("0") | PBSystemFunctions.Trim(ls_prefix) == new PBString("")))
							{
								//TRACE: ls_prefix = ''
								ls_prefix = new PBString("");
								//TRACE: end if
							}
							//TRACE: ifthen Isnull(ls_suffix) or ls_suffix = '0' or trim(ls_suffix) = ''
							if ((bool)(PBSystemFunctions.IsNull(ls_suffix) | ls_suffix == new PBString("0") | PBSystemFunctions.Trim(ls_suffix) == new PBString("")))
							{
								//TRACE: ls_suffix = ''
								ls_suffix = new PBString("");
								//TRACE: end if
							}
							//TRACE: a_house_suffix = of_proclaim_get_suffix(a_propertyno)
							a_house_suffix = of_proclaim_get_suffix(a_propertyno);
							//TRACE: return vl_property_list
							return vl_property_list;
							//TRACE: else
						}
						else
						{
							//TRACE: a_propertyno = ''
							a_propertyno = new PBString("");
							//TRACE: a_house_suffix = ''
							a_house_suffix = new PBString("");
							//TRACE: vl_property_list.property_dets[upperbound(vl_property_list.property_dets) + 1].property_no = a_propertyno
							((c__property_details)((PBArray)vl_property_list.property_dets)[vl_property_list.property_dets.Extend((int)(PBLong)new PBInt(1))]).property_no = a_propertyno;
							//TRACE: vl_property_list.property_dets[upperbound(vl_property_list.property_dets) + 1].house_suffix = a_house_suffix
							((c__property_details)((PBArray)vl_property_list.property_dets)[vl_property_list.property_dets.Extend((int)(PBLong)new PBInt(1))]).house_suffix = a_house_suffix;
							//TRACE: return vl_property_list
							return vl_property_list;
							//TRACE: end if
						}
						//TRACE: end if
					}
					//TRACE: end if
				}
				//TRACE: end if
			}
			//TRACE: if is_prop_type = 'P' and li_house_no <> 0
			if ((bool)(is_prop_type == new PBString("P") & li_house_no != new PBInt(0)))
			{
				//TRACE: a_house_suffix = of_proclaim_get_suffix(a_propertyno)
				a_house_suffix = of_proclaim_get_suffix(a_propertyno);
				//TRACE: end if
			}
		}
		else
		{
			//TRACE: case is > 1
			if ((bool)(ll_prop_count > (PBLong)new PBInt(1)))
			{
				//TRACE: ifthen a_getmax
				if ((bool)a_getmax)
				{
					//TRACE: a_propertyno = lst_rs_prop_retn.s_ass_id
					a_propertyno = lst_rs_prop_retn.s_ass_id;
					//TRACE: a_house_suffix = ''
					a_house_suffix = new PBString("");
					//TRACE: end if
				}
				//TRACE: lst_rs_addr_help = message.PowerObjectParm
				lst_rs_addr_help = (c__st_rs_addr_help)PBSystemFunctions.PBClone(c__traveller.GetCurrentApplication().message.PowerObjectParm);
				//TRACE: ls_http_address = lst_rs_addr_help.s_use_prop
				ls_http_address = lst_rs_addr_help.s_use_prop;
				//TRACE: ifthen ls_http_address = 'Y'
				if ((bool)(ls_http_address == new PBString("Y")))
				{
					// When s_use_prop is "Y", the property number is taken from the structure in
					// message.PowerObjectParm rather than from the lookup result. That structure
					// is cloned just above.
					a_propertyno = lst_rs_addr_help.s_property_no;
					// The suffix is cleared first so it is never left with a value from an earlier
					// branch if no rule below sets it.
					a_house_suffix = new PBString("");
					// The house number is held as text so it can be compared with "0" and joined
					// with the prefix and suffix.
					ls_house_text = PBSystemFunctions.String(li_house_no);
					ls_prefix = lst_rs_addr_help.s_prefix;
					ls_suffix = lst_rs_addr_help.s_suffix;
					// A null value, "0", or blanks all count as no prefix, so the joins below
					// never emit "0/" or stray spaces.
					if ((bool)(PBSystemFunctions.IsNull(ls_prefix) | ls_prefix == new PBString("0") | PBSystemFunctions.Trim(ls_prefix) == new PBString("")))
					{
						ls_prefix = new PBString("");
					}
					// The suffix is normalised in the same way, with null, "0" or blanks becoming
					// empty.
					if ((bool)(PBSystemFunctions.IsNull(ls_suffix) | ls_suffix == new PBString("0") | PBSystemFunctions.Trim(ls_suffix) == new PBString("")))
					{
						ls_suffix = new PBString("");
					}
					// For type P the suffix comes from the Proclaim lookup by property number, and
					// the prefix and suffix built here are ignored.
					if ((bool)(is_prop_type == new PBString("P")))
					{
						ls_house_text = of_proclaim_get_suffix(a_propertyno);
					}
					else
					{
						// With neither a prefix nor a suffix there is nothing to build, so the
						// list is returned as it stands. The property number has already been set
						// in the by-reference argument.
						if ((bool)(ls_prefix == new PBString("") & ls_suffix == new PBString("")))
						{
							return vl_property_list;
						}
						// A house number of zero, including one that was null and defaulted to
						// zero, is left out of the text. Only the prefix and the suffix are then
						// used.
						if ((bool)(ls_house_text != new PBString("0")))
						{
							if ((bool)(ls_prefix != new PBString("")))
							{
								// A prefix is written ahead of the house number with a slash, so
								// prefix "12" and house 5 give "12/5".
								ls_work = ls_prefix + new PBString("/") + ls_house_text;
								ls_house_text = ls_work;
							}
							if ((bool)(ls_suffix != new PBString("")))
							{
								// A suffix that already holds a hyphen is joined straight on, so
								// "5" and "-7" give "5-7". Any other suffix gets a slash, so "5"
								// and "A" give "5/A".
								li_pos = (PBInt)PBSystemFunctions.Pos(ls_suffix, new PBString("-"));
								if ((bool)((PBLong)li_pos > (PBLong)new PBInt(0)))
								{
									ls_work = ls_house_text + ls_suffix;
								}
								else
								{
									ls_work = ls_house_text + new PBString("/") + ls_suffix;
								}
								ls_house_text = ls_work;
							}
						}
						else
						{
							// Without a house number the text is built from the prefix and suffix
							// alone. Prefix "12" and suffix "A" give "12/A", and a suffix alone
							// stays as it is.
							ls_house_text = new PBString("");
							if ((bool)(ls_prefix != new PBString("")))
							{
								ls_house_text = ls_prefix;
							}
							if ((bool)(ls_suffix != new PBString("")))
							{
								if ((bool)(ls_house_text != new PBString("")))
								{
									ls_work = ls_house_text + new PBString("/") + ls_suffix;
								}
								else
								{
									ls_work = ls_suffix;
								}
								ls_house_text = ls_work;
							}
						}
					}
					// These later checks run after the text is built and override it. For types C
					// and G only the prefix is kept.
					if ((bool)(is_prop_type == new PBString("C") | is_prop_type == new PBString("G")))
					{
						ls_house_text = ls_prefix;
					}
					// For types B, D, M and L the house number is dropped: the text is the suffix
					// alone, or prefix "/" suffix. A suffix that is empty leaves a trailing slash
					// after the prefix.
					if ((bool)(is_prop_type == new PBString("B") | is_prop_type == new PBString("D") | is_prop_type == new PBString("M") | is_prop_type == new PBString("L")))
					{
						if ((bool)(ls_prefix == new PBString("")))
						{
							ls_house_text = ls_suffix;
						}
						else
						{
							ls_house_text = ls_prefix + new PBString("/") + ls_suffix;
						}
					}
					// The suffix returned to the caller is the final text from whichever rule
					// applied last.
					a_house_suffix = ls_house_text;
				}
				else
				{
					//TRACE: a_propertyno = ''
					a_propertyno = new PBString("");
					//TRACE: a_house_suffix = ''
					a_house_suffix = new PBString("");
					//TRACE: return vl_property_list
					return vl_property_list;
					//TRACE: end if
				}
			}
			//TRACE: case 0
			else
			{
				// A count of zero is not an error: both outputs are cleared and an empty list is
				// returned with the default status. A negative count is reported as an error.
				if ((bool)(ll_prop_count == (PBLong)new PBInt(0)))
				{
					//TRACE: a_propertyno = ''
					a_propertyno = new PBString("");
					//TRACE: a_house_suffix = ''
					a_house_suffix = new PBString("");
					//TRACE: case else
				}
				else
				{
					//TRACE: vl_property_list.ws_status = -1
					vl_property_list.ws_status = new PBInt(-1);
					//TRACE: vl_property_list.ws_message = 'Error - identifying Property no'
					vl_property_list.ws_message = new PBString("Error - identifying Property no");
					//TRACE: return vl_property_list
					return vl_property_list;
				}
				//TRACE: end choose
			}
		}
		//TRACE: return vl_property_list
		return vl_property_list;
	}
	/// <summary>
	/// Builds and connects a second transaction for the property database chosen by
	/// sr_parameters.sys_property. Login, password and DBParm come from the matching section of the
	/// ini file and are decrypted when Encrypted is "Y". The result carries ws_status -1 if the
	/// code is unknown or the connect fails.
	/// </summary>
	[PBFunctionAttribute("of_connect_prop_sys2", PBModifier.None, (PBFunctionType)4)]
	public virtual c__db_connection_result of_connect_prop_sys2()
	{
		c__vl_cst_encryptor lbo_auth = null;
		PBString ls_use_system = PBString.DefaultValue;
		PBString ls_inifile = PBString.DefaultValue;
		PBString ls_pass = PBString.DefaultValue;
		PBString ls_encrypted = PBString.DefaultValue;
		PBString ls_string_p = PBString.DefaultValue;
		PBLong li_rc = PBLong.DefaultValue;
		c__db_connection_result vl_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		// The decryptor is destroyed before connecting, so it must not be used after the
		// parameters are read.
		lbo_auth = (c__vl_cst_encryptor)CreateInstance(typeof(c__vl_cst_encryptor));
		//!Create sql transaction object for the proclaim system    5th December 2000
		proptransobj2 = (PBTransaction)CreateInstance(typeof(PBTransaction));
		// The same key decrypts LogID, LogPass and DBParm. All three must have been encrypted with
		// it.
		ls_string_p = new PBString("<encryption-key>");
		// AutoCommit is off, so work on this connection stays in a transaction until it is
		// committed or rolled back.
		proptransobj2.AutoCommit = new PBBoolean(false);
		//Default the IniFile name
		ls_inifile = new PBString("c:\\visiondb.ini");
		//TRACE: storewhereintoa(istr_prop_type,sr_parameters.sys_property)
		IPBValue[] la_select_into = new IPBValue[1];
		// The slot receives sys_property, and the result is stored in the instance variable
		// istr_prop_type for later use.
		la_select_into[0] = istr_prop_type;
		nint ll_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		PBSQL.Select(ll_rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select sys_property     from sr_parameters "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, la_select_into, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		istr_prop_type = (PBString)la_select_into[0];
		//TRACE: choose case trim(istr_prop_type)
		PBString ls_prop_type = PBSystemFunctions.Trim(istr_prop_type);
		// Each code maps to an ini section name. F and Z share one section, as do V and W. Codes
		// G, S, X and others not listed here fall through to the error result, yet the ini reads
		// and the connect still run with an empty section name.
		if ((bool)(ls_prop_type == new PBString("A")))
		{
			//TRACE: ls_use_system = 'Aquarate'
			ls_use_system = new PBString("Aquarate");
		}
		else
		{
			//TRACE: case 'C'
			if ((bool)(ls_prop_type == new PBString("C")))
			{
				//TRACE: ls_use_system = 'Community'
				ls_use_system = new PBString("Community");
			}
			else
			{
				//TRACE: case 'P'
				if ((bool)(ls_prop_type == new PBString("P")))
				{
					//TRACE: ls_use_system = 'Proclaim'
					ls_use_system = new PBString("Proclaim");
				}
				else
				{
					//TRACE: case 'F','Z'
					if ((bool)(ls_prop_type == new PBString("F") | ls_prop_type == new PBString("Z")))
					{
						//TRACE: ls_use_system = 'Fujitsu'
						ls_use_system = new PBString("Fujitsu");
					}
					else
					{
						//TRACE: case 'G'
						if ((bool)(ls_prop_type == new PBString("G")))
						{
							//TRACE: ls_use_system = 'Prop.Gov'
							ls_use_system = new PBString("Prop.Gov");
						}
						else
						{
							//TRACE: case 'S'
							if ((bool)(ls_prop_type == new PBString("S")))
							{
								//TRACE: ls_use_system = 'Generic'
								ls_use_system = new PBString("Generic");
							}
							else
							{
								//TRACE: case 'V','W'
								if ((bool)(ls_prop_type == new PBString("V") | ls_prop_type == new PBString("W")))
								{
									//TRACE: ls_use_system = 'Authority'
									ls_use_system = new PBString("Authority");
								}
								else
								{
									//TRACE: case 'B'
									if ((bool)(ls_prop_type == new PBString("B")))
									{
										//TRACE: ls_use_system = 'Pathway'
										ls_use_system = new PBString("Pathway");
									}
									else
									{
										//TRACE: case 'D'
										if ((bool)(ls_prop_type == new PBString("D")))
										{
											//TRACE: ls_use_system = 'Pathway_Oracle'
											ls_use_system = new PBString("Pathway_Oracle");
										}
										else
										{
											//TRACE: case 'M'
											if ((bool)(ls_prop_type == new PBString("M")))
											{
												//TRACE: ls_use_system = 'Council Manager'
												ls_use_system = new PBString("Council Manager");
											}
											else
											{
												//TRACE: case 'L'
												if ((bool)(ls_prop_type == new PBString("L")))
												{
													//TRACE: ls_use_system = 'Lynx'
													ls_use_system = new PBString("Lynx");
												}
												else
												{
													//TRACE: case else
													//TRACE: vl_result.ws_status = -1
													vl_result.ws_status = new PBInt(-1);
													//TRACE: vl_result.ws_message = 'No Property System Connected'
													vl_result.ws_message = new PBString("No Property System Connected");
													//TRACE: end choose
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		//TRACE: ls_encrypted=ProfileString(ls_inifile, ls_use_system, "Encrypted", "N")
		ls_encrypted = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_inifile, ls_use_system, new PBString("Encrypted"), new PBString("N"));
		//TRACE: ls_pass=ProfileString(ls_inifile, ls_use_system, "LogID", " ")
		ls_pass = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_inifile, ls_use_system, new PBString("LogID"), new PBString(" "));
		//TRACE: if ls_encrypted = "Y" then
		if ((bool)(ls_encrypted == new PBString("Y")))
		{
			//TRACE: proptransobj2.LogID=lbo_auth.of_decrypt(ls_pass, encryption_key)
			proptransobj2.LogID = lbo_auth.of_decrypt(ls_pass, ls_string_p);
		}
		else
		{
			//TRACE: proptransobj2.LogID = ls_pass
			proptransobj2.LogID = ls_pass;
			//TRACE: end if
		}
		//TRACE: ls_pass = ProfileString(ls_inifile, ls_use_system, "LogPass", " ")
		ls_pass = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_inifile, ls_use_system, new PBString("LogPass"), new PBString(" "));
		//TRACE: if ls_encrypted = "Y" then
		if ((bool)(ls_encrypted == new PBString("Y")))
		{
			//TRACE: proptransobj2.LogPass=lbo_auth.of_decrypt(ls_pass, encryption_key)
			proptransobj2.LogPass = lbo_auth.of_decrypt(ls_pass, ls_string_p);
		}
		else
		{
			//TRACE: proptransobj2.LogPass = ls_pass
			proptransobj2.LogPass = ls_pass;
			//TRACE: end if
		}
		//TRACE: proptransobj2.DBMS = ProfileString(ls_inifile, ls_use_system, "DBMS", " ")
		proptransobj2.DBMS = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_inifile, ls_use_system, new PBString("DBMS"), new PBString(" "));
		//TRACE: proptransobj2.Database = ProfileString(ls_inifile, ls_use_system, "DataBase", " ")
		proptransobj2.Database = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_inifile, ls_use_system, new PBString("DataBase"), new PBString(" "));
		//TRACE: proptransobj2.ServerName = ProfileString(ls_inifile, ls_use_system, "ServerName", " ")
		proptransobj2.ServerName = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_inifile, ls_use_system, new PBString("ServerName"), new PBString(" "));
		//TRACE: ls_pass = ProfileString(ls_inifile, ls_use_system, "DBParm", " ")
		ls_pass = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_inifile, ls_use_system, new PBString("DBParm"), new PBString(" "));
		//TRACE: if ls_encrypted = "Y" then
		if ((bool)(ls_encrypted == new PBString("Y")))
		{
			//TRACE: proptransobj2.DBParm=lbo_auth.of_decrypt(ls_pass, encryption_key)
			proptransobj2.DBParm = lbo_auth.of_decrypt(ls_pass, ls_string_p);
		}
		else
		{
			//TRACE: proptransobj2.DBParm = ls_pass
			proptransobj2.DBParm = ls_pass;
			//TRACE: end if
		}
		//TRACE: proptransobj2.DBParm = "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT'," + proptransobj2.DBParm
		proptransobj2.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + proptransobj2.DBParm;
		//TRACE: destroy lbo_auth
		((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lbo_auth);
		//TRACE: connect using proptransobj2;
		PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptransobj2, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
		// SQLCode is read right after the connect. Any non-zero value, including warnings, is
		// reported as a failure together with the database error text.
		li_rc = proptransobj2.SQLCode;
		//TRACE: if li_rc <> 0 then
		if ((bool)(li_rc != (PBLong)new PBInt(0)))
		{
			//TRACE: vl_result.ws_status = -1
			vl_result.ws_status = new PBInt(-1);
			//TRACE: vl_result.ws_message = 'Error - Cannot Connect to the Property Database: ' + proptransobj2.SQLErrText
			vl_result.ws_message = new PBString("Error - Cannot Connect to the Property Database: ") + proptransobj2.SQLErrText;
			//TRACE: end if
		}
		//TRACE: return vl_result
		return vl_result;
	}
}
