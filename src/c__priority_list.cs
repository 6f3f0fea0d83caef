/*
 * Bundles an unbounded array of priority detail structures with a status number and a message in a
 * PowerBuilder structure. Clone copies the array by cloning it. The positional any-array
 * conversions carry element 1 as the whole array, then the status, then the message. The Unicode
 * and ANSI mirrors hold only ws_status and ws_message, so they do not pass the priority list
 * itself. Converting a mirror back yields the new instance's initial array.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;


////////////////////////////////////////////////////////////////////////////////
//
//	c :\devt\elrilin\belnenor\talrotec.pbl  c:\devt\elrilin\belnenor\talrotec.srw
//
//	Object Type(s)
//		structure :  c__priority_list 
//
//	Do not modify this .cs file manually, since PowerBuilder generates this file 
//	automatically based on structure/userobject definition and will overwrite 
//	any changes you made to this file.  
////////////////////////////////////////////////////////////////////////////////

	[PBGroupAttribute("priority_list", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
	public class c__priority_list : PBStructure {
		/// <summary>
		/// Elements are typed as priority detail structures, each one a separate code and name
		/// record.
		/// </summary>
		[PBArray( typeof(c__priority_details))]
		public PBUnboundedArray priority_det = new PBUnboundedArray( typeof(c__priority_details) );
		public PBLong ws_status = PBLong.DefaultValue;
		public PBString ws_message = PBString.DefaultValue;

		public override Object Clone() {
			c__priority_list lobj_Retval = (c__priority_list) base.Clone();
			// The array is cloned rather than assigned, so the copy holds its own array object.
			lobj_Retval.priority_det = (PBUnboundedArray) priority_det.Clone();
			lobj_Retval.ws_status = ws_status;
			lobj_Retval.ws_message = ws_message;
			return lobj_Retval;
		}

		public static explicit operator c__priority_list(PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray iobj_Array = (PBUnboundedArray) (PBArray) v;
				c__priority_list lobj_Retval = new c__priority_list();
				// Element 1 is itself an array; it is cast through PBArray to PBUnboundedArray and
				// stored as the list.
				lobj_Retval.priority_det = (PBUnboundedArray) (PBArray) (PBAny) iobj_Array[1];
				lobj_Retval.ws_status = (PBLong) (PBAny) iobj_Array[2];
				lobj_Retval.ws_message = (PBString) (PBAny) iobj_Array[3];
				return lobj_Retval;
			} else {
				return (c__priority_list) v.Value;
			}
		}
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray iobj_Retval = new PBUnboundedAnyArray();
			iobj_Retval.Add(new PBAny(priority_det));
			iobj_Retval.Add(new PBAny(ws_status));
			iobj_Retval.Add(new PBAny(ws_message));
			return iobj_Retval;
		}
	}

	/// <summary>
	/// The mirror layout is the four-byte status followed directly by the message pointer;
	/// priority_det has no counterpart here.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
	public struct c__priority_list_unicode {
		public int ws_status;
		[MarshalAs( UnmanagedType.LPWStr)] public string ws_message;

		public static implicit operator c__priority_list_unicode( c__priority_list other) {
			c__priority_list_unicode result = new c__priority_list_unicode();
			result.ws_status = (int) other.ws_status;
			result.ws_message = (string) other.ws_message;
			return result;
		}
		/// <summary>
		/// priority_det is not assigned here, so it keeps the initial array from the new instance's
		/// field initialiser.
		/// </summary>
		public static implicit operator c__priority_list( c__priority_list_unicode other) {
			c__priority_list result = new c__priority_list();
			result.ws_status = (PBLong) other.ws_status;
			result.ws_message = (PBString) other.ws_message;
			return result;
		}
	}

	[StructLayout( LayoutKind.Sequential, Pack=1)]
	public struct c__priority_list_ansi {
		public int ws_status;
		[MarshalAs( UnmanagedType.LPStr)] public string ws_message;

		public static implicit operator c__priority_list_ansi( c__priority_list other) {
			c__priority_list_ansi result = new c__priority_list_ansi();
			result.ws_status = (int) other.ws_status;
			result.ws_message = (string) other.ws_message;
			return result;
		}
		/// <summary>
		/// Same as the Unicode direction: only the status and message come back, and the list stays
		/// as initialised.
		/// </summary>
		public static implicit operator c__priority_list( c__priority_list_ansi other) {
			c__priority_list result = new c__priority_list();
			result.ws_status = (PBLong) other.ws_status;
			result.ws_message = (PBString) other.ws_message;
			return result;
		}
	}


