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

[StructLayout(LayoutKind.Sequential, Pack=1)]
       public struct c__mandatory_action_notes_ansi 
{
     			public string mandatory_ind;
       
			public string ws_message;
       
			public int ws_status;
   public static implicit operator c__mandatory_action_notes_ansi(c__mandatory_action_notes other) {
	return new c__mandatory_action_notes_ansi{
		mandatory_ind = (string)other.mandatory_ind,
		ws_message = (string)other.ws_message,
		ws_status = (int)other.ws_status
	};
   }
   public static implicit operator c__mandatory_action_notes(c__mandatory_action_notes_ansi other) {
	var ret = new c__mandatory_action_notes();
	ret.mandatory_ind = (PBString)other.mandatory_ind;
	ret.ws_message = (PBString)other.ws_message;
	ret.ws_status = (PBLong)other.ws_status;
	return ret;
}
}
