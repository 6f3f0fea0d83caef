/*
 * Holds one function-type details record as a PowerBuilder structure of 39 typed fields: 29
 * strings, 9 longs and one date-time. The record can be copied with Clone, flattened into a
 * positional any-array with ToUnboundedAnyArray, and rebuilt from a PBAny by the explicit cast
 * operator. The cast reads array positions 1 through 39 in the same field order that
 * ToUnboundedAnyArray appends them. That order is therefore a shared contract, so any field that
 * is added, removed or reordered must be changed in the same place in all three members and in the
 * ANSI struct.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web.UI;

/// <summary>
/// The PBGroup attribute marks this class as a structure named function_types_details, and it
/// derives from PBStructure so the runtime can treat it as one.
/// </summary>
[PBGroup( "function_types_details", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl" , null )]
	public class c__function_types_details : Sybase.PowerBuilder.PBStructure
	{
		
		/// <summary>
		/// Returns a field-by-field copy: base.Clone supplies the new instance and then each of the
		/// 39 fields is assigned from this one. A field added to the class but left out of this
		/// list keeps whatever base.Clone gave it.
		/// </summary>
		public override object Clone()
		{
			c__function_types_details copy;
			// The cast works only because base.Clone produces an instance of the runtime type,
			// which here is always this class.
			copy = (c__function_types_details) base.Clone();
			copy.service_code = service_code;
			copy.request_code = request_code;
			copy.function_code = function_code;
			copy.function_name = function_name;
			copy.count_only = count_only;
			copy.priority = priority;
			copy.response_days = response_days;
			copy.response_hrs = response_hrs;
			copy.response_mins = response_mins;
			copy.include_sat = include_sat;
			copy.include_sun = include_sun;
			copy.include_holiday = include_holiday;
			copy.include_sholiday = include_sholiday;
			copy.notify_client = notify_client;
			copy.provider = provider;
			copy.function_note = function_note;
			copy.responsible_code = responsible_code;
			copy.mail_notify = mail_notify;
			copy.assign_to_input_officer = assign_to_input_officer;
			copy.on_date = on_date;
			copy.max_no = max_no;
			copy.name_type = name_type;
			copy.count_ind = count_ind;
			copy.need_provider = need_provider;
			copy.need_function = need_function;
			copy.esc_notify = esc_notify;
			copy.esc_officer = esc_officer;
			copy.active_ind = active_ind;
			copy.resp_from_actns = resp_from_actns;
			copy.set_in_out_ind = set_in_out_ind;
			copy.set_esc_ind = set_esc_ind;
			copy.oride_ind = oride_ind;
			copy.cal_code = cal_code;
			copy.weekend_ind = weekend_ind;
			copy.allowance_no = allowance_no;
			copy.allowance_day = allowance_day;
			copy.allowance_month = allowance_month;
			copy.function_auto_help_notes = function_auto_help_notes;
			copy.customer_notify = customer_notify;
			return copy;
		}
		
		/// <summary>
		/// Converts a PBAny into this structure. An unbounded array is treated as a flattened
		/// record and rebuilt field by field, and any other value is taken to already be this
		/// structure.
		/// </summary>
		public static explicit operator c__function_types_details(PBAny v)
		{
			// This array branch is the inverse of ToUnboundedAnyArray, so an array produced there
			// round-trips back to an equal record.
			if (v.Value is PBUnboundedArray)
			{
				PBUnboundedArray source = (PBUnboundedArray)((PBArray)v);
				c__function_types_details ret = new c__function_types_details();
				
					// Positions are 1-based and follow field declaration order; for example
					// source[7] becomes response_days and source[20] becomes on_date. Each element
					// is cast through PBAny to the field's own type, so an element of the wrong
					// type or a missing position fails here.
					ret.service_code = (PBString)(PBAny) source[1];
					ret.request_code = (PBString)(PBAny) source[2];
					ret.function_code = (PBString)(PBAny) source[3];
					ret.function_name = (PBString)(PBAny) source[4];
					ret.count_only = (PBString)(PBAny) source[5];
					ret.priority = (PBString)(PBAny) source[6];
					ret.response_days = (PBLong)(PBAny) source[7];
					ret.response_hrs = (PBLong)(PBAny) source[8];
					ret.response_mins = (PBLong)(PBAny) source[9];
					ret.include_sat = (PBString)(PBAny) source[10];
					ret.include_sun = (PBString)(PBAny) source[11];
					ret.include_holiday = (PBString)(PBAny) source[12];
					ret.include_sholiday = (PBString)(PBAny) source[13];
					ret.notify_client = (PBString)(PBAny) source[14];
					ret.provider = (PBString)(PBAny) source[15];
					ret.function_note = (PBString)(PBAny) source[16];
					ret.responsible_code = (PBString)(PBAny) source[17];
					ret.mail_notify = (PBString)(PBAny) source[18];
					ret.assign_to_input_officer = (PBString)(PBAny) source[19];
					// Position 20 is the only date-time; positions 7–9, 21 and 35–37 are the longs
					// and all others are strings.
					ret.on_date = (PBDateTime)(PBAny) source[20];
					ret.max_no = (PBLong)(PBAny) source[21];
					ret.name_type = (PBString)(PBAny) source[22];
					ret.count_ind = (PBString)(PBAny) source[23];
					ret.need_provider = (PBString)(PBAny) source[24];
					ret.need_function = (PBString)(PBAny) source[25];
					ret.esc_notify = (PBString)(PBAny) source[26];
					ret.esc_officer = (PBString)(PBAny) source[27];
					ret.active_ind = (PBString)(PBAny) source[28];
					ret.resp_from_actns = (PBString)(PBAny) source[29];
					ret.set_in_out_ind = (PBString)(PBAny) source[30];
					ret.set_esc_ind = (PBString)(PBAny) source[31];
					ret.oride_ind = (PBString)(PBAny) source[32];
					ret.cal_code = (PBString)(PBAny) source[33];
					ret.weekend_ind = (PBString)(PBAny) source[34];
					ret.allowance_no = (PBLong)(PBAny) source[35];
					ret.allowance_day = (PBLong)(PBAny) source[36];
					ret.allowance_month = (PBLong)(PBAny) source[37];
					ret.function_auto_help_notes = (PBString)(PBAny) source[38];
					ret.customer_notify = (PBString)(PBAny) source[39];
				return ret;
			}
			// A plain cast from the wrapped value, so a value that is neither an array nor this
			// structure fails the cast.
			return (c__function_types_details) v.Value;
		}

		/// <summary>
		/// Flattens the record into a new any-array, wrapping each field in a PBAny and appending
		/// it in declaration order. The explicit PBAny operator relies on this order when it reads
		/// positions 1 through 39 back.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray ret;
			ret = new PBUnboundedAnyArray();
			ret.Add(new PBAny(service_code)) ;
			ret.Add(new PBAny(request_code)) ;
			ret.Add(new PBAny(function_code)) ;
			ret.Add(new PBAny(function_name)) ;
			ret.Add(new PBAny(count_only)) ;
			ret.Add(new PBAny(priority)) ;
			ret.Add(new PBAny(response_days)) ;
			ret.Add(new PBAny(response_hrs)) ;
			ret.Add(new PBAny(response_mins)) ;
			ret.Add(new PBAny(include_sat)) ;
			ret.Add(new PBAny(include_sun)) ;
			ret.Add(new PBAny(include_holiday)) ;
			ret.Add(new PBAny(include_sholiday)) ;
			ret.Add(new PBAny(notify_client)) ;
			ret.Add(new PBAny(provider)) ;
			ret.Add(new PBAny(function_note)) ;
			ret.Add(new PBAny(responsible_code)) ;
			ret.Add(new PBAny(mail_notify)) ;
			ret.Add(new PBAny(assign_to_input_officer)) ;
			// on_date is appended twentieth, matching source[20] in the reading operator.
			ret.Add(new PBAny(on_date)) ;
			ret.Add(new PBAny(max_no)) ;
			ret.Add(new PBAny(name_type)) ;
			ret.Add(new PBAny(count_ind)) ;
			ret.Add(new PBAny(need_provider)) ;
			ret.Add(new PBAny(need_function)) ;
			ret.Add(new PBAny(esc_notify)) ;
			ret.Add(new PBAny(esc_officer)) ;
			ret.Add(new PBAny(active_ind)) ;
			ret.Add(new PBAny(resp_from_actns)) ;
			ret.Add(new PBAny(set_in_out_ind)) ;
			ret.Add(new PBAny(set_esc_ind)) ;
			ret.Add(new PBAny(oride_ind)) ;
			ret.Add(new PBAny(cal_code)) ;
			ret.Add(new PBAny(weekend_ind)) ;
			ret.Add(new PBAny(allowance_no)) ;
			ret.Add(new PBAny(allowance_day)) ;
			ret.Add(new PBAny(allowance_month)) ;
			ret.Add(new PBAny(function_auto_help_notes)) ;
			ret.Add(new PBAny(customer_notify)) ;
			return ret;
		}
		/// <summary>
		/// Every field starts at its PowerBuilder type's default value, so a new instance, or one
		/// built by the ANSI conversion, never holds an unset C# null from the initializer.
		/// </summary>
		public PBString service_code = PBString.DefaultValue;
		public PBString request_code = PBString.DefaultValue;
		public PBString function_code = PBString.DefaultValue;
		public PBString function_name = PBString.DefaultValue;
		public PBString count_only = PBString.DefaultValue;
		public PBString priority = PBString.DefaultValue;
		public PBLong response_days = PBLong.DefaultValue;
		public PBLong response_hrs = PBLong.DefaultValue;
		public PBLong response_mins = PBLong.DefaultValue;
		public PBString include_sat = PBString.DefaultValue;
		public PBString include_sun = PBString.DefaultValue;
		public PBString include_holiday = PBString.DefaultValue;
		public PBString include_sholiday = PBString.DefaultValue;
		public PBString notify_client = PBString.DefaultValue;
		public PBString provider = PBString.DefaultValue;
		public PBString function_note = PBString.DefaultValue;
		public PBString responsible_code = PBString.DefaultValue;
		public PBString mail_notify = PBString.DefaultValue;
		public PBString assign_to_input_officer = PBString.DefaultValue;
		public PBDateTime on_date = PBDateTime.DefaultValue;
		public PBLong max_no = PBLong.DefaultValue;
		public PBString name_type = PBString.DefaultValue;
		public PBString count_ind = PBString.DefaultValue;
		public PBString need_provider = PBString.DefaultValue;
		public PBString need_function = PBString.DefaultValue;
		public PBString esc_notify = PBString.DefaultValue;
		public PBString esc_officer = PBString.DefaultValue;
		public PBString active_ind = PBString.DefaultValue;
		public PBString resp_from_actns = PBString.DefaultValue;
		public PBString set_in_out_ind = PBString.DefaultValue;
		public PBString set_esc_ind = PBString.DefaultValue;
		public PBString oride_ind = PBString.DefaultValue;
		public PBString cal_code = PBString.DefaultValue;
		public PBString weekend_ind = PBString.DefaultValue;
		public PBLong allowance_no = PBLong.DefaultValue;
		public PBLong allowance_day = PBLong.DefaultValue;
		public PBLong allowance_month = PBLong.DefaultValue;
		public PBString function_auto_help_notes = PBString.DefaultValue;
		public PBString customer_notify = PBString.DefaultValue;
		
		/// <summary>
		/// Nothing to do here, because the field initializers already give every member its
		/// default.
		/// </summary>
		public c__function_types_details()
		{
		}
	}
