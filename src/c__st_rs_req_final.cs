/*
 * Maps st_rs_req_final between a managed PowerBuilder structure, an untyped ten-element PBAny
 * array and ANSI and Unicode fixed-layout structs for native calls. The class stores three
 * strings, three hour counts, a date and a time both held as PBDateTime, an id and a status. The
 * structs keep the same field order, with strings in inline buffers and the two PBDateTime fields
 * as System.DateTime. Every conversion copies fields by name, but the array form relies on
 * position, so the order in ToUnboundedAnyArray and in the PBAny operator must agree.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

// Structure Attributes:
//    Name                       : st_rs_req_final
//    Library                    : elrilin_ws_common.pbl


	[PBGroupAttribute("st_rs_req_final", PBGroupType.transnonvisualobject, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
	public class c__st_rs_req_final : PBStructure {
		public PBString s_final = PBString.DefaultValue;
		public PBString s_in_time = PBString.DefaultValue;
		public PBString s_escalate = PBString.DefaultValue;
		public PBLong s_taken_hrs = PBLong.DefaultValue;
		public PBLong s_over_hrs = PBLong.DefaultValue;
		public PBLong s_under_hrs = PBLong.DefaultValue;
		/// <summary>
		/// Date and time are separate fields of the same PBDateTime type, and each is stored and
		/// converted on its own.
		/// </summary>
		public PBDateTime s_fin_date = PBDateTime.DefaultValue;
		public PBDateTime s_fin_time = PBDateTime.DefaultValue;
		public PBLong s_req_id = PBLong.DefaultValue;
		public PBString s_status = PBString.DefaultValue;
		public c__st_rs_req_final () {
		}
		/// <summary>
		/// Reassigns all ten fields onto the base clone, including both date-time values.
		/// </summary>
		public override object Clone () {
			c__st_rs_req_final copy = (c__st_rs_req_final)base.Clone ();
			copy.s_final = this.s_final;
			copy.s_in_time = this.s_in_time;
			copy.s_escalate = this.s_escalate;
			copy.s_taken_hrs = this.s_taken_hrs;
			copy.s_over_hrs = this.s_over_hrs;
			copy.s_under_hrs = this.s_under_hrs;
			copy.s_fin_date = this.s_fin_date;
			copy.s_fin_time = this.s_fin_time;
			copy.s_req_id = this.s_req_id;
			copy.s_status = this.s_status;
			return copy;
		}

		/// <summary>
		/// Unpacks an unbounded array from positions 1 to 10 in the order ToUnboundedAnyArray adds
		/// them. Position 7 is the date and 8 is the time, and swapping them would raise no error
		/// because both cast to PBDateTime. Any other value is cast directly and fails unless it
		/// already is this structure.
		/// </summary>
		public static explicit operator c__st_rs_req_final(PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray a = (PBUnboundedArray) (PBArray) v;
				c__st_rs_req_final result = new c__st_rs_req_final();
				result.s_final = (PBString)(PBAny)((PBArray) a)[1];
				result.s_in_time = (PBString)(PBAny)((PBArray) a)[2];
				result.s_escalate = (PBString)(PBAny)((PBArray) a)[3];
				result.s_taken_hrs = (PBLong)(PBAny)((PBArray) a)[4];
				result.s_over_hrs = (PBLong)(PBAny)((PBArray) a)[5];
				result.s_under_hrs = (PBLong)(PBAny)((PBArray) a)[6];
				result.s_fin_date = (PBDateTime)(PBAny)((PBArray) a)[7];
				result.s_fin_time = (PBDateTime)(PBAny)((PBArray) a)[8];
				result.s_req_id = (PBLong)(PBAny)((PBArray) a)[9];
				result.s_status = (PBString)(PBAny)((PBArray) a)[10];
				return result;
			}
			return (c__st_rs_req_final) v.Value;
		}
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray array = new PBUnboundedAnyArray();
			array.Add(new PBAny(s_final));
			array.Add(new PBAny(s_in_time));
			array.Add(new PBAny(s_escalate));
			array.Add(new PBAny(s_taken_hrs));
			array.Add(new PBAny(s_over_hrs));
			array.Add(new PBAny(s_under_hrs));
			array.Add(new PBAny(s_fin_date));
			array.Add(new PBAny(s_fin_time));
			array.Add(new PBAny(s_req_id));
			array.Add(new PBAny(s_status));
			return array;
		}
	}

	/// <summary>
	/// Default ANSI layout with no padding, so strings take one byte per character. Each buffer
	/// size includes the terminating null, so s_in_time holds at most 8 characters.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct c__st_rs_req_final_ansi {
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
		public string s_final;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string s_in_time;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
		public string s_escalate;
		public int s_taken_hrs;
		public int s_over_hrs;
		public int s_under_hrs;
		/// <summary>
		/// These System.DateTime fields are filled from the PBDateTime values through the
		/// conversion operators below.
		/// </summary>
		public DateTime s_fin_date;
		public DateTime s_fin_time;
		public int s_req_id;
		/// <summary>
		/// The status buffer of 10 allows at most 9 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
		public string s_status;

		public static implicit operator c__st_rs_req_final_ansi (c__st_rs_req_final other) {
			return new c__st_rs_req_final_ansi() { s_final = other.s_final, s_in_time = other.s_in_time, s_escalate = other.s_escalate, s_taken_hrs = other.s_taken_hrs, s_over_hrs = other.s_over_hrs, s_under_hrs = other.s_under_hrs, s_fin_date = other.s_fin_date, s_fin_time = other.s_fin_time, s_req_id = other.s_req_id, s_status = other.s_status };
		}
		public static implicit operator c__st_rs_req_final (c__st_rs_req_final_ansi other) {
			c__st_rs_req_final result = new c__st_rs_req_final();
			result.s_final = other.s_final;
			result.s_in_time = other.s_in_time;
			result.s_escalate = other.s_escalate;
			result.s_taken_hrs = other.s_taken_hrs;
			result.s_over_hrs = other.s_over_hrs;
			result.s_under_hrs = other.s_under_hrs;
			result.s_fin_date = other.s_fin_date;
			result.s_fin_time = other.s_fin_time;
			result.s_req_id = other.s_req_id;
			result.s_status = other.s_status;
			return result;
		}
	}

	/// <summary>
	/// Unicode counterpart with two bytes per character. Each of its buffers is one character wider
	/// than the ANSI one: 3, 10, 3 and 11 against 2, 9, 2 and 10.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct c__st_rs_req_final_unicode {
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
		public string s_final;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
		public string s_in_time;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
		public string s_escalate;
		public int s_taken_hrs;
		public int s_over_hrs;
		public int s_under_hrs;
		public DateTime s_fin_date;
		public DateTime s_fin_time;
		public int s_req_id;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
		public string s_status;

		/// <summary>
		/// Copies the PBDateTime date and time into DateTime fields along with the rest.
		/// </summary>
		public static implicit operator c__st_rs_req_final_unicode (c__st_rs_req_final other) {
			return new c__st_rs_req_final_unicode() { s_final = other.s_final, s_in_time = other.s_in_time, s_escalate = other.s_escalate, s_taken_hrs = other.s_taken_hrs, s_over_hrs = other.s_over_hrs, s_under_hrs = other.s_under_hrs, s_fin_date = other.s_fin_date, s_fin_time = other.s_fin_time, s_req_id = other.s_req_id, s_status = other.s_status };
		}
		public static implicit operator c__st_rs_req_final (c__st_rs_req_final_unicode other) {
			c__st_rs_req_final result = new c__st_rs_req_final();
			result.s_final = other.s_final;
			result.s_in_time = other.s_in_time;
			result.s_escalate = other.s_escalate;
			result.s_taken_hrs = other.s_taken_hrs;
			result.s_over_hrs = other.s_over_hrs;
			result.s_under_hrs = other.s_under_hrs;
			result.s_fin_date = other.s_fin_date;
			result.s_fin_time = other.s_fin_time;
			result.s_req_id = other.s_req_id;
			result.s_status = other.s_status;
			return result;
		}
	}

