/// <summary>
/// Encodes a string as Base64 through an OLE automation object created from the ProgID
/// "Base64Lib.Base64", calling its "encode" method and returning the string that call gives back.
/// The object is created through the current session, connected, called and disconnected, and the
/// finally block destroys it if it is still valid. ll_return holds the connect status and becomes 1
/// only after encode returns. When it ends at any other value, the function does not return null:
/// it returns a text message that contains that value. Caught PowerBuilder runtime errors of the
/// five listed kinds are written into ls_error and end in that same message.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_encode_base64_string", (Sybase.PowerBuilder.PBGroupType)5, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string)null)]
public class c__f_encode_base64_string : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunctionAttribute("f_encode_base64_string", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public static Sybase.PowerBuilder.PBString f_encode_base64_string(Sybase.PowerBuilder.PBString a_string) {
        Sybase.PowerBuilder.PBLong ll_return = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBOleObject lole_base64 = null;
        Sybase.PowerBuilder.PBString ls_error = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_message = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_result = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDivideByZeroError lerr_divide = null;
        Sybase.PowerBuilder.PBNullObjectError lerr_null = null;
        Sybase.PowerBuilder.PBDWRuntimeError lerr_dw = null;
        Sybase.PowerBuilder.PBOLERuntimeError lerr_ole = null;
        Sybase.PowerBuilder.PBCORBASystemException lerr_corba = null;
        try {
            try {
                try {
                    // The instance belongs to the session and is released through DestroyObject in
                    // the finally block; if creation throws, lole_base64 stays null and IsValid
                    // skips the release.
                    lole_base64 = (Sybase.PowerBuilder.PBOleObject)(object)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(Sybase.PowerBuilder.PBOleObject));
                    // A return of 0 means the object connected; a negative code means it did not
                    // and skips the encode call.
                    ll_return = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBOmObject)lole_base64).connectToNewObject(new Sybase.PowerBuilder.PBString("Base64Lib.Base64"));
                    if ((bool)(ll_return == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                        Sybase.PowerBuilder.PBOleObject ole_target = lole_base64;
                        Sybase.PowerBuilder.PBString method_name = new Sybase.PowerBuilder.PBString("encode");
                        Sybase.PowerBuilder.PBUInt arg_count = new Sybase.PowerBuilder.PBUInt((ushort)1);
                        Sybase.PowerBuilder.PBAny[] args = new Sybase.PowerBuilder.PBAny[1];
                        args[0] = (Sybase.PowerBuilder.PBAny)a_string;
                        ls_result = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)ole_target).__invoke_method(method_name, arg_count, new Sybase.PowerBuilder.PBUnboundedAnyArray(args), Sybase.PowerBuilder.PBBoolean.True);
                        // Marks success only after encode has returned; if disconnectObject then
                        // raises a caught error, ll_return is already 1 and the encoded text is
                        // still returned.
                        ll_return = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                        ((Sybase.PowerBuilder.PBOmObject)lole_base64).disconnectObject();
                    } else {
                        // On a failed connect the argument is nulled, and ll_return keeps the
                        // negative code that later appears in the message.
                        a_string.SetNull();
                    }
                } catch (System.DivideByZeroException) {
                    // Each .NET exception from the block above is mapped to the matching
                    // PowerBuilder runtime error code and raised again; the throw that follows
                    // means the catch block never completes normally.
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
                // The same four-part CR-LF report as in the decode function: message, object name,
                // routine name and line number. It stays in ls_error and is not part of the
                // returned text.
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
            // IsValid is false for a null reference, so a failed CreateInstance is never passed to
            // DestroyObject.
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsValid((Sybase.PowerBuilder.PBPowerObject)lole_base64)) {
                ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object)lole_base64);
            }
        }
        // Any value other than 1 replaces the result with a message. An error raised inside encode
        // leaves 0, giving "Base64 Decoding Failed,  ll_return=0", and a connect that returned -2
        // gives "...ll_return=-2". Callers cannot detect failure by a null result; they have to
        // check for this message text.
        if ((bool)(ll_return != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))) {
            ls_message = new Sybase.PowerBuilder.PBString("Base64 Decoding Failed,  ll_return=") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_return);
            ls_result = ls_message;
        }
        return ls_result;
    }
    public c__f_encode_base64_string() {
    }
}
