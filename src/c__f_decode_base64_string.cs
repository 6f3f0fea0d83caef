/// <summary>
/// Encodes a string to Base64 text, or back, through an OLE automation object created from the
/// ProgID "Base64Lib.Base64", calling its "decode" method and returning that call's string result.
/// The object is created through the current session, connected, called, then disconnected, and the
/// finally block destroys it whenever it is still valid, whether the call succeeded or not.
/// ll_return is the success flag: it first holds the connect status and is set to 1 only after
/// decode returns, and any other value at the end turns the result into null. Caught PowerBuilder
/// runtime errors of the five listed kinds are written into ls_error and then lead to that null
/// result instead of propagating.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_decode_base64_string", (Sybase.PowerBuilder.PBGroupType)5, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string)null)]
public class c__f_decode_base64_string : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunctionAttribute("f_decode_base64_string", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public static Sybase.PowerBuilder.PBString f_decode_base64_string(Sybase.PowerBuilder.PBString a_string) {
        // Starts at the PBLong default, so an error raised before connectToNewObject returns
        // leaves ll_return short of 1, and the final check returns null.
        Sybase.PowerBuilder.PBLong ll_return = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBOleObject lole_base64 = null;
        Sybase.PowerBuilder.PBString ls_error = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_result = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDivideByZeroError lerr_divide = null;
        Sybase.PowerBuilder.PBNullObjectError lerr_null = null;
        Sybase.PowerBuilder.PBDWRuntimeError lerr_dw = null;
        Sybase.PowerBuilder.PBOLERuntimeError lerr_ole = null;
        Sybase.PowerBuilder.PBCORBASystemException lerr_corba = null;
        try {
            try {
                try {
                    // The session owns this instance and releases it through DestroyObject in the
                    // finally block; if this call throws, lole_base64 stays null and the IsValid
                    // check there skips the release.
                    lole_base64 = (Sybase.PowerBuilder.PBOleObject)(object)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(Sybase.PowerBuilder.PBOleObject));
                    // connectToNewObject returns 0 on success and a negative code on failure; only
                    // 0 leads to the decode call.
                    ll_return = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBOmObject)lole_base64).connectToNewObject(new Sybase.PowerBuilder.PBString("Base64Lib.Base64"));
                    if ((bool)(ll_return == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                        Sybase.PowerBuilder.PBOleObject ole_target = lole_base64;
                        Sybase.PowerBuilder.PBString method_name = new Sybase.PowerBuilder.PBString("decode");
                        Sybase.PowerBuilder.PBUInt arg_count = new Sybase.PowerBuilder.PBUInt((ushort)1);
                        Sybase.PowerBuilder.PBAny[] args = new Sybase.PowerBuilder.PBAny[1];
                        args[0] = (Sybase.PowerBuilder.PBAny)a_string;
                        ls_result = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)ole_target).__invoke_method(method_name, arg_count, new Sybase.PowerBuilder.PBUnboundedAnyArray(args), Sybase.PowerBuilder.PBBoolean.True);
                        // Set to 1 only once decode has returned, so an error inside decode leaves
                        // 0 and yields null. If disconnectObject below raises a caught error,
                        // ll_return is already 1 and the decoded text is still returned.
                        ll_return = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                        ((Sybase.PowerBuilder.PBOmObject)lole_base64).disconnectObject();
                    } else {
                        // On a failed connect the argument is nulled and ll_return keeps the
                        // negative connect code, so the function returns null.
                        a_string.SetNull();
                    }
                } catch (System.DivideByZeroException) {
                    // Each .NET exception from the block above is mapped to the matching
                    // PowerBuilder runtime error code and raised again; the throw that follows
                    // means this catch block can never complete normally.
                    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero);
                    throw new System.Exception();
                } catch (System.NullReferenceException) {
                    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NullObject);
                    throw new System.Exception();
                } catch (System.IndexOutOfRangeException) {
                    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.SubscriptOutOfRange);
                    throw new System.Exception();
                }
            } catch (Sybase.PowerBuilder.PBDivideByZeroErrorE ex_divide) {
                lerr_divide = ex_divide.E;
                // Builds a four-part report joined by CR-LF, for example "Msg= ..." then " object
                // name=...", " routine name=..." and " line=42". The text stays in ls_error, and
                // execution goes on to the null result below.
                ls_error = new Sybase.PowerBuilder.PBString("Msg= ") + ((Sybase.PowerBuilder.PBThrowable)lerr_divide).GetMessage();
                ls_error += new Sybase.PowerBuilder.PBString("\r\n object name=") + ((Sybase.PowerBuilder.PBRuntimeError)lerr_divide).ObjectName;
                ls_error += new Sybase.PowerBuilder.PBString("\r\n routine name=") + ((Sybase.PowerBuilder.PBRuntimeError)lerr_divide).RoutineName;
                ls_error += new Sybase.PowerBuilder.PBString("\r\n line=") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBRuntimeError)lerr_divide).Line);
            } catch (Sybase.PowerBuilder.PBNullObjectErrorE ex_null) {
                lerr_null = ex_null.E;
                ls_error = new Sybase.PowerBuilder.PBString("Msg= ") + ((Sybase.PowerBuilder.PBThrowable)lerr_null).GetMessage();
                ls_error += new Sybase.PowerBuilder.PBString("\r\n object name=") + ((Sybase.PowerBuilder.PBRuntimeError)lerr_null).ObjectName;
                ls_error += new Sybase.PowerBuilder.PBString("\r\n routine name=") + ((Sybase.PowerBuilder.PBRuntimeError)lerr_null).RoutineName;
                ls_error += new Sybase.PowerBuilder.PBString("\r\n line=") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBRuntimeError)lerr_null).Line);
            } catch (Sybase.PowerBuilder.PBDWRuntimeErrorE ex_dw) {
                lerr_dw = ex_dw.E;
                ls_error = new Sybase.PowerBuilder.PBString("Msg= ") + ((Sybase.PowerBuilder.PBThrowable)lerr_dw).GetMessage();
                ls_error += new Sybase.PowerBuilder.PBString("\r\n object name=") + ((Sybase.PowerBuilder.PBRuntimeError)lerr_dw).ObjectName;
                ls_error += new Sybase.PowerBuilder.PBString("\r\n routine name=") + ((Sybase.PowerBuilder.PBRuntimeError)lerr_dw).RoutineName;
                ls_error += new Sybase.PowerBuilder.PBString("\r\n line=") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBRuntimeError)lerr_dw).Line);
            } catch (Sybase.PowerBuilder.PBOLERuntimeErrorE ex_ole) {
                lerr_ole = ex_ole.E;
                ls_error = new Sybase.PowerBuilder.PBString("Msg= ") + ((Sybase.PowerBuilder.PBThrowable)lerr_ole).GetMessage();
                ls_error += new Sybase.PowerBuilder.PBString("\r\n object name=") + ((Sybase.PowerBuilder.PBRuntimeError)lerr_ole).ObjectName;
                ls_error += new Sybase.PowerBuilder.PBString("\r\n routine name=") + ((Sybase.PowerBuilder.PBRuntimeError)lerr_ole).RoutineName;
                ls_error += new Sybase.PowerBuilder.PBString("\r\n line=") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBRuntimeError)lerr_ole).Line);
            } catch (Sybase.PowerBuilder.PBCORBASystemExceptionE ex_corba) {
                lerr_corba = ex_corba.E;
                ls_error = new Sybase.PowerBuilder.PBString("Msg= ") + ((Sybase.PowerBuilder.PBThrowable)lerr_corba).GetMessage();
                ls_error += new Sybase.PowerBuilder.PBString("\r\n object name=") + ((Sybase.PowerBuilder.PBRuntimeError)lerr_corba).ObjectName;
                ls_error += new Sybase.PowerBuilder.PBString("\r\n routine name=") + ((Sybase.PowerBuilder.PBRuntimeError)lerr_corba).RoutineName;
                ls_error += new Sybase.PowerBuilder.PBString("\r\n line=") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBRuntimeError)lerr_corba).Line);
            }
        } finally {
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsValid((Sybase.PowerBuilder.PBPowerObject)lole_base64)) {
                ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object)lole_base64);
            }
        }
        // Example: a connect that returns -1 leaves ll_return at -1, so null is returned; a
        // successful decode leaves 1 and returns the decoded string unchanged.
        if ((bool)(ll_return != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))) {
            ls_result.SetNull();
        }
        return ls_result;
    }
    public c__f_decode_base64_string() {
    }
}
