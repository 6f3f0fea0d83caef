/*
 * Converts between a base64 string and a blob through the COM object Base64Lib.Base64, with the
 * caller passing both by reference and the side not being read being overwritten with the result.
 * One static function connects to the object, picks decoding or encoding from the first letter of
 * the mode argument, and disconnects. Its finally block destroys the OLE wrapper. .NET arithmetic,
 * null and index exceptions are passed to PBRuntimeError.Throw as runtime error codes and then
 * caught by type. Any outcome other than success returns -1 with both buffers nulled and a
 * user-facing message in err_msg.
 */
#pragma warning disable 1591
#pragma warning disable 109

#region Using Directives

using global::System;

using global::System.Collections;

using global::Sybase.PowerBuilder;

using global::Sybase.PowerBuilder.Web;

#endregion

[global::Sybase.PowerBuilder.PBGroupAttribute("f_rs_base64_converter", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
public class c__f_rs_base64_converter : PBFunction_Object {

	#region Functions


	#region f_rs_base64_converter


	[PBFunctionAttribute("f_rs_base64_converter", PBModifier.None, PBFunctionType.Local)]
	public static PBLong f_rs_base64_converter(PBString as_type, ref PBString as_string, ref PBBlob ab_blob, ref PBString err_msg)
	{
		// Holds the connect result first (0 means connected) and is set to 1 only after a
		// conversion; any other value at the end sends control into the error block.
		PBLong li_ret = new PBLong();
		PBOleObject oleBase64 = null;
		PBString ls_errmsg = new PBString();
		PBString ls_saveto = new PBString();
		PBDivideByZeroError e_PBDivideByZeroError = null;
		PBNullObjectError e_PBNullObjectError = null;
		PBDWRuntimeError e_PBDWRuntimeError = null;
		PBOLERuntimeError e_PBOLERuntimeError = null;
		PBCORBASystemException e_PBCORBASystemException = null;
		// Cleared up front so a successful call leaves err_msg empty rather than holding a
		// caller's earlier text.
		err_msg = "";
		try {
			try {
				oleBase64 = (PBOleObject)PBSession.CurrentSession.CreateInstance(typeof(PBOleObject));
				// Connect to ocx or ole object

				li_ret = (PBLong)((PBOmObject )oleBase64).connectToNewObject("Base64Lib.Base64");



				// If connected then parse string

				if(li_ret == 0) // successful connection
				{

// convert to base64 data

					if(PBSystemFunctions.Upper(PBSystemFunctions.Left(as_type,1)) == "D") // Decoder
					{
						// Upper makes the test case-insensitive, so as_type "decode" or "D" both
						// land here; as_string is the single argument and the returned blob
						// replaces ab_blob's contents.
						ab_blob.AssignFrom((PBBlob)((PBExtObject)oleBase64).__invoke_method("decodearr",new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { as_string } ), PBBoolean.True));
					}
					else // encoder
					{
						// Any other first letter, including an empty as_type where Left yields an
						// empty string, encodes ab_blob and replaces as_string.
						as_string = (PBString)((PBExtObject)oleBase64).__invoke_method("encodearr",new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { ab_blob } ), PBBoolean.True);
					}
					// Reached only after the conversion call returns, so an exception inside it
					// leaves li_ret at 0 and the error block runs.
					li_ret = 1;


					((PBOmObject )oleBase64).disconnectObject();
				}
				else // Connect failed
				{
					// li_ret still holds the nonzero connect code here, so the error block below
					// also runs and turns it into -1.
					ab_blob.SetNull();
					as_string.SetNull();
				} // end if connect failed

			}
			catch(System.DivideByZeroException exception) {
				// Each .NET exception is mapped to the matching PowerBuilder runtime error code so
				// the outer typed catches can handle it.
				PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
				throw new global::System.Exception();
			}
			catch(System.NullReferenceException exception) {
				PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
				throw new global::System.Exception();
			}
			catch(System.IndexOutOfRangeException exception) {
				PBRuntimeError.Throw(RuntimeErrorCode.OutOfRange);
				throw new global::System.Exception();
			}
		}
		catch(PBDivideByZeroErrorE e) {
			e_PBDivideByZeroError = e.E;
			ls_errmsg = "Msg= " + e_PBDivideByZeroError.GetMessage();
			ls_errmsg = ls_errmsg + "\r\n object name=" + e_PBDivideByZeroError.ObjectName;
			ls_errmsg = ls_errmsg + "\r\n routine name=" + e_PBDivideByZeroError.RoutineName;
			ls_errmsg = ls_errmsg + "\r\n line=" + PBSystemFunctions.String(e_PBDivideByZeroError.Line);
		}
		catch(PBNullObjectErrorE e) {
			e_PBNullObjectError = e.E;
			ls_errmsg = "Msg= " + e_PBNullObjectError.GetMessage();
			ls_errmsg = ls_errmsg + "\r\n object name=" + e_PBNullObjectError.ObjectName;
			ls_errmsg = ls_errmsg + "\r\n routine name=" + e_PBNullObjectError.RoutineName;
			ls_errmsg = ls_errmsg + "\r\n line=" + PBSystemFunctions.String(e_PBNullObjectError.Line);
		}
		catch(PBDWRuntimeErrorE e) {
			e_PBDWRuntimeError = e.E;
			ls_errmsg = "Msg= " + e_PBDWRuntimeError.GetMessage();
			ls_errmsg = ls_errmsg + "\r\n object name=" + e_PBDWRuntimeError.ObjectName;
			ls_errmsg = ls_errmsg + "\r\n routine name=" + e_PBDWRuntimeError.RoutineName;
			ls_errmsg = ls_errmsg + "\r\n line=" + PBSystemFunctions.String(e_PBDWRuntimeError.Line);
		}
		catch(PBOLERuntimeErrorE e) {
			e_PBOLERuntimeError = e.E;
			ls_errmsg = "Msg= " + e_PBOLERuntimeError.GetMessage();
			ls_errmsg = ls_errmsg + "\r\n object name=" + e_PBOLERuntimeError.ObjectName;
			ls_errmsg = ls_errmsg + "\r\n routine name=" + e_PBOLERuntimeError.RoutineName;
			ls_errmsg = ls_errmsg + "\r\n line=" + PBSystemFunctions.String(e_PBOLERuntimeError.Line);
		}
		catch(PBCORBASystemExceptionE e) {
			e_PBCORBASystemException = e.E;
			ls_errmsg = "Msg= " + e_PBCORBASystemException.GetMessage();
			ls_errmsg = ls_errmsg + "\r\n object name=" + e_PBCORBASystemException.ObjectName;
			ls_errmsg = ls_errmsg + "\r\n routine name=" + e_PBCORBASystemException.RoutineName;
			ls_errmsg = ls_errmsg + "\r\n line=" + PBSystemFunctions.String(e_PBCORBASystemException.Line);
		}
		finally {
			// Runs on every exit, including exceptions not caught above, so the OLE object is
			// destroyed even when connecting or converting fails.
			if(PBSystemFunctions.IsValid(oleBase64)) PBSession.CurrentSession.DestroyObject(oleBase64);
		}
		if( li_ret != 1) // an error occured
		{
			if(PBSystemFunctions.IsNull(ls_errmsg)) ls_errmsg = "";
			// When this lookup yields "None" a generic message is used; otherwise its value is
			// named in the message as the place the document is being saved to.
			ls_saveto = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt","System","None");
			if(ls_saveto == "None")	{
				err_msg = "Elrilin is having difficulty saving this document.\r\nPlease ensure the document is closed before trying again";
			} else {
				err_msg = "Elrilin is having difficulty saving this document to " + ls_saveto + ".\r\nPlease ensure the document is closed before trying again";
			}
			// On failure the caller gets -1 and neither buffer, whichever direction was requested.
			li_ret = -1;
			as_string.SetNull();
			ab_blob.SetNull();
		} // end if error occured

		return li_ret;
	}




	#endregion

	#endregion

	#region User Events


	#endregion

	#region Constructors


	/// <summary>
	/// Empty constructor; the conversion itself is static and needs no instance.
	/// </summary>
	public c__f_rs_base64_converter()
	{

	}


	#endregion

	#region Statics


	#endregion
}

#pragma warning restore 1591
#pragma warning restore 109
