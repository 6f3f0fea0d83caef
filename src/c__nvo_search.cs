/*
 * Connects to a property database chosen by a code stored in the main database, and splits a
 * free-text search string into up to four terms with flags for wildcard, number and date handling.
 * of_connect_prop_sys reads the code through the application's SQLCA and maps it to a section of
 * an INI file. It then builds the public proptransobj transaction from that section, connects it,
 * and reports failure in the returned result object. of_split_find reads istr_search_string and
 * writes its outcome only to instance fields: istr_part1 to istr_part4, il_part_cnt, the ib_like,
 * ib_date and ib_numb flags, and ib_match.
 */
using System;
using Sybase.PowerBuilder;

[Sybase.PowerBuilder.PBGroupAttribute("nvo_search", Sybase.PowerBuilder.PBGroupType.NonVisualObject, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Replaced by a new transaction on every call of of_connect_prop_sys, and holds the property
	/// database connection once that call's connect succeeds.
	/// </summary>
	[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.PublicInstance, "proptransobj", null, "nvo_search", null, null, PBModifier.None, "")]
	public Sybase.PowerBuilder.PBTransaction proptransobj;
	[PBFunction("of_connect_prop_sys", PBModifier.None, (PBFunctionType)FunctionTypeKind.PublicSubroutine)]
	public virtual c__db_connection_result of_connect_prop_sys()
	{
		c__vl_cst_encryptor luo_encrypt = null;
		PBString ls_connect_string = PBString.DefaultValue;
		PBString ls_path = @"c:\visiondb.ini";
		PBString ls_encrypted = PBString.DefaultValue;
		PBString ls_logid = PBString.DefaultValue;
		PBString ls_key = PBString.DefaultValue;
		PBLong error_number = PBLong.DefaultValue;

		// Status and message on this result are set here only on failure paths; the caller reads
		// them to decide whether proptransobj is usable.
		c__db_connection_result lstr_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));

		luo_encrypt = (c__vl_cst_encryptor)this.CreateInstance(typeof(c__vl_cst_encryptor));
		proptransobj = (Sybase.PowerBuilder.PBTransaction)this.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));

		ls_key = @"<DECRYPTION_KEY>";
		// Set before the connection is started.
		proptransobj.AutoCommit = false;
		// The single string column of sr_parameters is selected through the application's SQLCA
		// and copied back into istr_property_sys afterwards.
		IPBValue[] selectInto0 = new IPBValue[]
		{istr_property_sys};
		Sybase.PowerBuilder.DB.DBStatement selectStatement = new Sybase.PowerBuilder.DB.DBStatement(
			new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select sys_property     from sr_parameters "}, null),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, selectStatement, null, selectInto0, new PBDataType[]
		{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		istr_property_sys = (PBString)selectInto0[0];
		// Each comparison trims the code first, so trailing blanks in the column still match; F
		// and Z share one section, as do V and W.
		if (PBSystemFunctions.Trim(istr_property_sys) == "A")
		{
			ls_connect_string = @"Aquarate";
		}
		else
		{
			if (PBSystemFunctions.Trim(istr_property_sys) == "C")
			{
				ls_connect_string = @"Community";
			}
			else
			{
				if (PBSystemFunctions.Trim(istr_property_sys) == "P")
				{
					ls_connect_string = @"Proclaim";
				}
				else
				{
					if (PBSystemFunctions.Trim(istr_property_sys) == "F" || PBSystemFunctions.Trim(istr_property_sys) == "Z")
					{
						ls_connect_string = @"Fujitsu";
					}
					else
					{
						if (PBSystemFunctions.Trim(istr_property_sys) == "G")
						{
							ls_connect_string = @"Prop.Gov";
						}
						else
						{
							if (PBSystemFunctions.Trim(istr_property_sys) == "S")
							{
								ls_connect_string = @"Generic";
							}
							else
							{
								if (PBSystemFunctions.Trim(istr_property_sys) == "V" || PBSystemFunctions.Trim(istr_property_sys) == "W")
								{
									ls_connect_string = @"Authority";
								}
								else
								{
									if (PBSystemFunctions.Trim(istr_property_sys) == "B")
									{
										ls_connect_string = @"Pathway";
									}
									else
									{
										if (PBSystemFunctions.Trim(istr_property_sys) == "D")
										{
											ls_connect_string = @"Pathway_Oracle";
										}
										else
										{
											if (PBSystemFunctions.Trim(istr_property_sys) == "M")
											{
												ls_connect_string = @"Council Manager";
											}
											else
											{
												if (PBSystemFunctions.Trim(istr_property_sys) == "L")
												{
													ls_connect_string = @"Lynx";
												}
												else
												{
													if (PBSystemFunctions.Trim(istr_property_sys) == "X")
													{
														ls_connect_string = @"MagiQ";
													}
													else
													{
														// For an unknown code the section name keeps its
														// initial value and the method still goes on to read
														// the file and connect, and a connect error there
														// replaces this message.
														lstr_result.ws_status = -1;
														lstr_result.ws_message = @"No Property System Connected";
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
		}

		// Every setting comes from the section named by ls_connect_string in c:\visiondb.ini; a
		// missing Encrypted key counts as "N", and other missing keys give a single space.
		ls_encrypted = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_path, ls_connect_string, "Encrypted", "N");
		ls_logid = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_path, ls_connect_string, "LogID", " ");
		// Only an exact "Y" turns on decryption, and only LogID, LogPass and DBParm pass through
		// of_decrypt with ls_key; DBMS, DataBase and ServerName are always used as read.
		if (ls_encrypted == "Y")
		{
			proptransobj.LogID = (PBString)luo_encrypt.of_decrypt(ls_logid, ls_key);
		}
		else
		{
			proptransobj.LogID = ls_logid;
		}
		// ls_logid is reused to hold the raw LogPass value, and later the raw DBParm.
		ls_logid = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_path, ls_connect_string, "LogPass", " ");
		if (ls_encrypted == "Y")
		{
			proptransobj.LogPass = (PBString)luo_encrypt.of_decrypt(ls_logid, ls_key);
		}
		else
		{
			proptransobj.LogPass = ls_logid;
		}
		proptransobj.DBMS = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_path, ls_connect_string, "DBMS", " ");
		proptransobj.Database = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_path, ls_connect_string, "DataBase", " ");
		proptransobj.ServerName = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_path, ls_connect_string, "ServerName", " ");
		ls_logid = Sybase.PowerBuilder.PBSystemFunctions.ProfileString(ls_path, ls_connect_string, "DBParm", " ");
		if (ls_encrypted == "Y")
		{
			proptransobj.DBParm = (PBString)luo_encrypt.of_decrypt(ls_logid, ls_key);
		}
		else
		{
			proptransobj.DBParm = ls_logid;
		}
		// The prefix is added after any decryption, so the stored DBParm omits it; a stored value
		// "X=1" becomes "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',X=1".
		proptransobj.DBParm = @"ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT'," + proptransobj.DBParm;
		((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(luo_encrypt);

		// Opens the connection on proptransobj, passing the application's FreeDBLibraries setting.
		Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptransobj, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
		error_number = proptransobj.SQLCode;
		// A nonzero SQLCode marks the result as failed and appends the database's error text to
		// the message.
		if (error_number != 0)
		{
			lstr_result.ws_status = -1;
            lstr_result.ws_message = @"Error - Cannot Connect to the Property Database: " + proptransobj.SQLErrText;
		}

		return lstr_result;
	}
	/// <summary>
	/// Splits on single spaces: part1 to part3 take the first three words, and part4 takes the
	/// whole remainder. For example "12 High St" gives "12", "High" and "St", then becomes "%12",
	/// "High%" and "St%" with all three like flags set and numb1 set.
	/// </summary>
	[PBFunction("of_split_find", PBModifier.None, (PBFunctionType)FunctionTypeKind.PublicSubroutine)]
	public virtual void of_split_find()
	{
		PBLong pos1 = PBLong.DefaultValue;
		PBLong idx = PBLong.DefaultValue;
		PBLong start_pos = PBLong.DefaultValue;
		PBLong len = PBLong.DefaultValue;
		PBString mid_string = PBString.DefaultValue;
		PBString ls_find_string = PBString.DefaultValue;
		PBString ls_y = PBString.DefaultValue;
		PBString ls_temp = PBString.DefaultValue;
		PBString ls_empty = PBString.DefaultValue;
		PBBoolean lb_first_match = PBBoolean.DefaultValue;

		istr_part1 = @"";
		istr_part2 = @"";
		istr_part3 = @"";
		istr_part4 = @"";
		ib_like1 = false;
		ib_like2 = false;
		ib_like3 = false;
		ib_like4 = false;
		ib_date1 = false;
		ib_date2 = false;
		ib_date3 = false;
		ib_date4 = false;
		ib_numb1 = false;
		ib_numb2 = false;
		ib_numb3 = false;
		ib_numb4 = false;
		// Trimming means the scans never meet a leading or trailing space, and empty or all-space
		// input returns here with every part empty and a count of zero.
		ls_find_string = PBSystemFunctions.Trim(istr_search_string);
		// Only the space character separates terms.
		ls_empty = @" ";
		ls_y = @"Y";
		il_part_cnt = (PBLong)new PBInt(0);
		idx = (PBLong)new PBInt(0);
		len = PBSystemFunctions.Len(ls_find_string);
		if (len < 1)
		{
			return;
		}

		// Scans for the first space; if there is none, idx ends at len + 1 and the test below
		// takes the whole string as part1.
		while (ls_y == "Y")
		{
			idx = idx + 1;
			if (idx > len)
			{
				ls_y = @"N";
			}
			else
			{
				mid_string = PBSystemFunctions.Mid(ls_find_string, idx, 1);
				if (mid_string == ls_empty)
				{
					pos1 = idx - 1;
					istr_part1 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_find_string, 1, pos1));
					ls_y = @"N";
				}
			}
		}
		if (idx >= len)
		{
			istr_part1 = PBSystemFunctions.Trim(ls_find_string);
		}
		else
		{
			// Each later scan starts just past the previous space; with two spaces in a row the
			// next part is empty, so "a  b" gives part2 "" and part3 "b".
			start_pos = idx + 1;
			ls_y = @"Y";
			while (ls_y == "Y")
			{
				idx = idx + 1;
				if (idx > len)
				{
					ls_y = @"N";
				}
				else
				{
					mid_string = PBSystemFunctions.Mid(ls_find_string, idx, 1);
					if (mid_string == ls_empty)
					{
						pos1 = idx - start_pos;
						istr_part2 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_find_string, start_pos, pos1));
						ls_y = @"N";
					}
				}
			}
			if (idx >= len)
			{
				// No further space was found, so the part runs from start_pos to the end: for "12
				// High St", start_pos 9 and len 10 give a length of 2, "St".
				pos1 = len - start_pos + 1;
				istr_part2 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_find_string, start_pos, pos1));
			}
			else
			{
				ls_y = @"Y";
				start_pos = idx + 1;
				while (ls_y == "Y")
				{
					idx = idx + 1;
					if (idx > len)
					{
						ls_y = @"N";
					}
					else
					{
						mid_string = PBSystemFunctions.Mid(ls_find_string, idx, 1);
						if (mid_string == ls_empty)
						{
							pos1 = idx - start_pos;
							istr_part3 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_find_string, start_pos, pos1));
							ls_y = @"N";
						}
					}
				}
				if (idx >= len)
				{
					pos1 = len - start_pos + 1;
					istr_part3 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_find_string, start_pos, pos1));
				}
				else
				{
					// Everything after the third space, inner spaces included, goes into part4
					// unsplit.
					start_pos = idx + 1;
					pos1 = len - start_pos + 1;
					istr_part4 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_find_string, start_pos, pos1));
				}
			}
		}

		// The count is the position of the last non-empty part, so an empty part before it still
		// counts.
		if (istr_part4 == @"")
		{
			if (istr_part3 == @"")
			{
				if (istr_part2 == @"")
				{
					il_part_cnt = (PBLong)new PBInt(1);
				}
				else
				{
					il_part_cnt = (PBLong)new PBInt(2);
				}
			}
			else
			{
				il_part_cnt = (PBLong)new PBInt(3);
			}
		}
		else
		{
			il_part_cnt = (PBLong)new PBInt(4);
		}

		if (istr_part1 != @"")
		{
			// Match with "%" tests whether the term already contains a percent sign; such a term
			// keeps its text and only gets the number test.
			ib_like1 = PBSystemFunctions.Match(istr_part1, @"%");
			if (ib_like1 == false)
			{
				ls_temp = istr_part1;
                c__f_remove_string.f_remove_string(ref ls_temp, @"%");
				// A leading quote marks part1 for exact matching; Pos starts at the last
				// character, so only a closing quote in the final position is found and stripped.
				if (PBSystemFunctions.Mid(istr_part1, 1, 1) == "'")
				{
					lb_first_match = true;
					istr_part1 = PBSystemFunctions.Mid(istr_part1, 2);
					pos1 = PBSystemFunctions.Pos(istr_part1, "'", PBSystemFunctions.Len(istr_part1));
					if (pos1 > 0)
					{
						istr_part1 = PBSystemFunctions.Mid(istr_part1, 1, PBSystemFunctions.Len(istr_part1) - 1);
						ls_temp = istr_part1;
					}
				}
				else
				{
					lb_first_match = false;
				}
				// ls_temp still holds any leading quote when no closing quote was stripped, so
				// "'123" is not treated as a number.
				if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_temp)))
				{
					ib_numb1 = true;
					if (lb_first_match == false)
					{
						// An unquoted number gets a leading wildcard, so "12" becomes "%12".
						istr_part1 = @"%" + istr_part1;
						ib_like1 = true;
					}
					else
					{
						// A quoted number replaces istr_search_string with the bare value, for
						// example "'45'" leaves "45".
						istr_search_string = istr_part1;
					}
				}
				else
				{
					// Non-numeric terms of one character stay unchanged; longer ones are flagged
					// as dates, or else given a trailing wildcard unless quoted.
					len = PBSystemFunctions.Len(istr_part1);
					if (len > 1)
					{
						if (PBSystemFunctions.IsDate(istr_part1))
						{
							ib_date1 = true;
						}
						else
						{
							if (lb_first_match == false)
							{
								istr_part1 = istr_part1 + "%";
								ib_like1 = true;
							}
						}
					}
				}
			}
			else
			{
				// With the percent signs removed, "12%" still counts as a number, so ib_numb1 is
				// set while the term keeps its own wildcard.
				ls_temp = istr_part1;
                c__f_remove_string.f_remove_string(ref ls_temp, @"%");
				if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_temp)))
				{
					ib_numb1 = true;
				}
			}
		}

		// ib_match is false whenever part1 is empty, because lb_first_match then keeps its
		// default.
		ib_match = lb_first_match;
		if (istr_part2 != @"")
		{
			ib_like2 = PBSystemFunctions.Match(istr_part2, @"%");
			if (ib_like2 == false)
			{
				ls_temp = istr_part2;
                c__f_remove_string.f_remove_string(ref ls_temp, @"%");
				// A numeric part2 always gets a leading wildcard, whether or not it is quoted.
				if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_temp)))
				{
					ib_numb2 = true;
					istr_part2 = @"%" + istr_part2;
					ib_like2 = true;
				}
				else
				{
					len = PBSystemFunctions.Len(istr_part2);
					if (len > 1)
					{
						// A quote at either end marks part2 as exact; the leading quote is checked
						// first, so "'x'" loses only its opening quote, and a quoted non-date gets
						// neither a flag nor a wildcard.
						if (PBSystemFunctions.Mid(istr_part2, 1, 1) == "'" | PBSystemFunctions.Mid(istr_part2, PBSystemFunctions.Len(istr_part2), 1) == "'")
						{
							if (PBSystemFunctions.Mid(istr_part2, 1, 1) == "'")
							{
								ls_find_string = PBSystemFunctions.Mid(istr_part2, 2, len - 1);
							}
							else if (PBSystemFunctions.Mid(istr_part2, PBSystemFunctions.Len(istr_part2), 1) == "'")
							{
								ls_find_string = PBSystemFunctions.Mid(istr_part2, 1, PBSystemFunctions.Len(istr_part2) - 1);
							}
							istr_part2 = ls_find_string;
							if (PBSystemFunctions.IsDate(istr_part2))
							{
								ib_date2 = true;
							}
						}
						else
						{
							istr_part2 = istr_part2 + "%";
							ib_like2 = true;
						}
					}
				}
			}
			else
			{
				ls_temp = istr_part2;
                c__f_remove_string.f_remove_string(ref ls_temp, @"%");
				if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_temp)))
				{
					ib_numb2 = true;
				}
			}
		}

		if (istr_part3 != @"")
		{
			ib_like3 = PBSystemFunctions.Match(istr_part3, @"%");
			if (ib_like3 == false)
			{
				ls_temp = istr_part3;
                c__f_remove_string.f_remove_string(ref ls_temp, @"%");
				if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_temp)))
				{
					ib_numb3 = true;
					istr_part3 = @"%" + istr_part3;
					ib_like3 = true;
				}
				else
				{
					len = PBSystemFunctions.Len(istr_part3);
					if (len > 1)
					{
						// For part3, and likewise part4, only a leading quote is recognised; a
						// trailing quote stays in the term, and an unquoted term gets a trailing
						// wildcard.
						if (PBSystemFunctions.Mid(istr_part3, 1, 1) == "'")
						{
							ls_find_string = PBSystemFunctions.Mid(istr_part3, 2, len - 1);
							istr_part3 = ls_find_string;
							if (PBSystemFunctions.IsDate(istr_part3))
							{
								ib_date3 = true;
							}
						}
						else
						{
							istr_part3 = istr_part3 + "%";
							ib_like3 = true;
						}
					}
				}
			}
			else
			{
				ls_temp = istr_part3;
                c__f_remove_string.f_remove_string(ref ls_temp, @"%");
				if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_temp)))
				{
					ib_numb3 = true;
				}
			}
		}

		if (istr_part4 != @"")
		{
			ib_like4 = PBSystemFunctions.Match(istr_part4, @"%");
			if (ib_like4 == false)
			{
				ls_temp = istr_part4;
                c__f_remove_string.f_remove_string(ref ls_temp, @"%");
				if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_temp)))
				{
					ib_numb4 = true;
					istr_part4 = @"%" + istr_part4;
					ib_like4 = true;
				}
				else
				{
					len = PBSystemFunctions.Len(istr_part4);
					if (len > 1)
					{
						if (PBSystemFunctions.Mid(istr_part4, 1, 1) == "'")
						{
							ls_find_string = PBSystemFunctions.Mid(istr_part4, 2, len - 1);
							istr_part4 = ls_find_string;
							if (PBSystemFunctions.IsDate(istr_part4))
							{
								ib_date4 = true;
							}
						}
						else
						{
							istr_part4 = istr_part4 + "%";
							ib_like4 = true;
						}
					}
				}
			}
			else
			{
				ls_temp = istr_part4;
                c__f_remove_string.f_remove_string(ref ls_temp, @"%");
				if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_temp)))
				{
					ib_numb4 = true;
				}
			}
		}

		return;

	}
}
