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
       public struct c__elrilin_ini_details_unicode 
{
     			public string ini_group;
       
			public string ini_name;
       
			public string ini_data;
   public static implicit operator c__elrilin_ini_details_unicode(c__elrilin_ini_details other) {
	return new c__elrilin_ini_details_unicode{
		ini_group = (string)other.ini_group,
		ini_name = (string)other.ini_name,
		ini_data = (string)other.ini_data
	};
   }
   public static implicit operator c__elrilin_ini_details(c__elrilin_ini_details_unicode other) {
	var ret = new c__elrilin_ini_details();
	ret.ini_group = (PBString)other.ini_group;
	ret.ini_name = (PBString)other.ini_name;
	ret.ini_data = (PBString)other.ini_data;
	return ret;
}
}
