/*
 * Checks whether the document-management database set in the DocMgmt ini section can be reached,
 * and leaves a connected database handle in gobj_trim for the rest of the class. It reads
 * credentials and an optional database id, opens an OLE collection of databases, and picks one of
 * three routes: a lone database, a configured id, or a search of the collection by name. After the
 * collection is released, the chosen handle is tested for being connected and valid. Any failure
 * gives a result with status -1 and a message; on success the result is returned with its initial
 * values.
 */
using Sybase.PowerBuilder;

[PBGroup("nvo_trim", PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string) null)]
public partial class c__nvo_trim : PBNonVisualObject
{
  [PBFunction("of_chk_available", PBModifier.None, PBFunctionType.UserObject)]
  public virtual c__ws_result of_chk_available()
  {
    PBLong rc = PBLong.DefaultValue;
    PBInt index = PBInt.DefaultValue;
    PBInt lastIndex = PBInt.DefaultValue;
    PBString databaseName = PBString.DefaultValue;
    PBString userId = PBString.DefaultValue;
    PBString password = PBString.DefaultValue;
    PBString databaseId = PBString.DefaultValue;
    PBString errorMessage = PBString.DefaultValue;
    PBOleObject databases = (PBOleObject) null;
    c__ws_result result = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__ws_result));
    // When a key is missing, the credentials and database name fall back to the literal text None,
    // and that text is what gets sent to connect or compared with item names.
    userId = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("UserId"), new PBString("None"));
    password = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("Password"), new PBString("None"));
    databaseName = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("Database"), new PBString("None"));
    // DatabaseID defaults to empty, which selects the name search when more than one database
    // exists.
    databaseId = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DatabaseID"), new PBString(""));
    databases = (PBOleObject) this.CreateInstance(typeof (PBOleObject));
    // A negative return means the OLE class could not be started; nothing is connected yet, so the
    // method returns at once.
    rc = (PBLong) ((PBOmObject) databases).connectToNewObject(new PBString("TRIMSDK.Databases"));
    if ((bool) (rc < (PBLong) new PBInt(0)))
    {
      result.ws_status = (PBLong) new PBInt(-1);
      result.ws_message = new PBString("Trim Context API Error - Unable to communicate with Trim, document integration is disabled!");
      return result;
    }
    PBInt databaseCount = (PBInt) ((PBExtObject) databases)[new PBString("count"), PBBoolean.True];
    // lastIndex is the zero-based index of the final item: a count of 3 gives 2, so the loop
    // visits 0, 1 and 2, while a count of 0 gives -1.
    lastIndex = (PBInt) (((PBExtObject) databases)[new PBString("count"), PBBoolean.True] - (PBAny) new PBInt(1));
    // With exactly one database, a new handle is created rather than taken from the collection,
    // and the name reads Default in messages unless a configured id resolves to a real name.
    if ((bool) (lastIndex == new PBInt(0)))
    {
      databaseName = new PBString("Default");
      this.gobj_trim = (PBOleObject) this.CreateInstance(typeof (PBOleObject));
      rc = (PBLong) ((PBOmObject) this.gobj_trim).connectToNewObject(new PBString("TRIMSDK.Database"));
      if ((bool) (rc < (PBLong) new PBInt(0)))
      {
        result.ws_status = (PBLong) new PBInt(-1);
        result.ws_message = new PBString("Trim Context API Error - Unable to communicate with Trim, document integration is disabled!");
        return result;
      }
      ((PBExtObject) this.gobj_trim).__invoke_method(new PBString("setaswebservice"), new PBUInt((ushort) 0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
      // When an id is configured, it is set first and the name is read back from the server; with
      // no id, the new handle is connected as created if it reports itself valid.
      if ((bool) (databaseId != new PBString("")))
      {
        ((PBExtObject) this.gobj_trim)[new PBString("id")] = (PBAny) databaseId;
        if ((bool) (PBBoolean) ((PBExtObject) this.gobj_trim)[new PBString("isvalid"), PBBoolean.True])
        {
          databaseName = (PBString) ((PBExtObject) this.gobj_trim)[new PBString("name"), PBBoolean.True];
          ((PBExtObject) this.gobj_trim).__invoke_method(new PBString("connect"), new PBUInt((ushort) 2), new PBUnboundedAnyArray(new PBAny[] { (PBAny) userId, (PBAny) password }), PBBoolean.True);
        }
      }
      else if ((bool) (PBBoolean) ((PBExtObject) this.gobj_trim)[new PBString("isvalid"), PBBoolean.True])
        ((PBExtObject) this.gobj_trim).__invoke_method(new PBString("connect"), new PBUInt((ushort) 2), new PBUnboundedAnyArray(new PBAny[] { (PBAny) userId, (PBAny) password }), PBBoolean.True);
    }
    else if ((bool) (databaseId != new PBString("")))
    {
      // With several databases but an explicit id, the id alone picks the database and the
      // collection is not searched.
      this.gobj_trim = (PBOleObject) this.CreateInstance(typeof (PBOleObject));
      rc = (PBLong) ((PBOmObject) this.gobj_trim).connectToNewObject(new PBString("TRIMSDK.Database"));
      if ((bool) (rc < (PBLong) new PBInt(0)))
      {
        result.ws_status = (PBLong) new PBInt(-1);
        result.ws_message = new PBString("Trim Context API Error - Unable to communicate with Trim, document integration is disabled!");
        return result;
      }
      ((PBExtObject) this.gobj_trim)[new PBString("id")] = (PBAny) databaseId;
      PBBoolean isValid = (PBBoolean) ((PBExtObject) this.gobj_trim)[new PBString("isvalid"), PBBoolean.True];
      if ((bool) (PBBoolean) ((PBExtObject) this.gobj_trim)[new PBString("isvalid"), PBBoolean.True])
      {
        databaseName = (PBString) ((PBExtObject) this.gobj_trim)[new PBString("name"), PBBoolean.True];
        ((PBExtObject) this.gobj_trim).__invoke_method(new PBString("connect"), new PBUInt((ushort) 2), new PBUnboundedAnyArray(new PBAny[] { (PBAny) userId, (PBAny) password }), PBBoolean.True);
      }
    }
    else
    {
      // An empty collection leaves nothing to search, so the collection is released before
      // returning, and the message shows the ini name or None.
      if ((bool) (lastIndex < new PBInt(0)))
      {
        ((PBOmObject) databases).disconnectObject();
        result.ws_status = (PBLong) new PBInt(-1);
        result.ws_message = new PBString("Trim Context Connection Error - Connection to TRIM database [") + databaseName + new PBString("] unsuccessful, document integration is disabled!\r\n") + new PBString("Please contact your system administrator");
        return result;
      }
      index = new PBInt(0);
      for (; (bool) (index <= lastIndex); index = index + (PBInt) (short) 1)
      {
        PBUnboundedAnyArray itemArgs = new PBUnboundedAnyArray(new PBAny[] { (PBAny) index });
        // Each item replaces gobj_trim in turn, so the handle that survives the loop is whichever
        // item the loop stopped on.
        this.gobj_trim = (PBOleObject) (PBPowerObject) ((PBExtObject) databases).__invoke_method(new PBString("item"), new PBUInt((ushort) 1), itemArgs, PBBoolean.True);
        PBSystemFunctions.Sleep((PBLong) new PBInt(1));
        if ((bool) ((PBString) ((PBExtObject) this.gobj_trim)[new PBString("name"), PBBoolean.True] == databaseName))
        {
          // A matching name with an invalid database ends the search without connecting, so the
          // check after the loop rejects that handle.
          if (!(bool) (PBBoolean) ((PBExtObject) this.gobj_trim)[new PBString("isvalid"), PBBoolean.True])
            break;
          PBUnboundedAnyArray connectArgs = new PBUnboundedAnyArray(new PBAny[] { (PBAny) userId, (PBAny) password });
          ((PBExtObject) this.gobj_trim).__invoke_method(new PBString("connect"), new PBUInt((ushort) 2), connectArgs, PBBoolean.True);
          break;
        }
        // Items that do not match are released, except the last one, so if no name matches,
        // gobj_trim still holds the final item and the check below reports its error text.
        if ((bool) (index < lastIndex))
          ((PBOmObject) this.gobj_trim).disconnectObject();
      }
    }
    ((PBOmObject) databases).disconnectObject();
    // The check fails when the handle is not connected or not valid; a valid but unconnected
    // handle still fails here.
    if ((bool) ((PBBoolean) ((PBExtObject) this.gobj_trim)[new PBString("isconnected"), PBBoolean.True] != new PBBoolean(true) | (PBBoolean) ((PBExtObject) this.gobj_trim)[new PBString("isvalid"), PBBoolean.True] == new PBBoolean(false)))
    {
      // The server's error text is read while the handle still exists, because the handle is
      // disconnected and destroyed just below.
      errorMessage = (PBString) ((PBExtObject) this.gobj_trim)[new PBString("errormessage"), PBBoolean.True];
      // Only a handle that reports a live connection gets a server-side disconnect; in every
      // failing case the OLE link is then dropped and the object destroyed before returning.
      if ((bool) ((PBBoolean) ((PBExtObject) this.gobj_trim)[new PBString("isconnected"), PBBoolean.True] == new PBBoolean(true)))
        ((PBExtObject) this.gobj_trim).__invoke_method(new PBString("disconnect"), new PBUInt((ushort) 0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
      ((PBOmObject) this.gobj_trim).disconnectObject();
      ((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) this.gobj_trim);
      result.ws_status = (PBLong) new PBInt(-1);
      result.ws_message = new PBString("Trim Context Connection Error - Connection to TRIM database [") + databaseName + new PBString("] unsuccessful, document integration is disabled!\r\n") + new PBString("Trim Error Message: ") + errorMessage + new PBString("\r\nPlease contact your system administrator");
      return result;
    }
    // Reaching here means the handle is connected and valid, and gobj_trim stays connected for
    // later calls.
    return result;
  }
}
