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
       public struct c__elrilin_ini_list_ansi 
{
     			public int ws_status;
       
			public string ws_message;
   public static implicit operator c__elrilin_ini_list_ansi(c__elrilin_ini_list other) {
	return new c__elrilin_ini_list_ansi{
		ws_status = (int)other.ws_status,
		ws_message = (string)other.ws_message
	};
   }
   public static implicit operator c__elrilin_ini_list(c__elrilin_ini_list_ansi other) {
	var ret = new c__elrilin_ini_list();
	ret.ws_status = (PBLong)other.ws_status;
	ret.ws_message = (PBString)other.ws_message;
	return ret;
}
}
