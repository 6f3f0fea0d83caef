/*
 * Both methods pull a numeric house number out of free-text address strings with PowerBuilder
 * string functions. Each one tries separators in a fixed order and moves on whenever a candidate
 * fails IsNumber. of_strip_house_no looks after a "/", then before a "-", then drops one trailing
 * character, and it falls back to the whole input when the last candidate is not numeric.
 * of_get_house_no first skips past a unit-type keyword, then tries "/", "-", a space and a
 * trailing character, and it returns "" when nothing numeric turns up. The two methods share no
 * state.
 */
using Sybase.PowerBuilder;



  [PBGroup("nvo_name_search", PBGroupType.NonVisualObject, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
  public partial class c__nvo_name_search: PBNonVisualObject
  {
    [PBFunction("of_strip_house_no", PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Public)]
    public virtual PBString of_strip_house_no(PBString a_full_house_no) {
      PBLong li_pos = PBLong.DefaultValue;
      PBLong li_len = PBLong.DefaultValue;
      PBString ls_no = PBString.DefaultValue;
      PBString ls_full_no = PBString.DefaultValue;
      // A slash takes priority, so for "3/12" the text after it, "12", becomes the number.
      li_pos = PBSystemFunctions.Pos(a_full_house_no, "/");
      if (li_pos > 0) {
        ls_no = PBSystemFunctions.Mid(a_full_house_no, li_pos + 1);
        if (PBSystemFunctions.IsNumber(ls_no)) {
          ls_full_no = ls_no;
        }
      }
      // With no slash, the part before a hyphen is tried, so "12-14" yields "12".
      if (li_pos == 0) {
        li_pos = PBSystemFunctions.Pos(a_full_house_no, "-");
        if (li_pos > 0) {
          ls_no = PBSystemFunctions.Mid(a_full_house_no, 1, li_pos - 1);
          if (PBSystemFunctions.IsNumber(ls_no)) {
            ls_full_no = ls_no;
          }
        }
      } else if (!PBSystemFunctions.IsNumber(ls_no)) {
        li_pos = PBSystemFunctions.Pos(ls_no, "-");
        if (li_pos > 0) {
          ls_no = PBSystemFunctions.Mid(ls_no, 1, li_pos - 1);
          if (PBSystemFunctions.IsNumber(ls_no)) {
            ls_full_no = ls_no;
          }
        }
      }
      // When no separator produced a candidate, the whole input is used as the candidate.
      if (ls_no == "") {
        ls_no = a_full_house_no;
      }
      // One trailing character is dropped, so a letter suffix as in "12A" leaves "12".
      if (!PBSystemFunctions.IsNumber(ls_no)) {
        li_len = PBSystemFunctions.Len(ls_no);
        ls_no = PBSystemFunctions.Left(ls_no, li_len - 1);
        if (PBSystemFunctions.IsNumber(ls_no)) {
          ls_full_no = ls_no;
        }
      }
      // The original text is returned unchanged when the candidate is still not numeric.
      if (!PBSystemFunctions.IsNumber(ls_no)) {
        ls_full_no = a_full_house_no;
      }
      return ls_full_no;
    }
    /// <summary>
    /// Empty input, or input with no numeric candidate, gives ""; otherwise the first candidate
    /// that passes IsNumber wins.
    /// </summary>
    [PBFunction("of_get_house_no", PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Public)]
    public virtual PBString of_get_house_no(PBString a_house_suffix) {
      PBString ls_no = PBString.DefaultValue;
      PBString ls_house_suffix = PBString.DefaultValue;
      PBString ls_x = PBString.DefaultValue;
      PBString ls_y = PBString.DefaultValue;
      PBLong li_p1 = PBLong.DefaultValue;
      PBLong li_p2 = PBLong.DefaultValue;
      PBLong li_len = PBLong.DefaultValue;
      bool lb_found = false;
      ls_house_suffix = a_house_suffix;
      if (ls_house_suffix != "") {
        // The input is capped at 25 characters before any searching.
        if (PBSystemFunctions.Len(ls_house_suffix) > 25) {
          ls_house_suffix = PBSystemFunctions.Left(ls_house_suffix, 25);
        }
        ls_x = ls_house_suffix;
        // Keywords are matched without regard to case and checked in this order, and each match
        // overwrites ls_x. For "LEVEL 1 SHOP 2", the LEVEL match first gives " 1 SHOP 2", then the
        // SHOP match gives " 2".
        li_p1 = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_house_suffix), "UNIT");
        if (li_p1 != 0) {
          ls_x = PBSystemFunctions.Mid(ls_house_suffix, li_p1 + 4);
        }
        li_p1 = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_house_suffix), "FLAT");
        if (li_p1 != 0) {
          ls_x = PBSystemFunctions.Mid(ls_house_suffix, li_p1 + 4);
        }
        li_p1 = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_house_suffix), "LEVEL");
        if (li_p1 != 0) {
          ls_x = PBSystemFunctions.Mid(ls_house_suffix, li_p1 + 5);
        }
        li_p1 = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_house_suffix), "SHOP");
        if (li_p1 != 0) {
          ls_x = PBSystemFunctions.Mid(ls_house_suffix, li_p1 + 4);
        }
        li_p1 = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_house_suffix), "SUITE");
        if (li_p1 != 0) {
          ls_x = PBSystemFunctions.Mid(ls_house_suffix, li_p1 + 5);
        }
        li_p1 = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_house_suffix), "OUTSIDE");
        if (li_p1 != 0) {
          ls_x = PBSystemFunctions.Mid(ls_house_suffix, li_p1 + 7);
        }
        // After a slash, a numeric tail is taken as is, and otherwise the part of the tail before
        // a hyphen is tried.
        li_p1 = PBSystemFunctions.Pos(ls_x, "/");
        if (li_p1 != 0) {
          ls_y = PBSystemFunctions.Mid(ls_x, li_p1 + 1);
          if (PBSystemFunctions.IsNumber(ls_y)) {
            ls_no = ls_y;
            lb_found = true;
          } else {
            li_p1 = PBSystemFunctions.Pos(ls_y, "-");
            if (li_p1 != 0) {
              ls_y = PBSystemFunctions.Left(ls_y, li_p1 - 1);
              if (PBSystemFunctions.IsNumber(ls_y)) {
                ls_no = ls_y;
                lb_found = true;
              }
            }
          }
        }
        if (!lb_found) {
          li_p1 = PBSystemFunctions.Pos(ls_x, "-");
          if (li_p1 != 0) {
            // The space search starts four characters before the hyphen, so only a short number
            // just before it is taken. In "Lot 12-14" the hyphen is at 7, the search from 3 finds
            // the space at 4, and Mid takes 2 characters, giving "12".
            li_p2 = PBSystemFunctions.Pos(ls_x, " ", li_p1 - 4);
            if (li_p2 != 0 & li_p2 < li_p1) {
              ls_y = PBSystemFunctions.Mid(ls_x, li_p2 + 1, li_p1 - li_p2 - 1);
              if (PBSystemFunctions.IsNumber(ls_y)) {
                ls_no = ls_y;
                lb_found = true;
              }
            } else {
              // With no space in that window, everything before the hyphen is tried.
              ls_y = PBSystemFunctions.Left(ls_x, li_p1 - 1);
              if (PBSystemFunctions.IsNumber(ls_y)) {
                ls_no = ls_y;
                lb_found = true;
              }
            }
          }
        }
        if (!lb_found) {
          // Next, the first space-delimited word is tried.
          li_p1 = PBSystemFunctions.Pos(ls_x, " ");
          if (li_p1 != 0) {
            ls_y = PBSystemFunctions.Left(ls_x, li_p1 - 1);
            if (PBSystemFunctions.IsNumber(ls_y)) {
              ls_no = ls_y;
              lb_found = true;
            }
          }
        }
        // Dropping one trailing character handles forms like "12B".
        if (!lb_found) {
          if (!PBSystemFunctions.IsNumber(ls_x)) {
            li_len = PBSystemFunctions.Len(ls_x);
            ls_y = PBSystemFunctions.Left(ls_x, li_len - 1);
            if (PBSystemFunctions.IsNumber(ls_y)) {
              ls_no = ls_y;
              lb_found = true;
            }
          }
        }
        if (!lb_found) {
          if (!PBSystemFunctions.IsNumber(ls_x)) {
            ls_no = "";
          } else {
            ls_no = ls_x;
          }
        }
      } else {
        ls_no = "";
      }
      return ls_no;
    }
  }

