/*
 * Splits a free-text address into a house number, a house suffix, a street and a final type word,
 * and returns them through the ref parameters. The trimmed address is cut into space-separated
 * tokens by f_get_token, and then handled by how many tokens there are, with of_is_valid_suffix
 * deciding which tokens belong to the house part. An address containing "PO BOX" in any letter
 * case skips the splitting and goes whole into the street output. For up to three tokens, a house
 * number that is a number followed by one character is split, so "12A" gives house number "12" and
 * suffix "12A". All four outputs are assigned at the end, so every call overwrites each ref
 * argument.
 */
using System;
using Sybase.PowerBuilder;
public partial class c__nvo_name_search : PBNonVisualObject
{
	/// <summary>
	/// For four or more tokens, the tokens before the last are scanned from the end for one that
	/// of_is_valid_suffix accepts. Everything up to that token forms the house part, the tokens
	/// after it form the street with a leading space, and the last token becomes the type. Example:
	/// in "UNIT 4 MAIN ST", if only "4" is accepted, the house part is "UNIT 4 ", the house number
	/// read after "UNIT" is " 4 ", the street is " MAIN" and the type is "ST". When no token is
	/// accepted, the whole trimmed address becomes the street.
	/// </summary>
	[PBFunctionAttribute("of_split_address", PBModifier.Public, PBFunctionType.kUserFunction)]
	public virtual void of_split_address(PBString a_orig_address,ref PBString a_house_no,ref PBString a_house_suffix,ref PBString a_street,ref PBString a_type)
	{
		// line: 22
		PBString v_string_orig_address = new PBString();
		// line: 23
		PBString v_string_input = new PBString();
		// line: 24
		PBString v_house_no = new PBString();
		// Starts empty. For four or more tokens it accumulates the leading tokens, each followed
		// by a space, so the suffix output keeps that trailing space. Outside the PO BOX case, if
		// nothing sets it, it finally copies the house number.
		PBString v_house_suffix = new PBString();
		// line: 25
		PBString v_string_sub_key1 = new PBString();
		// line: 26
		PBString v_room_suite = new PBString();
		// line: 27
		PBUnboundedStringArray uns_array_parts = new PBUnboundedStringArray();
		// line: 28
		PBUnboundedStringArray uns_array_parts_old = new PBUnboundedStringArray();
		// line: 29
		PBString v_token = new PBString();
		// line: 31
		PBString v_type = new PBString();
		// line: 32
		PBInt v_return_int = new PBInt();
		// line: 33
		PBInt v_count_int = new PBInt();
		// line: 34
		PBLong v_first_loop = new PBLong();
		// line: 35
		PBLong v_position = new PBLong();
		// line: 36
		PBLong v_length = new PBLong();
		// line: 37
		PBBoolean v_moretokens = new PBBoolean();
		// line: 38
		PBBoolean v_valid_suffix = new PBBoolean();
		// line: 41
		v_string_orig_address = PBSystemFunctions.Trim(a_orig_address);
		// line: 44
		v_return_int = 0;
		// line: 48
		v_string_input = PBSystemFunctions.Trim(v_string_orig_address);
		// line: 50
		v_house_no = "";
		// line: 51
		v_room_suite = "";
		// line: 52
		v_type = "";
		// line: 53
		uns_array_parts.AssignFrom(uns_array_parts_old);
		// line: 54
		v_moretokens = true;
		// line: 55
		while (v_moretokens == true)
		{
			// line: 57
			v_token = c__f_get_token.f_get_token(ref v_string_input, " ");
			// line: 58
			if (v_token == "")
			{
				// line: 62
				v_moretokens = false;
			}
			else
			{
				// line: 66
				v_count_int += 1;
				// line: 67
				uns_array_parts[uns_array_parts.Extend(v_count_int)] = v_token;
			}
		}
		// line: 69
		v_position = PBSystemFunctions.Pos(PBSystemFunctions.Upper(v_string_orig_address), "PO BOX");
		// line: 70
		if (v_position > 0)
		{
			// line: 72
			v_room_suite = v_string_orig_address;
		}
		else
		{
			// line: 74
			v_first_loop = PBSystemFunctions.UpperBound(uns_array_parts);
			// line: 75
			if (v_first_loop == 0)
			{
				// line: 77
				v_room_suite = "";
				// line: 78
				v_type = "";
				// line: 79
				v_house_no = "";
				// line: 80
				v_house_suffix = "";
			}
			else if (v_first_loop == 1)
			{
				// line: 83
				v_room_suite = (PBString)(uns_array_parts)[1];
			}
			else if (v_first_loop == 2)
			{
				// line: 87
				if (of_is_valid_suffix((PBString)(uns_array_parts)[1]) == true)
				{
					// line: 89
					v_house_no = (PBString)(uns_array_parts)[1];
					// line: 90
					v_room_suite = (PBString)(uns_array_parts)[2];
				}
				else
				{
					// line: 94
					v_house_no = "";
					// line: 95
					v_house_suffix = "";
					// line: 96
					v_room_suite = (PBString)(uns_array_parts)[1];
					// line: 97
					v_type = (PBString)(uns_array_parts)[2];
				}
			}
			else if (v_first_loop == 3)
			{
				// line: 103
				v_house_no = (PBString)(uns_array_parts)[1];
				// line: 104
				v_room_suite = (PBString)(uns_array_parts)[2];
				// line: 105
				v_type = (PBString)(uns_array_parts)[3];
			}
			else
			{
				// line: 117
				v_length = PBSystemFunctions.UpperBound(uns_array_parts) - 1;
				// line: 118
				for (; v_length >= 1; v_length += -1)
				{
					// line: 120
					v_valid_suffix = of_is_valid_suffix((PBString)(uns_array_parts)[v_length]);
					// line: 122
					if (v_valid_suffix)
					{
						// line: 123
						break;
					}
				}
				// line: 125
				if (v_valid_suffix == true)
				{
					// line: 128
					v_count_int = 1;
					// line: 129
					for (; v_count_int <= v_length; v_count_int += 1)
					{
						// line: 131
						v_house_suffix = v_house_suffix + (PBString)(uns_array_parts)[v_count_int] + " ";
					}
					// line: 133
					v_position = PBSystemFunctions.Pos(PBSystemFunctions.Upper(v_house_suffix), "UNIT");
					// line: 134
					if (v_position != 0)
					{
						// line: 136
						v_house_no = PBSystemFunctions.Mid(v_house_suffix, v_position + 4);
					}
					// line: 138
					v_position = PBSystemFunctions.Pos(PBSystemFunctions.Upper(v_house_suffix), "C/-");
					// line: 139
					if (v_position != 0)
					{
						// line: 141
						v_house_no = PBSystemFunctions.Mid(v_house_suffix, v_position + 3);
					}
					// line: 144
					if (v_house_no == "")
					{
					// Reached when the house part contains neither "UNIT" nor "C/-". The house
					// number then takes the whole joined house part, trailing space included, so
					// "12 14 " ends up as both the house number and the suffix. When both markers
					// appear, the "C/-" check runs second and its text wins.
					v_house_no = v_house_suffix;
					}
					// line: 146
					v_count_int = (PBInt)(v_length + 1);
					// line: 147
					for (; v_count_int <= PBSystemFunctions.UpperBound(uns_array_parts); v_count_int += 1)
					{
						// line: 149
						if ((PBLong)v_count_int < PBSystemFunctions.UpperBound(uns_array_parts))
						{
							// line: 152
							v_room_suite = v_room_suite + " " + (PBString)(uns_array_parts)[v_count_int];
						}
						else
						{
							// line: 156
							v_type = (PBString)(uns_array_parts)[v_count_int];
						}
					}
				}
				else
				{
					// line: 163
					v_room_suite = PBSystemFunctions.Trim(v_string_orig_address);
					// line: 164
					v_house_suffix = "";
				}
			}
			// line: 169
			if (PBSystemFunctions.UpperBound(uns_array_parts) <= 3 && !PBSystemFunctions.IsNumber(v_house_no))
			{
				// line: 175
				v_length = PBSystemFunctions.Len(v_house_no);
				// line: 176
				v_string_sub_key1 = PBSystemFunctions.Left(v_house_no, v_length - 1);
				// line: 178
				if (PBSystemFunctions.IsNumber(v_string_sub_key1))
				{
					// line: 180
					v_house_suffix = v_house_no;
					// line: 181
					v_house_no = v_string_sub_key1;
				}
				else if (of_is_valid_suffix(v_house_no) == true)
				{
					// line: 185
					v_house_suffix = v_house_no;
				}
			}
			// line: 190
			if (v_house_suffix == "")
			{
				// line: 192
				v_house_suffix = v_house_no;
			}
		}
		// line: 196
		a_house_no = v_house_no;
		// line: 197
		a_street = v_room_suite;
		// line: 198
		a_type = v_type;
		// line: 199
		a_house_suffix = v_house_suffix;
	}	
	
}
