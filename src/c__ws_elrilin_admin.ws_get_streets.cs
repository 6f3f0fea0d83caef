public partial class c__ws_elrilin_admin: Sybase.PowerBuilder.PBNonVisualObject
{
/// <summary>
/// Checks the credentials with f_check_login and returns a street list. On failure, the list
/// carries only the login status and message. On success, it also holds one entry per row of
/// sr_unique_street, sorted by street name. The sqlca transaction is stopped afterward unless the
/// login message contains "database".
/// </summary>
[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_streets", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
public virtual c__street_list ws_get_streets (Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password)
{
	Sybase.PowerBuilder.PBLong @lo_count = Sybase.PowerBuilder.PBLong.DefaultValue;
	Sybase.PowerBuilder.PBLong @ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
	Sybase.PowerBuilder.PBLong @li_count = Sybase.PowerBuilder.PBLong.DefaultValue;
	Sybase.PowerBuilder.PBString @ls_street_code = Sybase.PowerBuilder.PBString.DefaultValue;
	Sybase.PowerBuilder.PBString @ls_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
	Sybase.PowerBuilder.PBString @ls_message = Sybase.PowerBuilder.PBString.DefaultValue;
	Sybase.PowerBuilder.PBBoolean @lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
	c__street_list @list = (c__street_list)((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_list));
	// det is a single scratch object that is refilled for every fetched row.
	c__street_details @det = (c__street_details)((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_details));
	c__login_result @result = (c__login_result)((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	Sybase.PowerBuilder.DB.DBCursor @c1 = null;

//check login
	@result = (c__login_result) Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject) c__f_check_login.f_check_login(@user_id, @password));
	// A clone of the login result is read here, so the status and message below come from that
	// copy.
	@lb_validated = @result.validated;
	// lo_count holds the login status code, not a count.
	@lo_count = @result.ws_status;
	@ls_message = @result.ws_message;
	// On a failed login no query runs, and street_det stays empty.
	if ((bool)(@lb_validated == new Sybase.PowerBuilder.PBBoolean(false)))
	{
		@list.ws_status = @lo_count;
		@list.ws_message = @ls_message;
	} else {
		string @cursor_name = "__DBVARPrefix_c1";
		@c1 = new Sybase.PowerBuilder.DB.DBCursor(
			@cursor_name,
			new string[] { "select street_code,street_name from sr_unique_street order by street_name " },
			(Sybase.PowerBuilder.IPBValue[]) null,
			c__traveller.GetCurrentApplication().sqlca
		);
		if ((((object)(@c1)) == null))
		{
			string @retry_cursor_name = "__DBVARPrefix_c1";
			@c1 = new Sybase.PowerBuilder.DB.DBCursor(
				@retry_cursor_name,
				new string[] { "select street_code,street_name from sr_unique_street order by street_name " },
				(Sybase.PowerBuilder.IPBValue[]) null,
				c__traveller.GetCurrentApplication().sqlca
			);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, @c1
		);
		// The loop body runs at least once, and the loop ends on the first fetch whose SQLCode is
		// not 0, such as at the end of the rows.
		do {
			// The fetch writes its two string columns back into this array, so the locals are
			// reassigned from it right after.
			Sybase.PowerBuilder.IPBValue[] @fetch_values = new Sybase.PowerBuilder.IPBValue[] {
				(Sybase.PowerBuilder.IPBValue) @ls_street_code,
				(Sybase.PowerBuilder.IPBValue) @ls_street_name
			};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
				(Sybase.PowerBuilder.DB.DBDeclaration) @c1, 
				new Sybase.PowerBuilder.DB.DBStatement(
					new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					},
					
					(Sybase.PowerBuilder.DB.DBFetchDirection)1),
				new Sybase.PowerBuilder.PBDataType[] {
				Sybase.PowerBuilder.PBDataType.String,
				Sybase.PowerBuilder.PBDataType.String
				}, @fetch_values
			);
			@ls_street_code = (Sybase.PowerBuilder.PBString)@fetch_values[0];
			@ls_street_name = (Sybase.PowerBuilder.PBString)@fetch_values[1];
			// Only a successful fetch adds an entry, so the end-of-rows fetch adds nothing to
			// street_det.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
			{
				// ll_count is the 1-based position of the new entry: after three rows, street_det
				// holds entries 1 to 3.
				@ll_count++;
				// Each entry stores a clone of det, because det is overwritten on the next row and
				// would otherwise be shared by every entry.
				@det.street_code = @ls_street_code;
				@det.street_name = @ls_street_name;
				((Sybase.PowerBuilder.PBArray) @list.street_det)[@list.street_det.Extend((int) @ll_count)] = (object)((c__street_details) Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject) @det));
			}
		} while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)));
		// The cursor is opened and closed only on the validated path.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
			(Sybase.PowerBuilder.DB.DBDeclaration)@c1
		);
	}
	// Pos returns 0 when "database" does not occur in the login message.
	@li_count = Sybase.PowerBuilder.PBSystemFunctions.Pos(@ls_message, new Sybase.PowerBuilder.PBString("database"));
	if ((bool)(((Sybase.PowerBuilder.PBLong) (@li_count)) == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
	{
		// This runs on both paths whenever the message lacks "database": "database error" gives
		// Pos 1 and skips the stop.
		Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
			c__traveller.GetCurrentApplication().sqlca
		);
	}
	// The same list object is returned whether or not the login passed.
	return @list;
}
}
