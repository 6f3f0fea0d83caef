/*
 * Defines two PowerBuilder structure types, a five-member search result record and a 33-member
 * search request, plus sequential-layout value structs for passing them through platform interop.
 * Each structure class moves data between three forms: its typed fields, a 1-based unbounded array
 * of PBAny values, and the marshalling structs. ToUnboundedAnyArray writes the fields in a fixed
 * order, and the explicit PBAny conversion reads them back by the same positions, so the two must
 * change together. The marshalling structs convert implicitly in both directions, with
 * field-by-field casts between PowerBuilder wrapper types and plain .NET strings and ints.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;


	/// <summary>
	/// Search result record of five values: three strings, a numeric status and a message. Their
	/// array order is result_type, key_id, description, ws_status, ws_message.
	/// </summary>
	[PBGroup("search_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
	public class c__search_details : PBStructure {
		/// <summary>
		/// Starts from base.Clone, then assigns every declared field onto the copy. A field added
		/// to the class without a matching line here keeps whatever base.Clone produced.
		/// </summary>
		public override object Clone() {
			var local = (c__search_details)base.Clone();
			local.result_type = result_type;
			local.key_id = key_id;
			local.description = description;
			local.ws_status = ws_status;
			local.ws_message = ws_message;
			return local;
		}
		
		/// <summary>
		/// Accepts either form a structure can take inside a PBAny: an unbounded array of member
		/// values, as built by ToUnboundedAnyArray, or an instance of this class itself.
		/// </summary>
		public static explicit operator c__search_details(PBAny v) {
			if (v.Value is PBUnboundedArray) {
				var arr = (PBUnboundedArray)(PBArray)v;
				var ret = new c__search_details();
				// Indexing starts at 1, not 0, and matches the order in ToUnboundedAnyArray:
				// position 1 is result_type and position 5 is ws_message.
				ret.result_type = (PBString)(PBAny)arr[1];
				ret.key_id = (PBString)(PBAny)arr[2];
				ret.description = (PBString)(PBAny)arr[3];
				ret.ws_status = (PBLong)(PBAny)arr[4];
				ret.ws_message = (PBString)(PBAny)arr[5];
				return ret;
			}
			// Any value that is not an unbounded array is cast straight to this class, so a value
			// holding some other type cannot pass this cast.
			return (c__search_details)v.Value;
		}
		
		/// <summary>
		/// Packs the five fields into a new array in the fixed order that the PBAny conversion
		/// expects, wrapping each field in its own PBAny. The status lands at position 4.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			var ret = new PBUnboundedAnyArray();
			ret.Add(new PBAny(result_type));
			ret.Add(new PBAny(key_id));
			ret.Add(new PBAny(description));
			ret.Add(new PBAny(ws_status));
			ret.Add(new PBAny(ws_message));
			return ret;
		}
		
		/// <summary>
		/// Fields start at the wrapper types' DefaultValue, so a freshly constructed record, such
		/// as the one the array conversion fills, holds those defaults until it is assigned.
		/// </summary>
		public PBString result_type = PBString.DefaultValue;
		public PBString key_id = PBString.DefaultValue;
		public PBString description = PBString.DefaultValue;
		/// <summary>
		/// This is the only numeric member: it travels as PBLong here and as a 32-bit int in both
		/// marshalling structs.
		/// </summary>
		public PBLong ws_status = PBLong.DefaultValue;
		public PBString ws_message = PBString.DefaultValue;
	}
	
	/// <summary>
	/// Sequential layout with Pack = 1 keeps the members in declaration order with no padding
	/// between them. No CharSet is given, so the strings marshal with the default ANSI character
	/// set.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct c__search_details_ansi {
		public string result_type;
		public string key_id;
		public string description;
		public int ws_status;
		public string ws_message;
		
		/// <summary>
		/// Copies each field out of the PowerBuilder record by explicit casts to String and Int32,
		/// producing a plain value that can be marshalled.
		/// </summary>
		public static implicit operator c__search_details_ansi(c__search_details other) {
			var local = new c__search_details_ansi();
			local.result_type = (String)other.result_type;
			local.key_id = (String)other.key_id;
			local.description = (String)other.description;
			local.ws_status = (Int32)other.ws_status;
			local.ws_message = (String)other.ws_message;
			return local;
		}
		
		/// <summary>
		/// Builds a new record from the marshalled values. Because the operator is implicit, the
		/// struct can be used wherever a c__search_details is expected, without a cast.
		/// </summary>
		public static implicit operator c__search_details(c__search_details_ansi other) {
			var local = new c__search_details();
			local.result_type = (PBString)other.result_type;
			local.key_id = (PBString)other.key_id;
			local.description = (PBString)other.description;
			local.ws_status = (PBLong)other.ws_status;
			local.ws_message = (PBString)other.ws_message;
			return local;
		}
	}
	/// <summary>
	/// Has the same members and conversions as the ANSI struct, but CharSet.Unicode makes its
	/// string members marshal as UTF-16 instead.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct c__search_details_unicode {
		public string result_type;
		public string key_id;
		public string description;
		public int ws_status;
		public string ws_message;
		
		/// <summary>
		/// Makes a field-for-field copy into plain .NET types, identical to the ANSI version apart
		/// from the target type.
		/// </summary>
		public static implicit operator c__search_details_unicode(c__search_details other) {
			var local = new c__search_details_unicode();
			local.result_type = (String)other.result_type;
			local.key_id = (String)other.key_id;
			local.description = (String)other.description;
			local.ws_status = (Int32)other.ws_status;
			local.ws_message = (String)other.ws_message;
			return local;
		}
		
		/// <summary>
		/// Rebuilds a PowerBuilder record from the marshalled values, returning a new instance on
		/// each call.
		/// </summary>
		public static implicit operator c__search_details(c__search_details_unicode other) {
			var local = new c__search_details();
			local.result_type = (PBString)other.result_type;
			local.key_id = (PBString)other.key_id;
			local.description = (PBString)other.description;
			local.ws_status = (PBLong)other.ws_status;
			local.ws_message = (PBString)other.ws_message;
			return local;
		}
	}
	/// <summary>
	/// Search request carrying 33 members: request identifiers, date range strings, indicator
	/// flags, customer, address, facility and officer values, and a nested array of c__udf_details.
	/// </summary>
	[PBGroup("search_input", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
	public class c__search_input : PBStructure {
		/// <summary>
		/// Uses base.Clone and then reassigns every member, following the same pattern as the
		/// result record.
		/// </summary>
		public override object Clone() {
			var local = (c__search_input)base.Clone();
			local.request_id = request_id;
			local.service_code = service_code;
			local.request_code = request_code;
			local.function_code = function_code;
			local.input_officer = input_officer;
			local.request_from_date = request_from_date;
			local.request_to_date = request_to_date;
			local.finalised_ind = finalised_ind;
			local.count_only = count_only;
			local.in_time_ind = in_time_ind;
			local.escalated_ind = escalated_ind;
			local.received_via = received_via;
			local.request_description = request_description;
			local.customer_surname = customer_surname;
			local.customer_given_name = customer_given_name;
			local.company_name = company_name;
			local.house_number = house_number;
			local.street_name = street_name;
			local.street_type = street_type;
			local.locality_name = locality_name;
			local.gis_x_coord = gis_x_coord;
			local.gis_y_coord = gis_y_coord;
			local.address_details = address_details;
			local.facility_type = facility_type;
			local.facility_name = facility_name;
			// The array is the one member not assigned directly. It is cast to PBArray, cloned and
			// cast back, so the copy holds the array's own Clone result instead of the same array
			// reference the original holds.
			local.udf_dets = (PBUnboundedArray)((PBArray)udf_dets).Clone();
			local.udf_data = udf_data;
			local.action_officer = action_officer;
			local.responsible_officer = responsible_officer;
			local.name_type = name_type;
			local.telephone = telephone;
			local.mobile_no = mobile_no;
			local.email_address = email_address;
			return local;
		}
		
		public static explicit operator c__search_input(PBAny v) {
			// An unbounded array is read position by position, from 1 through 33, in the order
			// that ToUnboundedAnyArray writes them.
			if (v.Value is PBUnboundedArray) {
				var arr = (PBUnboundedArray)(PBArray)v;
				var ret = new c__search_input();
				// Position 1 holds the only numeric member. Every other position except 26 holds a
				// string.
				ret.request_id = (PBLong)(PBAny)arr[1];
				ret.service_code = (PBString)(PBAny)arr[2];
				ret.request_code = (PBString)(PBAny)arr[3];
				ret.function_code = (PBString)(PBAny)arr[4];
				ret.input_officer = (PBString)(PBAny)arr[5];
				ret.request_from_date = (PBString)(PBAny)arr[6];
				ret.request_to_date = (PBString)(PBAny)arr[7];
				ret.finalised_ind = (PBString)(PBAny)arr[8];
				ret.count_only = (PBString)(PBAny)arr[9];
				ret.in_time_ind = (PBString)(PBAny)arr[10];
				ret.escalated_ind = (PBString)(PBAny)arr[11];
				ret.received_via = (PBString)(PBAny)arr[12];
				ret.request_description = (PBString)(PBAny)arr[13];
				ret.customer_surname = (PBString)(PBAny)arr[14];
				ret.customer_given_name = (PBString)(PBAny)arr[15];
				ret.company_name = (PBString)(PBAny)arr[16];
				ret.house_number = (PBString)(PBAny)arr[17];
				ret.street_name = (PBString)(PBAny)arr[18];
				ret.street_type = (PBString)(PBAny)arr[19];
				ret.locality_name = (PBString)(PBAny)arr[20];
				ret.gis_x_coord = (PBString)(PBAny)arr[21];
				ret.gis_y_coord = (PBString)(PBAny)arr[22];
				ret.address_details = (PBString)(PBAny)arr[23];
				ret.facility_type = (PBString)(PBAny)arr[24];
				ret.facility_name = (PBString)(PBAny)arr[25];
				// Position 26 carries the whole nested c__udf_details array as one element. It is
				// cast through PBAny and PBArray back to an unbounded array rather than spread
				// over separate positions.
				ret.udf_dets = (PBUnboundedArray)(PBArray)(PBAny)arr[26];
				ret.udf_data = (PBString)(PBAny)arr[27];
				ret.action_officer = (PBString)(PBAny)arr[28];
				ret.responsible_officer = (PBString)(PBAny)arr[29];
				ret.name_type = (PBString)(PBAny)arr[30];
				ret.telephone = (PBString)(PBAny)arr[31];
				ret.mobile_no = (PBString)(PBAny)arr[32];
				ret.email_address = (PBString)(PBAny)arr[33];
				return ret;
			}
			// Values that are not arrays are cast directly, as in c__search_details.
			return (c__search_input)v.Value;
		}
		
		/// <summary>
		/// The position order here is the contract with the explicit PBAny conversion. Inserting or
		/// reordering a member means shifting every later index there.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			var ret = new PBUnboundedAnyArray();
			ret.Add(new PBAny(request_id));
			ret.Add(new PBAny(service_code));
			ret.Add(new PBAny(request_code));
			ret.Add(new PBAny(function_code));
			ret.Add(new PBAny(input_officer));
			ret.Add(new PBAny(request_from_date));
			ret.Add(new PBAny(request_to_date));
			ret.Add(new PBAny(finalised_ind));
			ret.Add(new PBAny(count_only));
			ret.Add(new PBAny(in_time_ind));
			ret.Add(new PBAny(escalated_ind));
			ret.Add(new PBAny(received_via));
			ret.Add(new PBAny(request_description));
			ret.Add(new PBAny(customer_surname));
			ret.Add(new PBAny(customer_given_name));
			ret.Add(new PBAny(company_name));
			ret.Add(new PBAny(house_number));
			ret.Add(new PBAny(street_name));
			ret.Add(new PBAny(street_type));
			ret.Add(new PBAny(locality_name));
			ret.Add(new PBAny(gis_x_coord));
			ret.Add(new PBAny(gis_y_coord));
			ret.Add(new PBAny(address_details));
			ret.Add(new PBAny(facility_type));
			ret.Add(new PBAny(facility_name));
			// The nested array is cast to PBArray before wrapping, so it is stored as a single
			// element at position 26.
			ret.Add(new PBAny((PBArray)udf_dets));
			ret.Add(new PBAny(udf_data));
			ret.Add(new PBAny(action_officer));
			ret.Add(new PBAny(responsible_officer));
			ret.Add(new PBAny(name_type));
			ret.Add(new PBAny(telephone));
			ret.Add(new PBAny(mobile_no));
			ret.Add(new PBAny(email_address));
			return ret;
		}
		
		/// <summary>
		/// Every scalar member defaults to its wrapper's DefaultValue. Dates, coordinates and
		/// indicators are all held as strings, not as parsed types.
		/// </summary>
		public PBLong request_id = PBLong.DefaultValue;
		public PBString service_code = PBString.DefaultValue;
		public PBString request_code = PBString.DefaultValue;
		public PBString function_code = PBString.DefaultValue;
		public PBString input_officer = PBString.DefaultValue;
		public PBString request_from_date = PBString.DefaultValue;
		public PBString request_to_date = PBString.DefaultValue;
		public PBString finalised_ind = PBString.DefaultValue;
		public PBString count_only = PBString.DefaultValue;
		public PBString in_time_ind = PBString.DefaultValue;
		public PBString escalated_ind = PBString.DefaultValue;
		public PBString received_via = PBString.DefaultValue;
		public PBString request_description = PBString.DefaultValue;
		public PBString customer_surname = PBString.DefaultValue;
		public PBString customer_given_name = PBString.DefaultValue;
		public PBString company_name = PBString.DefaultValue;
		public PBString house_number = PBString.DefaultValue;
		public PBString street_name = PBString.DefaultValue;
		public PBString street_type = PBString.DefaultValue;
		public PBString locality_name = PBString.DefaultValue;
		public PBString gis_x_coord = PBString.DefaultValue;
		public PBString gis_y_coord = PBString.DefaultValue;
		public PBString address_details = PBString.DefaultValue;
		public PBString facility_type = PBString.DefaultValue;
		public PBString facility_name = PBString.DefaultValue;
		/// <summary>
		/// The attribute names c__udf_details as the element type, and the initializer gives each
		/// instance its own empty array of that type.
		/// </summary>
		[PBArray(typeof(c__udf_details))]
		public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof(c__udf_details));
		public PBString udf_data = PBString.DefaultValue;
		public PBString action_officer = PBString.DefaultValue;
		public PBString responsible_officer = PBString.DefaultValue;
		public PBString name_type = PBString.DefaultValue;
		public PBString telephone = PBString.DefaultValue;
		public PBString mobile_no = PBString.DefaultValue;
		public PBString email_address = PBString.DefaultValue;
	}
	
	/// <summary>
	/// Marshalling form of the search request, with ANSI strings and no padding. It has 32 members
	/// because udf_dets has no counterpart here.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct c__search_input_ansi {
		public int request_id;
		public string service_code;
		public string request_code;
		public string function_code;
		public string input_officer;
		public string request_from_date;
		public string request_to_date;
		public string finalised_ind;
		public string count_only;
		public string in_time_ind;
		public string escalated_ind;
		public string received_via;
		public string request_description;
		public string customer_surname;
		public string customer_given_name;
		public string company_name;
		public string house_number;
		public string street_name;
		public string street_type;
		public string locality_name;
		public string gis_x_coord;
		public string gis_y_coord;
		public string address_details;
		public string facility_type;
		public string facility_name;
		/// <summary>
		/// udf_data follows facility_name directly, because the nested array that sits between them
		/// in the class is left out of this layout.
		/// </summary>
		public string udf_data;
		public string action_officer;
		public string responsible_officer;
		public string name_type;
		public string telephone;
		public string mobile_no;
		public string email_address;
		
		/// <summary>
		/// Copies the 32 marshallable members. udf_dets is not read, so its contents do not reach
		/// the struct.
		/// </summary>
		public static implicit operator c__search_input_ansi(c__search_input other) {
			var local = new c__search_input_ansi();
			local.request_id = (Int32)other.request_id;
			local.service_code = (String)other.service_code;
			local.request_code = (String)other.request_code;
			local.function_code = (String)other.function_code;
			local.input_officer = (String)other.input_officer;
			local.request_from_date = (String)other.request_from_date;
			local.request_to_date = (String)other.request_to_date;
			local.finalised_ind = (String)other.finalised_ind;
			local.count_only = (String)other.count_only;
			local.in_time_ind = (String)other.in_time_ind;
			local.escalated_ind = (String)other.escalated_ind;
			local.received_via = (String)other.received_via;
			local.request_description = (String)other.request_description;
			local.customer_surname = (String)other.customer_surname;
			local.customer_given_name = (String)other.customer_given_name;
			local.company_name = (String)other.company_name;
			local.house_number = (String)other.house_number;
			local.street_name = (String)other.street_name;
			local.street_type = (String)other.street_type;
			local.locality_name = (String)other.locality_name;
			local.gis_x_coord = (String)other.gis_x_coord;
			local.gis_y_coord = (String)other.gis_y_coord;
			local.address_details = (String)other.address_details;
			local.facility_type = (String)other.facility_type;
			local.facility_name = (String)other.facility_name;
			local.udf_data = (String)other.udf_data;
			local.action_officer = (String)other.action_officer;
			local.responsible_officer = (String)other.responsible_officer;
			local.name_type = (String)other.name_type;
			local.telephone = (String)other.telephone;
			local.mobile_no = (String)other.mobile_no;
			local.email_address = (String)other.email_address;
			return local;
		}
		
		/// <summary>
		/// Rebuilds a request from the 32 values. udf_dets is not assigned and stays as the empty
		/// array from the field initializer, so a round trip from class to struct and back drops
		/// any udf_dets elements.
		/// </summary>
		public static implicit operator c__search_input(c__search_input_ansi other) {
			var local = new c__search_input();
			local.request_id = (PBLong)other.request_id;
			local.service_code = (PBString)other.service_code;
			local.request_code = (PBString)other.request_code;
			local.function_code = (PBString)other.function_code;
			local.input_officer = (PBString)other.input_officer;
			local.request_from_date = (PBString)other.request_from_date;
			local.request_to_date = (PBString)other.request_to_date;
			local.finalised_ind = (PBString)other.finalised_ind;
			local.count_only = (PBString)other.count_only;
			local.in_time_ind = (PBString)other.in_time_ind;
			local.escalated_ind = (PBString)other.escalated_ind;
			local.received_via = (PBString)other.received_via;
			local.request_description = (PBString)other.request_description;
			local.customer_surname = (PBString)other.customer_surname;
			local.customer_given_name = (PBString)other.customer_given_name;
			local.company_name = (PBString)other.company_name;
			local.house_number = (PBString)other.house_number;
			local.street_name = (PBString)other.street_name;
			local.street_type = (PBString)other.street_type;
			local.locality_name = (PBString)other.locality_name;
			local.gis_x_coord = (PBString)other.gis_x_coord;
			local.gis_y_coord = (PBString)other.gis_y_coord;
			local.address_details = (PBString)other.address_details;
			local.facility_type = (PBString)other.facility_type;
			local.facility_name = (PBString)other.facility_name;
			local.udf_data = (PBString)other.udf_data;
			local.action_officer = (PBString)other.action_officer;
			local.responsible_officer = (PBString)other.responsible_officer;
			local.name_type = (PBString)other.name_type;
			local.telephone = (PBString)other.telephone;
			local.mobile_no = (PBString)other.mobile_no;
			local.email_address = (PBString)other.email_address;
			return local;
		}
	}

