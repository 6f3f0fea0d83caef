/*
 * Wraps one officer details structure together with a status number and a message in a
 * PowerBuilder structure. It converts the way the other structures do: Clone, a three-element
 * positional any-array, a PBAny cast back, and Unicode and ANSI native mirrors. The nested
 * officer_det is cloned and converted through its own type's Clone and casts, so this type relies
 * on those staying in step with it.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;


////////////////////////////////////////////////////////////////////////////////
//
//	c :\devt\elrilin\belnenor\talrotec.pbl  c:\devt\elrilin\belnenor\talrotec.srw
//
//	Object Type(s)
//		structure :  c__officer_sum 
//
//	Do not modify this .cs file manually, since PowerBuilder generates this file 
//	automatically based on structure/userobject definition and will overwrite 
//	any changes you made to this file.  
////////////////////////////////////////////////////////////////////////////////

	[PBGroupAttribute("officer_sum", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
	public class c__officer_sum : PBStructure {
		/// <summary>
		/// Created through the current session's CreateInstance rather than left unset, so
		/// constructing this class needs a current PowerBuilder session. The PBAny and mirror
		/// conversions construct an instance and then overwrite this field.
		/// </summary>
		public c__officer_details officer_det = (c__officer_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_details));
		public PBLong ws_status = PBLong.DefaultValue;
		public PBString ws_message = PBString.DefaultValue;

		public override Object Clone() {
			c__officer_sum lobj_Retval = (c__officer_sum) base.Clone();
			// officer_det is cloned itself, so the copy holds its own nested structure; ws_status
			// and ws_message are assigned as they are.
			lobj_Retval.officer_det = (c__officer_details) officer_det.Clone();
			lobj_Retval.ws_status = ws_status;
			lobj_Retval.ws_message = ws_message;
			return lobj_Retval;
		}

		/// <summary>
		/// Element 1 holds the nested structure, 2 the status and 3 the message, matching
		/// ToUnboundedAnyArray. A non-array value must already be this structure and is returned as
		/// that same object.
		/// </summary>
		public static explicit operator c__officer_sum(PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray iobj_Array = (PBUnboundedArray) (PBArray) v;
				c__officer_sum lobj_Retval = new c__officer_sum();
				lobj_Retval.officer_det = (c__officer_details) (PBAny) iobj_Array[1];
				lobj_Retval.ws_status = (PBLong) (PBAny) iobj_Array[2];
				lobj_Retval.ws_message = (PBString) (PBAny) iobj_Array[3];
				return lobj_Retval;
			} else {
				return (c__officer_sum) v.Value;
			}
		}
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray iobj_Retval = new PBUnboundedAnyArray();
			iobj_Retval.Add(new PBAny(officer_det));
			iobj_Retval.Add(new PBAny(ws_status));
			iobj_Retval.Add(new PBAny(ws_message));
			return iobj_Retval;
		}
	}

	[StructLayout( LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
	public struct c__officer_sum_unicode {
		/// <summary>
		/// The nested mirror is embedded by value, so its fields are laid out inline first,
		/// followed by the four-byte status and the message pointer with no padding.
		/// </summary>
		public c__officer_details_unicode officer_det;
		public int ws_status;
		[MarshalAs( UnmanagedType.LPWStr)] public string ws_message;

		public static implicit operator c__officer_sum_unicode( c__officer_sum other) {
			c__officer_sum_unicode result = new c__officer_sum_unicode();
			// The nested structure goes through the cast to its own Unicode mirror; the other two
			// fields are cast directly.
			result.officer_det = (c__officer_details_unicode) other.officer_det;
			result.ws_status = (int) other.ws_status;
			result.ws_message = (string) other.ws_message;
			return result;
		}
		public static implicit operator c__officer_sum( c__officer_sum_unicode other) {
			c__officer_sum result = new c__officer_sum();
			result.officer_det = (c__officer_details) other.officer_det;
			result.ws_status = (PBLong) other.ws_status;
			result.ws_message = (PBString) other.ws_message;
			return result;
		}
	}

	[StructLayout( LayoutKind.Sequential, Pack=1)]
	public struct c__officer_sum_ansi {
		public c__officer_details_ansi officer_det;
		public int ws_status;
		[MarshalAs( UnmanagedType.LPStr)] public string ws_message;

		public static implicit operator c__officer_sum_ansi( c__officer_sum other) {
			c__officer_sum_ansi result = new c__officer_sum_ansi();
			result.officer_det = (c__officer_details_ansi) other.officer_det;
			result.ws_status = (int) other.ws_status;
			result.ws_message = (string) other.ws_message;
			return result;
		}
		/// <summary>
		/// ANSI-to-managed copy into a new structure, converting the nested mirror back through the
		/// cast to the managed details type.
		/// </summary>
		public static implicit operator c__officer_sum( c__officer_sum_ansi other) {
			c__officer_sum result = new c__officer_sum();
			result.officer_det = (c__officer_details) other.officer_det;
			result.ws_status = (PBLong) other.ws_status;
			result.ws_message = (PBString) other.ws_message;
			return result;
		}
	}


