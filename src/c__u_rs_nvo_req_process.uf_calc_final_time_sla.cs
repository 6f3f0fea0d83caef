/*
 * Works out the final service-level outcome of one request and returns it in a c__st_rs_req_final
 * structure. It first reads the request's service, request and function codes and its booked and
 * request times. It then takes calendar flags and normal response values from the function-level
 * row, or from the request-type row when the override indicator is "N". A cursor over the
 * request's assigned profile positions folds each row into running flags, hour totals, a latest
 * finish date and time, and a response allowance in minutes. Those totals become working days and
 * hours that c__f_rs_calc_resp_day counts from the request time, and the resulting deadlines
 * decide the in-time flag.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject {
  [PBFunctionAttribute ( "uf_calc_final_time_sla", PBModifier.Public, PBFunctionType.Function )]
  public virtual c__st_rs_req_final uf_calc_final_time_sla ( PBLong a_req_id, PBInt a_wk_hrs, PBInt a_wk_mins, PBString a_oride_ind ) {
    PBLong req_id = PBLong.DefaultValue;
    PBLong fetch_rc = PBLong.DefaultValue;
    PBLong wk = PBLong.DefaultValue;
    PBLong tot_days = PBLong.DefaultValue;
    PBLong rem_hrs = PBLong.DefaultValue;
    PBLong work_days = PBLong.DefaultValue;
    PBInt wdhours = PBInt.DefaultValue;
    PBInt used_hrs = PBInt.DefaultValue;
    PBInt normresp = PBInt.DefaultValue;
    PBInt normhours = PBInt.DefaultValue;
    PBInt normmins = PBInt.DefaultValue;
    PBInt taken_total = PBInt.DefaultValue;
    PBInt over_total = PBInt.DefaultValue;
    PBInt under_total = PBInt.DefaultValue;
    PBInt resp_days = PBInt.DefaultValue;
    PBInt resp_hrs = PBInt.DefaultValue;
    PBInt resp_mins = PBInt.DefaultValue;
    PBInt coderesp = PBInt.DefaultValue;
    PBInt codehours = PBInt.DefaultValue;
    PBInt taken_hrs = PBInt.DefaultValue;
    PBInt over_hrs = PBInt.DefaultValue;
    PBInt under_hrs = PBInt.DefaultValue;
    PBInt resp_calc = PBInt.DefaultValue;
    PBInt day_no = PBInt.DefaultValue;
    PBInt hrs_day = PBInt.DefaultValue;
    PBString wk_skipind = PBString.DefaultValue;
    PBString wk_oride_ind = PBString.DefaultValue;
    PBString wk_service = PBString.DefaultValue;
    PBString wk_request = PBString.DefaultValue;
    PBString wk_function = PBString.DefaultValue;
    PBString wk_incsat = PBString.DefaultValue;
    PBString wk_incsun = PBString.DefaultValue;
    PBString wk_inchols = PBString.DefaultValue;
    PBString wk_incshols = PBString.DefaultValue;
    PBString wk_calcode = PBString.DefaultValue;
    PBString wk_wdind = PBString.DefaultValue;
    PBString finalised = PBString.DefaultValue;
    PBString record_final = PBString.DefaultValue;
    PBString all_final = PBString.DefaultValue;
    PBString in_time = PBString.DefaultValue;
    PBString wk_profile = PBString.DefaultValue;
    PBString wk_escalate = PBString.DefaultValue;
    PBString wk_final = PBString.DefaultValue;
    PBString wk_intime = PBString.DefaultValue;
    PBDateTime datetime1 = PBDateTime.DefaultValue;
    PBDateTime datetime2 = PBDateTime.DefaultValue;
    PBDateTime finish_date = PBDateTime.DefaultValue;
    PBDateTime fin_time = PBDateTime.DefaultValue;
    PBDateTime wk_fin_date = PBDateTime.DefaultValue;
    PBDateTime wk_fin_time = PBDateTime.DefaultValue;
    PBDateTime start_date = PBDateTime.DefaultValue;
    PBDateTime outcome_time = PBDateTime.DefaultValue;
    PBDateTime outcome_date = PBDateTime.DefaultValue;
    PBDate todaydate = PBDate.DefaultValue;
    // Each call creates a new instance, fills it field by field at the end and returns it.
    c__st_rs_req_final st_final = (c__st_rs_req_final) ( (IPBSession) PBSessionBase.GetCurrentSession () ).CreateInstance ( typeof ( c__st_rs_req_final ) );
    DBCursor ds_resp_days = null;
    req_id = a_req_id;
    // The timestamp is taken once at entry. It becomes the returned finish time when any row is
    // not final.
    fin_time = PBSystemFunctions.DateTime ( PBSystemFunctions.Today (), PBSystemFunctions.Now () );
    todaydate = PBSystemFunctions.Today ();
    // Null means no counted row has been seen yet, so the first counted row in the loop seeds both
    // values.
    wk_fin_date.SetNull ();
    wk_fin_time.SetNull ();
    // These two hold the flag values "Y" and "N" and are compared against and copied into the
    // status flags throughout.
    finalised = new PBString ( "Y" );
    record_final = new PBString ( "N" );
    // This runs before anything else, because the loop and the week split below read ii_hrs_a_day
    // and il_days_per_week, which this method never sets itself.
    this.uf_load_day_work ();
    wk_oride_ind = a_oride_ind;
    // il_wk_hrs becomes the hours-per-week divisor for both week splits below.
    this.il_wk_hrs = (PBLong) ( a_wk_hrs );
    this.il_wk_mins = (PBLong) ( a_wk_mins );

    IPBValue[] binds = new IPBValue[] { req_id };
    DBOutputVarInfo[] outinfo = new DBOutputVarInfo[5];
    for ( int idx = 0; idx < outinfo.Length; idx++ ) {
      outinfo[idx] = new DBOutputVarInfo ( false );
    }
    IPBValue[] values = new IPBValue[] { wk_service, wk_request, wk_function, start_date, finish_date };
    // Loads the request's codes. booked_time becomes start_date and request_time becomes
    // finish_date, which is the base for both deadline calculations.
    PBSQL.Select ( PBSession.CurrentSession.rtthis,
        new DBStatement ( new DBStatement ( new string[] {
          "select service_code,request_code,function_code,booked_time,request_time     from sr_requests    where request_id = ",
          " " }, binds ), outinfo ),
        binds, values,
        new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime },
        c__traveller.GetCurrentApplication ().sqlca );
    wk_service = (PBString) values[0];
    wk_request = (PBString) values[1];
    wk_function = (PBString) values[2];
    start_date = (PBDateTime) values[3];
    finish_date = (PBDateTime) values[4];

    // A null function code is turned into an empty string, so the comparison below and the
    // cursor's function_code bind both get a value.
    if ( PBSystemFunctions.IsNull ( wk_function ) ) {
      wk_function = new PBString ( "" );
    }

    // With a function code, its row supplies the calendar flags and normal response values and
    // also replaces wk_oride_ind, so the database decides whether the request-type lookup below
    // runs. Without one, the caller's a_oride_ind stays in force.
    if ( wk_function != new PBString ( "" ) ) {
      binds = new IPBValue[] { wk_service, wk_request, wk_function };
      outinfo = new DBOutputVarInfo[10];
      for ( int idx = 0; idx < outinfo.Length; idx++ ) {
        outinfo[idx] = new DBOutputVarInfo ( false );
      }
      values = new IPBValue[] { wk_oride_ind, wk_incsat, wk_incsun, wk_inchols, wk_incshols, wk_calcode, wk_wdind, normresp, normhours, normmins };
      PBSQL.Select ( PBSession.CurrentSession.rtthis,
          new DBStatement ( new DBStatement ( new string[] {
            "select oride_ind,include_sat,include_sun,include_hols,include_shols,cal_code,weekend_ind,   normal_response,normal_hours,normal_mins     from sr_request_fncts    where service_code = ",
            "    and request_code = ",
            "    and function_code = ",
            " " }, binds ), outinfo ),
          binds, values,
          new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.Int },
          c__traveller.GetCurrentApplication ().sqlca );
      wk_oride_ind = (PBString) values[0];
      wk_incsat = (PBString) values[1];
      wk_incsun = (PBString) values[2];
      wk_inchols = (PBString) values[3];
      wk_incshols = (PBString) values[4];
      wk_calcode = (PBString) values[5];
      wk_wdind = (PBString) values[6];
      normresp = (PBInt) values[7];
      normhours = (PBInt) values[8];
      normmins = (PBInt) values[9];
    }

    // Request-type settings are used when the override indicator is "N". wk_function is then
    // blanked, so the profile cursor matches rows with an empty function code.
    if ( wk_oride_ind == new PBString ( "N" ) ) {
      binds = new IPBValue[] { wk_service, wk_request };
      outinfo = new DBOutputVarInfo[9];
      for ( int idx = 0; idx < outinfo.Length; idx++ ) {
        outinfo[idx] = new DBOutputVarInfo ( false );
      }
      values = new IPBValue[] { wk_incsat, wk_incsun, wk_inchols, wk_incshols, wk_calcode, wk_wdind, normresp, normhours, normmins };
      PBSQL.Select ( PBSession.CurrentSession.rtthis,
          new DBStatement ( new DBStatement ( new string[] {
            "select include_sat,include_sun,include_hols,include_shols,cal_code,weekend_ind,   normal_response,normal_hours,normal_mins     from sr_request_types    where service_code = ",
            "    and request_code = ",
            " " }, binds ), outinfo ),
          binds, values,
          new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.Int },
          c__traveller.GetCurrentApplication ().sqlca );
      wk_incsat = (PBString) values[0];
      wk_incsun = (PBString) values[1];
      wk_inchols = (PBString) values[2];
      wk_incshols = (PBString) values[3];
      wk_calcode = (PBString) values[4];
      wk_wdind = (PBString) values[5];
      normresp = (PBInt) values[6];
      normhours = (PBInt) values[7];
      normmins = (PBInt) values[8];
      wk_function = new PBString ( "" );
    }

    // Joins the profile rows for these codes to the request's assignments by position number,
    // giving a row for each profile position the request is assigned to.
    ds_resp_days = new DBCursor ( "__DBVARPrefix_c7", new string[] {
        "   select outcome_date,outcome_time,a.finalised_ind,a.in_time_ind,   a.escalated_ind,a.taken_hrs,a.over_hrs,a.under_hrs,rp.skip_time_taken,   rp.response_days,rp.response_hrs,rp.response_mins    from sr_req_profile rp,sr_assigned_to a,sr_requests r    where rp.service_code = ",
        "    and rp.request_code = ",
        "    and rp.function_code = ",
        "    and rp.position_no = a.position_no    and a.request_id = r.request_id    and r.request_id = ",
        " " },
        new IPBValue[] { wk_service, wk_request, wk_function, req_id },
        c__traveller.GetCurrentApplication ().sqlca );

    PBSQL.Open ( PBSession.CurrentSession.rtthis, ds_resp_days );
    fetch_rc = (PBLong) ( 0 );
    taken_total = (PBInt) ( 0 );
    over_total = (PBInt) ( 0 );
    under_total = (PBInt) ( 0 );
    // The flags start with all_final and in_time at "Y" and wk_profile at "N". Rows can only move
    // them the other way.
    all_final = finalised;
    in_time = finalised;
    wk_profile = record_final;
    while ( fetch_rc == (PBLong) ( 0 ) ) {
      IPBValue[] row = new IPBValue[] { outcome_date, outcome_time, wk_final, wk_intime, wk_escalate, taken_hrs, over_hrs, under_hrs, wk_skipind, resp_days, resp_hrs, resp_mins };
      outinfo = new DBOutputVarInfo[12];
      for ( int idx = 0; idx < outinfo.Length; idx++ ) {
        outinfo[idx] = new DBOutputVarInfo ( false );
      }
      PBSQL.Fetch ( PBSession.CurrentSession.rtthis, ds_resp_days,
          new DBStatement ( outinfo, DBFetchDirection.Next ),
          new PBDataType[] { PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.Int },
          row );
      outcome_date = (PBDateTime) row[0];
      outcome_time = (PBDateTime) row[1];
      wk_final = (PBString) row[2];
      wk_intime = (PBString) row[3];
      wk_escalate = (PBString) row[4];
      taken_hrs = (PBInt) row[5];
      over_hrs = (PBInt) row[6];
      under_hrs = (PBInt) row[7];
      wk_skipind = (PBString) row[8];
      resp_days = (PBInt) row[9];
      resp_hrs = (PBInt) row[10];
      resp_mins = (PBInt) row[11];
      // SQLCode is nonzero at the end of the rows or on an error. Either case ends the loop before
      // the fetched values are used.
      fetch_rc = c__traveller.GetCurrentApplication ().sqlca.SQLCode;
      if ( fetch_rc != (PBLong) ( 0 ) ) {
        break;
      }
      if ( wk_final == finalised & ( wk_skipind == new PBString ( "I" ) | wk_skipind == new PBString ( "R" ) ) ) {
        if ( PBSystemFunctions.IsNull ( wk_fin_date ) ) {
          wk_fin_date = outcome_date;
        }

        if ( PBSystemFunctions.IsNull ( wk_fin_time ) ) {
          wk_fin_time = outcome_time;
        }

        // Keeps the latest outcome. A later date replaces both date and time, an equal date
        // replaces the time when it is not earlier, and an earlier date changes nothing. For
        // example, rows at day 3 10:00, day 5 09:00 and day 5 14:00 end at day 5 14:00.
        if ( !( wk_fin_date > outcome_date ) ) {
          if ( wk_fin_date < outcome_date ) {
            wk_fin_date = outcome_date;
            wk_fin_time = outcome_time;
          } else if ( !( wk_fin_time > outcome_time ) ) {
            wk_fin_time = outcome_time;
          }
        }

        // One counted row that is not in time makes the whole request late, and one escalated row
        // marks the result escalated.
        if ( !( wk_intime == finalised ) ) {
          in_time = record_final;
        }

        if ( wk_escalate == finalised ) {
          wk_profile = finalised;
        }

        // Null hour columns count as zero, so the sums below stay non-null.
        if ( PBSystemFunctions.IsNull ( taken_hrs ) ) {
          taken_hrs = (PBInt) ( 0 );
        }

        if ( PBSystemFunctions.IsNull ( over_hrs ) ) {
          over_hrs = (PBInt) ( 0 );
        }

        if ( PBSystemFunctions.IsNull ( under_hrs ) ) {
          under_hrs = (PBInt) ( 0 );
        }

        if ( wk_skipind == new PBString ( "I" ) | wk_skipind == new PBString ( "R" ) ) {
          // used_hrs sums taken_hrs over the counted rows. The split after the loop divides it by
          // 60, so it is handled as minutes.
          used_hrs = (PBInt) ( (PBLong) ( used_hrs ) + (PBLong) ( taken_hrs ) );
          // Only R rows add to coderesp, the response allowance in minutes. For example, 30
          // minutes plus 2 hours gives 30 + 120 = 150.
          if ( wk_skipind == new PBString ( "R" ) ) {
            if ( resp_mins != (PBInt) ( 0 ) ) {
              coderesp = (PBInt) ( (PBLong) ( coderesp ) + (PBLong) ( resp_mins ) );
            }

            if ( resp_hrs != (PBInt) ( 0 ) ) {
              coderesp = (PBInt) ( (PBLong) ( coderesp ) + (PBLong) ( (PBInt) ( (PBLong) ( resp_hrs ) * (PBLong) ( (PBInt) ( 60 ) ) ) ) );
            }

            if ( resp_days != (PBInt) ( 0 ) ) {
              // DayNumber gives 1 for Sunday through 7 for Saturday and indexes ii_hrs_a_day by
              // the outcome's weekday. If that entry is 8, then 2 response days add 2 * 8 * 60 =
              // 960 minutes.
              day_no = PBSystemFunctions.DayNumber ( PBSystemFunctions.Date ( outcome_time ) );
              if ( day_no != (PBInt) ( 0 ) ) {
                hrs_day = (PBInt) ( ( (PBArray) this.ii_hrs_a_day )[(PBLong) ( day_no )] );
                resp_calc = (PBInt) ( (PBLong) ( resp_days ) * (PBLong) ( hrs_day ) );
                coderesp = (PBInt) ( (PBLong) ( coderesp ) + (PBLong) ( (PBInt) ( (PBLong) ( resp_calc ) * (PBLong) ( (PBInt) ( 60 ) ) ) ) );
              }
            }
          }
        }

        // taken_total copies the running used_hrs rather than adding taken_hrs again, while over
        // and under hours accumulate per counted row.
        taken_total = used_hrs;
        over_total = (PBInt) ( (PBLong) ( over_total ) + (PBLong) ( over_hrs ) );
        under_total = (PBInt) ( (PBLong) ( under_total ) + (PBLong) ( under_hrs ) );
      } else {
        all_final = record_final;
      }
    }

    // The cursor is closed once the fetch loop stops, whichever way it stopped.
    PBSQL.Close ( PBSession.CurrentSession.rtthis, ds_resp_days );
    // Splits the total into whole working weeks plus leftover hours. For example, 2700 minutes is
    // 45 hours; with il_wk_hrs at 40 that gives 1 week, 5 hours left, and il_days_per_week working
    // days. Integer conversion rounds, so a week count that rounds up is taken back by one.
    if ( used_hrs > (PBLong) ( (PBInt) ( 0 ) ) ) {
      wdhours = (PBInt) ( (PBDouble) ( used_hrs ) / (PBDouble) ( (PBInt) ( 60) ) );
      wk = (PBLong) ( (PBDouble) ( wdhours ) / (PBDouble) ( this.il_wk_hrs ) );
      if ( wk * this.il_wk_hrs > (PBLong) ( wdhours ) ) {
        wk = wk - (PBLong) ( 1 );
      }
      tot_days = wk * this.il_wk_hrs;
      rem_hrs = (PBLong) ( wdhours ) - tot_days;
      work_days = wk * this.il_days_per_week;
      // The working days and leftover hours are counted forward from finish_date with the calendar
      // flags found above. datetime1 is the bound that start_date must reach for the request to be
      // in time.
      datetime1 = c__f_rs_calc_resp_day.f_rs_calc_resp_day ( finish_date, (PBInt) ( work_days ), (PBInt) ( rem_hrs ), wk_incsat, wk_incsun, wk_inchols, wk_incshols, wk_calcode, wk_wdind );
    } else {
      // With no counted time, the booked time itself is the bound, so the first in-time test below
      // passes on that comparison.
      datetime1 = start_date;
    }

    // The allowance goes through the same week split, and then the normal response days and hours
    // are added; normmins is not added. For example, coderesp 960 gives 16 hours, and 16/40 rounds
    // to 0 weeks. That leaves 16 hours, so work_days is normresp and rem_hrs is 16 plus normhours.
    if ( coderesp != (PBInt) ( 0 ) ) {
      codehours = (PBInt) ( (PBDouble) ( coderesp ) / (PBDouble) ( (PBInt) ( 60) ) );
      wk = (PBLong) ( 0 );
      tot_days = (PBLong) ( 0 );
      rem_hrs = (PBLong) ( 0 );
      wk = (PBLong) ( (PBDouble) ( codehours ) / (PBDouble) ( this.il_wk_hrs ) );
      // For example, with 70 hours, 70/40 = 1.75 rounds to 2 weeks. Since 2 * 40 = 80 exceeds 70,
      // wk drops to 1 and 30 hours remain.
      if ( wk * this.il_wk_hrs > (PBLong) ( codehours ) ) {
        wk = wk - (PBLong) ( 1 );
      }
      tot_days = wk * this.il_wk_hrs;
      rem_hrs = (PBLong) ( codehours ) - tot_days;
      work_days = wk * this.il_days_per_week;
      work_days += (PBLong)( normresp );
      rem_hrs += (PBLong)( normhours );
      datetime2 = c__f_rs_calc_resp_day.f_rs_calc_resp_day ( finish_date, (PBInt) ( work_days ), (PBInt) ( rem_hrs ), wk_incsat, wk_incsun, wk_inchols, wk_incshols, wk_calcode, wk_wdind );
      // start_date moves forward to datetime2 only when datetime2 is not earlier, so it holds the
      // later of the booked time and the allowance deadline.
      if ( datetime2 >= start_date ) {
        start_date = datetime2;
      }
    }

    // Being in time needs three things: start_date at or after datetime1, every counted row in
    // time, and start_date at or after the latest finish time. Over hours are then cleared and the
    // allowance minutes join the under total. Otherwise in_time is "N" and the totals stay as
    // summed.
    if ( start_date >= datetime1 & in_time == new PBString ( "Y" ) ) {
      if ( start_date >= wk_fin_time ) {
        in_time = new PBString ( "Y" );
        over_total = (PBInt) ( 0 );
        under_total = (PBInt) ( (PBLong) ( under_total ) + (PBLong) ( coderesp ) );
      } else {
        in_time = new PBString ( "N" );
      }
    } else {
      in_time = new PBString ( "N" );
    }

    // An unfinished request reports midnight of today as its finish date and the timestamp taken
    // at entry as its finish time.
    if ( all_final == new PBString ( "N" ) ) {
      wk_fin_date = PBSystemFunctions.DateTime ( todaydate, PBSystemFunctions.Time ( new PBString ( "00:00:00" ) ) );
      wk_fin_time = fin_time;
    }

    // all_final, in_time and wk_profile are each "Y" or "N" here, and the hour totals widen from
    // PBInt to PBLong as they are stored.
    st_final.s_final = all_final;
    st_final.s_in_time = in_time;
    st_final.s_escalate = wk_profile;
    st_final.s_taken_hrs = (PBLong) ( taken_total );
    st_final.s_over_hrs = (PBLong) ( over_total );
    st_final.s_under_hrs = (PBLong) ( under_total );
    // The returned date fields are the latest finish date and time, or today's values for an
    // unfinished request.
    st_final.s_fin_date = wk_fin_date;
    st_final.s_fin_time = wk_fin_time;
    return st_final;
  }
}
