/*
 * Groups one officer details structure, two unbounded arrays of request and action details, and a
 * status number and message in a PowerBuilder structure. Clone and the positional any-array
 * conversions carry all five fields, as elements 1 to 5 in declaration order. The Unicode and ANSI
 * native mirrors carry only officer_det, ws_status and ws_message. The two arrays have no field
 * there, so a value converted to a mirror and back gets the new instance's freshly created arrays.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;


////////////////////////////////////////////////////////////////////////////////
//
//	c :\devt\elrilin\belnenor\talrotec.pbl  c:\devt\elrilin\belnenor\talrotec.srw
//
//	Object Type(s)
//		structure :  c__officer_summary 
//
//	Do not modify this .cs file manually, since PowerBuilder generates this file 
//	automatically based on structure/userobject definition and will overwrite 
//	any changes you made to this file.  
////////////////////////////////////////////////////////////////////////////////

	[PBGroupAttribute("officer_summary", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
	public class c__officer_summary : PBStructure {
		/// <summary>
		/// Needs a current session, because the nested instance is created through it when this
		/// structure is constructed.
		/// </summary>
		public c__officer_details officer_det = (c__officer_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_details));
		/// <summary>
		/// Unbounded arrays typed to request and action detail structures; the PBArray attribute
		/// records the element type beside each field.
		/// </summary>
		[PBArray( typeof(c__request_details))]
		public PBUnboundedArray request_det = new PBUnboundedArray( typeof(c__request_details) );
		[PBArray( typeof(c__action_details))]
		public PBUnboundedArray action_det = new PBUnboundedArray( typeof(c__action_details) );
		public PBLong ws_status = PBLong.DefaultValue;
		public PBString ws_message = PBString.DefaultValue;

		public override Object Clone() {
			c__officer_summary lobj_Retval = (c__officer_summary) base.Clone();
			lobj_Retval.officer_det = (c__officer_details) officer_det.Clone();
			// Both arrays are cloned, like officer_det, rather than assigned, so the copy holds
			// its own array objects.
			lobj_Retval.request_det = (PBUnboundedArray) request_det.Clone();
			lobj_Retval.action_det = (PBUnboundedArray) action_det.Clone();
			lobj_Retval.ws_status = ws_status;
			lobj_Retval.ws_message = ws_message;
			return lobj_Retval;
		}

		public static explicit operator c__officer_summary(PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray iobj_Array = (PBUnboundedArray) (PBArray) v;
				c__officer_summary lobj_Retval = new c__officer_summary();
				lobj_Retval.officer_det = (c__officer_details) (PBAny) iobj_Array[1];
				// Positions 2 and 3 hold whole arrays, not single records. Each arrives as a PBAny
				// and is cast through PBArray to PBUnboundedArray.
				lobj_Retval.request_det = (PBUnboundedArray) (PBArray) (PBAny) iobj_Array[2];
				lobj_Retval.action_det = (PBUnboundedArray) (PBArray) (PBAny) iobj_Array[3];
				lobj_Retval.ws_status = (PBLong) (PBAny) iobj_Array[4];
				lobj_Retval.ws_message = (PBString) (PBAny) iobj_Array[5];
				return lobj_Retval;
			} else {
				// Non-array input must already wrap this structure; it is returned without
				// copying.
				return (c__officer_summary) v.Value;
			}
		}
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray iobj_Retval = new PBUnboundedAnyArray();
			iobj_Retval.Add(new PBAny(officer_det));
			iobj_Retval.Add(new PBAny(request_det));
			iobj_Retval.Add(new PBAny(action_det));
			iobj_Retval.Add(new PBAny(ws_status));
			iobj_Retval.Add(new PBAny(ws_message));
			return iobj_Retval;
		}
	}

	/// <summary>
	/// Only three of the five managed fields are mirrored. The layout is the nested officer mirror
	/// inline, then the four-byte status and the message pointer.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
	public struct c__officer_summary_unicode {
		public c__officer_details_unicode officer_det;
		public int ws_status;
		[MarshalAs( UnmanagedType.LPWStr)] public string ws_message;

		public static implicit operator c__officer_summary_unicode( c__officer_summary other) {
			c__officer_summary_unicode result = new c__officer_summary_unicode();
			result.officer_det = (c__officer_details_unicode) other.officer_det;
			result.ws_status = (int) other.ws_status;
			result.ws_message = (string) other.ws_message;
			return result;
		}
		/// <summary>
		/// Builds a new structure, so request_det and action_det stay as created by its field
		/// initialisers.
		/// </summary>
		public static implicit operator c__officer_summary( c__officer_summary_unicode other) {
			c__officer_summary result = new c__officer_summary();
			result.officer_det = (c__officer_details) other.officer_det;
			result.ws_status = (PBLong) other.ws_status;
			result.ws_message = (PBString) other.ws_message;
			return result;
		}
	}

	/// <summary>
	/// ANSI mirror with the same three fields in the same order, with the message marshalled as an
	/// LPStr pointer.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, Pack=1)]
	public struct c__officer_summary_ansi {
		public c__officer_details_ansi officer_det;
		public int ws_status;
		[MarshalAs( UnmanagedType.LPStr)] public string ws_message;

		public static implicit operator c__officer_summary_ansi( c__officer_summary other) {
			c__officer_summary_ansi result = new c__officer_summary_ansi();
			result.officer_det = (c__officer_details_ansi) other.officer_det;
			result.ws_status = (int) other.ws_status;
			result.ws_message = (string) other.ws_message;
			return result;
		}
		public static implicit operator c__officer_summary( c__officer_summary_ansi other) {
			c__officer_summary result = new c__officer_summary();
			result.officer_det = (c__officer_details) other.officer_det;
			result.ws_status = (PBLong) other.ws_status;
			result.ws_message = (PBString) other.ws_message;
			return result;
		}
	}


