/*
 * Holds a priority as a pair of strings, code and name, in a PowerBuilder structure. Clone assigns
 * both fields onto base.Clone's result, and ToUnboundedAnyArray lists them as elements 1 and 2.
 * The PBAny cast reads them back in that order or, for a non-array value, casts the wrapped
 * structure directly. The Unicode and ANSI mirrors hold the same two fields as string pointers, in
 * the same order, and convert implicitly in both directions.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;


////////////////////////////////////////////////////////////////////////////////
//
//	c :\devt\elrilin\belnenor\talrotec.pbl  c:\devt\elrilin\belnenor\talrotec.srw
//
//	Object Type(s)
//		structure :  c__priority_details 
//
//	Do not modify this .cs file manually, since PowerBuilder generates this file 
//	automatically based on structure/userobject definition and will overwrite 
//	any changes you made to this file.  
////////////////////////////////////////////////////////////////////////////////

	[PBGroupAttribute("priority_details", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
	public class c__priority_details : PBStructure {
		public PBString priority_code = PBString.DefaultValue;
		public PBString priority_name = PBString.DefaultValue;

		public override Object Clone() {
			c__priority_details lobj_Retval = (c__priority_details) base.Clone();
			lobj_Retval.priority_code = priority_code;
			lobj_Retval.priority_name = priority_name;
			return lobj_Retval;
		}

		/// <summary>
		/// For example, a two-element any-array puts element 1 into priority_code and element 2
		/// into priority_name. A wrapped non-array value of another type makes the direct cast
		/// throw InvalidCastException.
		/// </summary>
		public static explicit operator c__priority_details(PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray iobj_Array = (PBUnboundedArray) (PBArray) v;
				c__priority_details lobj_Retval = new c__priority_details();
				lobj_Retval.priority_code = (PBString) (PBAny) iobj_Array[1];
				lobj_Retval.priority_name = (PBString) (PBAny) iobj_Array[2];
				return lobj_Retval;
			} else {
				return (c__priority_details) v.Value;
			}
		}
		/// <summary>
		/// Writes code then name, the order the PBAny cast above reads back.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray iobj_Retval = new PBUnboundedAnyArray();
			iobj_Retval.Add(new PBAny(priority_code));
			iobj_Retval.Add(new PBAny(priority_name));
			return iobj_Retval;
		}
	}

	/// <summary>
	/// With sequential layout and Pack=1 the struct is two consecutive UTF-16 string pointers, code
	/// then name.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
	public struct c__priority_details_unicode {
		[MarshalAs( UnmanagedType.LPWStr)] public string priority_code;
		[MarshalAs( UnmanagedType.LPWStr)] public string priority_name;

		public static implicit operator c__priority_details_unicode( c__priority_details other) {
			c__priority_details_unicode result = new c__priority_details_unicode();
			result.priority_code = (string) other.priority_code;
			result.priority_name = (string) other.priority_name;
			return result;
		}
		/// <summary>
		/// Builds a new managed structure and casts each native string back to PBString.
		/// </summary>
		public static implicit operator c__priority_details( c__priority_details_unicode other) {
			c__priority_details result = new c__priority_details();
			result.priority_code = (PBString) other.priority_code;
			result.priority_name = (PBString) other.priority_name;
			return result;
		}
	}

	/// <summary>
	/// ANSI counterpart: the same two pointers, to ANSI strings.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, Pack=1)]
	public struct c__priority_details_ansi {
		[MarshalAs( UnmanagedType.LPStr)] public string priority_code;
		[MarshalAs( UnmanagedType.LPStr)] public string priority_name;

		public static implicit operator c__priority_details_ansi( c__priority_details other) {
			c__priority_details_ansi result = new c__priority_details_ansi();
			result.priority_code = (string) other.priority_code;
			result.priority_name = (string) other.priority_name;
			return result;
		}
		public static implicit operator c__priority_details( c__priority_details_ansi other) {
			c__priority_details result = new c__priority_details();
			result.priority_code = (PBString) other.priority_code;
			result.priority_name = (PBString) other.priority_name;
			return result;
		}
	}


