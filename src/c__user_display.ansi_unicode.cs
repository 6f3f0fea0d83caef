/*
 * Gives a record of one window-type string, one integer and fifty numbered string fields two flat
 * struct forms for passing to native code: one marshals its strings as ANSI text, the other as
 * UTF-16. Both structs have the same members in the same order, and each has a pair of implicit
 * conversions to and from c__user_display. Callers can therefore pass a c__user_display where
 * either struct is expected, and get one back, with no explicit copy. Each conversion copies every
 * member by name and builds a new value, so changes made to the struct after conversion do not
 * reach the source object.
 */
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 places the fields in declaration order with no padding between
/// them. No CharSet is given, so the attribute's default applies and string fields marshal as
/// pointers to narrow ANSI strings. On a 64-bit process the native block is 8 + 4 + 50 × 8 = 412
/// bytes; on 32-bit it is 4 + 4 + 50 × 4 = 208 bytes. The native side must use the same packing, or
/// every field after the int is read at the wrong offset.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__user_display_ansi {
	/// <summary>
	/// Marshals as a pointer, not inline characters, because no fixed-size marshaling attribute is
	/// applied. It must stay first, since the native side reads it at offset zero.
	/// </summary>
	public string window_type;
	/// <summary>
	/// A 4-byte integer between two pointers. With Pack = 1 it is not padded, so on 64-bit
	/// fld_no_01 starts at offset 12 rather than 16.
	/// </summary>
	public int init_filter_no;
	/// <summary>
	/// The fifty fld_no fields share one pattern: each is a string pointer, and their declared
	/// order sets the native offsets. Renumbering, reordering or removing one shifts every later
	/// field and breaks the agreed layout. Any change must be made in both structs and in all four
	/// conversions below.
	/// </summary>
	public string fld_no_01;
	public string fld_no_02;
	public string fld_no_03;
	public string fld_no_04;
	public string fld_no_05;
	public string fld_no_06;
	public string fld_no_07;
	public string fld_no_08;
	public string fld_no_09;
	public string fld_no_10;
	public string fld_no_11;
	public string fld_no_12;
	public string fld_no_13;
	public string fld_no_14;
	public string fld_no_15;
	public string fld_no_16;
	public string fld_no_17;
	public string fld_no_18;
	public string fld_no_19;
	public string fld_no_20;
	public string fld_no_21;
	public string fld_no_22;
	public string fld_no_23;
	public string fld_no_24;
	public string fld_no_25;
	public string fld_no_26;
	public string fld_no_27;
	public string fld_no_28;
	public string fld_no_29;
	public string fld_no_30;
	public string fld_no_31;
	public string fld_no_32;
	public string fld_no_33;
	public string fld_no_34;
	public string fld_no_35;
	public string fld_no_36;
	public string fld_no_37;
	public string fld_no_38;
	public string fld_no_39;
	public string fld_no_40;
	public string fld_no_41;
	public string fld_no_42;
	public string fld_no_43;
	public string fld_no_44;
	public string fld_no_45;
	public string fld_no_46;
	public string fld_no_47;
	public string fld_no_48;
	public string fld_no_49;
	public string fld_no_50;
	/// <summary>
	/// Builds the ANSI struct from a c__user_display by casting each member to a CLR string or int.
	/// When marshaled, characters the system ANSI code page cannot represent go through the
	/// marshaler's best-fit or replacement rules. Text with such characters may therefore reach
	/// native code changed.
	/// </summary>
	public static implicit operator c__user_display_ansi (c__user_display other)
	{
		// Every one of the 52 members is named once in this initializer. A member left out would
		// keep its default, null for a string and 0 for the int, and would not raise a compile
		// error.
		return new c__user_display_ansi() {window_type = (string)other.window_type, init_filter_no = (int)other.init_filter_no, fld_no_01 = (string)other.fld_no_01, fld_no_02 = (string)other.fld_no_02, fld_no_03 = (string)other.fld_no_03, fld_no_04 = (string)other.fld_no_04, fld_no_05 = (string)other.fld_no_05, fld_no_06 = (string)other.fld_no_06, fld_no_07 = (string)other.fld_no_07, fld_no_08 = (string)other.fld_no_08, fld_no_09 = (string)other.fld_no_09, fld_no_10 = (string)other.fld_no_10, fld_no_11 = (string)other.fld_no_11, fld_no_12 = (string)other.fld_no_12, fld_no_13 = (string)other.fld_no_13, fld_no_14 = (string)other.fld_no_14, fld_no_15 = (string)other.fld_no_15, fld_no_16 = (string)other.fld_no_16, fld_no_17 = (string)other.fld_no_17, fld_no_18 = (string)other.fld_no_18, fld_no_19 = (string)other.fld_no_19, fld_no_20 = (string)other.fld_no_20, fld_no_21 = (string)other.fld_no_21, fld_no_22 = (string)other.fld_no_22, fld_no_23 = (string)other.fld_no_23, fld_no_24 = (string)other.fld_no_24, fld_no_25 = (string)other.fld_no_25, fld_no_26 = (string)other.fld_no_26, fld_no_27 = (string)other.fld_no_27, fld_no_28 = (string)other.fld_no_28, fld_no_29 = (string)other.fld_no_29, fld_no_30 = (string)other.fld_no_30, fld_no_31 = (string)other.fld_no_31, fld_no_32 = (string)other.fld_no_32, fld_no_33 = (string)other.fld_no_33, fld_no_34 = (string)other.fld_no_34, fld_no_35 = (string)other.fld_no_35, fld_no_36 = (string)other.fld_no_36, fld_no_37 = (string)other.fld_no_37, fld_no_38 = (string)other.fld_no_38, fld_no_39 = (string)other.fld_no_39, fld_no_40 = (string)other.fld_no_40, fld_no_41 = (string)other.fld_no_41, fld_no_42 = (string)other.fld_no_42, fld_no_43 = (string)other.fld_no_43, fld_no_44 = (string)other.fld_no_44, fld_no_45 = (string)other.fld_no_45, fld_no_46 = (string)other.fld_no_46, fld_no_47 = (string)other.fld_no_47, fld_no_48 = (string)other.fld_no_48, fld_no_49 = (string)other.fld_no_49, fld_no_50 = (string)other.fld_no_50};
	}
	/// <summary>
	/// Rebuilds a fresh c__user_display from the struct, typically after a native call has filled
	/// or changed it. Each member passes through an explicit PBString or PBLong conversion.
	/// Anything the struct does not carry is left as the new object's constructor sets it.
	/// </summary>
	public static implicit operator c__user_display (c__user_display_ansi other)
	{
		// A new object is created on each conversion, so the result never aliases an existing
		// c__user_display.
		c__user_display val = new c__user_display();
		val.window_type = (Sybase.PowerBuilder.PBString)other.window_type;
		// The int goes back through PBLong. Together with the (int) cast in the other direction,
		// this keeps the value 32 bits wide in both forms.
		val.init_filter_no = (Sybase.PowerBuilder.PBLong)other.init_filter_no;
		// The assignments for fld_no_01 to fld_no_50 follow the declaration order. Their order
		// does not matter for correctness, only completeness: a skipped line leaves that field at
		// the new object's default.
		val.fld_no_01 = (Sybase.PowerBuilder.PBString)other.fld_no_01;
		val.fld_no_02 = (Sybase.PowerBuilder.PBString)other.fld_no_02;
		val.fld_no_03 = (Sybase.PowerBuilder.PBString)other.fld_no_03;
		val.fld_no_04 = (Sybase.PowerBuilder.PBString)other.fld_no_04;
		val.fld_no_05 = (Sybase.PowerBuilder.PBString)other.fld_no_05;
		val.fld_no_06 = (Sybase.PowerBuilder.PBString)other.fld_no_06;
		val.fld_no_07 = (Sybase.PowerBuilder.PBString)other.fld_no_07;
		val.fld_no_08 = (Sybase.PowerBuilder.PBString)other.fld_no_08;
		val.fld_no_09 = (Sybase.PowerBuilder.PBString)other.fld_no_09;
		val.fld_no_10 = (Sybase.PowerBuilder.PBString)other.fld_no_10;
		val.fld_no_11 = (Sybase.PowerBuilder.PBString)other.fld_no_11;
		val.fld_no_12 = (Sybase.PowerBuilder.PBString)other.fld_no_12;
		val.fld_no_13 = (Sybase.PowerBuilder.PBString)other.fld_no_13;
		val.fld_no_14 = (Sybase.PowerBuilder.PBString)other.fld_no_14;
		val.fld_no_15 = (Sybase.PowerBuilder.PBString)other.fld_no_15;
		val.fld_no_16 = (Sybase.PowerBuilder.PBString)other.fld_no_16;
		val.fld_no_17 = (Sybase.PowerBuilder.PBString)other.fld_no_17;
		val.fld_no_18 = (Sybase.PowerBuilder.PBString)other.fld_no_18;
		val.fld_no_19 = (Sybase.PowerBuilder.PBString)other.fld_no_19;
		val.fld_no_20 = (Sybase.PowerBuilder.PBString)other.fld_no_20;
		val.fld_no_21 = (Sybase.PowerBuilder.PBString)other.fld_no_21;
		val.fld_no_22 = (Sybase.PowerBuilder.PBString)other.fld_no_22;
		val.fld_no_23 = (Sybase.PowerBuilder.PBString)other.fld_no_23;
		val.fld_no_24 = (Sybase.PowerBuilder.PBString)other.fld_no_24;
		val.fld_no_25 = (Sybase.PowerBuilder.PBString)other.fld_no_25;
		val.fld_no_26 = (Sybase.PowerBuilder.PBString)other.fld_no_26;
		val.fld_no_27 = (Sybase.PowerBuilder.PBString)other.fld_no_27;
		val.fld_no_28 = (Sybase.PowerBuilder.PBString)other.fld_no_28;
		val.fld_no_29 = (Sybase.PowerBuilder.PBString)other.fld_no_29;
		val.fld_no_30 = (Sybase.PowerBuilder.PBString)other.fld_no_30;
		val.fld_no_31 = (Sybase.PowerBuilder.PBString)other.fld_no_31;
		val.fld_no_32 = (Sybase.PowerBuilder.PBString)other.fld_no_32;
		val.fld_no_33 = (Sybase.PowerBuilder.PBString)other.fld_no_33;
		val.fld_no_34 = (Sybase.PowerBuilder.PBString)other.fld_no_34;
		val.fld_no_35 = (Sybase.PowerBuilder.PBString)other.fld_no_35;
		val.fld_no_36 = (Sybase.PowerBuilder.PBString)other.fld_no_36;
		val.fld_no_37 = (Sybase.PowerBuilder.PBString)other.fld_no_37;
		val.fld_no_38 = (Sybase.PowerBuilder.PBString)other.fld_no_38;
		val.fld_no_39 = (Sybase.PowerBuilder.PBString)other.fld_no_39;
		val.fld_no_40 = (Sybase.PowerBuilder.PBString)other.fld_no_40;
		val.fld_no_41 = (Sybase.PowerBuilder.PBString)other.fld_no_41;
		val.fld_no_42 = (Sybase.PowerBuilder.PBString)other.fld_no_42;
		val.fld_no_43 = (Sybase.PowerBuilder.PBString)other.fld_no_43;
		val.fld_no_44 = (Sybase.PowerBuilder.PBString)other.fld_no_44;
		val.fld_no_45 = (Sybase.PowerBuilder.PBString)other.fld_no_45;
		val.fld_no_46 = (Sybase.PowerBuilder.PBString)other.fld_no_46;
		val.fld_no_47 = (Sybase.PowerBuilder.PBString)other.fld_no_47;
		val.fld_no_48 = (Sybase.PowerBuilder.PBString)other.fld_no_48;
		val.fld_no_49 = (Sybase.PowerBuilder.PBString)other.fld_no_49;
		val.fld_no_50 = (Sybase.PowerBuilder.PBString)other.fld_no_50;
		// Returned only after every member is assigned, so callers never see a half-copied object.
		return val;
	}
}
/// <summary>
/// Same layout rules as the ANSI struct, but CharSet.Unicode makes each string field marshal as a
/// pointer to a null-terminated UTF-16 string. Text keeps all characters without code page
/// conversion. Pointer sizes match, so the block is again 412 bytes on 64-bit and 208 on 32-bit.
/// Only the text encoding at the pointed-to memory differs.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__user_display_unicode {
	/// <summary>
	/// First field, at offset zero, as in the ANSI struct. The native side must expect wide
	/// characters here.
	/// </summary>
	public string window_type;
	/// <summary>
	/// Unpadded 4-byte integer, so on 64-bit the fifty string pointers start at offset 12.
	/// </summary>
	public int init_filter_no;
	/// <summary>
	/// Like the ANSI struct, fld_no_01 to fld_no_50 must keep this order and count. Native code
	/// indexes them by offset: field n (1-based) sits at 12 + (n − 1) × 8 on 64-bit, so fld_no_50
	/// is at 404.
	/// </summary>
	public string fld_no_01;
	public string fld_no_02;
	public string fld_no_03;
	public string fld_no_04;
	public string fld_no_05;
	public string fld_no_06;
	public string fld_no_07;
	public string fld_no_08;
	public string fld_no_09;
	public string fld_no_10;
	public string fld_no_11;
	public string fld_no_12;
	public string fld_no_13;
	public string fld_no_14;
	public string fld_no_15;
	public string fld_no_16;
	public string fld_no_17;
	public string fld_no_18;
	public string fld_no_19;
	public string fld_no_20;
	public string fld_no_21;
	public string fld_no_22;
	public string fld_no_23;
	public string fld_no_24;
	public string fld_no_25;
	public string fld_no_26;
	public string fld_no_27;
	public string fld_no_28;
	public string fld_no_29;
	public string fld_no_30;
	public string fld_no_31;
	public string fld_no_32;
	public string fld_no_33;
	public string fld_no_34;
	public string fld_no_35;
	public string fld_no_36;
	public string fld_no_37;
	public string fld_no_38;
	public string fld_no_39;
	public string fld_no_40;
	public string fld_no_41;
	public string fld_no_42;
	public string fld_no_43;
	public string fld_no_44;
	public string fld_no_45;
	public string fld_no_46;
	public string fld_no_47;
	public string fld_no_48;
	public string fld_no_49;
	public string fld_no_50;
	/// <summary>
	/// Fills the Unicode struct from a c__user_display with the same member-by-member casts as the
	/// ANSI version. Because of the charset, the strings are handed over without narrowing.
	/// </summary>
	public static implicit operator c__user_display_unicode (c__user_display other)
	{
		// Lists all 52 members. A member omitted here keeps its default, null or 0, in the struct
		// sent to native code.
		return new c__user_display_unicode() {window_type = (string)other.window_type, init_filter_no = (int)other.init_filter_no, fld_no_01 = (string)other.fld_no_01, fld_no_02 = (string)other.fld_no_02, fld_no_03 = (string)other.fld_no_03, fld_no_04 = (string)other.fld_no_04, fld_no_05 = (string)other.fld_no_05, fld_no_06 = (string)other.fld_no_06, fld_no_07 = (string)other.fld_no_07, fld_no_08 = (string)other.fld_no_08, fld_no_09 = (string)other.fld_no_09, fld_no_10 = (string)other.fld_no_10, fld_no_11 = (string)other.fld_no_11, fld_no_12 = (string)other.fld_no_12, fld_no_13 = (string)other.fld_no_13, fld_no_14 = (string)other.fld_no_14, fld_no_15 = (string)other.fld_no_15, fld_no_16 = (string)other.fld_no_16, fld_no_17 = (string)other.fld_no_17, fld_no_18 = (string)other.fld_no_18, fld_no_19 = (string)other.fld_no_19, fld_no_20 = (string)other.fld_no_20, fld_no_21 = (string)other.fld_no_21, fld_no_22 = (string)other.fld_no_22, fld_no_23 = (string)other.fld_no_23, fld_no_24 = (string)other.fld_no_24, fld_no_25 = (string)other.fld_no_25, fld_no_26 = (string)other.fld_no_26, fld_no_27 = (string)other.fld_no_27, fld_no_28 = (string)other.fld_no_28, fld_no_29 = (string)other.fld_no_29, fld_no_30 = (string)other.fld_no_30, fld_no_31 = (string)other.fld_no_31, fld_no_32 = (string)other.fld_no_32, fld_no_33 = (string)other.fld_no_33, fld_no_34 = (string)other.fld_no_34, fld_no_35 = (string)other.fld_no_35, fld_no_36 = (string)other.fld_no_36, fld_no_37 = (string)other.fld_no_37, fld_no_38 = (string)other.fld_no_38, fld_no_39 = (string)other.fld_no_39, fld_no_40 = (string)other.fld_no_40, fld_no_41 = (string)other.fld_no_41, fld_no_42 = (string)other.fld_no_42, fld_no_43 = (string)other.fld_no_43, fld_no_44 = (string)other.fld_no_44, fld_no_45 = (string)other.fld_no_45, fld_no_46 = (string)other.fld_no_46, fld_no_47 = (string)other.fld_no_47, fld_no_48 = (string)other.fld_no_48, fld_no_49 = (string)other.fld_no_49, fld_no_50 = (string)other.fld_no_50};
	}
	/// <summary>
	/// Converts back after a call. It works the same way as the ANSI reverse conversion, so both
	/// struct forms produce an object shaped the same way for the caller.
	/// </summary>
	public static implicit operator c__user_display (c__user_display_unicode other)
	{
		// A new object for each conversion, which also means any earlier c__user_display the
		// caller held is not updated in place.
		c__user_display val = new c__user_display();
		val.window_type = (Sybase.PowerBuilder.PBString)other.window_type;
		// PBLong conversion of the 32-bit int, mirroring the (int) cast in the forward conversion.
		val.init_filter_no = (Sybase.PowerBuilder.PBLong)other.init_filter_no;
		val.fld_no_01 = (Sybase.PowerBuilder.PBString)other.fld_no_01;
		val.fld_no_02 = (Sybase.PowerBuilder.PBString)other.fld_no_02;
		val.fld_no_03 = (Sybase.PowerBuilder.PBString)other.fld_no_03;
		val.fld_no_04 = (Sybase.PowerBuilder.PBString)other.fld_no_04;
		val.fld_no_05 = (Sybase.PowerBuilder.PBString)other.fld_no_05;
		val.fld_no_06 = (Sybase.PowerBuilder.PBString)other.fld_no_06;
		val.fld_no_07 = (Sybase.PowerBuilder.PBString)other.fld_no_07;
		val.fld_no_08 = (Sybase.PowerBuilder.PBString)other.fld_no_08;
		val.fld_no_09 = (Sybase.PowerBuilder.PBString)other.fld_no_09;
		val.fld_no_10 = (Sybase.PowerBuilder.PBString)other.fld_no_10;
		val.fld_no_11 = (Sybase.PowerBuilder.PBString)other.fld_no_11;
		val.fld_no_12 = (Sybase.PowerBuilder.PBString)other.fld_no_12;
		val.fld_no_13 = (Sybase.PowerBuilder.PBString)other.fld_no_13;
		val.fld_no_14 = (Sybase.PowerBuilder.PBString)other.fld_no_14;
		val.fld_no_15 = (Sybase.PowerBuilder.PBString)other.fld_no_15;
		val.fld_no_16 = (Sybase.PowerBuilder.PBString)other.fld_no_16;
		val.fld_no_17 = (Sybase.PowerBuilder.PBString)other.fld_no_17;
		val.fld_no_18 = (Sybase.PowerBuilder.PBString)other.fld_no_18;
		val.fld_no_19 = (Sybase.PowerBuilder.PBString)other.fld_no_19;
		val.fld_no_20 = (Sybase.PowerBuilder.PBString)other.fld_no_20;
		val.fld_no_21 = (Sybase.PowerBuilder.PBString)other.fld_no_21;
		val.fld_no_22 = (Sybase.PowerBuilder.PBString)other.fld_no_22;
		val.fld_no_23 = (Sybase.PowerBuilder.PBString)other.fld_no_23;
		val.fld_no_24 = (Sybase.PowerBuilder.PBString)other.fld_no_24;
		val.fld_no_25 = (Sybase.PowerBuilder.PBString)other.fld_no_25;
		val.fld_no_26 = (Sybase.PowerBuilder.PBString)other.fld_no_26;
		val.fld_no_27 = (Sybase.PowerBuilder.PBString)other.fld_no_27;
		val.fld_no_28 = (Sybase.PowerBuilder.PBString)other.fld_no_28;
		val.fld_no_29 = (Sybase.PowerBuilder.PBString)other.fld_no_29;
		val.fld_no_30 = (Sybase.PowerBuilder.PBString)other.fld_no_30;
		val.fld_no_31 = (Sybase.PowerBuilder.PBString)other.fld_no_31;
		val.fld_no_32 = (Sybase.PowerBuilder.PBString)other.fld_no_32;
		val.fld_no_33 = (Sybase.PowerBuilder.PBString)other.fld_no_33;
		val.fld_no_34 = (Sybase.PowerBuilder.PBString)other.fld_no_34;
		val.fld_no_35 = (Sybase.PowerBuilder.PBString)other.fld_no_35;
		val.fld_no_36 = (Sybase.PowerBuilder.PBString)other.fld_no_36;
		val.fld_no_37 = (Sybase.PowerBuilder.PBString)other.fld_no_37;
		val.fld_no_38 = (Sybase.PowerBuilder.PBString)other.fld_no_38;
		val.fld_no_39 = (Sybase.PowerBuilder.PBString)other.fld_no_39;
		val.fld_no_40 = (Sybase.PowerBuilder.PBString)other.fld_no_40;
		val.fld_no_41 = (Sybase.PowerBuilder.PBString)other.fld_no_41;
		val.fld_no_42 = (Sybase.PowerBuilder.PBString)other.fld_no_42;
		val.fld_no_43 = (Sybase.PowerBuilder.PBString)other.fld_no_43;
		val.fld_no_44 = (Sybase.PowerBuilder.PBString)other.fld_no_44;
		val.fld_no_45 = (Sybase.PowerBuilder.PBString)other.fld_no_45;
		val.fld_no_46 = (Sybase.PowerBuilder.PBString)other.fld_no_46;
		val.fld_no_47 = (Sybase.PowerBuilder.PBString)other.fld_no_47;
		val.fld_no_48 = (Sybase.PowerBuilder.PBString)other.fld_no_48;
		val.fld_no_49 = (Sybase.PowerBuilder.PBString)other.fld_no_49;
		val.fld_no_50 = (Sybase.PowerBuilder.PBString)other.fld_no_50;
		// The finished copy is returned by value. A caller that needs native changes reflected
		// must assign this result back, because the original object is not touched.
		return val;
	}
}
