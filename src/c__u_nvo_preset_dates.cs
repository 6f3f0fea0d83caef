/*
 * Turns named date-range presets into from/to date pairs measured from today's date. A drop-down
 * list is filled with seventeen preset labels. A chosen label is encoded into a short code for
 * storage, and the code can be decoded back into its label. uf_calc_dates turns a code into two
 * dates written through its ref parameters. The label list, encoder, decoder and calculator are
 * kept in step: each label has a code and a decoder branch, and every code except "R" has a
 * calculator branch. No state is kept between calls; each method works only on its arguments and
 * the current date.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup("u_nvo_preset_dates", PBGroupType.NonVisualObject, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public partial class c__u_nvo_preset_dates : PBNonVisualObject
{
  #region Instance Definition
  /// <summary>
  /// Appends every preset label to the given list box and shows the first one, "Not Applied", as
  /// the current text. Always returns 0.
  /// </summary>
  [PBFunction("uf_pop_date_ddlb", PBModifier.Public, PBFunctionType.PBSubroutine)]
  public virtual PBInt uf_pop_date_ddlb_Sybase_PowerBuilder_Web_PBDropDownListBox<T0>(ref T0 a_ddlb) where T0 : Sybase.PowerBuilder.Web.PBDropDownListBox 
  {
    {
      PBUnboundedStringArray l_date_ddlb_values = new PBUnboundedStringArray();
      PBInt li_count = PBInt.DefaultValue;
      // Labels are in display order, which differs from the order of their codes in the encoder:
      // "Next Week" is third here but encodes to "W".
      l_date_ddlb_values.AssignFrom( new PBBoundedStringArray(new PBArray.ArrayBounds(new[] {1, 17}), new PBString[] { new PBString( "Not Applied" ), new PBString( "This Week" ), new PBString( "Last Week" ), new PBString( "Next Week" ), new PBString( "This Month" ), new PBString( "Last Month" ), new PBString( "Next Month" ), new PBString( "This Quarter" ), new PBString( "Last Quarter" ), new PBString( "Year To Date" ), new PBString( "This Reporting Year" ), new PBString( "Last Reporting Year" ), new PBString( "Next Fortnight" ), new PBString( "At runtime" ), new PBString( "This Financial Year" ), new PBString( "Last Financial Year" ), new PBString( "Past 13 Months" ) }) );
      li_count = new PBInt(1);
      // UpperBound is 17 here, so each label is added exactly once. The list is not cleared first,
      // so any items already in it stay ahead of these.
      while (li_count <= (PBInt)PBSystemFunctions.UpperBound((PBAny)(PBArray)l_date_ddlb_values))
      {
        a_ddlb.AddItem( (PBString)l_date_ddlb_values[(PBLong)li_count]);
        li_count += (short)1;
      }
      // The default text "Not Applied" encodes to "N", for which uf_calc_dates sets both dates to
      // null.
      a_ddlb.Text = (PBString)l_date_ddlb_values[(PBLong)new PBInt(1)];
      return new PBInt(0);
    }
  }

  /// <summary>
  /// Maps a label shown by uf_pop_date_ddlb to its storage code. The numeric codes run "1" to "12"
  /// and the forward-looking ranges use the letters "W", "F" and "M". Matching is by string
  /// equality against the same literals used in the list box.
  /// </summary>
  [PBFunction("uf_encode_date_preset", PBModifier.Public, PBFunctionType.PBSubroutine)]
  public virtual PBString uf_encode_date_preset( PBString a_range)
  {
    {
      PBString l_rtn = PBString.DefaultValue;
      if (a_range == new PBString("Not Applied"))
      {
        l_rtn = new PBString("N");
      }
      else if (a_range == new PBString("This Week"))
      {
        l_rtn = new PBString("1");
      }
      else if (a_range == new PBString("Last Week"))
      {
        l_rtn = new PBString("2");
      }
      else if (a_range == new PBString("This Month"))
      {
        l_rtn = new PBString("3");
      }
      else if (a_range == new PBString("Last Month"))
      {
        l_rtn = new PBString("4");
      }
      else if (a_range == new PBString("Year To Date"))
      {
        l_rtn = new PBString("5");
      }
      else if (a_range == new PBString("This Quarter"))
      {
        l_rtn = new PBString("6");
      }
      else if (a_range == new PBString("Last Quarter"))
      {
        l_rtn = new PBString("7");
      }
      else if (a_range == new PBString("This Reporting Year"))
      {
        l_rtn = new PBString("8");
      }
      else if (a_range == new PBString("Last Reporting Year"))
      {
        l_rtn = new PBString("9");
      }
      else if (a_range == new PBString("This Financial Year"))
      {
        l_rtn = new PBString("10");
      }
      else if (a_range == new PBString("Last Financial Year"))
      {
        l_rtn = new PBString("11");
      }
      else if (a_range == new PBString("Past 13 Months"))
      {
        l_rtn = new PBString("12");
      }
      else if (a_range == new PBString("At runtime"))
      {
        l_rtn = new PBString("R");
      }
      else if (a_range == new PBString("Next Week"))
      {
        l_rtn = new PBString("W");
      }
      else if (a_range == new PBString("Next Fortnight"))
      {
        l_rtn = new PBString("F");
      }
      else if (a_range == new PBString("Next Month"))
      {
        l_rtn = new PBString("M");
      }
      else
      {
        // Any text that matches no label falls back to "N", so an unrecognised label and "Not
        // Applied" store the same code and cannot be told apart afterwards.
        l_rtn = new PBString("N");
      }
      return l_rtn;
    }
  }

  /// <summary>
  /// Sets a_date_from and a_date_to for a preset code, measured from Today(). Month and year come
  /// from today, and ranges are built either by RelativeDate day offsets or by making
  /// day-month-year strings for Date(). Returns 0 in every case.
  /// </summary>
  [PBFunction("uf_calc_dates", PBModifier.Public, PBFunctionType.PBSubroutine)]
  public virtual PBInt uf_calc_dates( PBString a_range_code, ref PBDate a_date_from, ref PBDate a_date_to)
  {
    {
      PBDate l_today = PBDate.DefaultValue;
      PBLong l_year = PBLong.DefaultValue;
      PBLong l_month_nbr = PBLong.DefaultValue;
      PBLong l_day = PBLong.DefaultValue;
      PBLong l_offset = PBLong.DefaultValue;
      PBLong l_range_year = PBLong.DefaultValue;
      PBLong l_nrdays = PBLong.DefaultValue;
      PBString l_day_name = PBString.DefaultValue;
      PBUnboundedStringArray l_weekday_names = new PBUnboundedStringArray();
      PBInt li_count = PBInt.DefaultValue;
      // Monday comes first, so a name's index minus one is the number of days since Monday.
      l_weekday_names.AssignFrom( new PBBoundedStringArray(new PBArray.ArrayBounds(new[] {1, 7}), new PBString[] { new PBString( "Monday" ), new PBString( "Tuesday" ), new PBString( "Wednesday" ), new PBString( "Thursday" ), new PBString( "Friday" ), new PBString( "Saturday" ), new PBString( "Sunday" ) }) );
      l_today = PBSystemFunctions.Today();
      l_year = (PBLong)PBSystemFunctions.Year(l_today);
      l_month_nbr = (PBLong)PBSystemFunctions.Month(l_today);
      l_day = (PBLong)PBSystemFunctions.Day(l_today);
      // Weekday matching below depends on DayName returning one of these seven names. If it
      // returns none of them, the week loops end without touching either date.
      l_day_name = PBSystemFunctions.DayName(l_today);
      if (a_range_code == new PBString("1"))
      {
        li_count = new PBInt(1);
        while (li_count <= new PBInt(7))
        {
          if (l_day_name == (PBString)l_weekday_names[(PBLong)li_count])
          {
            // Offset is minus the days since Monday. On a Wednesday (index 3) the offset is -2, so
            // the range runs from Monday to today.
            l_offset = (PBLong)(((((PBLong)li_count) - (PBLong)new PBInt(1))) * (PBLong)new PBInt(-1));
            a_date_from = PBSystemFunctions.RelativeDate(l_today, (PBInt)l_offset);
            a_date_to = PBSystemFunctions.Today();
            break;
          }
          li_count += (short)1;
        }
      }
      else if (a_range_code == new PBString("2"))
      {
        li_count = new PBInt(1);
        while (li_count <= new PBInt(7))
        {
          if (l_day_name == (PBString)l_weekday_names[(PBLong)li_count])
          {
            // The end is the previous Sunday and the start is six days before that. On a Wednesday
            // (index 3) the end is today minus 3 and the start is today minus 9, the Monday of the
            // week before.
            l_offset = (PBLong)((PBLong)li_count * (PBLong)new PBInt(-1));
            a_date_to = PBSystemFunctions.RelativeDate(l_today, (PBInt)l_offset);
            l_offset = (PBLong)((PBLong)l_offset - (PBLong)new PBInt(6));
            a_date_from = PBSystemFunctions.RelativeDate(l_today, (PBInt)l_offset);
            break;
          }
          li_count += (short)1;
        }
      }
      else if (a_range_code == new PBString("W"))
      {
        // RelativeDate with 7 makes an inclusive span of eight calendar days, from today through
        // the same weekday next week.
        a_date_from = PBSystemFunctions.Today();
        a_date_to = PBSystemFunctions.RelativeDate(l_today, new PBInt(7));
      }
      else if (a_range_code == new PBString("F"))
      {
        a_date_from = PBSystemFunctions.Today();
        a_date_to = PBSystemFunctions.RelativeDate(l_today, new PBInt(14));
      }
      else if (a_range_code == new PBString("3"))
      {
        // Runs from the first of the current month to today. The date string is day-month-year
        // with the month unpadded.
        a_date_from = PBSystemFunctions.Date(new PBString("01-") + PBSystemFunctions.String((PBAny)l_month_nbr) + new PBString("-") + PBSystemFunctions.String((PBAny)l_year));
        a_date_to = PBSystemFunctions.Today();
      }
      else if (a_range_code == new PBString("4"))
      {
        // Steps back one month, wrapping January to December of the previous year.
        if (l_month_nbr > (PBLong)new PBInt(1))
        {
          l_month_nbr -= (PBLong)new PBInt(1);
          l_range_year = l_year;
        }
        else
        {
          l_month_nbr = (PBLong)new PBInt(12);
          l_range_year = (PBLong)(((PBLong)l_year) - (PBLong) new PBInt(1));
        }
        a_date_from = PBSystemFunctions.Date(new PBString("01-") + PBSystemFunctions.String((PBAny)l_month_nbr) + new PBString("-") + PBSystemFunctions.String((PBAny)l_range_year));
        // Going back by today's day-of-month lands on the last day of the previous month: on the
        // 15th, 15 days back is the final day of the month before.
        l_offset = (PBLong)(((PBLong)l_day) * (PBLong)new PBInt(-1));
        a_date_to = PBSystemFunctions.RelativeDate(l_today, (PBInt)l_offset);
      }
      else if (a_range_code == new PBString("M"))
      {
        // Steps forward one month, wrapping December to January of the next year.
        if (l_month_nbr >= (PBLong)new PBInt(1) & l_month_nbr != (PBLong)new PBInt(12))
        {
          l_month_nbr += (PBLong)new PBInt(1);
          l_range_year = l_year;
        }
        else
        {
          l_month_nbr = (PBLong)new PBInt(1);
          l_range_year = (PBLong)(((PBLong)l_year) + (PBLong) new PBInt(1));
        }
        // l_nrdays is the number of days added to the first of the month, so it is one less than
        // the month length. Adding 30 to the 1st of a 31-day month reaches the 31st.
        if (l_month_nbr == (PBLong)new PBInt(1) || l_month_nbr == (PBLong)new PBInt(3) || l_month_nbr == (PBLong)new PBInt(5) || l_month_nbr == (PBLong)new PBInt(7) || l_month_nbr == (PBLong)new PBInt(8) || l_month_nbr == (PBLong)new PBInt(10) || l_month_nbr == (PBLong)new PBInt(12))
        {
          l_nrdays = (PBLong)new PBInt(30);
        }
        else
        {
          if (l_month_nbr == (PBLong)new PBInt(4) || l_month_nbr == (PBLong)new PBInt(6) || l_month_nbr == (PBLong)new PBInt(9) || l_month_nbr == (PBLong)new PBInt(11))
          {
            l_nrdays = (PBLong)new PBInt(29);
          }
          else if (l_month_nbr == (PBLong)new PBInt(2))
          {
            // February's length is chosen only by whether the target year divides by 4, giving 28
            // added days (29 February) or 27 (28 February).
            if (PBSystemFunctions.Mod((PBDouble)l_range_year, (PBDouble)new PBInt(4)) == (PBDouble)new PBInt(0))
            {
              l_nrdays = (PBLong)new PBInt(28);
            }
            else
            {
              l_nrdays = (PBLong)new PBInt(27);
            }
          }
        }
        a_date_from = PBSystemFunctions.Date(new PBString("01-") + PBSystemFunctions.String((PBAny)l_month_nbr) + new PBString("-") + PBSystemFunctions.String((PBAny)l_range_year));
        a_date_to = PBSystemFunctions.RelativeDate(a_date_from, (PBInt)l_nrdays);
      }
      else if (a_range_code == new PBString("5"))
      {
        a_date_from = PBSystemFunctions.Date(new PBString("01-01-") + PBSystemFunctions.String((PBAny)l_year));
        a_date_to = PBSystemFunctions.Today();
      }
      else if (a_range_code == new PBString("6"))
      {
        // Calendar quarters: the start is the first of January, April, July or October of the
        // current year, and the end is today.
        if (l_month_nbr == (PBLong)new PBInt(1) || l_month_nbr == (PBLong)new PBInt(2) || l_month_nbr == (PBLong)new PBInt(3))
        {
          a_date_from = PBSystemFunctions.Date(new PBString("01-01-") + PBSystemFunctions.String((PBAny)l_year));
          a_date_to = PBSystemFunctions.Today();
        }
        else
        {
          if (l_month_nbr == (PBLong)new PBInt(4) || l_month_nbr == (PBLong)new PBInt(5) || l_month_nbr == (PBLong)new PBInt(6))
          {
            a_date_from = PBSystemFunctions.Date(new PBString("01-04-") + PBSystemFunctions.String((PBAny)l_year));
            a_date_to = PBSystemFunctions.Today();
          }
          else
          {
            if (l_month_nbr == (PBLong)new PBInt(7) || l_month_nbr == (PBLong)new PBInt(8) || l_month_nbr == (PBLong)new PBInt(9))
            {
              a_date_from = PBSystemFunctions.Date(new PBString("01-07-") + PBSystemFunctions.String((PBAny)l_year));
              a_date_to = PBSystemFunctions.Today();
            }
            else
            {
              if (l_month_nbr == (PBLong)new PBInt(10) || l_month_nbr == (PBLong)new PBInt(11) || l_month_nbr == (PBLong)new PBInt(12))
              {
                a_date_from = PBSystemFunctions.Date(new PBString("01-10-") + PBSystemFunctions.String((PBAny)l_year));
                a_date_to = PBSystemFunctions.Today();
              }
            }
          }
        }
      }
      else if (a_range_code == new PBString("7"))
      {
        // In January to March, the previous quarter is October to December of last year, so the
        // year is decremented before both dates are built.
        if (l_month_nbr == (PBLong)new PBInt(1) || l_month_nbr == (PBLong)new PBInt(2) || l_month_nbr == (PBLong)new PBInt(3))
        {
          l_year -= (PBLong)new PBInt(1);
          a_date_from = PBSystemFunctions.Date(new PBString("01-10-") + PBSystemFunctions.String((PBAny)l_year));
          a_date_to = PBSystemFunctions.Date(new PBString("31-12-") + PBSystemFunctions.String((PBAny)l_year));
        }
        else
        {
          if (l_month_nbr == (PBLong)new PBInt(4) || l_month_nbr == (PBLong)new PBInt(5) || l_month_nbr == (PBLong)new PBInt(6))
          {
            a_date_from = PBSystemFunctions.Date(new PBString("01-01-") + PBSystemFunctions.String((PBAny)l_year));
            a_date_to = PBSystemFunctions.Date(new PBString("31-03-") + PBSystemFunctions.String((PBAny)l_year));
          }
          else
          {
            if (l_month_nbr == (PBLong)new PBInt(7) || l_month_nbr == (PBLong)new PBInt(8) || l_month_nbr == (PBLong)new PBInt(9))
            {
              a_date_from = PBSystemFunctions.Date(new PBString("01-04-") + PBSystemFunctions.String((PBAny)l_year));
              a_date_to = PBSystemFunctions.Date(new PBString("30-06-") + PBSystemFunctions.String((PBAny)l_year));
            }
            else
            {
              if (l_month_nbr == (PBLong)new PBInt(10) || l_month_nbr == (PBLong)new PBInt(11) || l_month_nbr == (PBLong)new PBInt(12))
              {
                a_date_from = PBSystemFunctions.Date(new PBString("01-07-") + PBSystemFunctions.String((PBAny)l_year));
                a_date_to = PBSystemFunctions.Date(new PBString("30-09-") + PBSystemFunctions.String((PBAny)l_year));
              }
            }
          }
        }
      }
      else if (a_range_code == new PBString("8"))
      {
        // This reporting year starts on 1 April. In January to March, today belongs to the year
        // that began the previous April.
        if (((PBLong)l_month_nbr) <= (PBLong)new PBInt(3))
        {
          l_year -= (PBLong)new PBInt(1);
        }
        a_date_from = PBSystemFunctions.Date(new PBString("01-04-") + PBSystemFunctions.String((PBAny)l_year));
        a_date_to = PBSystemFunctions.Today();
      }
      else if (a_range_code == new PBString("9"))
      {
        // Last reporting year ends on 31 March of the following year. In March the start year goes
        // back two, giving 1 April two years ago through 31 March of last year. In May it goes
        // back one.
        if (((PBLong)l_month_nbr) <= (PBLong)new PBInt(3))
        {
          l_year -= (PBLong)new PBInt(2);
        }
        else
        {
          l_year -= (PBLong)new PBInt(1);
        }
        a_date_from = PBSystemFunctions.Date(new PBString("01-04-") + PBSystemFunctions.String((PBAny)l_year));
        a_date_to = PBSystemFunctions.Date(new PBString("31-03-") + PBSystemFunctions.String((PBAny)(((PBLong)l_year) + (PBLong) new PBInt(1))));
      }
      else if (a_range_code == new PBString("10"))
      {
        // This financial year starts on 1 July. In January to June, that start falls in the
        // previous calendar year.
        if (((PBLong)l_month_nbr) <= (PBLong)new PBInt(6))
        {
          l_year -= (PBLong)new PBInt(1);
        }
        a_date_from = PBSystemFunctions.Date(new PBString("01-07-") + PBSystemFunctions.String((PBAny)l_year));
        a_date_to = PBSystemFunctions.Today();
      }
      else if (a_range_code == new PBString("11"))
      {
        // Same pattern as the last reporting year, shifted to a 1 July start and a 30 June end.
        if (((PBLong)l_month_nbr) <= (PBLong)new PBInt(6))
        {
          l_year -= (PBLong)new PBInt(2);
        }
        else
        {
          l_year -= (PBLong)new PBInt(1);
        }
        a_date_from = PBSystemFunctions.Date(new PBString("01-07-") + PBSystemFunctions.String((PBAny)l_year));
        a_date_to = PBSystemFunctions.Date(new PBString("30-06-") + PBSystemFunctions.String((PBAny)(((PBLong)l_year) + (PBLong) new PBInt(1))));
      }
      else if (a_range_code == new PBString("12"))
      {
        // The range runs from the first of the current month one year ago to the last day of the
        // current month this year. If today is in March, it covers the March of last year through
        // the March of this year: thirteen months with both ends included.
        l_range_year = (PBLong)(((PBLong)l_year) - (PBLong) new PBInt(1));
        a_date_from = PBSystemFunctions.Date(new PBString("01-") + PBSystemFunctions.String((PBAny)l_month_nbr) + new PBString("-") + PBSystemFunctions.String((PBAny)l_range_year));
        if (l_month_nbr == (PBLong)new PBInt(1) || l_month_nbr == (PBLong)new PBInt(3) || l_month_nbr == (PBLong)new PBInt(5) || l_month_nbr == (PBLong)new PBInt(7) || l_month_nbr == (PBLong)new PBInt(8) || l_month_nbr == (PBLong)new PBInt(10) || l_month_nbr == (PBLong)new PBInt(12))
        {
          l_nrdays = (PBLong)new PBInt(31);
        }
        else
        {
          if (l_month_nbr == (PBLong)new PBInt(4) || l_month_nbr == (PBLong)new PBInt(6) || l_month_nbr == (PBLong)new PBInt(9) || l_month_nbr == (PBLong)new PBInt(11))
          {
            l_nrdays = (PBLong)new PBInt(30);
          }
          else if (l_month_nbr == (PBLong)new PBInt(2))
          {
            // Here l_nrdays is the actual last day of the month, not an offset. The divide-by-4
            // check uses the current year because the end date falls in that year.
            if (PBSystemFunctions.Mod((PBDouble)l_year, (PBDouble)new PBInt(4)) == (PBDouble)new PBInt(0))
            {
              l_nrdays = (PBLong)new PBInt(29);
            }
            else
            {
              l_nrdays = (PBLong)new PBInt(28);
            }
          }
        }
        // The end date is built directly from day, month and year text rather than with
        // RelativeDate.
        a_date_to = PBSystemFunctions.Date(PBSystemFunctions.String((PBAny)l_nrdays) + new PBString("-") + PBSystemFunctions.String((PBAny)l_month_nbr) + new PBString("-") + PBSystemFunctions.String((PBAny)l_year));
      }
      else if (a_range_code == new PBString("N"))
      {
        // Both outputs become null for "Not Applied". Codes with no branch, such as "R", leave the
        // caller's dates as they were.
        l_today.SetNull();
        a_date_from = l_today;
        a_date_to = l_today;
      }
      return new PBInt(0);
    }
  }

  /// <summary>
  /// Inverse of uf_encode_date_preset: maps each storage code back to the label used in the
  /// drop-down list.
  /// </summary>
  [PBFunction("uf_decode_date_preset", PBModifier.Public, PBFunctionType.PBSubroutine)]
  public virtual PBString uf_decode_date_preset( PBString a_code)
  {
    {
      PBString l_range = PBString.DefaultValue;
      if (a_code == new PBString("N"))
      {
        l_range = new PBString("Not Applied");
      }
      else if (a_code == new PBString("1"))
      {
        l_range = new PBString("This Week");
      }
      else if (a_code == new PBString("2"))
      {
        l_range = new PBString("Last Week");
      }
      else if (a_code == new PBString("3"))
      {
        l_range = new PBString("This Month");
      }
      else if (a_code == new PBString("4"))
      {
        l_range = new PBString("Last Month");
      }
      else if (a_code == new PBString("5"))
      {
        l_range = new PBString("Year To Date");
      }
      else if (a_code == new PBString("6"))
      {
        l_range = new PBString("This Quarter");
      }
      else if (a_code == new PBString("7"))
      {
        l_range = new PBString("Last Quarter");
      }
      else if (a_code == new PBString("8"))
      {
        l_range = new PBString("This Reporting Year");
      }
      else if (a_code == new PBString("9"))
      {
        l_range = new PBString("Last Reporting Year");
      }
      else if (a_code == new PBString("10"))
      {
        l_range = new PBString("This Financial Year");
      }
      else if (a_code == new PBString("11"))
      {
        l_range = new PBString("Last Financial Year");
      }
      else if (a_code == new PBString("12"))
      {
        l_range = new PBString("Past 13 Months");
      }
      else if (a_code == new PBString("R"))
      {
        l_range = new PBString("At runtime");
      }
      else if (a_code == new PBString("W"))
      {
        l_range = new PBString("Next Week");
      }
      else if (a_code == new PBString("F"))
      {
        l_range = new PBString("Next Fortnight");
      }
      else if (a_code == new PBString("M"))
      {
        l_range = new PBString("Next Month");
      }
      else
      {
        // Unrecognised codes return "Unknown", which is not one of the list labels and would
        // encode back to "N".
        l_range = new PBString("Unknown");
      }
      return l_range;
    }
  }

  /// <summary>
  /// Creates the object and runs _init.
  /// </summary>
  public c__u_nvo_preset_dates()
    : base()
  {
    _init();
  }
  #region Events
  /// <summary>
  /// Runs the base creation first and then fires the constructor event, so constructor handlers see
  /// a fully created object.
  /// </summary>
  [PBEvent("create")]
  public override void create()
  {
    base.create();
    this.TriggerEvent( new PBString("constructor"));
  }

  /// <summary>
  /// Fires the destructor event before the base teardown runs, so handlers still run on a live
  /// object.
  /// </summary>
  [PBEvent("destroy")]
  public override void destroy()
  {
    this.TriggerEvent( new PBString("destructor"));
    base.destroy();
  }

  #endregion

  #endregion
  #region Reflection Helpers
  /// <summary>
  /// Converts a PBAny into this type. It handles either an unbounded any-array holding member
  /// values or a value that already is an instance.
  /// </summary>
  public static explicit operator c__u_nvo_preset_dates(PBAny v)
  {
	if (v.Value is PBUnboundedAnyArray)
	{
		PBUnboundedAnyArray av = (PBUnboundedAnyArray)v.Value;
		c__u_nvo_preset_dates val = new c__u_nvo_preset_dates();
		// A new instance is filled from the array. The result is used only when
		// FromUnboundedAnyArray returns a positive count; otherwise the conversion yields null.
		if (val.FromUnboundedAnyArray(av) > 0)
		{
			return val;
		}
		return null;
	}
	// A direct cast: a value of any other type raises InvalidCastException.
	return (c__u_nvo_preset_dates)v.Value;
  }
  #endregion
}
