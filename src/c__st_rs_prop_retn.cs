/*
 * Maps st_rs_prop_retn, two longs and two strings, between a managed PowerBuilder structure, a
 * PBAny array form and ANSI and Unicode fixed-layout structs for native calls. Array packing and
 * unpacking use the same four positions in declaration order. Each struct converts both ways by
 * copying fields by name.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

// Structure Attributes:
//    Name                       : st_rs_prop_retn
//    Library                    : elrilin_ws_common.pbl


	[PBGroupAttribute("st_rs_prop_retn", PBGroupType.transnonvisualobject, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
	public class c__st_rs_prop_retn : PBStructure {
		public PBLong s_ass_int_id = PBLong.DefaultValue;
		public PBLong s_count = PBLong.DefaultValue;
		public PBString s_use = PBString.DefaultValue;
		public PBString s_ass_id = PBString.DefaultValue;
		public c__st_rs_prop_retn () {
		}
		/// <summary>
		/// Reassigns the four fields onto the base clone.
		/// </summary>
		public override object Clone () {
			c__st_rs_prop_retn copy = (c__st_rs_prop_retn)base.Clone ();
			copy.s_ass_int_id = this.s_ass_int_id;
			copy.s_count = this.s_count;
			copy.s_use = this.s_use;
			copy.s_ass_id = this.s_ass_id;
			return copy;
		}

		/// <summary>
		/// An unbounded array is read from positions 1 to 4, matching ToUnboundedAnyArray. Any
		/// other value is cast directly and fails if it is not this structure.
		/// </summary>
		public static explicit operator c__st_rs_prop_retn(PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray a = (PBUnboundedArray) (PBArray) v;
				c__st_rs_prop_retn result = new c__st_rs_prop_retn();
				result.s_ass_int_id = (PBLong)(PBAny)((PBArray) a)[1];
				result.s_count = (PBLong)(PBAny)((PBArray) a)[2];
				result.s_use = (PBString)(PBAny)((PBArray) a)[3];
				result.s_ass_id = (PBString)(PBAny)((PBArray) a)[4];
				return result;
			}
			return (c__st_rs_prop_retn) v.Value;
		}
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray array = new PBUnboundedAnyArray();
			array.Add(new PBAny(s_ass_int_id));
			array.Add(new PBAny(s_count));
			array.Add(new PBAny(s_use));
			array.Add(new PBAny(s_ass_id));
			return array;
		}
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct c__st_rs_prop_retn_ansi {
		/// <summary>
		/// With Pack = 1 and no CharSet, which defaults to ANSI, the two ints take the first 8
		/// bytes. They are followed by one-byte character buffers of 2 and 31.
		/// </summary>
		public int s_ass_int_id;
		public int s_count;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
		public string s_use;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
		public string s_ass_id;

		public static implicit operator c__st_rs_prop_retn_ansi (c__st_rs_prop_retn other) {
			return new c__st_rs_prop_retn_ansi() { s_ass_int_id = other.s_ass_int_id, s_count = other.s_count, s_use = other.s_use, s_ass_id = other.s_ass_id };
		}
		public static implicit operator c__st_rs_prop_retn (c__st_rs_prop_retn_ansi other) {
			c__st_rs_prop_retn result = new c__st_rs_prop_retn();
			result.s_ass_int_id = other.s_ass_int_id;
			result.s_count = other.s_count;
			result.s_use = other.s_use;
			result.s_ass_id = other.s_ass_id;
			return result;
		}
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct c__st_rs_prop_retn_unicode {
		public int s_ass_int_id;
		public int s_count;
		/// <summary>
		/// The Unicode buffers are 3 and 33 characters wide, against 2 and 31 in the ANSI struct,
		/// so the two layouts differ in more than character width and native code must expect the
		/// matching sizes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
		public string s_use;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
		public string s_ass_id;

		public static implicit operator c__st_rs_prop_retn_unicode (c__st_rs_prop_retn other) {
			return new c__st_rs_prop_retn_unicode() { s_ass_int_id = other.s_ass_int_id, s_count = other.s_count, s_use = other.s_use, s_ass_id = other.s_ass_id };
		}
		/// <summary>
		/// Returns a fresh managed instance with each field copied by name.
		/// </summary>
		public static implicit operator c__st_rs_prop_retn (c__st_rs_prop_retn_unicode other) {
			c__st_rs_prop_retn result = new c__st_rs_prop_retn();
			result.s_ass_int_id = other.s_ass_int_id;
			result.s_count = other.s_count;
			result.s_use = other.s_use;
			result.s_ass_id = other.s_ass_id;
			return result;
		}
	}

