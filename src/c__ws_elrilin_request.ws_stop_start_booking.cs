/*
 * Handles a web-service request that stops or resumes bookings for one service and request code on
 * one date. The caller's credentials are checked first, and a failed login returns at once without
 * touching the database. A passed login stores a stop in sr_stop_booking by inserting a row, or
 * resumes booking by deleting that row. Each change runs with AutoCommit off and is committed or
 * rolled back depending on SQLCode.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_request : PBNonVisualObject {
  /// <summary>
  /// Returns status -1 with the login message on rejection, 0 on success, or the failing
  /// statement's SQLCode and SQLErrText on a database error.
  /// </summary>
  [PBFunction("ws_stop_start_booking", PBModifier.Public, PBFunctionType.Function)]
  public virtual c__ws_result ws_stop_start_booking(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code, PBDate booking_date, PBString a_type) {
    PBLong ll_string_start;
    PBString ls_sql;
    PBString ls_error;
    PBBoolean lb_validation;
    PBDateTime ldt_booking_date;
    c__login_result lnv_login_rslt = (c__login_result)(this.CreateInstance(typeof(c__login_result)));
    c__ws_result lstr_return = (c__ws_result)(this.CreateInstance(typeof(c__ws_result)));

    // Only the validated flag and ws_message of the cloned login result affect the reply; the
    // message is kept in ls_sql for the rejection branch.
    lnv_login_rslt = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
    lb_validation = lnv_login_rslt.validated;
    ll_string_start = lnv_login_rslt.ws_status;
    ls_sql = lnv_login_rslt.ws_message;

    if ((bool)(lb_validation == new PBBoolean(false))) {
      lstr_return.ws_status = (PBLong)(new PBInt(((int)((new PBInt(-1)).NetValue))));
      lstr_return.ws_message = ls_sql;
    }
    else {
      // Both branches use this converted value as book_date, so a row inserted by a stop is
      // matched by a later resume for the same date.
      ldt_booking_date = PBSystemFunctions.DateTime(booking_date);
      // Upper makes the check case-insensitive, so "stop" also inserts. Any other a_type, not only
      // START, takes the delete branch.
      if ((bool)(PBSystemFunctions.Upper(a_type) == new PBString("STOP"))) {
    // With AutoCommit off, the statement stays pending until the explicit Commit or Rollback
    // below.
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
    
    IntPtr transactionHandle0;
    transactionHandle0 = PBSession.CurrentSession.rtthis;
    // The text fragments alternate with the three values, which are passed as bound parameters
    // rather than spliced into the SQL.
    DBStatement stmt0 = new DBStatement(new string[] {"insert INTO sr_stop_booking    (service_code,   request_code,   book_date)   VALUES (", @",   ", @",   ", @")"}, new IPBValue[] {service_code, request_code, ldt_booking_date});
    PBSQL.Insert(transactionHandle0, stmt0, new IPBValue[] {service_code, request_code, ldt_booking_date}, c__traveller.GetCurrentApplication().sqlca);
	if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0)))) {
      PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

      lstr_return.ws_status = (PBLong)(new PBInt(((int)((new PBInt(0)).NetValue))));
      lstr_return.ws_message = new PBString("Success - booking has stopped");
    }
    else {
      // SQLErrText and SQLCode are read before Rollback, which resets the SQLCA status and would
      // lose the failing statement's message and code.
      ls_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
      lstr_return.ws_status = (PBLong)c__traveller.GetCurrentApplication().sqlca.SQLCode;
      PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
      
      lstr_return.ws_message = ls_error;
    }
      }
      else {
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
    
    IntPtr transactionHandle1;
    transactionHandle1 = PBSession.CurrentSession.rtthis;
    // This deletes only the row whose service code, request code and date all match.
    DBStatement stmt1 = new DBStatement(new string[] {"delete from sr_stop_booking where service_code = ", "    and request_code = ", "    and book_date = ", " "}, new IPBValue[] {service_code, request_code, ldt_booking_date});
    PBSQL.Delete(transactionHandle1, stmt1, new IPBValue[] {service_code, request_code, ldt_booking_date}, c__traveller.GetCurrentApplication().sqlca);
	if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0)))) {
      PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

      lstr_return.ws_status = (PBLong)(new PBInt(((int)((new PBInt(0)).NetValue))));
      lstr_return.ws_message = new PBString("Success - booking has commenced");
    }
    else {
      // The error is read before the rollback, in the same order as the STOP branch.
      ls_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
      lstr_return.ws_status = (PBLong)c__traveller.GetCurrentApplication().sqlca.SQLCode;
      PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
      
      lstr_return.ws_message = ls_error;
    }
      }
    }

    // Every branch fills lstr_return, so this single return covers all outcomes.
    return lstr_return;
  }
}
