/*
 * Lays out the two mail profile strings in declaration order with one-byte packing and
 * CharSet.Unicode, so they marshal as UTF-16 strings. The implicit operators copy both fields by
 * name, and the reverse one builds a new PowerBuilder structure on each call.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode,Pack=1)]
public struct c__st_rs_mail_details_unicode{
public string s_mail_profile_name;
public string s_mail_profile_password;
public static implicit operator c__st_rs_mail_details_unicode(c__st_rs_mail_details other){

return new c__st_rs_mail_details_unicode(){
s_mail_profile_name = (string)other.s_mail_profile_name,
s_mail_profile_password = (string)other.s_mail_profile_password};
}

public static implicit operator c__st_rs_mail_details(c__st_rs_mail_details_unicode other){
c__st_rs_mail_details s = new c__st_rs_mail_details();
s.s_mail_profile_name = (PBString)other.s_mail_profile_name;
s.s_mail_profile_password = (PBString)other.s_mail_profile_password;
return s;
}
}
