/*
 * Lays out only the three string fields of the number-array structure, in declaration order with
 * one-byte packing and CharSet.Unicode. Both conversions skip the array fields, so a structure
 * built by the reverse operator holds the empty arrays created by its field initializers.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode,Pack=1)]
public struct c__st_rs_num_array_unicode{
public string s_format;
public string s_orientation;
public string s_report;
public static implicit operator c__st_rs_num_array_unicode(c__st_rs_num_array other){

return new c__st_rs_num_array_unicode(){
s_format = (string)other.s_format,
s_orientation = (string)other.s_orientation,
s_report = (string)other.s_report};
}

public static implicit operator c__st_rs_num_array(c__st_rs_num_array_unicode other){
c__st_rs_num_array s = new c__st_rs_num_array();
s.s_format = (PBString)other.s_format;
s.s_orientation = (PBString)other.s_orientation;
s.s_report = (PBString)other.s_report;
return s;
}
}
