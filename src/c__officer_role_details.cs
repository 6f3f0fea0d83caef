/*
 * Holds one officer role record of fourteen fields (thirteen strings and one long) as a
 * PowerBuilder structure, and converts it between several shapes. Clone copies the record.
 * ToUnboundedAnyArray flattens it into a positional any-array, and the explicit PBAny cast
 * rebuilds it either from such an array or from a PBAny that already wraps the structure. Two
 * mirror structs, one Unicode and one ANSI, copy every field across for native calls, and each
 * converts implicitly in both directions. All these paths share one field order, so a field added,
 * removed or moved must change in each of them together.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;


////////////////////////////////////////////////////////////////////////////////
//
//	c :\devt\elrilin\belnenor\talrotec.pbl  c:\devt\elrilin\belnenor\talrotec.srw
//
//	Object Type(s)
//		structure :  c__officer_role_details 
//
//	Do not modify this .cs file manually, since PowerBuilder generates this file 
//	automatically based on structure/userobject definition and will overwrite 
//	any changes you made to this file.  
////////////////////////////////////////////////////////////////////////////////

	[PBGroupAttribute("officer_role_details", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
	public class c__officer_role_details : PBStructure {
		/// <summary>
		/// Every field starts at its PowerBuilder type's DefaultValue, so a new instance holds
		/// those defaults until a conversion or a caller sets the field.
		/// </summary>
		public PBString sys_code = PBString.DefaultValue;
		public PBString function_code = PBString.DefaultValue;
		/// <summary>
		/// order_no is the only numeric field. It is a PBLong here and an int in both native
		/// mirrors, so each conversion casts it between the two.
		/// </summary>
		public PBLong order_no = PBLong.DefaultValue;
		public PBString avail_ind = PBString.DefaultValue;
		public PBString add_ind = PBString.DefaultValue;
		public PBString modify_ind = PBString.DefaultValue;
		public PBString delete_ind = PBString.DefaultValue;
		public PBString other1_ind = PBString.DefaultValue;
		public PBString other2_ind = PBString.DefaultValue;
		public PBString other3_ind = PBString.DefaultValue;
		public PBString other4_ind = PBString.DefaultValue;
		public PBString other5_ind = PBString.DefaultValue;
		public PBString gen_code = PBString.DefaultValue;
		public PBString wb_code = PBString.DefaultValue;

		/// <summary>
		/// Builds the copy from base.Clone and then assigns each of the fourteen fields from this
		/// instance onto it. A field left out of this list keeps whatever base.Clone gave it.
		/// </summary>
		public override Object Clone() {
			c__officer_role_details lobj_Retval = (c__officer_role_details) base.Clone();
			lobj_Retval.sys_code = sys_code;
			lobj_Retval.function_code = function_code;
			lobj_Retval.order_no = order_no;
			lobj_Retval.avail_ind = avail_ind;
			lobj_Retval.add_ind = add_ind;
			lobj_Retval.modify_ind = modify_ind;
			lobj_Retval.delete_ind = delete_ind;
			lobj_Retval.other1_ind = other1_ind;
			lobj_Retval.other2_ind = other2_ind;
			lobj_Retval.other3_ind = other3_ind;
			lobj_Retval.other4_ind = other4_ind;
			lobj_Retval.other5_ind = other5_ind;
			lobj_Retval.gen_code = gen_code;
			lobj_Retval.wb_code = wb_code;
			return lobj_Retval;
		}

		/// <summary>
		/// Rebuilds a structure from a PBAny in one of two ways. When the wrapped value is an
		/// unbounded array, it is read by position with 1-based indexes in the order
		/// ToUnboundedAnyArray writes: element 1 is sys_code, 3 is order_no and 14 is wb_code, each
		/// cast to its field's type. Otherwise the wrapped value is cast directly to this class and
		/// the same object is returned. A wrapped value of another type makes that cast throw
		/// InvalidCastException.
		/// </summary>
		public static explicit operator c__officer_role_details(PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray iobj_Array = (PBUnboundedArray) (PBArray) v;
				c__officer_role_details lobj_Retval = new c__officer_role_details();
				// The fresh instance supplies defaults, and each read below overwrites one field.
				// Positions here must match the Add order in ToUnboundedAnyArray; swapping two
				// lines in either method swaps those fields on a round trip.
				lobj_Retval.sys_code = (PBString) (PBAny) iobj_Array[1];
				lobj_Retval.function_code = (PBString) (PBAny) iobj_Array[2];
				lobj_Retval.order_no = (PBLong) (PBAny) iobj_Array[3];
				lobj_Retval.avail_ind = (PBString) (PBAny) iobj_Array[4];
				lobj_Retval.add_ind = (PBString) (PBAny) iobj_Array[5];
				lobj_Retval.modify_ind = (PBString) (PBAny) iobj_Array[6];
				lobj_Retval.delete_ind = (PBString) (PBAny) iobj_Array[7];
				lobj_Retval.other1_ind = (PBString) (PBAny) iobj_Array[8];
				lobj_Retval.other2_ind = (PBString) (PBAny) iobj_Array[9];
				lobj_Retval.other3_ind = (PBString) (PBAny) iobj_Array[10];
				lobj_Retval.other4_ind = (PBString) (PBAny) iobj_Array[11];
				lobj_Retval.other5_ind = (PBString) (PBAny) iobj_Array[12];
				lobj_Retval.gen_code = (PBString) (PBAny) iobj_Array[13];
				lobj_Retval.wb_code = (PBString) (PBAny) iobj_Array[14];
				return lobj_Retval;
			} else {
				// No copy is made on this path, so the caller shares the structure held by the
				// PBAny.
				return (c__officer_role_details) v.Value;
			}
		}
		/// <summary>
		/// Flattens the record into a new any-array, wrapping each field in a PBAny in declaration
		/// order, so the first Add becomes element 1 for the PBAny cast. For example, order_no is
		/// the third Add and comes back from iobj_Array[3].
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray iobj_Retval = new PBUnboundedAnyArray();
			iobj_Retval.Add(new PBAny(sys_code));
			iobj_Retval.Add(new PBAny(function_code));
			iobj_Retval.Add(new PBAny(order_no));
			iobj_Retval.Add(new PBAny(avail_ind));
			iobj_Retval.Add(new PBAny(add_ind));
			iobj_Retval.Add(new PBAny(modify_ind));
			iobj_Retval.Add(new PBAny(delete_ind));
			iobj_Retval.Add(new PBAny(other1_ind));
			iobj_Retval.Add(new PBAny(other2_ind));
			iobj_Retval.Add(new PBAny(other3_ind));
			iobj_Retval.Add(new PBAny(other4_ind));
			iobj_Retval.Add(new PBAny(other5_ind));
			iobj_Retval.Add(new PBAny(gen_code));
			iobj_Retval.Add(new PBAny(wb_code));
			return iobj_Retval;
		}
	}

	/// <summary>
	/// Mirror for native calls with Unicode strings. Sequential layout keeps the fields in
	/// declaration order and Pack=1 removes padding, so order_no's four bytes sit directly after
	/// the two string pointers. Moving or retyping a field changes the layout native code sees.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
	public struct c__officer_role_details_unicode {
		/// <summary>
		/// Each string field is marshalled as a pointer to a null-terminated UTF-16 string.
		/// </summary>
		[MarshalAs( UnmanagedType.LPWStr)] public string sys_code;
		[MarshalAs( UnmanagedType.LPWStr)] public string function_code;
		public int order_no;
		[MarshalAs( UnmanagedType.LPWStr)] public string avail_ind;
		[MarshalAs( UnmanagedType.LPWStr)] public string add_ind;
		[MarshalAs( UnmanagedType.LPWStr)] public string modify_ind;
		[MarshalAs( UnmanagedType.LPWStr)] public string delete_ind;
		[MarshalAs( UnmanagedType.LPWStr)] public string other1_ind;
		[MarshalAs( UnmanagedType.LPWStr)] public string other2_ind;
		[MarshalAs( UnmanagedType.LPWStr)] public string other3_ind;
		[MarshalAs( UnmanagedType.LPWStr)] public string other4_ind;
		[MarshalAs( UnmanagedType.LPWStr)] public string other5_ind;
		[MarshalAs( UnmanagedType.LPWStr)] public string gen_code;
		[MarshalAs( UnmanagedType.LPWStr)] public string wb_code;

		/// <summary>
		/// Copies each managed field into a new mirror, casting PBString to string and PBLong to
		/// int through the conversions those PowerBuilder types define.
		/// </summary>
		public static implicit operator c__officer_role_details_unicode( c__officer_role_details other) {
			c__officer_role_details_unicode result = new c__officer_role_details_unicode();
			result.sys_code = (string) other.sys_code;
			result.function_code = (string) other.function_code;
			result.order_no = (int) other.order_no;
			result.avail_ind = (string) other.avail_ind;
			result.add_ind = (string) other.add_ind;
			result.modify_ind = (string) other.modify_ind;
			result.delete_ind = (string) other.delete_ind;
			result.other1_ind = (string) other.other1_ind;
			result.other2_ind = (string) other.other2_ind;
			result.other3_ind = (string) other.other3_ind;
			result.other4_ind = (string) other.other4_ind;
			result.other5_ind = (string) other.other5_ind;
			result.gen_code = (string) other.gen_code;
			result.wb_code = (string) other.wb_code;
			return result;
		}
		/// <summary>
		/// Reverse direction: starts from a new structure, so a field not assigned here would keep
		/// its default, then casts each string back to PBString and the int to PBLong.
		/// </summary>
		public static implicit operator c__officer_role_details( c__officer_role_details_unicode other) {
			c__officer_role_details result = new c__officer_role_details();
			result.sys_code = (PBString) other.sys_code;
			result.function_code = (PBString) other.function_code;
			result.order_no = (PBLong) other.order_no;
			result.avail_ind = (PBString) other.avail_ind;
			result.add_ind = (PBString) other.add_ind;
			result.modify_ind = (PBString) other.modify_ind;
			result.delete_ind = (PBString) other.delete_ind;
			result.other1_ind = (PBString) other.other1_ind;
			result.other2_ind = (PBString) other.other2_ind;
			result.other3_ind = (PBString) other.other3_ind;
			result.other4_ind = (PBString) other.other4_ind;
			result.other5_ind = (PBString) other.other5_ind;
			result.gen_code = (PBString) other.gen_code;
			result.wb_code = (PBString) other.wb_code;
			return result;
		}
	}

	/// <summary>
	/// Same fields and order as the Unicode mirror, but strings are marked LPStr, so they marshal
	/// as pointers to null-terminated ANSI strings in the system code page.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, Pack=1)]
	public struct c__officer_role_details_ansi {
		[MarshalAs( UnmanagedType.LPStr)] public string sys_code;
		[MarshalAs( UnmanagedType.LPStr)] public string function_code;
		public int order_no;
		[MarshalAs( UnmanagedType.LPStr)] public string avail_ind;
		[MarshalAs( UnmanagedType.LPStr)] public string add_ind;
		[MarshalAs( UnmanagedType.LPStr)] public string modify_ind;
		[MarshalAs( UnmanagedType.LPStr)] public string delete_ind;
		[MarshalAs( UnmanagedType.LPStr)] public string other1_ind;
		[MarshalAs( UnmanagedType.LPStr)] public string other2_ind;
		[MarshalAs( UnmanagedType.LPStr)] public string other3_ind;
		[MarshalAs( UnmanagedType.LPStr)] public string other4_ind;
		[MarshalAs( UnmanagedType.LPStr)] public string other5_ind;
		[MarshalAs( UnmanagedType.LPStr)] public string gen_code;
		[MarshalAs( UnmanagedType.LPStr)] public string wb_code;

		/// <summary>
		/// Managed-to-ANSI copy, field for field as in the Unicode mirror. This copy only moves
		/// strings; the narrowing to ANSI happens when the struct is marshalled.
		/// </summary>
		public static implicit operator c__officer_role_details_ansi( c__officer_role_details other) {
			c__officer_role_details_ansi result = new c__officer_role_details_ansi();
			result.sys_code = (string) other.sys_code;
			result.function_code = (string) other.function_code;
			result.order_no = (int) other.order_no;
			result.avail_ind = (string) other.avail_ind;
			result.add_ind = (string) other.add_ind;
			result.modify_ind = (string) other.modify_ind;
			result.delete_ind = (string) other.delete_ind;
			result.other1_ind = (string) other.other1_ind;
			result.other2_ind = (string) other.other2_ind;
			result.other3_ind = (string) other.other3_ind;
			result.other4_ind = (string) other.other4_ind;
			result.other5_ind = (string) other.other5_ind;
			result.gen_code = (string) other.gen_code;
			result.wb_code = (string) other.wb_code;
			return result;
		}
		/// <summary>
		/// ANSI-to-managed copy into a new structure, using the same casts as the Unicode
		/// direction.
		/// </summary>
		public static implicit operator c__officer_role_details( c__officer_role_details_ansi other) {
			c__officer_role_details result = new c__officer_role_details();
			result.sys_code = (PBString) other.sys_code;
			result.function_code = (PBString) other.function_code;
			result.order_no = (PBLong) other.order_no;
			result.avail_ind = (PBString) other.avail_ind;
			result.add_ind = (PBString) other.add_ind;
			result.modify_ind = (PBString) other.modify_ind;
			result.delete_ind = (PBString) other.delete_ind;
			result.other1_ind = (PBString) other.other1_ind;
			result.other2_ind = (PBString) other.other2_ind;
			result.other3_ind = (PBString) other.other3_ind;
			result.other4_ind = (PBString) other.other4_ind;
			result.other5_ind = (PBString) other.other5_ind;
			result.gen_code = (PBString) other.gen_code;
			result.wb_code = (PBString) other.wb_code;
			return result;
		}
	}


