/*
 * Lays out the two mail profile strings in declaration order with one-byte packing and no CharSet,
 * so they marshal as ANSI strings. The implicit operators copy both fields by name between this
 * struct and the PowerBuilder structure.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout(LayoutKind.Sequential,Pack=1)]
public struct c__st_rs_mail_details_ansi{
public string s_mail_profile_name;
public string s_mail_profile_password;
public static implicit operator c__st_rs_mail_details_ansi(c__st_rs_mail_details other){

return new c__st_rs_mail_details_ansi(){
s_mail_profile_name = (string)other.s_mail_profile_name,
s_mail_profile_password = (string)other.s_mail_profile_password};
}

public static implicit operator c__st_rs_mail_details(c__st_rs_mail_details_ansi other){
c__st_rs_mail_details s = new c__st_rs_mail_details();
s.s_mail_profile_name = (PBString)other.s_mail_profile_name;
s.s_mail_profile_password = (PBString)other.s_mail_profile_password;
return s;
}
}
