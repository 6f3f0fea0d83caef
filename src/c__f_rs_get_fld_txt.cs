/// <summary>
/// Splices s_data into s_current_txt in place of the span from position s_start minus 1 through
/// position s_from, working on a clone of a_params. The rebuilt text goes into s_new_txt, and
/// s_from is set to the start value before the structure is returned.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_rs_get_fld_txt", (Sybase.PowerBuilder.PBGroupType)5, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string)null)]
public class c__f_rs_get_fld_txt : Sybase.PowerBuilder.PBFunction_Object {
	[Sybase.PowerBuilder.PBFunctionAttribute("f_rs_get_fld_txt", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public static c__st_rs_enotify_ret
	f_rs_get_fld_txt(c__st_rs_enotify_ret a_params)

	{Sybase.PowerBuilder.PBLong l_a = Sybase.PowerBuilder.PBLong.DefaultValue; Sybase.PowerBuilder.PBLong l_start = Sybase.PowerBuilder.PBLong.DefaultValue; Sybase.PowerBuilder.PBLong l_len = Sybase.PowerBuilder.PBLong.DefaultValue; Sybase.PowerBuilder.PBLong l_b = Sybase.PowerBuilder.PBLong.DefaultValue; Sybase.PowerBuilder.PBString s_first = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString s_current_txt = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString s_data = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString s_second = Sybase.PowerBuilder.PBString.DefaultValue; c__st_rs_enotify_ret l_stEnotifyRet = (c__st_rs_enotify_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_enotify_ret)); l_stEnotifyRet = (c__st_rs_enotify_ret)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)a_params);
s_current_txt = l_stEnotifyRet.s_current_txt;
s_data = l_stEnotifyRet.s_data;
l_a = l_stEnotifyRet.s_from;
l_start = l_stEnotifyRet.s_start;

// s_first keeps the s_start-2 characters before the span; a start of 2 means the span begins at
// position 1, so nothing precedes it.
if ((Sybase.PowerBuilder.PBBool)((l_start == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(2)))))//THEN
{
	s_first = new Sybase.PowerBuilder.PBString("");}
else
{
	s_first = Sybase.PowerBuilder.PBSystemFunctions.Mid(s_current_txt, (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt((short)(1))), (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBLong)l_start - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt((short)(2)))));}
l_b = Sybase.PowerBuilder.PBSystemFunctions.Len(s_current_txt);
// Example: text 'ab{k}cd' (length 7), s_start 4 and s_from 5 give s_first 'ab' and a tail of 7-5 =
// 2 characters from position 6, 'cd'. With s_data 'ZZ' the result is 'abZZcd'.
l_len = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBLong)l_b - (Sybase.PowerBuilder.PBLong)l_a);
l_a = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBLong)l_a + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(1)));
s_second = Sybase.PowerBuilder.PBSystemFunctions.Mid(s_current_txt, l_a, l_len);
s_current_txt = s_first + s_data + s_second;
l_stEnotifyRet.s_new_txt = s_current_txt;
// The returned s_from holds the start position rather than the old end of the span.
l_stEnotifyRet.s_from = l_start;
return l_stEnotifyRet;}
} // close c__f_rs_get_fld_txt
