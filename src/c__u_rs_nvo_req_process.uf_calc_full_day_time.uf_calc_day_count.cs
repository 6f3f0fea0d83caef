/*
 * Builds il_day_cnt, a tally of working days between idt_assign and idt_ocome, indexed by day
 * number from 1 (Sunday) to 7 (Saturday). With no calendar code, uf_calc_full_day_time asks
 * uf_calc_day_count, once for each included weekday, how often that weekday falls strictly between
 * the two dates, then subtracts holidays and special days read from sr_special_dates. With a
 * calendar code, it instead walks the sr_cal_dates rows for that code and tallies each row's
 * weekday. The instance fields must be set before the call, and il_day_cnt is not cleared here, so
 * skipped or incremented slots keep or build on their earlier values.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("u_rs_nvo_req_process", PBGroupType.Application, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
  
  
  /// <summary>
  /// Returns nothing and writes its results only into il_day_cnt; the fetch loops read
  /// sqlca.SQLCode to know when to stop.
  /// </summary>
  [PBFunction("uf_calc_full_day_time", PBModifier.Public, PBFunctionType.Function)]
  public virtual void uf_calc_full_day_time ()
  {
    PBLong l_ret = PBLong.DefaultValue;
    PBLong l_cnt = PBLong.DefaultValue;
    PBLong l_day_cnt = PBLong.DefaultValue;
    PBInt l_days = PBInt.DefaultValue;
    PBInt l_day_no = PBInt.DefaultValue;
    PBString l_day_type = PBString.DefaultValue;
    PBDate l_xd = PBDate.DefaultValue;
    PBDate l_from = PBDate.DefaultValue;
    PBDate l_to = PBDate.DefaultValue;
    PBTime l_tm = PBTime.DefaultValue;
    PBDateTime l_dt = PBDateTime.DefaultValue;
    PBDateTime l_dt1 = PBDateTime.DefaultValue;
    PBDateTime l_dt2 = PBDateTime.DefaultValue;
    PBDateTime l_dtm = PBDateTime.DefaultValue;
    PBDateTime l_dtr = PBDateTime.DefaultValue;
    DBCursor d_c_der_detail = null;
    DBCursor d_c_hol_detail = null;
    
    if ((PBExpression.Comparison(istr_cal_code, "", PBRelationalOperator.EqualTo))) // WHEN TRUE
    {
      // Only normal days are going  to count here
      l_xd = PBSystemFunctions.Date((PBAny) idt_assign);
      // The range runs from the day after idt_assign to the day before idt_ocome, both inclusive.
      // If the two fall on the same or consecutive days, l_to lands before l_from and every count
      // comes out 0.
      l_from = PBSystemFunctions.RelativeDate(l_xd, new PBInt(1));
      l_xd = PBSystemFunctions.Date((PBAny) idt_ocome);
      l_to = PBSystemFunctions.RelativeDate(l_xd, new PBInt(-1));
      
      l_days = new PBInt(0);
      while ((PBExpression.Comparison(l_days, new PBInt(7), PBRelationalOperator.LessThan)))
      {
        // Incrementing before use makes the loop visit day numbers 1 through 7.
        l_days = (PBInt) ((PBLong) l_days + (PBLong) new PBInt(1));
        // Sunday (1) is skipped only when istr_inc_sun is exactly "N", and Saturday (7) only when
        // istr_inc_sat is; a skipped slot is not written at all.
        if ((!((PBExpression.Comparison(l_days, new PBInt(1), PBRelationalOperator.EqualTo)) & (PBExpression.Comparison(istr_inc_sun, "N", PBRelationalOperator.EqualTo))) && !((PBExpression.Comparison(l_days, new PBInt(7), PBRelationalOperator.EqualTo)) & (PBExpression.Comparison(istr_inc_sat, "N", PBRelationalOperator.EqualTo)))))
        {
          l_day_cnt = uf_calc_day_count(l_days, l_from, l_to);
          ((PBArray)il_day_cnt)[(PBLong) l_days] = (object) l_day_cnt;
        }
      }
    } // End if 
    else
    {
      // Use the calendar code specified.
      l_xd = PBSystemFunctions.Date((PBAny) idt_assign);
      // Turning the dates back into DateTime values gives midnight, so here the range covers the
      // assign day through the outcome day, both included, unlike the no-calendar branch.
      l_dt1 = PBSystemFunctions.DateTime((PBAny) l_xd);
      l_xd = PBSystemFunctions.Date((PBAny) idt_ocome);
      l_dt2 = PBSystemFunctions.DateTime((PBAny) l_xd);
      l_cnt = new PBLong(0);
      IPBValue[] l_cnt_ref = new IPBValue[] {l_cnt};
      
      // The row count is taken first and bounds the fetch loop below.
      PBSQL.Select(PBSession.CurrentSession.rtthis, 
        new DBStatement(
          new DBStatement(
            new string[] {"select Count (*)    from sr_cal_dates    where cal_code = ", "    and cal_date >= ", "    and cal_date <= ", " "}, 
            new IPBValue[] {istr_cal_code, l_dt1, l_dt2}), 
          new DBOutputVarInfo[] {new DBOutputVarInfo(false)}
        ), 
        new IPBValue[] {istr_cal_code, l_dt1, l_dt2}, 
        l_cnt_ref, 
        new PBDataType[] {PBDataType.BIGINT}, 
        c__traveller.GetCurrentApplication().sqlca);
      // Select writes its output into l_cnt_ref, so the count must be read back from there.
      l_cnt = (PBLong) l_cnt_ref[0];
      
      d_c_der_detail = new DBCursor( "__DBVARPrefix_c6", 
        new string[] {"   select cal_date    from sr_cal_dates    where cal_code = ", "    and cal_date >= ", "    and cal_date <= ", "    order by cal_date asc "}, 
        new IPBValue[] {istr_cal_code, l_dt1, l_dt2}, 
        c__traveller.GetCurrentApplication().sqlca);
      if ((d_c_der_detail == null))
      {
        d_c_der_detail = new DBCursor( "__DBVARPrefix_c6", 
          new string[] {"   select cal_date    from sr_cal_dates    where cal_code = ", "    and cal_date >= ", "    and cal_date <= ", "    order by cal_date asc "}, 
          new IPBValue[] {istr_cal_code, l_dt1, l_dt2}, 
          c__traveller.GetCurrentApplication().sqlca);
      }
      PBSQL.Open(PBSession.CurrentSession.rtthis, d_c_der_detail);
      
      l_day_cnt = new PBLong(0);
      // Here l_day_cnt is a count of fetched rows, not a weekday tally.
      while ((PBExpression.Comparison(l_day_cnt, l_cnt, PBRelationalOperator.LessThan)))
      {
        IPBValue[] l_dt_ref = new IPBValue[] {l_dt};
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration) d_c_der_detail, new DBStatement(
          new DBOutputVarInfo[] {new DBOutputVarInfo(false)}
          ,
          DBFetchDirection.Next
          ), 
          new PBDataType[] {PBDataType.DATETIME}, 
          l_dt_ref);
        l_dt =  (PBDateTime) l_dt_ref[0];
        
        l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Any non-zero SQLCode, whether end of rows or an error, sets the counter to l_cnt so the
        // loop ends.
        if ((PBExpression.Comparison(l_ret, new PBInt(0), PBRelationalOperator.NotEqualTo))) // WHEN TRUE
        {
          l_day_cnt = l_cnt;
        }
        else
        {
          l_xd = PBSystemFunctions.Date((PBAny) l_dt);
          l_tm = PBSystemFunctions.Time((PBAny) l_dt);
          l_day_no = PBSystemFunctions.DayNumber( l_xd);
          // A null cal_date gives a null day number and is not tallied, though it still uses up
          // one of the l_cnt fetches.
          if (!(PBSystemFunctions.IsNull((PBAny) l_day_no)))
          {
            // The same weekend rule as the other branch applies, but each row adds one to whatever
            // the slot already holds.
            if (!((PBExpression.Comparison(l_day_no, new PBInt(1), PBRelationalOperator.EqualTo)) & (PBExpression.Comparison(istr_inc_sun, "N", PBRelationalOperator.EqualTo))) && !((PBExpression.Comparison(l_day_no, new PBInt(7), PBRelationalOperator.EqualTo)) & (PBExpression.Comparison(istr_inc_sat, "N", PBRelationalOperator.EqualTo))))
            {
              ((PBArray)il_day_cnt)[(PBLong) l_day_no] = (object) ((PBLong) ((PBArray)il_day_cnt)[(PBLong) l_day_no] + (PBLong) new PBInt(1));
            }
          }
          l_day_cnt = (PBLong) ((PBLong) l_day_cnt + (PBLong) new PBInt(1));
        } // End if 
      } // End while 
      PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration) d_c_der_detail);
    } // End if 
    
    // Holidays and special days are subtracted only in the no-calendar branch; with a calendar
    // code the sr_cal_dates rows are taken as they are.
    if ((PBExpression.Comparison(istr_cal_code, "", PBRelationalOperator.EqualTo))) // WHEN TRUE
    {
      // The special-date range reuses l_from and l_to, so it matches the range counted above.
      l_dtm = PBSystemFunctions.DateTime((PBAny) l_from);
      l_dtr = PBSystemFunctions.DateTime((PBAny) l_to);
      d_c_hol_detail = new DBCursor( "__DBVARPrefix_c8", 
        new string[] {"   select special_date,date_type,from_time,to_time    from sr_special_dates    where special_date >= ", "    and special_date <= ", "    and (date_type = 'H' or date_type = 'S')"}, 
        new IPBValue[] {l_dtm, l_dtr}, 
        c__traveller.GetCurrentApplication().sqlca);
      if ((d_c_hol_detail == null))
      {
        d_c_hol_detail = new DBCursor( "__DBVARPrefix_c8", 
          new string[] {"   select special_date,date_type,from_time,to_time    from sr_special_dates    where special_date >= ", "    and special_date <= ", "    and (date_type = 'H' or date_type = 'S')"}, 
          new IPBValue[] {l_dtm, l_dtr}, 
          c__traveller.GetCurrentApplication().sqlca);
      }
      PBSQL.Open(PBSession.CurrentSession.rtthis, d_c_hol_detail);
      
      // Starting at 0 lets the loop run until a fetch returns a non-zero SQLCode.
      l_ret = new PBLong(0);
      while ((PBExpression.Comparison(l_ret, new PBInt(0), PBRelationalOperator.EqualTo)))
      {
        IPBValue[] l_hol_ref = new IPBValue[] {l_dt, l_day_type, l_dtm, l_dtr};
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration) d_c_hol_detail, new DBStatement(
          new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}
          ,
          DBFetchDirection.Next
          ), 
          new PBDataType[] {PBDataType.DATETIME, PBDataType.CHAR, PBDataType.DATETIME, PBDataType.DATETIME}, 
          l_hol_ref);
        l_dt =  (PBDateTime) l_hol_ref[0];
        l_day_type =  (PBString) l_hol_ref[1];
        l_dtm =  (PBDateTime) l_hol_ref[2];
        l_dtr =  (PBDateTime) l_hol_ref[3];
        
        l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((PBExpression.Comparison(l_ret, new PBInt(0), PBRelationalOperator.EqualTo))) // WHEN TRUE
        {
          l_xd = PBSystemFunctions.Date((PBAny) l_dt);
          l_day_no = PBSystemFunctions.DayNumber(l_xd);
          // An 'H' row subtracts only when istr_inc_hol is "N", and an 'S' row only when
          // istr_inc_shol is "N". Each matching row lowers its weekday's slot by one; for example,
          // a holiday on a Monday takes il_day_cnt[2] from 4 to 3.
          if (PBSystemFunctions.IsNull((PBAny) l_day_no) == false && ((PBExpression.Comparison(l_day_type, "H", PBRelationalOperator.EqualTo)) & (PBExpression.Comparison(istr_inc_hol, "N", PBRelationalOperator.EqualTo)) || (PBExpression.Comparison(l_day_type, "S", PBRelationalOperator.EqualTo)) & (PBExpression.Comparison(istr_inc_shol, "N", PBRelationalOperator.EqualTo))))
          {
            ((PBArray)il_day_cnt)[(PBLong) l_day_no] = (object) ((PBLong) ((PBArray)il_day_cnt)[(PBLong) l_day_no] - (PBLong) new PBInt(1));
          }
        } // End if 
      } // End while 
      PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration) d_c_hol_detail);
    } // End if 
  }
  
  /// <summary>
  /// Returns how many times weekday a_day_no falls in the inclusive range a_from to a_to; a range
  /// that ends before it starts yields 0.
  /// </summary>
  [PBFunction("uf_calc_day_count", PBModifier.Public, PBFunctionType.Function)]
  public virtual PBLong uf_calc_day_count (PBInt a_day_no, PBDate a_from, PBDate a_to)
  {
    PBLong l_ret = PBLong.DefaultValue;
    PBLong l_day_count1 = PBLong.DefaultValue;
    PBLong l_days = PBLong.DefaultValue;
    PBLong l_no1 = PBLong.DefaultValue;
    PBLong l_no2 = PBLong.DefaultValue;
    PBLong l_date1 = PBLong.DefaultValue;
    PBLong l_date2 = PBLong.DefaultValue;
    PBLong l_st_date = PBLong.DefaultValue;
    PBLong l_st_day = PBLong.DefaultValue;
    PBLong l_full_days = PBLong.DefaultValue;
    PBInt l_day_no = PBInt.DefaultValue;
    PBDate l_from = PBDate.DefaultValue;
    PBDate l_to = PBDate.DefaultValue;
    
    l_day_no = a_day_no;
    
    l_from = a_from;
    l_to = a_to;
    l_no1 = (PBLong) l_day_no;
    // l_days is the span in days, so a range of one single day gives 0.
    l_days = PBSystemFunctions.DaysAfter(l_from, l_to);
    l_no2 =  (PBLong) PBSystemFunctions.DayNumber(l_from);
    l_date2 =  (PBLong) PBSystemFunctions.DayNumber(l_to);
    // l_st_day is how many days after l_from the first wanted weekday falls, kept between 0 and 6.
    // For example, with l_from on a Wednesday (4), a wanted Monday (2) gives 7 + 2 - 4 = 5, and a
    // wanted Friday (6) gives 9, which is then reduced to 2.
    if ((PBExpression.Comparison(l_no1, l_no2, PBRelationalOperator.EqualTo))) // WHEN TRUE
    {
      l_st_day = (PBLong) new PBInt(0);
    }
    else
    {
      l_st_day = (PBLong) new PBInt(7) + l_no1 - l_no2;
    } // End if 
    if ((PBExpression.Comparison(l_st_day, new PBInt(7), PBRelationalOperator.GreaterThan)))
    {
      l_st_day -= (PBLong) new PBInt(7);
    }
    // In short ranges the weekday is counted once, or twice when its second occurrence also fits.
    // It counts when its first occurrence is no later than l_days after the start.
    if ((PBExpression.Comparison(l_days, new PBInt(8), PBRelationalOperator.LessThan))) // WHEN TRUE
    {
      if ((PBExpression.Comparison(l_st_day, l_days, PBRelationalOperator.NotGreaterThan))) // WHEN TRUE
      {
        l_ret = (PBLong) new PBInt(1);
        // For example, Wednesday to the next Wednesday gives l_days 7; for Wednesday l_st_day is
        // 0, so both 0 and 7 fit and the result is 2.
        if ((PBExpression.Comparison(l_st_day + (PBLong) new PBInt(7), l_days, PBRelationalOperator.NotGreaterThan)))
        {
          l_ret = (PBLong) new PBInt(2);
        }
      }
      else
      {
        l_ret = (PBLong) new PBInt(0);
      }
      return l_ret;
    }
    else
    {
      // Occurrences fall at l_st_day, l_st_day + 7, and so on, so the count up to l_days is 1 +
      // (l_days - l_st_day) / 7, rounded down. The check below lowers the converted value by one
      // when its last occurrence would land beyond l_days. For example, l_days 18 and l_st_day 5
      // give 2.86; if that becomes 3, then 14 > 13 lowers it to 2, for occurrences at 5 and 12.
      l_full_days =  (PBLong) ((PBDouble) new PBInt(1) + ((PBDouble)((PBDouble)l_days - (PBDouble)l_st_day)/(PBDouble)new PBInt(7)));
      if ((PBExpression.Comparison((l_full_days - (PBLong) new PBInt(1))*(PBLong) new PBInt(7), l_days - l_st_day, PBRelationalOperator.GreaterThan)))
      {
        l_full_days -= (PBLong) new PBInt(1);
      }
      l_day_count1 = (PBLong) new PBInt(0);
      // l_ret becomes the number of days from the last counted occurrence to l_to, less one; in
      // the example above this is 18 - 5 - 7 - 1 = 5.
      l_ret = l_days - l_st_day - (l_full_days - (PBLong) new PBInt(1))*(PBLong) new PBInt(7)- (PBLong) new PBInt(1);
      if ((PBExpression.Comparison(l_ret, new PBInt(0), PBRelationalOperator.GreaterThan))) // WHEN TRUE
      {
        // Find the remainder day number which would then tell of how many
        // remaining days it would based on the dates.
        l_date1 =  (PBLong) PBSystemFunctions.DayNumber(PBSystemFunctions.RelativeDate(l_to, (PBInt) (-l_ret)));
        // l_date1 is the weekday of the day after the last counted occurrence, and l_date2 is the
        // weekday of l_to. Each of the three tests sets l_day_count1 to 1 when the wanted weekday,
        // l_date1 and l_date2 stand in one particular order of day numbers.
        if ((PBExpression.Comparison(l_no1, l_date1, PBRelationalOperator.NotLessThan)) & (PBExpression.Comparison(l_date1, l_date2, PBRelationalOperator.NotLessThan)) & (PBExpression.Comparison(l_no1, l_date2, PBRelationalOperator.NotLessThan))) // WHEN TRUE
        {
          l_day_count1 = (PBLong) new PBInt(1);
        } // End if 
        if ((PBExpression.Comparison(l_no1, l_date1, PBRelationalOperator.NotLessThan)) & (PBExpression.Comparison(l_date1, l_date2, PBRelationalOperator.NotGreaterThan)) & (PBExpression.Comparison(l_no1, l_date2, PBRelationalOperator.NotGreaterThan))) // WHEN TRUE
        {
          l_day_count1 = (PBLong) new PBInt(1);
        }
        else
        {
          if ((PBExpression.Comparison(l_no1, l_date1, PBRelationalOperator.NotGreaterThan)) & (PBExpression.Comparison(l_date1, l_date2, PBRelationalOperator.NotLessThan)) & (PBExpression.Comparison(l_no1, l_date2, PBRelationalOperator.NotGreaterThan))) // WHEN TRUE
          {
            l_day_count1 = (PBLong) new PBInt(1);
          } // End if 
        } // End if 
      } // End if 
      // The result adds l_day_count1, which stays 0 unless one of those tests matched.
      l_ret = l_full_days + l_day_count1;
    } // End if 
    return l_ret;
  }
}
