/*
 * Holds st_rs_req_mail as a managed PowerBuilder structure of six strings and two longs, and
 * converts it to and from an untyped eight-element PBAny array. It defines no fixed-layout struct
 * for native calls.
 */
using Sybase.PowerBuilder;

// Structure Attributes:
//    Name                       : st_rs_req_mail
//    Library                    : elrilin_ws_common.pbl


	[PBGroupAttribute("st_rs_req_mail", PBGroupType.transnonvisualobject, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
	public class c__st_rs_req_mail : PBStructure {
		public PBString s_officer_id = PBString.DefaultValue;
		public PBLong s_req_id = PBLong.DefaultValue;
		public PBString s_message = PBString.DefaultValue;
		public PBLong s_act_id = PBLong.DefaultValue;
		public PBString s_reason = PBString.DefaultValue;
		public PBString s_provider = PBString.DefaultValue;
		public PBString s_sender_code = PBString.DefaultValue;
		public PBString s_officer_type = PBString.DefaultValue;
		public c__st_rs_req_mail () {
		}
		/// <summary>
		/// Reassigns all eight fields onto the base clone.
		/// </summary>
		public override object Clone () {
			c__st_rs_req_mail copy = (c__st_rs_req_mail)base.Clone ();
			copy.s_officer_id = this.s_officer_id;
			copy.s_req_id = this.s_req_id;
			copy.s_message = this.s_message;
			copy.s_act_id = this.s_act_id;
			copy.s_reason = this.s_reason;
			copy.s_provider = this.s_provider;
			copy.s_sender_code = this.s_sender_code;
			copy.s_officer_type = this.s_officer_type;
			return copy;
		}

		/// <summary>
		/// An unbounded array is read from positions 1 to 8 in the order ToUnboundedAnyArray writes
		/// them, so the officer id comes from position 1 and the request id from position 2.
		/// Anything else is cast directly and fails unless it already is this structure.
		/// </summary>
		public static explicit operator c__st_rs_req_mail(PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray a = (PBUnboundedArray) (PBArray) v;
				c__st_rs_req_mail result = new c__st_rs_req_mail();
				result.s_officer_id = (PBString)(PBAny)((PBArray) a)[1];
				result.s_req_id = (PBLong)(PBAny)((PBArray) a)[2];
				result.s_message = (PBString)(PBAny)((PBArray) a)[3];
				result.s_act_id = (PBLong)(PBAny)((PBArray) a)[4];
				result.s_reason = (PBString)(PBAny)((PBArray) a)[5];
				result.s_provider = (PBString)(PBAny)((PBArray) a)[6];
				result.s_sender_code = (PBString)(PBAny)((PBArray) a)[7];
				result.s_officer_type = (PBString)(PBAny)((PBArray) a)[8];
				return result;
			}
			return (c__st_rs_req_mail) v.Value;
		}
		/// <summary>
		/// Elements are added in field declaration order, which is the order the operator above
		/// reads them back.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray array = new PBUnboundedAnyArray();
			array.Add(new PBAny(s_officer_id));
			array.Add(new PBAny(s_req_id));
			array.Add(new PBAny(s_message));
			array.Add(new PBAny(s_act_id));
			array.Add(new PBAny(s_reason));
			array.Add(new PBAny(s_provider));
			array.Add(new PBAny(s_sender_code));
			array.Add(new PBAny(s_officer_type));
			return array;
		}
	}


