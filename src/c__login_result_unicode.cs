using System;
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

#pragma warning disable 169 // types are known to not use some fields
#pragma warning disable 219 // some locals are known to be unused
#if UNICODE
using SystemStringType = System.String;
#else
using SystemStringType = Sybase.PowerBuilder.PBMultiByteString;
#endif

[StructLayout(LayoutKind.Sequential, Pack=1, CharSet = CharSet.Unicode)]
       public struct c__login_result_unicode 
{
     			public string surname;
       
			public string given_name;
       
			public string responsible_code;
       
			public string @class;
       
			public string data_group;
       
			public string security_group;
       
			public short validated;
       
			public int ws_status;
       
			public string ws_message;
       
			public int ws_major_version;
       
			public int ws_minor_version;
       
			public int ws_build_version;
       
			public string initial_screen;
       
			public string available_ind;
       
			public DateTime avail_from;
       
			public DateTime avail_to;
       
			public string alternate_officer;
       
			public string centre_code;
       
			public string how_received_code;
       
			public string alternate_officer_name;
       
			public string notify_insurance;
       
			public string div_name;
       
			public string dept_name;
   public static implicit operator c__login_result_unicode(c__login_result other) {
	return new c__login_result_unicode{
		surname = (string)other.surname,
		given_name = (string)other.given_name,
		responsible_code = (string)other.responsible_code,
		@class = (string)other.@class,
		data_group = (string)other.data_group,
		security_group = (string)other.security_group,
		validated = (short)((bool)(other.validated == (PBBoolean)true) ? PBInt.One : PBInt.Zero),
		ws_status = (int)other.ws_status,
		ws_message = (string)other.ws_message,
		ws_major_version = (int)other.ws_major_version,
		ws_minor_version = (int)other.ws_minor_version,
		ws_build_version = (int)other.ws_build_version,
		initial_screen = (string)other.initial_screen,
		available_ind = (string)other.available_ind,
		avail_from = (DateTime)other.avail_from,
		avail_to = (DateTime)other.avail_to,
		alternate_officer = (string)other.alternate_officer,
		centre_code = (string)other.centre_code,
		how_received_code = (string)other.how_received_code,
		alternate_officer_name = (string)other.alternate_officer_name,
		notify_insurance = (string)other.notify_insurance,
		div_name = (string)other.div_name,
		dept_name = (string)other.dept_name
	};
   }
   public static implicit operator c__login_result(c__login_result_unicode other) {
	var ret = new c__login_result();
	ret.surname = (PBString)other.surname;
	ret.given_name = (PBString)other.given_name;
	ret.responsible_code = (PBString)other.responsible_code;
	ret.@class = (PBString)other.@class;
	ret.data_group = (PBString)other.data_group;
	ret.security_group = (PBString)other.security_group;
	ret.validated = other.validated == 0 ? PBBoolean.False : PBBoolean.True;
	ret.ws_status = (PBLong)other.ws_status;
	ret.ws_message = (PBString)other.ws_message;
	ret.ws_major_version = (PBLong)other.ws_major_version;
	ret.ws_minor_version = (PBLong)other.ws_minor_version;
	ret.ws_build_version = (PBLong)other.ws_build_version;
	ret.initial_screen = (PBString)other.initial_screen;
	ret.available_ind = (PBString)other.available_ind;
	ret.avail_from = (PBDateTime)other.avail_from;
	ret.avail_to = (PBDateTime)other.avail_to;
	ret.alternate_officer = (PBString)other.alternate_officer;
	ret.centre_code = (PBString)other.centre_code;
	ret.how_received_code = (PBString)other.how_received_code;
	ret.alternate_officer_name = (PBString)other.alternate_officer_name;
	ret.notify_insurance = (PBString)other.notify_insurance;
	ret.div_name = (PBString)other.div_name;
	ret.dept_name = (PBString)other.dept_name;
	return ret;
}
}
