/*
 * Appends one line to a log file: the given message prefixed with the current date and time in
 * square brackets. If the file cannot be opened, it returns silently.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroupAttribute("f_rs_write_error_log", PBGroupType.FUNCTION, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public class c__f_rs_write_error_log : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_write_error_log", PBModifier.PUBLIC, PBFunctionType.PBFUNCTION)]
	public static void f_rs_write_error_log(PBString error_message)
	{
		PBInt li_file = PBInt.DefaultValue;
		// A message "x" becomes "[date time] x", with date and time formatted by String().
		PBString ls_datetime = (PBString) "[" + PBSystemFunctions.String((PBAny) PBSystemFunctions.Today()) + (PBString) " " + PBSystemFunctions.String((PBAny) PBSystemFunctions.Now()) + (PBString) "] " + error_message;
		li_file = Sybase.PowerBuilder.PBSystemFunctions.FileOpen((PBString) "ralririx.log", new PBFileModeValue(PBFileMode.LineMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockWrite), new PBWriteModeValue(PBWriteMode.Append));
		// FileOpen returns -1 on failure, and logging then stops without reporting anything.
		if (li_file == (PBInt) (-1))
			return;
		Sybase.PowerBuilder.PBSystemFunctions.FileWrite(li_file, ls_datetime);
		Sybase.PowerBuilder.PBSystemFunctions.FileClose(li_file);
	}
	public c__f_rs_write_error_log()
	{
	}
}
