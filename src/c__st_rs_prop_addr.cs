/*
 * Represents st_rs_prop_addr as a managed PowerBuilder structure, together with ANSI and Unicode
 * fixed-layout structs for native calls. The class can be packed into an untyped array of six
 * PBAny values and rebuilt from one, with array positions following field declaration order. Each
 * struct converts implicitly to and from the class, turning the PBBoolean flag into a short and
 * back, while the strings and the long pass straight through.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

// Structure Attributes:
//    Name                       : st_rs_prop_addr
//    Library                    : elrilin_ws_common.pbl


	[PBGroupAttribute("st_rs_prop_addr", PBGroupType.transnonvisualobject, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
	public class c__st_rs_prop_addr : PBStructure {
		public PBBoolean s_client_prop = PBBoolean.DefaultValue;
		public PBString s_property_no = PBString.DefaultValue;
		public PBString s_use_prop = PBString.DefaultValue;
		public PBString s_prefix = PBString.DefaultValue;
		public PBString s_suffix = PBString.DefaultValue;
		public PBLong s_ass_int_id = PBLong.DefaultValue;
		public c__st_rs_prop_addr () {
		}
		/// <summary>
		/// Starts from the base clone and reassigns all six fields, so the copy reports the same
		/// values as this instance.
		/// </summary>
		public override object Clone () {
			c__st_rs_prop_addr copy = (c__st_rs_prop_addr)base.Clone ();
			copy.s_client_prop = this.s_client_prop;
			copy.s_property_no = this.s_property_no;
			copy.s_use_prop = this.s_use_prop;
			copy.s_prefix = this.s_prefix;
			copy.s_suffix = this.s_suffix;
			copy.s_ass_int_id = this.s_ass_int_id;
			return copy;
		}

		/// <summary>
		/// Accepts either an unbounded array or a value already of this type. The array is unpacked
		/// from positions 1 to 6 in the order ToUnboundedAnyArray adds them. Any other value is
		/// cast directly and fails unless it is this structure. Reordering fields in one method
		/// without the other mixes up values or breaks the casts.
		/// </summary>
		public static explicit operator c__st_rs_prop_addr(PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray a = (PBUnboundedArray) (PBArray) v;
				c__st_rs_prop_addr result = new c__st_rs_prop_addr();
				result.s_client_prop = (PBBoolean)(PBAny)((PBArray) a)[1];
				result.s_property_no = (PBString)(PBAny)((PBArray) a)[2];
				result.s_use_prop = (PBString)(PBAny)((PBArray) a)[3];
				result.s_prefix = (PBString)(PBAny)((PBArray) a)[4];
				result.s_suffix = (PBString)(PBAny)((PBArray) a)[5];
				result.s_ass_int_id = (PBLong)(PBAny)((PBArray) a)[6];
				return result;
			}
			return (c__st_rs_prop_addr) v.Value;
		}
		/// <summary>
		/// The element order here is the contract that the PBAny conversion above relies on.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray array = new PBUnboundedAnyArray();
			array.Add(new PBAny(s_client_prop));
			array.Add(new PBAny(s_property_no));
			array.Add(new PBAny(s_use_prop));
			array.Add(new PBAny(s_prefix));
			array.Add(new PBAny(s_suffix));
			array.Add(new PBAny(s_ass_int_id));
			return array;
		}
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct c__st_rs_prop_addr_ansi {
		/// <summary>
		/// Holds the flag as a two-byte short, which is 1 for true and 0 otherwise when written
		/// from the class.
		/// </summary>
		public short s_client_prop;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
		public string s_property_no;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string s_use_prop;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string s_prefix;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string s_suffix;
		public int s_ass_int_id;

		public static implicit operator c__st_rs_prop_addr_ansi (c__st_rs_prop_addr other) {
			// Any flag not equal to true becomes 0.
			return new c__st_rs_prop_addr_ansi() { s_client_prop = (other.s_client_prop == true) ? (short)1 : (short)0, s_property_no = other.s_property_no, s_use_prop = other.s_use_prop, s_prefix = other.s_prefix, s_suffix = other.s_suffix, s_ass_int_id = other.s_ass_int_id };
		}
		public static implicit operator c__st_rs_prop_addr (c__st_rs_prop_addr_ansi other) {
			c__st_rs_prop_addr result = new c__st_rs_prop_addr();
			// Only 0 reads as false, and any nonzero short, such as 1 or -1, reads as true.
			result.s_client_prop = other.s_client_prop == 0 ? PBBoolean.False : PBBoolean.True;
			result.s_property_no = other.s_property_no;
			result.s_use_prop = other.s_use_prop;
			result.s_prefix = other.s_prefix;
			result.s_suffix = other.s_suffix;
			result.s_ass_int_id = other.s_ass_int_id;
			return result;
		}
	}

	/// <summary>
	/// Same fields and buffer sizes as the ANSI struct, but with CharSet.Unicode each character
	/// takes two bytes, so the 21-character property number buffer occupies 42 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct c__st_rs_prop_addr_unicode {
		public short s_client_prop;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
		public string s_property_no;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string s_use_prop;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string s_prefix;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string s_suffix;
		public int s_ass_int_id;

		public static implicit operator c__st_rs_prop_addr_unicode (c__st_rs_prop_addr other) {
			return new c__st_rs_prop_addr_unicode() { s_client_prop = (other.s_client_prop == true) ? (short)1 : (short)0, s_property_no = other.s_property_no, s_use_prop = other.s_use_prop, s_prefix = other.s_prefix, s_suffix = other.s_suffix, s_ass_int_id = other.s_ass_int_id };
		}
		public static implicit operator c__st_rs_prop_addr (c__st_rs_prop_addr_unicode other) {
			c__st_rs_prop_addr result = new c__st_rs_prop_addr();
			result.s_client_prop = other.s_client_prop == 0 ? PBBoolean.False : PBBoolean.True;
			result.s_property_no = other.s_property_no;
			result.s_use_prop = other.s_use_prop;
			result.s_prefix = other.s_prefix;
			result.s_suffix = other.s_suffix;
			result.s_ass_int_id = other.s_ass_int_id;
			return result;
		}
	}

