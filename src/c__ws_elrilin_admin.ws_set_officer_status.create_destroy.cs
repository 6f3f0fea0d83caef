/*
 * Sets a user's active flag in pb_user, first checking the supplied credentials and returning the
 * login's status if they fail. An empty or null flag becomes "Y". The stored flag is read, and the
 * table is updated only when the value changes. On success it commits and writes an audit entry
 * keyed on the user's responsible code; on failure it rolls back and reports the error. The rest
 * of the class fires the constructor and destructor events around the base lifecycle and converts
 * a PBAny value into an instance.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;




public partial class c__ws_elrilin_admin : PBNonVisualObject
{
	/// <summary>
	/// Login failure returns the login's status and message; a failed update returns status -1
	/// with the SQL error; every other path returns the result instance created below, unchanged.
	/// </summary>
	[PBFunctionAttribute("ws_set_officer_status", PBModifier.Public, PBFunctionType.PBFUNCTION)]
	public virtual c__ws_result ws_set_officer_status (PBString user_id, PBString password, PBString active_flag) {
		PBLong		lw_status = PBLong.DefaultValue;
		PBString		ls_null = PBString.DefaultValue;
		PBString		ls_active_flag = PBString.DefaultValue;
		PBString		ls_message = PBString.DefaultValue;
		PBBoolean		bw_validated = PBBoolean.DefaultValue;

		// This freshly created instance is discarded two lines later, when the clone of the login
		// check result replaces it.
		var lstr_login = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		var lstr_result = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		// A clone is taken, so changes to lstr_login stay separate from the object f_check_login
		// returned.
		lstr_login = (c__login_result) PBSystemFunctions.PBClone (c__f_check_login.f_check_login (user_id, password)) ;

		bw_validated = lstr_login.validated;
		lw_status = lstr_login.ws_status;
		ls_message = lstr_login.ws_message;

		// When validation fails, the login's own status and message are copied into the result,
		// and no SQL runs.
		if (bw_validated == new PBBoolean ( false)) {
			lstr_result.ws_status = lw_status;
			lstr_result.ws_message = ls_message ;
			return lstr_result;
		}
	
		// Both tests are always evaluated because | does not short-circuit, so null and "" both
		// end up as "Y".
		if (PBSystemFunctions.IsNull (active_flag) | active_flag == new PBString ( "")) {
			active_flag = new PBString ( "Y");
		} 

		IPBValue[] __PBCallObjects1 = new IPBValue[1];
		// The array is filled with the current local value and then serves as the output buffer
		// that the select writes the stored flag into.
		__PBCallObjects1[0] = ls_active_flag;
		PBSQL.Select(
			Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(
			new DBStatement(
			new [] { @"select active_flag
	from pb_user
	where upper (login_id)= upper ("
 , @")" },
			new IPBValue[]{
				user_id}),
			new[]
			{
				new DBOutputVarInfo(false)
			}),
			new IPBValue[]{
				user_id},
			__PBCallObjects1,
			new[] {PBDataType.PBSTRING},
			c__traveller.GetCurrentApplication().sqlca);


		// Because of the case-insensitive match on login_id, "abc" finds a row stored as "ABC".
		ls_active_flag = (PBString) __PBCallObjects1[0];
		// The update runs only when the stored flag differs from active_flag, and it writes
		// active_flag.
		if (ls_active_flag != active_flag) {
			PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				(new DBStatement(
				new [] { @"update pb_user
	set active_flag = "
 , @"
	where upper (login_id)= upper ("
 , @")" },
				new IPBValue[]{
					active_flag, user_id})), new IPBValue[]{
					active_flag, user_id},
				c__traveller.GetCurrentApplication().sqlca);

			// A SQLCode of 0 means the update succeeded; any other value takes the rollback
			// branch.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt ( 0)) {
				PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				IPBValue[] __PBCallObjects2 = new IPBValue[1];
				__PBCallObjects2[0] = ls_message;
				PBSQL.Select(
					Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(
					new DBStatement(
					new [] { @"select responsible_code
	from sr_responsible
	where upper (user_id)= upper ("
 , @")" },
					new IPBValue[]{
						user_id}),
					new[]
					{
						new DBOutputVarInfo(false)
					}),
					new IPBValue[]{
						user_id},
					__PBCallObjects2,
					new[] {PBDataType.PBSTRING},
					c__traveller.GetCurrentApplication().sqlca);


				// The responsible code is carried in ls_message into the audit entry, with the
				// previously stored flag and active_flag passed after it.
				ls_message = (PBString) __PBCallObjects2[0];
				c__f_rs_write_audit_entry.f_rs_write_audit_entry (ref user_id, new PBString ( "OFFICER"), new PBString ( "AVAILABILITY"), new PBString ( "STATUS_IND"), new PBString ( "M"), ls_message, ls_active_flag, active_flag);
			} else {
				// A failed update answers status -1 with the SQL error, read before the rollback
				// resets it.
				lstr_result.ws_status = new PBLong ( -1);
				lstr_result.ws_message = new PBString ( "Update failed, SQL Error: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		
		} 

		// The same result is returned whether the update committed or was skipped.
		return lstr_result;
	}


	[PBEventAttribute ("create")]
	public override void create () {
		// The base create runs first, so the constructor event sees an initialised object.
		base.create ();
		
		#region Script
	
		
		this.TriggerEvent (new PBString ( "constructor"));
		#endregion Script
	
	}


	[PBEventAttribute ("destroy")]
	public override void destroy () {
		
		#region Script
	
		
		// The destructor event fires while the object is still intact; the base teardown runs
		// after it.
		this.TriggerEvent (new PBString ( "destructor"));
		#endregion Script
	
		base.destroy ();
	}


	// constructors

	public c__ws_elrilin_admin ()
	{
		_init ();	
	}


	public static explicit operator c__ws_elrilin_admin (PBAny v)
	{
		PBUnboundedAnyArray l_array;
		if (v.Value is PBUnboundedAnyArray) 
		{
			l_array = (PBUnboundedAnyArray) v.Value;
			var l_var = new c__ws_elrilin_admin ();
			// A count above zero means the array filled the new instance; otherwise the conversion
			// yields null.
			if (l_var.FromUnboundedAnyArray (l_array) > 0) 
			{
				return l_var;
			}
			else 
			{
				return null;
			}
		}
		else 
		{
			// A value that is not an unbounded array is cast directly, so a value of another type
			// fails at this cast.
			return (c__ws_elrilin_admin) v.Value;
		}
	}
}

